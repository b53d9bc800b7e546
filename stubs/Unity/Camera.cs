// Stand-in for the phone's camera (UnityEngine.WebCamTexture): it sees the PNG/JPEG file named by the setting
// ERP_CAMERA, decoded with StbImageSharp, bottom row first as Unity gives frames; a blank picture when unset.
using System;
using System.IO;
using StbImageSharp;

namespace UnityEngine
{
    public class WebCamTexture : Texture
    {
        Color32[] frame;

        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS) { w = requestedWidth; h = requestedHeight; }

        public static WebCamDevice[] devices => new WebCamDevice[1];

        public void Play()
        {
            var file = Environment.GetEnvironmentVariable("ERP_CAMERA");
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) { w = 16; h = 16; frame = new Color32[w * h]; return; }
            var img = ImageResult.FromMemory(File.ReadAllBytes(file), ColorComponents.RedGreenBlueAlpha);
            w = img.Width; h = img.Height; frame = new Color32[w * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int i = (y * w + x) * 4;
                    frame[(h - 1 - y) * w + x] = new Color32(img.Data[i], img.Data[i + 1], img.Data[i + 2], img.Data[i + 3]);
                }
        }

        public void Stop() { }
        public Color32[] GetPixels32() => frame ?? new Color32[w * h];
    }
}
