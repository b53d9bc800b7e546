/*
 * Runs a mobile login screen. On start it fits the canvas to the screen's shape and restores the
 * saved language, demo-account and credential settings. It then probes three servers in turn,
 * checks for a forced update, and compares the app's version with the server's, downloading and
 * installing a new package when they differ. Login can go through typed credentials, a QR code
 * decoded from the camera every frame, saved credentials or a demo account, and each success loads
 * scene 3. State is shared through Main.Global and PlayerPrefs, above all the server path and the
 * version-match flag that gates login and the camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Net;
using UnityEngine.SceneManagement;
using TMPro;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using UnityEngine.Networking;
using UnityEngine.Android;
using ZXing;
using WebCamTexture = UnityEngine.WebCamTexture;

/// <summary>
/// Start begins the coroutine chain TestConnection → 判斷更新 → cp2p1, and that chain sets
/// Main.Global.版本號比對, which login_click, qr_click and Update check before doing anything.
/// </summary>
public class login : MonoBehaviour
{//登入跳轉

    //內容
    [SerializeField] private GameObject 更新面板;
    [SerializeField] private TextMeshProUGUI 系統語言_tb;        //系統語言表單
    [SerializeField] private TextMeshProUGUI 語言;              //語言
    [SerializeField] private TextMeshProUGUI 資料庫號;          //資料庫版本號
    [SerializeField] private TextMeshProUGUI 執行檔號;          //執行檔版本號
    [SerializeField] private TextMeshProUGUI 執行檔版本號_tb;    //執行檔版本號表單
    [SerializeField] private TextMeshProUGUI 資料庫版本號_tb;    //資料庫版本號表單
    [SerializeField] private TextMeshProUGUI 伺服器切換_tb;      //伺服器切換表單
    [SerializeField] private TextMeshProUGUI 登入;        //登入回傳
    [SerializeField] private TextMeshProUGUI 切換;        //切換字樣
    [SerializeField] private TextMeshProUGUI 錯誤;        //錯誤回報
    [SerializeField] private TMP_InputField 帳號;      //帳號
    [SerializeField] private TMP_InputField 密碼;      //密碼
    [SerializeField] private TextMeshProUGUI 測試;        //測試
    [SerializeField] private TextMeshProUGUI QRcode;      //設定QR_Code
    /// <summary>
    /// Holds a TMP_Dropdown whose selected index is saved under "SelectedValue" by 切換系統語言 and put
    /// back in Start.
    /// </summary>
    [SerializeField] private GameObject 系統語言_cb;      //系統色語言下拉
    /// <summary>
    /// Shown by cp2p1 when versions differ; DownloadFile hides it one second after a successful
    /// write, but leaves it open on a download error.
    /// </summary>
    [SerializeField] private GameObject 下載;            //下載進度面板
    /// <summary>
    /// Opened with 驗證 by a rapid press series in OnButtonPress; closed by exit_click or by a wrong
    /// code in 輸入驗證碼.
    /// </summary>
    [SerializeField] private GameObject 打字;            //關閉切換
    [SerializeField] private GameObject 驗證;            //關閉切換
    [SerializeField] private TMP_InputField 驗證碼;      //關閉切換
    [SerializeField] private GameObject 進入;            //關閉切換
    [SerializeField] private GameObject 下載地址面板;     //下載開啟
    [SerializeField] private GameObject fps面板;
    /// <summary>
    /// Shown in Start only when an account and a password are both saved and Main.Global.首次登入 is
    /// false.
    /// </summary>
    [SerializeField] private GameObject 快進;          //快而登入
    [SerializeField] private TextMeshProUGUI 下載完成;    //下載完成表單
    [SerializeField] private TextMeshProUGUI 下載進度;    //下載進度表單
    [SerializeField] private TextMeshProUGUI 下載位置;    //下載進度表單
    /// <summary>
    /// Filled by DownloadFile with a 0–1 value and set to exactly 1 once the file is written.
    /// </summary>
    [SerializeField] private Slider 進度條;        //進度條

    /// <summary>
    /// Its on/off state is persisted as 1/0 under "展示帳號是否開啟" and controls whether 展示帳號按鈕 and 展示帳號權限
    /// are shown.
    /// </summary>
    [SerializeField] private Toggle 展示帳號;      //展示登入開啟
    /// <summary>
    /// The eight toggles from 業務 to 簡易功能 map in order to characters 0–7 of the saved "展示帳號字串" and
    /// to Main.Global.show1 through show8.
    /// </summary>
    [SerializeField] private Toggle 業務;
    [SerializeField] private Toggle 採購;
    [SerializeField] private Toggle 工程;
    [SerializeField] private Toggle 倉儲;
    [SerializeField] private Toggle 財務;
    [SerializeField] private Toggle 人事;
    [SerializeField] private Toggle 資料庫;
    [SerializeField] private Toggle 簡易功能;
    /// <summary>
    /// The option text "0" or "3" becomes Main.Global.部門編號, while PlayerPrefs keeps 0 or 1, which
    /// Start uses directly as the dropdown index.
    /// </summary>
    [SerializeField] private TMP_Dropdown 部門編號;      //展示登入開啟
    //EL
    [SerializeField] private GameObject 網頁面板;      //網面版
    [SerializeField] private GameObject 網頁面板1;      //網面版
    [SerializeField] private GameObject 展示帳號按鈕;
    [SerializeField] private GameObject 展示帳號權限;
    /// <summary>
    /// Displays the live camera texture, or Texture2D.blackTexture whenever the camera is stopped.
    /// </summary>
    [SerializeField] private RawImage rowImage;

    /// <summary>
    /// Non-null while a camera texture exists; DecodeQR copies that fact into Main.Global.鏡頭啟動
    /// every frame.
    /// </summary>
    private WebCamTexture myCam;
    /// <summary>
    /// Created once in Start and reused for every frame's decode.
    /// </summary>
    private BarcodeReader barcodeReader;
    public CanvasScaler canvasScaler;
    private string ss;
    //轉向
    private float screenWidth;
    private float screenHeight;

    //調整偽伺服器
    public Image buttonImage;    //切換伺服器圖片
    public Sprite normalSprite;  //圖片1
    public Sprite clickedSprite; //圖片2

    /// <summary>
    /// Rebuilt from the toggles by login_click and exit_click; Start declares a local of the same
    /// name, so it never reads this field.
    /// </summary>
    private string 展示代碼;
    /// <summary>
    /// Counts presses after the first one of a rapid series; it goes back to 0 whenever the gap
    /// exceeds maxButtonPressInterval.
    /// </summary>
    private int buttonPressCount = 0;
    /// <summary>
    /// Seconds allowed between two presses for the second one to extend the series.
    /// </summary>
    public float maxButtonPressInterval = 0.2f;
    /// <summary>
    /// The first press leaves the count at 0, so with the default of 5 it takes six quick presses
    /// to open the code panel.
    /// </summary>
    public int requiredButtonPressCount = 5;
    private float lastButtonPressTime;

    /// <summary>
    /// This public RectTransform named transform hides the inherited Component.transform, so
    /// transform.rotation in Start rotates whatever object is assigned here.
    /// </summary>
    public RectTransform transform;
    /// <summary>
    /// Captured in Start; Update compares the live orientation against it and loads another scene
    /// on a change, and that reload captures it again.
    /// </summary>
    private ScreenOrientation currentOrientation;

    public RectTransform canvas;
    /// <summary>
    /// Created by 網頁 and hidden and destroyed by 網頁面板關閉, so closing first would find it null.
    /// </summary>
    UniWebView webView;
    public GameObject panel;
    float scale;
    float xbar;
    float ybar;
    RectTransform panelRectTransform;
    /// <summary>
    /// Stays visible while the startup checks and the QR requests run; DecodeQR also treats it as a
    /// busy marker and ignores new codes while it is active.
    /// </summary>
    [SerializeField] private GameObject 讀取面板; //點擊切換關閉玩家
    [SerializeField] private TextMeshProUGUI 讀取; //讀取
    /// <summary>
    /// Steps run in a fixed order: layout, resetting the global flags, the language dictionary,
    /// restoring saved settings, and finally the server probe that decides whether the version
    /// check passes.
    /// </summary>
    void Start()
    {
        Screen.autorotateToPortrait = true;
        Screen.orientation = ScreenOrientation.AutoRotation;
        screenWidth = Screen.width;
        screenHeight = Screen.height;

        // Falls back to the CanvasScaler on this GameObject when none was assigned in the
        // inspector.
        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }

        // In both branches rate ends up as long side ÷ short side and rate_ as its inverse, so
        // rate is never below 1.
        if (Screen.width > Screen.height)
       {
            Main.Global.rate = screenWidth / screenHeight;
            Main.Global.rate_ = 1 / Main.Global.rate;
            // For example, a 2400×1080 landscape screen gives rate ≈ 2.22 > 1.6, so the scaler
            // matches height (1); a 1600×1200 screen gives 1.33 and matches width (0).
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
            // For example, a 1080×2400 portrait screen gives rate_ = 0.45 and rate ≈ 2.22, so it
            // matches width (0), which is the reverse of the landscape choice because the layout
            // object is turned −90° below.
            Main.Global.rate_ = screenWidth / screenHeight;
            Main.Global.rate = 1 / Main.Global.rate_;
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
        // 获取初始的屏幕方向
        currentOrientation = Screen.orientation;
        //鏡頭初始化自動關閉
        rowImage.texture = Texture2D.blackTexture;
        barcodeReader = new BarcodeReader();
        // These Main.Global flags are reset every time the scene loads, so values from an earlier
        // visit don't carry into this one; camfps starts at 60.
        Main.Global.展示帳號登入 = false;
        Main.Global.camfps = 60;
        Main.Global.CC判別 = "X";
        Main.Global.快速登入 = false;
        Main.Global.印尼內網 = false;
        StartCoroutine(AnimateText());

        // These are the three candidates for the server path; see the call at the end of Start for
        // the order in which they are tried.
        string URLa = "http://203.0.113.10/portalweb/wp-content/themes/twentytwentyone/login.php?";
        string URLb = "http://192.168.1.6/portalweb/wp-content/themes/twentytwentyone/login.php?";
        string URLc = "http://203.0.113.20:8080/wp-content/themes/event-star/login.php?";

        // The dictionary has to be loaded before 系統語言轉換 runs, because that method indexes into it
        // and a missing key would throw.
        初始化系統語言();
        if (PlayerPrefs.HasKey("SelectedValue"))                             //是否存檔
        {
            int value2 = PlayerPrefs.GetInt("SelectedValue");
            系統語言_cb.GetComponent<TMP_Dropdown>().value = value2;
        }
        Main.Global.系統語言 = 語言.text.ToString();
        // A stored 1 sets 部門編號 to 3, and any other stored value sets it to 0, matching what
        // login_click and exit_click save.
        if (PlayerPrefs.HasKey("展示帳號部門編號"))
        {
            int department = PlayerPrefs.GetInt("展示帳號部門編號");
            部門編號.value = department;
            Main.Global.部門編號 = department == 1 ? 3 : 0;
        }
        if (PlayerPrefs.HasKey("展示帳號字串"))                             //是否存檔
        {
            string 展示代碼 = PlayerPrefs.GetString("展示帳號字串");
            UnityEngine.Debug.Log(展示代碼);
            UnityEngine.Debug.Log(展示代碼.Length);
            // A character '0' turns the matching toggle and show flag off, and any other character
            // turns them on; characters 0–6 are read without a length check, so the saved string
            // needs at least seven characters.
            if (展示代碼[0] == '0')
            {
                業務.isOn = false;
                Main.Global.show1 = false;
            }
            else
            {
                業務.isOn = true;
                Main.Global.show1 = true;
            }
            if (展示代碼[1] == '0')
            {
                採購.isOn = false;
                Main.Global.show2 = false;
            }
            else
            {
                採購.isOn = true;
                Main.Global.show2 = true;
            }
            if (展示代碼[2] == '0')
            {
                工程.isOn = false;
                Main.Global.show3 = false;

            }
            else
            {
                工程.isOn = true;
                Main.Global.show3 = true;
            }
            if (展示代碼[3] == '0')
            {
                倉儲.isOn = false;
                Main.Global.show4 = false;

            }
            else
            {
                倉儲.isOn = true;
                Main.Global.show4 = true;

            }
            if (展示代碼[4] == '0')
            {
                財務.isOn = false;
                Main.Global.show5 = false;

            }
            else
            {
                財務.isOn = true;
                Main.Global.show5 = true;

            }
            if (展示代碼[5] == '0')
            {
                人事.isOn = false;
                Main.Global.show6 = false;

            }
            else
            {
                人事.isOn = true;
                Main.Global.show6 = true;

            }
            if (展示代碼[6] == '0')
            {
                資料庫.isOn = false;
                Main.Global.show7 = false;

            }
            else
            {
                資料庫.isOn = true;
                Main.Global.show7 = true;

            }
            // The eighth character is read only when it is present; a seven-character string
            // leaves 簡易功能 and show8 unchanged.
            if (展示代碼.Length > 7)
            {
                if (展示代碼[7] == '0')
                {
                    簡易功能.isOn = false;
                    Main.Global.show8 = false;

                }
                else
                {
                    簡易功能.isOn = true;
                    Main.Global.show8 = true;

                }
            }
        }
        if (PlayerPrefs.HasKey("展示帳號是否開啟"))
        {
            if (PlayerPrefs.GetInt("展示帳號是否開啟") == 1)//開啟展示
            {
                展示帳號.isOn = true;
                展示帳號按鈕.SetActive(true);
                展示帳號權限.SetActive(true);
            }
            else
            {
                展示帳號.isOn = false;
                展示帳號按鈕.SetActive(false);
                展示帳號權限.SetActive(false);
            }

        }
        // Here saved credentials only fill the fields and show 快進; when 首次登入 is true, Update logs
        // in with them automatically instead.
        if (!Main.Global.首次登入)
        {
            if (PlayerPrefs.HasKey("帳號") && PlayerPrefs.HasKey("密碼"))            //是否存檔
            {
                快進.SetActive(true);
                帳號.text = PlayerPrefs.GetString("帳號");
                密碼.text = PlayerPrefs.GetString("密碼");
            }
        }
        Debug.Log(Main.Global.預設伺服器路徑);
        系統語言轉換();
        // The overlay stays up until the probe, update check or version check hides it.
        讀取面板.SetActive(true);
        // Note the argument order: URLb is tried first, then URLa, then URLc, each with a 3-second
        // timeout.
        StartCoroutine(TestConnection(URLb, URLa, URLc, 3.0f));
        AndroidJavaClass script = new AndroidJavaClass("com.test.install.Install");
        long packageUsage = script.CallStatic<long>("getMobileDataUsage");
        long b = script.CallStatic<long>("getWifiDataUsage"); // in bytes
    }
    private string loadingText = "";
    private int dotCount = 0;

    private IEnumerator AnimateText()
    {
        // The base text is captured once, so the dots are added to the original text. Over two
        // seconds it shows text+".", "..", "...", then the bare text again, and the loop runs as
        // long as this object is alive.
        string temp = 讀取.text.ToString();
        while (true)
        {
            yield return new WaitForSeconds(0.5f);  // 每0.5秒執行一次
            if (dotCount < 3)
            {
                loadingText += ".";
                dotCount++;
            }
            else
            {
                loadingText = "";  // 重新從0個點開始
                dotCount = 0;
            }
            讀取.text = temp + loadingText;
        }
    }
    /// <summary>
    /// The web frame comes from the panel's anchored position and size scaled by scale, with the y
    /// position negated and the bars added. For example, position (10, −50), size (300, 400), scale
    /// 2, xbar 0 and ybar 20 give Rect(20, 120, 600, 800).
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        GameObject webViewGameObject = new GameObject("UniWebView");
        webView = webViewGameObject.AddComponent<UniWebView>();
        webView.Frame = new Rect(
            panelRectTransform.anchoredPosition.x * scale + xbar,
            -panelRectTransform.anchoredPosition.y * scale + ybar,
            panelRectTransform.sizeDelta.x * scale,
            panelRectTransform.sizeDelta.y * scale
        );
        webView.Load("https://portal.example/2023/05/30/client-app/");
        // The embedded toolbar sits at the top with back and next buttons, so the user can move
        // around inside the loaded page.
        webView.EmbeddedToolbar.Show();
        webView.EmbeddedToolbar.SetPosition(UniWebViewToolbarPosition.Top);
        webView.EmbeddedToolbar.SetGoBackButtonText("back");
        webView.EmbeddedToolbar.SetGoForwardButtonText("next");
        webView.Show();
    }
    public void 網頁面板關閉()
    {
        網頁面板.SetActive(false);
        網頁面板1.SetActive(false);
        // Hides the view before destroying the component that 網頁 added.
        webView.Hide();
        Destroy(webView);
    }
    //傳測網址是否可以連線
    private IEnumerator TestConnection(string urlA, string urlB, string urlC, float timeout)
    {
        // A HEAD request is used, so only reachability is tested and no page body is downloaded.
        UnityWebRequest request = UnityWebRequest.Head(urlA);
        // The float timeout is truncated to whole seconds, so 3.0f becomes 3.
        request.timeout = (int)timeout; //設定逾時時間

        yield return request.SendWebRequest();  //傳向網址並回傳狀態

        if (request.result != UnityWebRequest.Result.Success)//回傳失敗
        {
            request = UnityWebRequest.Head(urlB);
            request.timeout = (int)timeout;
            yield return request.SendWebRequest();
            if (request.result != UnityWebRequest.Result.Success)//回傳失敗
            {
                request = UnityWebRequest.Head(urlC);
                request.timeout = (int)timeout;
                yield return request.SendWebRequest();
                if (request.result != UnityWebRequest.Result.Success)//回傳失敗
                {
                    // All three candidates failed: 判斷是否連線 is cleared and the overlay is hidden so
                    // the message can be seen.
                    Main.Global.判斷是否連線 = false;
                    登入.text = "無法連線";
                    讀取面板.SetActive(false);
                }
                else
                {
                    // Only the third candidate answered, so the "tw" server folder and the clicked
                    // sprite are selected and 登入位置 is set to false.
                    Main.Global.阿帕契路徑 = urlC;
                    Main.Global.阿帕契 = "tw";
                    buttonImage.sprite = clickedSprite;
                    Main.Global.預設伺服器路徑 = "tw";
                    Main.Global.判斷是否連線 = true;
                    Main.Global.登入位置 = false;
                }
            }
            else
            {
                // The second candidate answered: this is the same "in"/"id" setup as the first,
                // except that 印尼內網 stays false, so later downloads use the other address.
                Main.Global.印尼內網 = false;
                Main.Global.阿帕契路徑 = urlB;
                Main.Global.阿帕契 = "in";
                buttonImage.sprite = normalSprite;
                Main.Global.預設伺服器路徑 = "id";
                Main.Global.判斷是否連線 = true;
                Main.Global.登入位置 = true;
            }
        }
        else
        {
            // The first candidate answered: 印尼內網 = true later makes cp2p1 download from the
            // intranet address and makes switch_click pick the intranet endpoint.
            Main.Global.印尼內網 = true;
            Debug.Log("Connected to " + urlA);
            Main.Global.阿帕契路徑 = urlA;
            Main.Global.阿帕契 = "in";
            Main.Global.預設伺服器路徑 = "id";
            buttonImage.sprite = normalSprite;
            Main.Global.判斷是否連線 = true;
            Main.Global.登入位置 = true;
        }
        Debug.Log(Main.Global.阿帕契路徑);
        // The update check is chained after the probe, so the version flag is only set once a
        // server path has been stored.
        yield return StartCoroutine(判斷更新());
    }
    private IEnumerator 判斷更新()
    {
        string GET_URL = "更新";
        // The request is the stored server path with "comm=更新" appended; this depends on the
        // stored paths ending in '?'.
        string POST_TEXT = string.Format(Main.Global.阿帕契路徑 + "comm={0}", GET_URL);
        UnityWebRequest request = UnityWebRequest.Get(POST_TEXT);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        else
        {
            string b = request.downloadHandler.text.ToString();
            // An exact body of "系統更新" shows the update panel and ends the chain, so 版本號比對 is never
            // set to "ture" and login stays blocked; any other body goes on to the version check.
            if (b == "系統更新")
            {
                Debug.Log(b);
                讀取面板.SetActive(false);
                更新面板.SetActive(true);
            }
            else
            {
                StartCoroutine(cp2p1());
            }

        }
    }
    //離開程式
    public void 離開APP()
    {
        Application.Quit();
    }
    //快速登入
    void Update()
    {
        // Once the version matches on a first login with saved credentials, this loads scene 3
        // with those credentials. The condition is checked every frame until the scene changes.
        if (Main.Global.版本號比對 == "ture")
        {
            if (Main.Global.首次登入)
            {
                if (PlayerPrefs.HasKey("帳號") && PlayerPrefs.HasKey("密碼"))            //是否存檔
                {
                    Main.Global.PA = PlayerPrefs.GetString("帳號");
                    Main.Global.PB = PlayerPrefs.GetString("密碼");
                    Main.Global.快速登入 = true;
                    change_Secen(3);
                }
            }
        }

        // 检测横屏和竖屏切换
        if (Screen.orientation != currentOrientation)
        {
            if (Screen.orientation == ScreenOrientation.LandscapeLeft)
            {
                change_Secen(1);
            }
            if (Screen.orientation == ScreenOrientation.Portrait)
            {
                change_Secen(2);
            }
        }
        // Called every frame, so while the camera runs, each frame is decoded.
        DecodeQR();
        //鏡頭掃描QR登入
    }
    void DecodeQR()
    {
        // Both assigns and tests: 鏡頭啟動 becomes true exactly when myCam is non-null, and this
        // overwrites whatever other methods stored there.
        if ((Main.Global.鏡頭啟動 = myCam != null))
        {
            var Result = barcodeReader.Decode(myCam.GetPixels32(), myCam.width, myCam.height);
            // Showing the overlay before the coroutine starts blocks repeat decodes of the same
            // code while the request is pending.
            if (Result != null && !讀取面板.activeSelf)
            {
                讀取面板.SetActive(true);
                Main.Global.PI = Result.ToString();
                StartCoroutine(QR登入());
            }
        }

    }
    private IEnumerator QR登入()
    {
        string GET_URL = "QR";
        string POST_FROM = Main.Global.PI;
        string se = Main.Global.預設伺服器路徑;
        // The decoded text is URL-escaped and sent as ID together with the server folder from
        // 預設伺服器路徑.
        string POST_TEXT = string.Format(Main.Global.阿帕契路徑 + "comm={0}&ID={1}&se={2}", GET_URL, UnityWebRequest.EscapeURL(POST_FROM), se);
        UnityWebRequest request = UnityWebRequest.Get(POST_TEXT);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        else
        {

            string a = request.downloadHandler.text;
            // On "登入失敗", qr_click runs while the camera is on and the version matched, so it stops
            // the camera and the user has to reopen it to scan again.
            if (a == "登入失敗")
            {
                登入.text = a;
                讀取面板.SetActive(false);
                qr_click();
            }
            else
            {
                // Any other body is taken as the account and stored in Main.Global.PA, then 判斷密碼
                // fetches the matching value.
                Main.Global.PA = a;
                StartCoroutine(判斷密碼());
            }
        }
    }
    private IEnumerator 判斷密碼()
    {
        string GET_URL = "登入1";
        string POST_FROM = Main.Global.PA;
        string se = Main.Global.預設伺服器路徑;
        // The same "登入1" command as 判斷帳號密碼錯誤, but this one also sends the scanned ID.
        string POST_TEXT = string.Format(Main.Global.阿帕契路徑 + "comm={0}&帳號={1}&se={2}&ID={3}", GET_URL, UnityWebRequest.EscapeURL(POST_FROM), se, UnityWebRequest.EscapeURL(Main.Global.PI));
        UnityWebRequest request = UnityWebRequest.Get(POST_TEXT);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        else
        {
            // The body is stored in Main.Global.PB without further checks before scene 3 loads.
            Main.Global.PB = request.downloadHandler.text.ToString();
            // myCam is stopped but not set to null; the scene change that follows tears this
            // object down anyway.
            myCam.Stop();
            Main.Global.鏡頭啟動 = false;
            rowImage.texture = Texture2D.blackTexture;
            讀取面板.SetActive(false);
            change_Secen(3);
        }
    }
    /// <summary>
    /// Fetches the database version, shows it, and sets 版本號比對 to "ture" or "false", the flag that
    /// every login path checks.
    /// </summary>
    private IEnumerator cp2p1()
    {
        string get_url100 = "版本號";
        string se = Main.Global.預設伺服器路徑;
        string post_text = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", get_url100, se);

        UnityWebRequest webRequest = UnityWebRequest.Get(post_text);
        yield return webRequest.SendWebRequest();
        if (webRequest.result == UnityWebRequest.Result.ConnectionError)//判斷是否有缺陷
        {
            讀取面板.SetActive(false);
            yield break; //停止程序
        }
        資料庫號.text = webRequest.downloadHandler.text.ToString();
        Main.Global.版本號 = 資料庫號.text.ToString();  //取得資料庫版本號
        讀取面板.SetActive(false);
        Debug.Log(Main.Global.版本號);
        // A mismatch needs a non-empty server answer. For example, executable "1.2" with server
        // "1.3" starts a download, while an empty answer is treated as a match and sets "ture".
        if (執行檔號.text.ToString() != Main.Global.版本號 && Main.Global.版本號 != "")   //執行檔版本號是否相等
        {
            下載.SetActive(true);
            Main.Global.版本號比對 = "false";
            if (Main.Global.印尼內網)
            {
                WebClient client1 = new WebClient();
                string apkUrl = "http://192.168.1.6/portalweb/APP/client-app.apk";
                string apkPath = Application.persistentDataPath + "/client-app.apk";
                // Any earlier package at the same path is deleted first so the new download
                // replaces it.
                if (File.Exists(apkPath))
                {
                    File.Delete(apkPath);
                }

                StartCoroutine(DownloadFile(apkUrl, apkPath));
            }
            else
            {
                WebClient client1 = new WebClient();
                string apkUrl = "http://203.0.113.20:8080/APP/client-app.apk";
                string apkPath = Application.persistentDataPath + "/client-app.apk";
                if (File.Exists(apkPath))
                {
                    File.Delete(apkPath);
                }

                StartCoroutine(DownloadFile(apkUrl, apkPath));
            }

        }
        else
        {

            Main.Global.版本號比對 = "ture";
        }
    }
    IEnumerator DownloadFile(string url, string path)
    {
        using (WWW www = new WWW(url))
        {
            while (!www.isDone)
            {
                float progress = Mathf.Clamp01(www.progress / 0.9f); // 进度从0到1
                進度條.value = progress;
                int progress1 = (int)(progress * 100);
                下載進度.text = progress1.ToString() + "%";
                yield return null;
            }

            if (string.IsNullOrEmpty(www.error))
            {
                // 直接保存文件到指定路径
                File.WriteAllBytes(path, www.bytes);

                // 下载完成，更新UI
                進度條.value = 1;
                // The message is chosen by language suffix; any language other than the three
                // named ones uses the ID text.
                if (Main.Global.系統語言 == "繁體中文")
                {
                    下載完成.text = Main.Global.系統語言字典["H0109CH"];
                }
                else if (Main.Global.系統語言 == "簡體中文")
                {
                    下載完成.text = Main.Global.系統語言字典["H0109CS"];
                }
                else if (Main.Global.系統語言 == "English")
                {
                    下載完成.text = Main.Global.系統語言字典["H0109EN"];
                }
                else
                {
                    下載完成.text = Main.Global.系統語言字典["H0109ID"];
                }
                // The one-second pause keeps the completion message visible before the panel
                // closes and installation starts.
                yield return new WaitForSeconds(1.0f);
                下載.SetActive(false);
                InstallApk(path);

            }
            else
            {
                Debug.LogError("Download error: " + www.error);
            }
        }
    }
    /// <summary>
    /// Sends the typed account and password with the "登入" command. On "登入失敗" it asks the server
    /// which part was wrong; on any other answer it saves the pair and loads scene 3.
    /// </summary>
    private IEnumerator 程式登入()
    {
        string GET_URL = "登入";
        string POST_FROM = Main.Global.PA;
        string POST_EmployeeID = Main.Global.PB;
        string se = Main.Global.預設伺服器路徑;
        string POST_TEXT = string.Format(Main.Global.阿帕契路徑 + "comm={0}&帳號={1}&密碼={2}&se={3}", GET_URL, UnityWebRequest.EscapeURL(POST_FROM), UnityWebRequest.EscapeURL(POST_EmployeeID), se);
        UnityWebRequest request = UnityWebRequest.Get(POST_TEXT);
        yield return request.SendWebRequest();
        // A connection error ends quietly with no message, and the overlay is left as it was.
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        else
        {
            string a = request.downloadHandler.text.ToString();
            Debug.Log(a);
            if (a == "登入失敗")
            {
                StartCoroutine(判斷帳號密碼錯誤());
            }
            else
            {
                // The camera is fully released before the scene change so it doesn't keep running.
                if (Main.Global.鏡頭啟動)
                {
                    myCam.Stop();
                    myCam = null;
                    Main.Global.鏡頭啟動 = false;
                    rowImage.texture = Texture2D.blackTexture;
                }
                // 存储登入输入帐号
                PlayerPrefs.SetString("帳號", Main.Global.PA);
                // 存储登入密码
                PlayerPrefs.SetString("密碼", Main.Global.PB);
                // The saved "帳號" and "密碼" keys are what Start, Update and 快速進入 read back later.
                change_Secen(3);
            }

        }
    }
    private IEnumerator 判斷帳號密碼錯誤()
    {
        string GET_URL = "登入1";
        string POST_FROM = Main.Global.PA;
        string se = Main.Global.預設伺服器路徑;
        // Sends only the account; the reply is either "帳號錯誤" or a value compared against the typed
        // password.
        string POST_TEXT = string.Format(Main.Global.阿帕契路徑 + "comm={0}&帳號={1}&se={2}", GET_URL, UnityWebRequest.EscapeURL(POST_FROM), se);
        UnityWebRequest request = UnityWebRequest.Get(POST_TEXT);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        else
        {
            string a = request.downloadHandler.text.ToString();
            if (a == "帳號錯誤")
            {
                錯誤.text = "帳號錯誤";
            }
            else if (a != Main.Global.PB)
            {
                錯誤.text = "密碼錯誤";
            }
        }
    }

    /// <summary>
    /// open30, open60, open24 and open120 share one pattern: store the new rate, and if a camera is
    /// running, stop it and reopen it at that rate; otherwise the rate is simply kept for the next
    /// qr_click.
    /// </summary>
    public void open30()
    {
        Main.Global.camfps = 30;
        if (Main.Global.鏡頭啟動)//開啟鏡頭為true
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
        // Same restart pattern as open30, at 60 fps.
        Main.Global.camfps = 60;
        if (Main.Global.鏡頭啟動)//開啟鏡頭為true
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
        // Same restart pattern as open30, at 24 fps.
        Main.Global.camfps = 24;
        if (Main.Global.鏡頭啟動)//開啟鏡頭為true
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
        // Same restart pattern as open30, at 120 fps.
        Main.Global.camfps = 120;
        if (Main.Global.鏡頭啟動)//開啟鏡頭為true
        {
            myCam.Stop();
            myCam = null;
            Main.Global.鏡頭啟動 = false;
            rowImage.texture = Texture2D.blackTexture;
            StartCoroutine(open_Camera(Main.Global.camfps));
        }
        fps面板.SetActive(false);
    }
    //點擊切換鈕
    public void switch_click()
    {
        // Toggles between the "tw" server and the "id" server; going to "id" picks the intranet or
        // the public address from 印尼內網, which the startup probe set.
        if (Main.Global.預設伺服器路徑 == "tw")
        {
            if (Main.Global.印尼內網)
            {
                buttonImage.sprite = normalSprite;                                                                      //更換伺服器圖片
                Main.Global.預設伺服器路徑 = "id";                                                                        //預設伺服器路徑(資料夾名稱)
                Main.Global.阿帕契路徑 = "http://192.168.1.6/portalweb/wp-content/themes/twentytwentyone/tab.php?";   //大園阿帕契位置
                Main.Global.阿帕契 = "in";
                Main.Global.登入位置 = true;
            }
            else
            {
                buttonImage.sprite = normalSprite;                                                                      //更換伺服器圖片
                Main.Global.預設伺服器路徑 = "id";                                                                        //預設伺服器路徑(資料夾名稱)
                Main.Global.阿帕契路徑 = "http://203.0.113.10/portalweb/wp-content/themes/twentytwentyone/tab.php?"; 
                Main.Global.阿帕契 = "in";
                Main.Global.登入位置 = true;
            }
        }
        else
        {
            // Any value other than "tw", including "id", switches to the tw server.
            buttonImage.sprite = clickedSprite;                                                                     //更換伺服器圖片
            Main.Global.預設伺服器路徑 = "tw";                                                                        //預設伺服器路徑(資料夾名稱)
            Main.Global.阿帕契路徑 = "http://203.0.113.20:8080/wp-content/themes/event-star/tab.php?";               //台中阿帕契位置
            Main.Global.阿帕契 = "tw";
            Main.Global.登入位置 = false;
        }
        Debug.Log(Main.Global.預設伺服器路徑);
        Debug.Log(Main.Global.阿帕契路徑);
    }
    //點擊登入鈕
    public void OnButtonPress()
    {
        // 检查时间间隔
        if (Time.time - lastButtonPressTime > maxButtonPressInterval)
        {
            // A gap longer than maxButtonPressInterval starts a new series at 0. For example, six
            // presses 0.1 s apart give counts 0,1,2,3,4,5 and open the panel on the sixth.
            buttonPressCount = 0;
        }
        else
        {
            buttonPressCount++;
        }
        lastButtonPressTime = Time.time;
        // Reaching the count resets it and shows 打字 and 驗證 while hiding 進入, so the code must be
        // entered before the demo settings appear.
        if (buttonPressCount >= requiredButtonPressCount)
        {
            buttonPressCount = 0; // 重置按键计数
            // 打开输入密码的面板
            打字.SetActive(true);
            驗證.SetActive(true);
            進入.SetActive(false);
        }
    }
    //登入按鈕
    public void login_click()
    {
        // Login is refused unless cp2p1 set the flag to the exact string "ture".
        if (Main.Global.版本號比對 == "ture")
        {
            // Option text other than "0" or "3" leaves both the stored department and
            // Main.Global.部門編號 unchanged.
            if (部門編號.options[部門編號.value].text == "0")
            {
                PlayerPrefs.SetInt("展示帳號部門編號", 0);
                Main.Global.部門編號 = 0;
            }
            if (部門編號.options[部門編號.value].text == "3")
            {
                PlayerPrefs.SetInt("展示帳號部門編號", 1);
                Main.Global.部門編號 = 3;
            }

            // Builds one '1' or '0' per toggle in the order Start reads them. For example, only
            // 業務, 工程 and 資料庫 on gives "10100010".
            展示代碼 = "";
            if (業務.isOn)
            {
                Main.Global.show1 = true;
                展示代碼 = 展示代碼 + 1.ToString();
            }
            else
            {
                Main.Global.show1 = false;
                展示代碼 = 展示代碼 + 0.ToString();
            }
            if (採購.isOn)
            {
                Main.Global.show2 = true;
                展示代碼 = 展示代碼 + 1.ToString();
            }
            else
            {
                Main.Global.show2 = false;
                展示代碼 = 展示代碼 + 0.ToString();
            }
            if (工程.isOn)
            {
                Main.Global.show3 = true;
                展示代碼 = 展示代碼 + 1.ToString();
            }
            else
            {
                Main.Global.show3 = false;
                展示代碼 = 展示代碼 + 0.ToString();
            }
            if (倉儲.isOn)
            {
                Main.Global.show4 = true;
                展示代碼 = 展示代碼 + 1.ToString();
            }
            else
            {
                Main.Global.show4 = false;
                展示代碼 = 展示代碼 + 0.ToString();

            }
            if (財務.isOn)
            {
                Main.Global.show5 = true;
                展示代碼 = 展示代碼 + 1.ToString();
            }
            else
            {
                Main.Global.show5 = false;
                展示代碼 = 展示代碼 + 0.ToString();

            }
            if (人事.isOn)
            {
                Main.Global.show6 = true;
                展示代碼 = 展示代碼 + 1.ToString();
            }
            else
            {
                Main.Global.show6 = false;
                展示代碼 = 展示代碼 + 0.ToString();

            }
            if (資料庫.isOn)
            {
                Main.Global.show7 = true;
                展示代碼 = 展示代碼 + 1.ToString();
            }
            else
            {
                Main.Global.show7 = false;
                展示代碼 = 展示代碼 + 0.ToString();

            }
            if (簡易功能.isOn)
            {
                Main.Global.show8 = true;
                展示代碼 = 展示代碼 + 1.ToString();
            }
            else
            {
                Main.Global.show8 = false;
                展示代碼 = 展示代碼 + 0.ToString();

            }
            UnityEngine.Debug.Log(展示代碼);
            //存放按鈕狀態
            PlayerPrefs.SetString("展示帳號字串", 展示代碼);
            // PA and PB are read by 程式登入, which starts right after.
            Main.Global.PA = 帳號.text;               //抓取帳號
            Main.Global.PB = 密碼.text;               //抓取密碼
            StartCoroutine(程式登入());
        }
        else
        {
            登入.text = "版本不符合 無法登入";
        }

    }
    /// <summary>
    /// The Android plugin's install call does the actual installation; its boolean result is
    /// returned but DownloadFile doesn't look at it.
    /// </summary>
    public static bool InstallApk(string apkPath)
    {
        AndroidJavaClass script = new AndroidJavaClass("com.test.install.Install");
        bool result = script.CallStatic<bool>("InstallApk", apkPath);
        return result;

    }
    //切換按鈕
    public void exit_click()
    {
        // Repeats login_click's department and toggle encoding so that the saved string Start
        // reads has the same layout, but without logging in; it then closes 打字.
        if (部門編號.options[部門編號.value].text == "0")
        {
            PlayerPrefs.SetInt("展示帳號部門編號", 0);
            Main.Global.部門編號 = 0;
        }
        if (部門編號.options[部門編號.value].text == "3")
        {
            PlayerPrefs.SetInt("展示帳號部門編號", 1);
            Main.Global.部門編號 = 3;
        }

        展示代碼 = "";
        if (業務.isOn)
        {
            Main.Global.show1 = true;
            展示代碼 = 展示代碼 + 1.ToString();
        }
        else
        {
            Main.Global.show1 = false;
            展示代碼 = 展示代碼 + 0.ToString();
        }
        if (採購.isOn)
        {
            Main.Global.show2 = true;
            展示代碼 = 展示代碼 + 1.ToString();
        }
        else
        {
            Main.Global.show2 = false;
            展示代碼 = 展示代碼 + 0.ToString();
        }
        if (工程.isOn)
        {
            Main.Global.show3 = true;
            展示代碼 = 展示代碼 + 1.ToString();
        }
        else
        {
            Main.Global.show3 = false;
            展示代碼 = 展示代碼 + 0.ToString();
        }
        if (倉儲.isOn)
        {
            Main.Global.show4 = true;
            展示代碼 = 展示代碼 + 1.ToString();
        }
        else
        {
            Main.Global.show4 = false;
            展示代碼 = 展示代碼 + 0.ToString();

        }
        if (財務.isOn)
        {
            Main.Global.show5 = true;
            展示代碼 = 展示代碼 + 1.ToString();
        }
        else
        {
            Main.Global.show5 = false;
            展示代碼 = 展示代碼 + 0.ToString();

        }
        if (人事.isOn)
        {
            Main.Global.show6 = true;
            展示代碼 = 展示代碼 + 1.ToString();
        }
        else
        {
            Main.Global.show6 = false;
            展示代碼 = 展示代碼 + 0.ToString();

        }
        if (資料庫.isOn)
        {
            Main.Global.show7 = true;
            展示代碼 = 展示代碼 + 1.ToString();
        }
        else
        {
            Main.Global.show7 = false;
            展示代碼 = 展示代碼 + 0.ToString();

        }
        if (簡易功能.isOn)
        {
            Main.Global.show8 = true;
            展示代碼 = 展示代碼 + 1.ToString();
        }
        else
        {
            Main.Global.show8 = false;
            展示代碼 = 展示代碼 + 0.ToString();

        }
        UnityEngine.Debug.Log(展示代碼);
        PlayerPrefs.SetString("展示帳號字串", 展示代碼);
        打字.SetActive(false);
    }
    //密碼輸入
    public void 輸入驗證碼()
    {
        // A match hides the code entry and shows 進入; a mismatch closes the whole panel and clears
        // the field, so a new press series is needed.
        if (驗證碼.text == "YOUR_UNLOCK_CODE")
        {
            驗證.SetActive(false);
            進入.SetActive(true);
        }
        else
        {
            打字.SetActive(false);
            驗證碼.text = "";
        }
    }
    public void fps面板開啟()
    {
        fps面板.SetActive(true);
    }
    //切換頁面(筆電)
    public void change_Secen(int _screenNum)
    {
        // Loads by build index; this file uses 1 and 2 for orientation changes and 3 after every
        // successful login.
        SceneManager.LoadScene(_screenNum);
    }
    //清除切換
    public void DeleteAccount()
    {
        // Removing both keys hides 快進 on the next Start and stops Update's automatic login.
        錯誤.text = "刪除帳號密碼存取";
        PlayerPrefs.DeleteKey("帳號");
        PlayerPrefs.DeleteKey("密碼");
    }
    //截圖
    public void 截圖()
    {
        // 截图并保存到路径
        ScreenCapture.CaptureScreenshot($"{Application.persistentDataPath}/screenshot_{System.DateTime.Now.ToString("yyyyMMdd_HHmmss")}.png");
    }
    public void 展示帳號開關()
    {
        // The 1/0 value written here is what Start reads under "展示帳號是否開啟".
        if (展示帳號.isOn)
        {
            PlayerPrefs.SetInt("展示帳號是否開啟", 1);//表示开启
            展示帳號按鈕.SetActive(true);
            展示帳號權限.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("展示帳號是否開啟", 0);
            展示帳號按鈕.SetActive(false);
            展示帳號權限.SetActive(false);
        }
    }
    public void 展示帳號登入()
    {
        // Enters scene 3 with the demo flags set, without any request and without setting PA or
        // PB.
        Main.Global.展示帳號登入 = true;
        Main.Global.快速登入 = true;
        change_Secen(3);
    }
    public void 快速進入()
    {
        // Reuses the saved pair without contacting the server here; 快速登入 tells the next scene that
        // these credentials came from storage.
        Main.Global.PA = PlayerPrefs.GetString("帳號");
        Main.Global.PB = PlayerPrefs.GetString("密碼");
        Main.Global.快速登入 = true;
        change_Secen(3);
    }
    public void qr_click()//鏡頭
    {
        // Toggles the camera: it opens at the stored camfps when off and fully stops and releases
        // it when on, but only after the version check has passed.
        if (Main.Global.版本號比對 == "ture")
        {
            if (!Main.Global.鏡頭啟動)
            {
                int camfps = Main.Global.camfps;
                StartCoroutine(open_Camera(camfps));
            }
            else
            {
                myCam.Stop();
                myCam = null;
                Main.Global.鏡頭啟動 = false;
                rowImage.texture = Texture2D.blackTexture;
            }
        }
        else
        {
            登入.text = "版本不符合 無法登入";
        }
    }
    IEnumerator open_Camera(int fps)
    {
        // Waits for the user's camera permission answer; if it is refused, nothing changes and
        // myCam stays null.
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        if (Application.HasUserAuthorization(UserAuthorization.WebCam))
        {
            if (Screen.orientation == ScreenOrientation.LandscapeLeft)
            {
                // 横屏状态下的设置
                myCam = new WebCamTexture(WebCamTexture.devices[0].name, 1000, 1000, fps);
            }
            else
            {
                // 竖屏状态下的设置
                myCam = new WebCamTexture(WebCamTexture.devices[0].name, 1000, 1000, fps);
            }
            // The 1000×1000 size and the fps are requests to WebCamTexture, and the device may
            // deliver different values; the first listed device is used.
            rowImage.texture = myCam;
            myCam.Play();
            Main.Global.鏡頭啟動 = true;
        }

    }
    public void 切換系統語言()
    {
        // Reads the caption of 語言 and the dropdown index, saves the index, and relabels the screen
        // right away.
        Main.Global.系統語言 = 語言.text.ToString();
        int value = 系統語言_cb.GetComponent<TMP_Dropdown>().value;
        PlayerPrefs.SetInt("SelectedValue", value);
        系統語言轉換();
    }
    private void 系統語言轉換()
    {
        // Keys are "H01" + a two-digit item + a language suffix. For example, 繁體中文 looks up
        // "H0106CH" for 執行檔版本號_tb.
        string a = "H01";
        if (Main.Global.系統語言 == "繁體中文")
        {
            執行檔版本號_tb.text = Main.Global.系統語言字典[a + "06CH"];
            資料庫版本號_tb.text = Main.Global.系統語言字典[a + "05CH"];
            系統語言_tb.text = Main.Global.系統語言字典[a + "00CH"];
            伺服器切換_tb.text = Main.Global.系統語言字典[a + "07CH"];
            下載完成.text = Main.Global.系統語言字典[a + "08CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            執行檔版本號_tb.text = Main.Global.系統語言字典[a + "06CS"];
            資料庫版本號_tb.text = Main.Global.系統語言字典[a + "05CS"];
            系統語言_tb.text = Main.Global.系統語言字典[a + "00CS"];
            伺服器切換_tb.text = Main.Global.系統語言字典[a + "07CS"];
            下載完成.text = Main.Global.系統語言字典[a + "08CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            執行檔版本號_tb.text = Main.Global.系統語言字典[a + "06EN"];
            資料庫版本號_tb.text = Main.Global.系統語言字典[a + "05EN"];
            系統語言_tb.text = Main.Global.系統語言字典[a + "00EN"];
            伺服器切換_tb.text = Main.Global.系統語言字典[a + "07EN"];
            下載完成.text = Main.Global.系統語言字典[a + "08EN"];
        }
        else
        {
            // Any language other than the three named ones falls back to the ID suffix, and only
            // this branch also sets 下載位置.
            執行檔版本號_tb.text = Main.Global.系統語言字典[a + "06ID"];
            資料庫版本號_tb.text = Main.Global.系統語言字典[a + "05ID"];
            系統語言_tb.text = Main.Global.系統語言字典[a + "00ID"];
            伺服器切換_tb.text = Main.Global.系統語言字典[a + "07ID"];
            下載完成.text = Main.Global.系統語言字典[a + "08ID"];
            下載位置.text = Main.Global.系統語言字典[a + "10ID"];
        }
    }
    private void 初始化系統語言()
    {
        // Reads the "Tran" text resource line by line; the loop starts at 1, so the first line is
        // skipped.
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            try
            {
                // The key joins characters 0–2, 4–5 and 7–8, and the value is everything from
                // character 10 on. For example, "H01|06|CH|Version" maps "H0106CH" to "Version".
                string key = Main.Global.系統語言資料[i].ToString().Substring(0, 3)   // ABC
                           + Main.Global.系統語言資料[i].ToString().Substring(4, 2)   // 00
                           + Main.Global.系統語言資料[i].ToString().Substring(7, 2);  // AA

                // Any line that throws is skipped by the empty catch: one too short for these
                // offsets, a key already in the shared dictionary (as on a scene reload), or the
                // index one past the end that the <= bound reaches.
                Main.Global.系統語言字典.Add(key, Main.Global.系統語言資料[i].ToString().Substring(10));
            }
            catch
            {

            }

        }
    }
}
