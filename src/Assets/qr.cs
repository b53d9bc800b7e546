/*
 * Opens the first webcam once permission is granted, shows it in a RawImage and scans each frame
 * for a QR code while the shared Main.Global.鏡頭啟動 flag is true. A decoded text is stored in
 * Main.Global.PI and the flag is cleared, so scanning stops, then two chained GET requests run.
 * The first sends PI and stores its reply in PA; the second sends PA and PI, stores its reply in
 * PB and loads scene 3. The exit button or a matching first reply loads scene 0, and change_Secen
 * stops the camera before every scene load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using ZXing;
using UnityEngine.Networking;

public class qr : MonoBehaviour
{

    [SerializeField]
    private RawImage rowImage;

    [SerializeField]
    private TextMeshProUGUI 測試;

    private WebCamTexture myCam;

    private BarcodeReader barcodeReader;

    public CanvasScaler canvasScaler;

   

    void Awake()
    {
        // The flag is cleared first so Update does not decode before open_Camera has created and
        // started myCam.
        Main.Global.鏡頭啟動 = false;
        barcodeReader = new BarcodeReader();
        int fps = Main.Global.camfps;
        StartCoroutine(open_Camera(fps));
    }

    void Start()
    {
        float _width = Screen.width;
        float _high = Screen.height;

        // An aspect ratio above 1.6 matches height (1), otherwise width (0); for example 1920x1080
        // gives about 1.78, so height is matched.
        if((_width / _high) > 1.6) 
        {
            canvasScaler.matchWidthOrHeight = 1f;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0f;
        }
    }

    private void Update()
    {
        if (Main.Global.鏡頭啟動)
        {
            DecodeQR();
        }

    }
    public void exit_click()
    {
        change_Secen(0);
    }

    #region
    private void DecodeQR()
    {
        // decode the current frame
        var result = barcodeReader.Decode(myCam.GetPixels32(), myCam.width, myCam.height);
        if (result != null)
        {
            Main.Global.PI= result.ToString();

            測試.text = "readQR="+Main.Global.PI;
            // Clearing the flag before starting the coroutine keeps later frames from launching
            // duplicate requests.
            Main.Global.鏡頭啟動 = false;
            
            
            StartCoroutine(QR登入());

        }
        else
        {
            測試.text = "readfalse";
        }
    }
    

    #endregion
    IEnumerator QR登入()
    {
        string F1 = "QR";
        string F2 = UnityWebRequest.EscapeURL(Main.Global.PI);
        string F3 = Main.Global.預設伺服器路徑;

        string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&ID={1}&se={2}", F1, F2, F3);
        UnityWebRequest request1 = UnityWebRequest.Get(url1);
        yield return request1.SendWebRequest();
        // On a failed request the coroutine just ends; the flag stays false, so scanning does not
        // resume.
        if (request1.result != UnityWebRequest.Result.Success)
        {
            yield break;
        }

        測試.text += "connect_sucess  ";
        string rt1 = request1.downloadHandler.text;
        Main.Global.鏡頭啟動 = false;
        // A reply equal to this literal returns to scene 0; any other reply becomes PA and starts
        // the second request.
        if (rt1 == "登入失敗" )
        {
            change_Secen(0);
        }
        else
        {
            Main.Global.PA = rt1;
            測試.text += rt1 + " ";
            StartCoroutine(判斷密碼());
        }
    }
    IEnumerator 判斷密碼()
    {
        string F1 = "登入1";
        string F2 = UnityWebRequest.EscapeURL(Main.Global.PA);
        string F3 = Main.Global.預設伺服器路徑;

        // PA and PI are URL-escaped, while F3 is inserted as is.
        string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&帳號={1}&se={2}&ID={3}", F1, F2, F3, UnityWebRequest.EscapeURL(Main.Global.PI));
        UnityWebRequest request1 = UnityWebRequest.Get(url1);
        yield return request1.SendWebRequest();
        if (request1.result != UnityWebRequest.Result.Success)
        {
            yield break;
        }
        var rt1 = request1.downloadHandler.text.ToString();
        Main.Global.PB = rt1;
        測試.text += rt1 + " ";
        change_Secen(3);
    }

    IEnumerator open_Camera(int fps)
    {
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        if (Application.HasUserAuthorization(UserAuthorization.WebCam))
        {
            // The texture is requested at screen resolution and the configured fps, but the device
            // may deliver another size, which is why DecodeQR passes myCam.width and myCam.height.
            myCam = new WebCamTexture(WebCamTexture.devices[0].name, Screen.width, Screen.height, fps);

            rowImage.texture = myCam;
            myCam.Play();
            Main.Global.鏡頭啟動 = true;

        }
    }

    public void change_Secen(int _screenNum)
    {
        // myCam is still null if camera permission was refused, hence the check.
        if (myCam != null) myCam.Stop();
        SceneManager.LoadScene(_screenNum);
    }


}
