/*
 * Scans QR codes from the device camera, checks the scanned ID against a server, and either shows
 * a localized "card not registered" message or stores the ID and loads scene 10. Start picks
 * canvas scaling from the screen aspect ratio, starts a server update check and a loading-dots
 * animation, localizes the labels, and opens the camera in a coroutine. Update then runs each
 * frame: it repeats the update check every interval seconds, loads another scene on an orientation
 * change, tries to decode a frame, and loads scene 1 after idleTime seconds without input.
 * Main.Global.鏡頭啟動 gates decoding until the camera is playing, and Main.Global.讀取完畢 blocks new
 * decodes while a lookup is in flight.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using ZXing;
using UnityEngine.Networking;
using UnityEngine.UI;

public class cowchinqr : MonoBehaviour
{
    [SerializeField] private RawImage rowImage;

    [SerializeField] private GameObject 語言選擇面板;

    [SerializeField] private GameObject fps面板;

    [SerializeField] private TextMeshProUGUI 選擇語言;

    [SerializeField] private TextMeshProUGUI 中;

    [SerializeField] private TextMeshProUGUI 英;

    [SerializeField] private TextMeshProUGUI 印;

    [SerializeField] private TextMeshProUGUI 簡;

    [SerializeField] private UnityEngine.UI.Button 中按鈕;

    [SerializeField] private UnityEngine.UI.Button 英按鈕;

    [SerializeField] private UnityEngine.UI.Button 印按鈕;

    [SerializeField] private UnityEngine.UI.Button 簡按鈕;

    /// <summary>
    /// The four language buttons, ordered by 語言選擇按鈕 so that the current language's button is always
    /// the last element.
    /// </summary>
    private UnityEngine.UI.Button[] bts;

    [SerializeField] private TextMeshProUGUI 標題;

    [SerializeField] private TextMeshProUGUI test;

    public CanvasScaler canvasScaler;
    /// <summary>
    /// Shadows the inherited Component.transform, so every use of transform in this class means
    /// this assigned RectTransform, which Start rotates.
    /// </summary>
    public RectTransform transform;

    private WebCamTexture myCam;
    private BarcodeReader barcodeReader;
    /// <summary>
    /// Reset to zero by any key or mouse-button press in Update. It is not counted at all while
    /// Main.Global.快速登入 is set.
    /// </summary>
    public float idleTime = 300f; // 无操作時間阈值，單位為秒
    private float timeSinceLastInteraction;

    private float screenWidth;
    private float screenHeight;
    private ScreenOrientation currentOrientation;

    /// <summary>
    /// timer is set back to 0 rather than reduced by interval, so any overshoot of the last frame
    /// is dropped.
    /// </summary>
    private float interval = 60f; // 每隔一分鐘進行一次檢查

    /// <summary>
    /// Holds the pending 5-second text clear, so that a second failure can cancel it and restart
    /// the countdown.
    /// </summary>
    private Coroutine clearCoroutine;

    private float timer = 0f; // 計時器變量

    [SerializeField] private GameObject 讀取面板;

    [SerializeField] private TextMeshProUGUI 讀取;

    /// <summary>
    /// Cycles through 0, 1, 2, 3 and back to 0 in AnimateText.
    /// </summary>
    private int dotCount = 0; // 用于跟踪省略号数量
    private string loadingText = ""; // 用于显示的加载文本

    void Start()
    {
        Screen.autorotateToPortrait = true;
        Screen.orientation = ScreenOrientation.AutoRotation;

        screenWidth = Screen.width;
        screenHeight = Screen.height;

        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }

        // In landscape, rate is width over height. For example, 1920x1080 gives 1.78 > 1.6, so the
        // scaler matches height (1), while 1024x768 gives 1.33 and matches width (0).
        if (Screen.width > Screen.height)
        {
            Main.Global.rate = screenWidth / screenHeight;
            Main.Global.rate_ = 1f / Main.Global.rate;

            if (Main.Global.rate > 1.6)
            {
                canvasScaler.matchWidthOrHeight = 1;
            }
            else
            {
                canvasScaler.matchWidthOrHeight = 0;
            }

            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        else
        {
            // In portrait, rate is still the long side over the short side. For example, 1080x1920
            // gives rate_ 0.5625 and rate 1.78, so the scaler matches width (0) and the
            // RectTransform is turned -90 degrees about z.
            Main.Global.rate_ = screenWidth / screenHeight;
            Main.Global.rate = 1f / Main.Global.rate_;

            if (Main.Global.rate > 1.6)
            {
                canvasScaler.matchWidthOrHeight = 0;
            }
            else
            {
                canvasScaler.matchWidthOrHeight = 1;
            }

            transform.rotation = Quaternion.Euler(0, 0, -90);
        }

        // Cleared on every load of this scene so DecodeQR can act again after an earlier scan set
        // it.
        Main.Global.讀取完畢 = false;
        currentOrientation = Screen.orientation;
        
        // Runs the first update check at once; Update repeats it each interval.
        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());
        讀取面板.SetActive(false);
        系統語言轉換();
        語言選擇按鈕();
        barcodeReader = new BarcodeReader();
        // camfps is forced back to 60 on each Start, so a rate chosen with open30 and the like
        // lasts only until this scene reloads.
        Main.Global.camfps = 60;
        int _camfps = Main.Global.camfps;
        StartCoroutine(open_Camera(_camfps));
    }

    IEnumerator AnimateText()
    {
        // Captures the base text once, so dots are appended to the original label instead of
        // piling up on the changed one.
        var 讀取文字=讀取.text.ToString();
        while (true)
        {
            yield return new WaitForSeconds(0.5f); // 每0.5秒更新一次

            // Starting from empty, the ticks give ".", "..", "...", then "" again, so one full
            // cycle of four states takes 2 seconds.
            if (dotCount < 3)
            {
                loadingText += ".";
                dotCount++;
            }
            else
            {
                loadingText = "";
                dotCount = 0;
            }

            讀取.text = 讀取文字 + loadingText;
        }
    }
    void Update()
    {
        timer += Time.deltaTime;

        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0f;
        }

        // Only Portrait (scene 8) and LandscapeLeft (scene 9) cause a switch. Other orientations
        // leave this scene running.
        if (Screen.orientation != currentOrientation)
        {
            if(Screen.orientation == ScreenOrientation.Portrait){
                myCam.Stop();
                myCam = null;
                Main.Global.鏡頭啟動 = false;
                rowImage.texture = Texture2D.blackTexture;
                change_Secen(8);

            }else if(Screen.orientation == ScreenOrientation.LandscapeLeft){
                
                myCam.Stop();
                myCam = null;
                Main.Global.鏡頭啟動 = false;
                rowImage.texture = Texture2D.blackTexture;
                change_Secen(9);
            }
        }

        // Tries a decode on every frame; the guards inside DecodeQR decide whether any work is
        // done.
        DecodeQR();
        // With quick login set, the idle timer neither resets nor grows, so no idle timeout
        // happens.
        if(!Main.Global.快速登入){
        // 检查是否有键盘事件或鼠标事件
        if (Input.anyKeyDown)
        {
            timeSinceLastInteraction = 0f;

        }
        else
        {
            timeSinceLastInteraction += Time.deltaTime;

            // 超过无操作时间阈值时关闭鏡頭
            if (timeSinceLastInteraction > idleTime)
            {
                if (myCam != null) myCam.Stop();
                myCam = null;
                Main.Global.鏡頭啟動 = false;
                rowImage.texture = Texture2D.blackTexture;
                change_Secen(1);
            }
        }
        }
    }

    IEnumerator 判斷更新()
    {
        var comm = "更新";
        // The query is appended directly to 阿帕契路徑, so that path has to end where "comm=" can start
        // a query parameter.
        var url2 = string.Format(Main.Global.阿帕契路徑 + "comm={0}", comm);
        UnityWebRequest request2 = UnityWebRequest.Get(url2);
        yield return request2.SendWebRequest();

        // Only a connection error stops here. Other results go on, and their body text is compared
        // below.
        if (request2.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        var msg = request2.downloadHandler.text.ToString();
        Debug.Log(msg);
        // Only this exact body text sends the app to scene 1. Any other reply leaves the scene as
        // it is.
        if (msg == "系統更新")
        {
            change_Secen(1);
        }
    }

    void OnApplicationQuit(){
        myCam.Stop();
        myCam = null;
        Main.Global.鏡頭啟動 = false;
        rowImage.texture = Texture2D.blackTexture;
    }
    void DecodeQR()
    {
        // Decoding needs the camera flag set by open_Camera, a live texture, and no lookup already
        // pending.
        if (Main.Global.鏡頭啟動 && myCam != null && Main.Global.讀取完畢 == false)
        {
            // Reads the whole current frame and passes its actual width and height, which can
            // differ from the size requested in open_Camera.
            var result = barcodeReader.Decode(myCam.GetPixels32(), myCam.width, myCam.height);
            if (result != null)
            {
                讀取面板.SetActive(true);
                test.text = "Loading...";
                var IDname = result.ToString();
                Debug.Log(IDname);
                // The coroutine sets 讀取完畢 to true before its first yield, so later frames stop
                // decoding until the lookup ends.
                StartCoroutine(打卡人員資料讀取(IDname));
            }
        }
    }

    IEnumerator 打卡人員資料讀取(string IDname)
    {
        Main.Global.讀取完畢 = true;

			var comm = "QR";
            var ser = Main.Global.預設伺服器路徑;
			// The scanned ID is URL-escaped, with null sent as empty; the server path is inserted
			// as it is.
			var url2 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&ID={1}&se={2}", comm, UnityWebRequest.EscapeURL(IDname ?? ""), ser);
			UnityWebRequest request2 = UnityWebRequest.Get(url2);
			yield return request2.SendWebRequest();

			// On any failed request, scanning is silently re-enabled and the loading panel is
			// hidden.
			if (request2.result != UnityWebRequest.Result.Success)
			{
				Main.Global.讀取完畢 = false;
				讀取面板.SetActive(false);
				yield break;
			}
            // The exact body "登入失敗" means the card is not registered. The message follows 系統語言,
            // and any value other than the three checked falls through to Indonesian.
            if (request2.downloadHandler.text == "登入失敗"){
                if(Main.Global.系統語言=="繁體中文"){
                    test.text = "你使用的卡片沒有登記 無法查詢考勤明細表";
                }else if(Main.Global.系統語言=="簡體中文"){
                    test.text = "你所使用的卡片未注册，无法查询考勤明细表";
                }else if(Main.Global.系統語言=="English"){
                    test.text = "The card you used is not registered. Unable to access attendance details";
                }else{
                    test.text = "Kartu yang Anda gunakan tidak terdaftar. Tidak dapat mengakses rincian kehadiran";
                }
                
                // Restarts the 5-second clear, so a repeated failure shows its message for the
                // full time.
                if (clearCoroutine != null)
                {
                    StopCoroutine(clearCoroutine);
                }
                clearCoroutine = StartCoroutine(ClearQRCodeText());
               Main.Global.讀取完畢 = false;
               讀取面板.SetActive(false);
            }else{
                // Any other reply counts as success: the camera is released, the ID is stored
                // globally, and scene 10 is loaded.
                myCam.Stop();
                myCam = null;
                Main.Global.鏡頭啟動 = false;
                rowImage.texture = Texture2D.blackTexture;
                Main.Global.ID = IDname;
                讀取面板.SetActive(false);
                change_Secen(10);
            }
    }
    IEnumerator open_Camera(int fps)
    {
        // Waits for the permission prompt. If access is denied, no texture is created and 鏡頭啟動 is
        // not set here.
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        if (Application.HasUserAuthorization(UserAuthorization.WebCam))
        {
            // Uses the first listed camera. 1000x1000 and fps are a requested size and rate, and
            // the device may deliver something else.
            myCam = new WebCamTexture(WebCamTexture.devices[0].name, 1000, 1000, fps);
            rowImage.texture = myCam;
            myCam.Play();
            // Set after Play, so DecodeQR starts working on the next Update.
            Main.Global.鏡頭啟動 = true;
        }
    }

    IEnumerator ClearQRCodeText()
    {
        yield return new WaitForSeconds(5f);
        test.text = "";
    }

    public void setting_click()
    {
        語言選擇面板.SetActive(true);
    }

    public void open30()
    {
        // The camera restarts only if it is already running. An open_Camera still waiting on
        // permission keeps the fps it was started with.
        Main.Global.camfps = 30;
        if (Main.Global.鏡頭啟動 == true)
        {
            myCam.Stop();
            myCam = null;
            Main.Global.鏡頭啟動 = false;
            rowImage.texture = Texture2D.blackTexture;

            StartCoroutine(open_Camera(Main.Global.camfps));
        }

        fps面板.SetActive(false);
    }

    public void open60()
    {
        Main.Global.camfps = 60;
        if (Main.Global.鏡頭啟動 == true)
        {
            myCam.Stop();
            myCam = null;
            Main.Global.鏡頭啟動 = false;
            rowImage.texture = Texture2D.blackTexture;

            StartCoroutine(open_Camera(Main.Global.camfps));
        }

        fps面板.SetActive(false);
    }

    public void open24()
    {
        Main.Global.camfps = 24;
        if (Main.Global.鏡頭啟動 == true)
        {
            myCam.Stop();
            myCam = null;
            Main.Global.鏡頭啟動 = false;
            rowImage.texture = Texture2D.blackTexture;

            StartCoroutine(open_Camera(Main.Global.camfps));
        }

        fps面板.SetActive(false);
    }

    public void open120()
    {
        Main.Global.camfps = 120;
        if (Main.Global.鏡頭啟動 == true)
        {
            myCam.Stop();
            myCam = null;
            Main.Global.鏡頭啟動 = false;
            rowImage.texture = Texture2D.blackTexture;

            StartCoroutine(open_Camera(Main.Global.camfps));
        }

        fps面板.SetActive(false);
    }

    public void fps面板開啟()
    {
        fps面板.SetActive(true);
    }

    public void setting_exit()
    {
        語言選擇面板.SetActive(false);
    }

    public void exit_click()
    {
        if (myCam != null) myCam.Stop();
        myCam = null;
        Main.Global.鏡頭啟動 = false;
        rowImage.texture = Texture2D.blackTexture;
        // Leaves for scene 10 without setting Main.Global.ID.
        change_Secen(10);
    }

    public void setting_中()
    {
        // Every language branch in this class compares against this exact string.
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
    }
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
    }
    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
    }

    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
    }

    public void 語言選擇按鈕()
    {
        // Both branches build the same arrays. The split only decides whether the old array's
        // slots are nulled first.
        if (bts == null)
        {
            if (Main.Global.系統語言 == "繁體中文")
            {
                bts = new UnityEngine.UI.Button[4] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                bts = new UnityEngine.UI.Button[4] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }
            else if (Main.Global.系統語言 == "English")
            {
                bts = new UnityEngine.UI.Button[4] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 };
            }
            else
            {
                bts = new UnityEngine.UI.Button[4] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 };
            }
        }
        else
        {
            for (int a = 0; a < bts.Length; a++)
            {
                bts[a] = null;
            }

            if (Main.Global.系統語言 == "繁體中文")
            {
                bts = new UnityEngine.UI.Button[4] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                bts = new UnityEngine.UI.Button[4] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }
            else if (Main.Global.系統語言 == "English")
            {
                bts = new UnityEngine.UI.Button[4] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 };
            }
            else
            {
                bts = new UnityEngine.UI.Button[4] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 };
            }
        }

        // The first three buttons sit at x = 0, 300 and 600, and the current language's button is
        // moved to (1200, 1200). For English, that gives 中 at 0, 簡 at 300, 印 at 600 and 英 at
        // (1200, 1200).
        for (int a = 0; a < bts.Length; a++)
        {
            var a1 = bts[a].GetComponent<RectTransform>();
            if (a == 3)
            {
                a1.anchoredPosition = new Vector2(1200, 1200);
            }
            else
            {
                a1.anchoredPosition = new Vector2(300 * a, 0);
            }
        }
    }

    public void change_Secen(int _screenNum)
    {
        // The number is a build-settings scene index.
        UnityEngine.SceneManagement.SceneManager.LoadScene(_screenNum);
    }



    private void 系統語言轉換()
    {

        // Keys are "H06", a two-digit item and a language suffix, for example "H0600EN" for the
        // English title. Any language not matched below uses the ID suffix, and a missing key
        // makes the indexer throw.
        var A = "H06";
        if (Main.Global.系統語言 == "繁體中文")
        {
            標題.text = Main.Global.系統語言字典[A + "00" + "CH"];
            中.text = Main.Global.系統語言字典[A + "01" + "CH"];
            英.text = Main.Global.系統語言字典[A + "02" + "CH"];
            印.text = Main.Global.系統語言字典[A + "03" + "CH"];
            簡.text = Main.Global.系統語言字典[A + "36" + "CH"];
            選擇語言.text = Main.Global.系統語言字典[A + "04" + "CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            標題.text = Main.Global.系統語言字典[A + "00" + "CS"];
            中.text = Main.Global.系統語言字典[A + "01" + "CS"];
            英.text = Main.Global.系統語言字典[A + "02" + "CS"];
            印.text = Main.Global.系統語言字典[A + "03" + "CS"];
            簡.text = Main.Global.系統語言字典[A + "36" + "CS"];
            選擇語言.text = Main.Global.系統語言字典[A + "04" + "CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            標題.text = Main.Global.系統語言字典[A + "00" + "EN"];
            中.text = Main.Global.系統語言字典[A + "01" + "EN"];
            英.text = Main.Global.系統語言字典[A + "02" + "EN"];
            印.text = Main.Global.系統語言字典[A + "03" + "EN"];
            簡.text = Main.Global.系統語言字典[A + "36" + "EN"];
            選擇語言.text = Main.Global.系統語言字典[A + "04" + "EN"];
        }
        else
        {
            標題.text = Main.Global.系統語言字典[A + "00" + "ID"];
            中.text = Main.Global.系統語言字典[A + "01" + "ID"];
            英.text = Main.Global.系統語言字典[A + "02" + "ID"];
            印.text = Main.Global.系統語言字典[A + "03" + "ID"];
            簡.text = Main.Global.系統語言字典[A + "36" + "ID"];
            選擇語言.text = Main.Global.系統語言字典[A + "04" + "ID"];
        }
    }

    private void 初始化系統語言()
    {
        // Splits the "Tran" text asset on '\n' only, so a line ending in "\r\n" keeps the '\r' at
        // the end of its value.
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        // Starts at index 1, skipping the first line. The catch swallows any line too short to
        // slice, any failed index and any duplicate key rejected by Add.
        for (int yy = 1; yy <= Main.Global.系統語言資料.Length; yy++)
        {
            try
            {
                // The key takes characters 0–2, 4–5 and 7–8, and the value starts at character 10.
                // For example, "H06 00 EN Title" gives key "H0600EN" and value "Title".
                var key = Main.Global.系統語言資料[yy].ToString().Substring(0, 3) +
                    Main.Global.系統語言資料[yy].ToString().Substring(4, 2) +
                    Main.Global.系統語言資料[yy].ToString().Substring(7, 2);
                Main.Global.系統語言字典.Add(key, Main.Global.系統語言資料[yy].ToString().Substring(10));
            }
            catch { }
        }
    }
}
