// Bridge for the ZXing plug-in's Unity reader: ZXing.BarcodeReader over the real ZXing.Net package, decoding the
// Color32 frames of the camera (bottom row first, as Unity gives them) as RGBA32 bytes.
using UnityEngine;

namespace ZXing
{
    public class BarcodeReader
    {
        readonly BarcodeReaderGeneric reader = new BarcodeReaderGeneric();

        public Result Decode(Color32[] pixels, int width, int height)
        {
            var bytes = new byte[width * height * 4];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    var c = pixels[(height - 1 - y) * width + x];
                    int i = (y * width + x) * 4;
                    bytes[i] = c.r; bytes[i + 1] = c.g; bytes[i + 2] = c.b; bytes[i + 3] = c.a;
                }
            return reader.Decode(bytes, width, height, RGBLuminanceSource.BitmapFormat.RGBA32);
        }
    }
}
