/*
 * Runs an attendance screen: it sends HTTP GET queries built from Main.Global paths, parses the
 * SimpleJSON replies, and spawns row prefabs for a day list or for one person's month, plus a
 * per-day bar chart. Awake and Start set today's date, the layout scale and the language labels.
 * 群組清單 then chains into 年份清單讀取, which sets Main.Global.讀取年份, and the handlers that read the
 * dropdowns wait for that flag. Each row's punches are packed, padded with fixed boundary times,
 * optionally rounded to whole hours and turned into an hour total. Spawned objects are tracked in
 * five lists that callers clear before reloading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using SimpleJSON;
using TMPro;
using UnityEngine.EventSystems;

/// <summary>
/// Every serialized field must be assigned in the Inspector except canvasScaler, which Start can
/// look up. The parameterless public handlers are the form that Unity UI button and dropdown events
/// bind to. The coroutines 考勤查找表, 考勤查找表1 and 考勤明細表 each carry their own copy of the row rules, so a
/// threshold changed in one is not changed in the others.
/// </summary>
public class cowchin : MonoBehaviour
{

    // 閒置時間（單位：秒）
    public float idleTime = 300f;

    // 在 Inspector 面板中賦予 CanvasScaler
    public CanvasScaler canvasScaler;

    // 定義上一次操作的時間
    private float timeSinceLastInteraction;

    //語言選擇
    [SerializeField] private GameObject 語言選擇面板;

    /// <summary>
    /// Label texts that 系統語言轉換 fills from dictionary keys 04, 01, 02, 03 and 36 in this order, each
    /// with the current language's suffix.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 選擇語言;
    [SerializeField] private TextMeshProUGUI 中;
    [SerializeField] private TextMeshProUGUI 英;
    [SerializeField] private TextMeshProUGUI 印;
    [SerializeField] private TextMeshProUGUI 簡;

    /// <summary>
    /// The four language buttons are positioned by 語言選擇按鈕, which moves the current language's
    /// button off screen and lays the other three out in a row.
    /// </summary>
    [SerializeField] private Button 中按鈕;

    [SerializeField] private Button 英按鈕;

    [SerializeField] private Button 印按鈕;

    [SerializeField] private Button 簡按鈕;

    /// <summary>
    /// Replaced with a new four-element array on each 語言選擇按鈕 call. The active language's button
    /// always sits in the last slot, which the layout loop treats differently from the others.
    /// </summary>
    Button[] bts;

    //print文字
    [SerializeField] private TextMeshProUGUI 標題;

    //print文字
    [SerializeField] private TextMeshProUGUI 標題1;

    //print文字
    [SerializeField] private TextMeshProUGUI 員工名稱;

    //print文字
    [SerializeField] private TextMeshProUGUI 員工代碼;

    //print文字
    [SerializeField] private TextMeshProUGUI 員工崗位;

    //print文字
    [SerializeField] private TextMeshProUGUI 部門名稱;

    //print文字
    [SerializeField] private TextMeshProUGUI 總時數;

    //print文字

    [SerializeField] private TextMeshProUGUI 員工名稱_s;

    //print文字
    [SerializeField] private TextMeshProUGUI 員工代碼_s;

    //print文字
    [SerializeField] private TextMeshProUGUI 員工崗位_s;

    //print文字
    [SerializeField] private TextMeshProUGUI 部門名稱_s;

    //print文字
    [SerializeField] private TextMeshProUGUI 總時數_s;

    //print文字

    [SerializeField] private TextMeshProUGUI 星期;

    //print文字
    [SerializeField] private TextMeshProUGUI 日期;

    //print文字
    [SerializeField] private TextMeshProUGUI 實際_1;

    //print文字
    [SerializeField] private TextMeshProUGUI 實際_2;

    //print文字
    [SerializeField] private TextMeshProUGUI 實際_3;

    //print文字
    [SerializeField] private TextMeshProUGUI 實際_4;

    //print文字
    [SerializeField] private TextMeshProUGUI 實際_5;

    //print文字
    [SerializeField] private TextMeshProUGUI 實際_6;

    //print文字
    [SerializeField] private TextMeshProUGUI 小時數;

    //print文字
    [SerializeField] private TextMeshProUGUI 加班;

    //print文字
    [SerializeField] private TextMeshProUGUI 假日;

    //print文字
    [SerializeField] private TextMeshProUGUI 假別;

    //print文字
    [SerializeField] private TextMeshProUGUI 備註;

    //print文字

    [SerializeField] private TextMeshProUGUI 星期s;

    //print文字
    [SerializeField] private TextMeshProUGUI 日期s;

    //print文字
    [SerializeField] private TextMeshProUGUI 實際_1s;

    //print文字
    [SerializeField] private TextMeshProUGUI 實際_2s;

    //print文字
    [SerializeField] private TextMeshProUGUI 實際_3s;

    //print文字
    [SerializeField] private TextMeshProUGUI 實際_4s;

    //print文字
    [SerializeField] private TextMeshProUGUI 實際_5s;

    //print文字
    [SerializeField] private TextMeshProUGUI 實際_6s;

    //print文字
    [SerializeField] private TextMeshProUGUI 小時數s;

    //print文字
    [SerializeField] private TextMeshProUGUI 加班s;

    //print文字
    [SerializeField] private TextMeshProUGUI 假日s;

    //print文字
    [SerializeField] private TextMeshProUGUI 假別s;

    //print文字
    [SerializeField] private TextMeshProUGUI 備註s;

    //print文字

    [SerializeField] private TextMeshProUGUI 姓名s;

    //print文字
    [SerializeField] private TextMeshProUGUI 部門s;

    //print文字
    [SerializeField] private TextMeshProUGUI 級別s;

    //print文字

    [SerializeField] private TextMeshProUGUI 實際打卡;

    [SerializeField] private TextMeshProUGUI 考勤計算;

    /// <summary>
    /// The detail page and 查詢表頁面 are not shown together. OnClick, and a non-empty Main.Global.ID in
    /// Start, show this one; 上一步按鈕 and both department branches of Start show the other.
    /// </summary>
    [SerializeField] private GameObject 明細表頁面;

    [SerializeField] private GameObject 查詢表頁面;

    [SerializeField] private GameObject 相機按鈕;

    /// <summary>
    /// Back button, active only while the detail page is open; its click is expected to run 上一步按鈕.
    /// </summary>
    [SerializeField] private GameObject 上一步;

    /// <summary>
    /// 明細清單, 明細清單表投, 邊框左, 邊框右 and 圖表 are flipped together by 實際_click. OnClick hides the first four
    /// and shows 圖表, so a detail page always opens on the chart.
    /// </summary>
    [SerializeField] private GameObject 明細清單;

    [SerializeField] private GameObject 明細清單表投;

    [SerializeField] private GameObject 圖表;

    [SerializeField] private GameObject 邊框左;

    [SerializeField] private GameObject 邊框右;

    /// <summary>
    /// Start writes "GRUP" here for department 3 and "level" otherwise, in step with showing 下拉2 or
    /// 下拉1.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 下拉字;

    [SerializeField] private GameObject 下拉1;

    [SerializeField] private GameObject 下拉2;

    /// <summary>
    /// Year and month for the detail month query used by 月份切換, 考勤_click and the setting_* handlers.
    /// Awake sets 月's index to the current month minus one, which points at the current month only
    /// if the options run in calendar order.
    /// </summary>
    [SerializeField] private TMP_Dropdown 年;

    [SerializeField] private TMP_Dropdown 月;

    /// <summary>
    /// Year for the day-list query. 年份清單讀取 fills it with the same entries as 年, so an index that is
    /// valid in one list is valid in the other.
    /// </summary>
    [SerializeField] private TMP_Dropdown 年1;

    /// <summary>
    /// Month for the day-list query. UpdateDayDropdown reads its index plus one as the month
    /// number, so index 1 means February.
    /// </summary>
    [SerializeField] private TMP_Dropdown 月1;

    /// <summary>
    /// Rebuilt by UpdateDayDropdown with two-digit day texts from "01" up to the month length; 明細查詢
    /// reads its selected text into 查詢日期.
    /// </summary>
    [SerializeField] private TMP_Dropdown 日1;

    /// <summary>
    /// Its selected text is sent as the 級別 parameter of 考勤查找表, the list query used for every
    /// department except 3.
    /// </summary>
    [SerializeField] private TMP_Dropdown 級別1;

    /// <summary>
    /// Filled by 群組清單 with an empty first option followed by the server's entries. The selected
    /// text is sent as PA in 考勤查找表1 for department 3.
    /// </summary>
    [SerializeField] private TMP_Dropdown 群組;

    /// <summary>
    /// Display mode of the detail rows. At 0 the time cells show 實際; any other value shows 考勤 and
    /// makes 系統語言轉換 use header keys 24–29 instead of 12–17. Start sets 0, and only 考勤_click changes
    /// it, to 1.
    /// </summary>
    private int 實際考勤;

    
    //定義存放copy出來的tag的變數位置
    private List<GameObject> textcopy = new List<GameObject>();

    //預置物
    public GameObject textPrefab;

    //父物件
    public Transform textParent;

    //主畫布
    public GameObject textceneter;

    //定義存放copy出來的tag的變數位置
    private List<GameObject> textcopy1 = new List<GameObject>();

    //預置物
    public GameObject textPrefab1;

    //父物件
    public Transform textParent1;

    //主畫布
    public GameObject textceneter1;

    //定義存放copy出來的tag的變數位置
    private List<GameObject> textcopy2 = new List<GameObject>();

    //定義存放copy出來的tag的變數位置
    private List<GameObject> textcopy3 = new List<GameObject>();

    //定義存放copy出來的tag的變數位置
    private List<GameObject> textcopy4 = new List<GameObject>();

    /// <summary>
    /// Per-row scratch for 考勤明細表, reset before every row. 時段 holds the non-empty punches from JSON
    /// columns 2–7 packed to the front, so index k is the k-th punch whichever column it came from.
    /// </summary>
    private string[] 時段 = new string[6];

    /// <summary>
    /// 時段 with fixed boundary times such as 12:00:00 and 17:00:00 inserted. The hour pass later
    /// rewrites hours below 5 in place as hour plus 24.
    /// </summary>
    private string[] 實際 = new string[6];

    /// <summary>
    /// Hour-rounded form of 實際, built with 時段定點 and shown instead of 實際 when 實際考勤 is not 0.
    /// </summary>
    private string[] 考勤 = new string[6];

    /// <summary>
    /// Counterparts of 時段, 實際 and 考勤 for 考勤查找表 and 考勤查找表1, filled from JSON columns 5–10 of each
    /// list row.
    /// </summary>
    private string[] 時段1 = new string[6];

    private string[] 實際1 = new string[6];

    private string[] 考勤1 = new string[6];

    /// <summary>
    /// Chart scratch: the six time columns of one jsonData row with the quotes trimmed, read after
    /// 考勤明細表 has rewritten them.
    /// </summary>
    private string[] 實際2 = new string[6];

    /// <summary>
    /// Text components of the detail row being filled, in hierarchy order. Cells 0 and 1 take
    /// columns 0 and 1, cells 2–7 show the times, 8 the hours, 11 the leave label and 12 column 11.
    /// </summary>
    private TextMeshProUGUI[] texts1;

    /// <summary>
    /// Text components of the list row being filled. Cells 0–4 take columns 0–4, 5–10 show 實際1, 11
    /// the hour total, 13 the leave label and 14 the raw value of column 13.
    /// </summary>
    private TextMeshProUGUI[] texts2;

    //人員資料文字
    private TextMeshProUGUI[] texts;

    /// <summary>
    /// Filled from 年 and 月 as "year/month" just before a 考勤明細表 call, which sends the text unchanged
    /// as 日期.
    /// </summary>
    string year;
    string month;
    string date;
    string today;

    /// <summary>
    /// Day of the month taken in Awake. 年份清單讀取 selects index currentDay - 1 in 日1 once the day list
    /// is built, so day 15 selects "15".
    /// </summary>
    int currentDay ;

    /// <summary>
    /// Id of the row last clicked in the list. When it is empty, the detail reloads fall back to
    /// Main.Global.ID; OnClick sets it, and Start and 上一步按鈕 clear it.
    /// </summary>
    string 點擊ID;

    /// <summary>
    /// Moved to y 270 whenever a detail page opens and back to y 360 by 上一步按鈕.
    /// </summary>
    public RectTransform buttonRectTransform;

    //預置物
    public GameObject buttonPrefab;

    //父物件
    public Transform buttonParent;

    //預置物
    public GameObject buttonPrefab1;

    //父物件
    public Transform buttonParent1;

    //預置物
    public GameObject buttonPrefab2;

    //父物件
    public Transform buttonParent2;

    /// <summary>
    /// A second parse of the 考勤明細表 reply, kept as a field. Its columns 2–7 are overwritten with the
    /// normalised times so that the chart pass can read them after all rows are built.
    /// </summary>
    private JSONNode jsonData;

    //1分鐘
    float timer;
    /// <summary>
    /// Period in seconds for the repeated 判斷更新 call in Update; Start also calls it once at launch.
    /// </summary>
    private float interval = 60f;

    //讀取面板
    [SerializeField] private GameObject 讀取面板;

    /// <summary>
    /// AnimateText copies this text once when it starts and appends the moving dots to that copy.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 讀取;

    /// <summary>
    /// Dots currently appended by AnimateText: "", ".", ".." or "...".
    /// </summary>
    private string loadingText = "";

    //讀取動畫點數
    private int dotCount = 0;

    /// <summary>
    /// Every place that shows or hides this panel also calls webView.Show or webView.Hide with it.
    /// </summary>
    [SerializeField] private GameObject 網頁面板;

    // 宣告 UniWebView 元件變數
    private UniWebView webView;

    // panel
    public GameObject panel;

    /// <summary>
    /// Pixels per layout unit, computed in Start: width / 1600 when the scaler matches width,
    /// height / 1000 when it matches height.
    /// </summary>
    private float scale;

    /// <summary>
    /// Pixel offset that centres the layout on the axis the scaler does not match; the offset on
    /// the other axis is 0.
    /// </summary>
    private float xbar; 
    private float ybar;

    /// <summary>
    /// RectTransform of panel, read by 網頁 to size and place the web view.
    /// </summary>
    private RectTransform panelRectTransform;

    /// <summary>
    /// Runs before Start, so 查詢日期 and the month indices exist when Start sends its first list query
    /// and when 年份清單讀取 later reads 月1.
    /// </summary>
    void Awake()
    {
        DateTime today1 = DateTime.Now; // 獲取當前日期和時間
        // In .NET custom formats '/' is replaced by the current culture's date separator, so this
        // string, later sent as 日期, follows the device culture.
        Main.Global.查詢日期 = today1.ToString("yyyy/MM/dd"); // 轉換為字符串格式

        int currentMonth = today1.Month;
        月.value = currentMonth - 1; // Dropdown索引是從0開始，所以要從數字減去1
        // 月1 drives the day list: UpdateDayDropdown reads this index to decide how many days 日1
        // gets.
        月1.value = currentMonth - 1;

         // Kept for 年份清單讀取, which can only select a day after 日1 has its options.
         currentDay = today1.Day;

        // Stays visible until a list coroutine finishes. 群組清單 runs first and chains 年份清單讀取, which
        // sets Main.Global.讀取年份; the handlers test that flag before reading any dropdown value.
        讀取面板.SetActive(true);
        StartCoroutine(群組清單());
    }

    /// <summary>
    /// Called once after Awake. It fixes landscape orientation, computes the layout scale and loads
    /// the language data, then chooses between the list view and a direct detail view for
    /// Main.Global.ID.
    /// </summary>
    void Start()
    {
        Screen.autorotateToPortrait = false; // 禁用自動旋轉到 Portrait 方向
        Screen.orientation = ScreenOrientation.LandscapeLeft; // 設置為 LandscapeLeft 方向

        // The order matters: 考勤明細人員讀取 writes the reply's values into these four fields by
        // position.
        texts = new TextMeshProUGUI[]{ 員工名稱_s, 員工代碼_s, 員工崗位_s, 部門名稱_s };
        float resolutionWidth = Screen.width;
        float resolutionHeight = Screen.height;
        float resolution = resolutionWidth / resolutionHeight;

        // 如果沒有在 Inspector 面板中賦予 CanvasScaler，則嘗試在 GameObject 中找到 CanvasScaler 組件
        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }

        // A ratio above 1.6 matches height, otherwise width. For example, 1920×1080 gives 1.78 and
        // matches height, while 1280×1024 gives 1.25 and matches width.
        if (resolution > 1.6)
        {
            canvasScaler.matchWidthOrHeight = 1.0f;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0.0f;
        }

        // Traced: 1920×1080 with height matched gives scale 1080 / 1000 = 1.08 and xbar (1920 −
        // 1728) / 2 = 96. 1280×1024 with width matched gives scale 0.8 and ybar (1024 − 800) / 2 =
        // 112.
        if (canvasScaler.matchWidthOrHeight == 0f)
        {
            scale = resolutionWidth / 1600;
            xbar = 0;
            ybar = (resolutionHeight - 1000 * scale) / 2;
        }
        else
        {
            scale = resolutionHeight / 1000;
            xbar = (resolutionWidth - 1600 * scale) / 2;
            ybar =  0;
        }

        panelRectTransform = panel.GetComponent<RectTransform>();

        // Starts in the 實際 display mode; only 考勤_click switches it.
        實際考勤 = 0;

        點擊ID = "";

        // Fills Main.Global.系統語言字典. It must run before 系統語言轉換, whose lookups read that dictionary.
        初始化系統語言();

        // One update check at launch; Update repeats it every interval seconds.
        StartCoroutine(判斷更新());

        StartCoroutine(AnimateText());

        系統語言轉換();

        // Positions the language buttons for the language already held in Main.Global.系統語言.
        語言選擇按鈕();

        // Department 3 queries by group with 考勤查找表1 and shows the 下拉2 container; every other
        // department queries by level with 考勤查找表 and shows 下拉1. Both start with an empty filter
        // and today's 查詢日期.
        if (Main.Global.部門編號 == 3)
        {
            明細表頁面.SetActive(false);
            查詢表頁面.SetActive(true);
            下拉字.text = "GRUP";
            下拉1.SetActive(false);
            下拉2.SetActive(true);
            上一步.SetActive(false);
            StartCoroutine(考勤查找表1("", Main.Global.查詢日期));
        }
        else
        {
            明細表頁面.SetActive(false);
            查詢表頁面.SetActive(true);
            下拉字.text = "level";
            下拉1.SetActive(true);
            下拉2.SetActive(false);
            上一步.SetActive(false);
            StartCoroutine(考勤查找表("", Main.Global.查詢日期));
        }

        // A non-empty Main.Global.ID switches straight to that person's detail page for the
        // current month. The list query above has already started, so both load side by side.
        if (Main.Global.ID != "")
        {
            上一步.SetActive(true);
            明細表頁面.SetActive(true);
            查詢表頁面.SetActive(false);
            明細清單.SetActive(false);
            明細清單表投.SetActive(false);
            邊框左.SetActive(false);
            邊框右.SetActive(false);
            圖表.SetActive(true);

            DateTime today12 = DateTime.Now; // 獲取當前日期和時間
            // A yyyy/MM month string sent as 日期 to 考勤明細表; the culture rule noted in Awake applies
            // here too.
            string today = today12.ToString("yyyy/MM"); // 轉換為字符串格式

            if (textcopy != null)
            {
                // Clears the rows, the chart bars, the weekday labels and, through
                // DeletetextCopies3, the hour labels before a fresh detail load.
                DeletetextCopies();
            }

            if (textcopy3 != null)
            {
                DeletetextCopies3();
            }

            if (textcopy2 != null)
            {
                DeletetextCopies2();
            }

            // The person fields and the month rows load in parallel, and neither waits for the
            // other.
            StartCoroutine(考勤明細人員讀取(Main.Global.ID));
            StartCoroutine(考勤明細表(Main.Global.ID, today));
            // The same 270 offset that OnClick uses for the detail page.
            buttonRectTransform.anchoredPosition = new Vector2(0f, 270f);
        }

        // Runs last so that scale, xbar, ybar and panelRectTransform are already set.
        網頁(panelRectTransform, scale, xbar, ybar);
    }

    /// <summary>
    /// Endless coroutine started once in Start. It runs for the life of this component and never
    /// stops on its own.
    /// </summary>
    IEnumerator AnimateText()
    {
        // The prefix is captured once, so any later change to 讀取.text is overwritten every half
        // second.
        string qqq = (讀取.text).ToString();  // 替換為你的原始文字

        while (true) // 循環開始
        {
            yield return new WaitForSeconds(0.5f); // 每 0.5 秒更換一次文字內容

            // Cycles through four states every 0.5 s: ".", "..", "...", then "" again, so a full
            // loop takes two seconds.
            if (dotCount < 3)
            {
                loadingText += ".";
                dotCount++;
            }
            else
            {
                // 當點數超過 3 後重置為空並重新開始
                loadingText = "";
                dotCount = 0;
            }

            讀取.text = qqq + loadingText; // 將動態的文字附加到原始文字的末尾
        }
    }

    void Update()
    {
        // Frame time accumulates until it reaches interval and is then reset to 0; any time past
        // 60 s is dropped, not carried over.
        timer += Time.deltaTime;

        if (timer >= interval)
        {
            StartCoroutine(判斷更新()); ;
            timer = 0f;
        }

        // Idle handling applies only while Main.Global.快速登入 is false. With no key or mouse button
        // press for more than idleTime seconds (300 by default), scene 1 is loaded.
        // Input.anyKeyDown covers both keyboard keys and mouse buttons.
        if (!Main.Global.快速登入)
        {
            // 檢測用戶是否有操作
            if (Input.anyKeyDown)
            {
                // 操作後重置計時器
                timeSinceLastInteraction = 0f;
            }
            else
            {
                // 累加上次操作後過去的時間
                timeSinceLastInteraction += Time.deltaTime;

                // 檢查是否已經過去了閒置時間
                if (timeSinceLastInteraction > idleTime)
                {
                    // 如果已經過去了閒置時間，則執行操作，例如返回起始場景
                    change_Secen(1);
                }
            }
        }
    }

    /// <summary>
    /// First step of the dropdown chain started in Awake: it loads the group list and then starts
    /// 年份清單讀取. A ConnectionError ends the chain, so the year lists stay empty and this screen never
    /// sets 讀取年份.
    /// </summary>
    IEnumerator 群組清單()
    {

        List<TMP_Dropdown.OptionData> options = new List<TMP_Dropdown.OptionData>();

        //清空選單
        群組.options.Clear();

        // comm selects the server command, and se passes Main.Global.預設伺服器路徑 along with it.
        string comm = "群組清單";

        string se = Main.Global.預設伺服器路徑;

        // Values go into the query string exactly as they are held; this code does no escaping.
        string url0 = Main.Global.阿帕契路徑 + string.Format($"comm={comm}&se={se}");

        UnityWebRequest request = UnityWebRequest.Get(url0);

        yield return request.SendWebRequest();

        // Only ConnectionError stops here. Other failures, such as an HTTP error status, fall
        // through and their body is parsed as JSON.
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request.error);
            yield break;
        }

        // 解析後端回應作為 DDownloadHandle  <= DownloadHandle解析是字串
        JSONNode json0 = JSON.Parse(request.downloadHandler.text);

        Debug.Log(json0);

        //加入空白選項
        options.Add(new TMP_Dropdown.OptionData(""));

        // 遍歷每個元素，並轉換為字符串
        for (int i = 0; i < json0.Count; i++)
        {
            // SimpleJSON's ToString returns JSON text, so a string element arrives wrapped in
            // quotes and Trim('"') removes them. The empty option added first gives index 0 an
            // empty text, which 考勤查找表1 then sends as PA.
            string option = json0[i].ToString();

            option = option.Trim('"');

            options.Add(new TMP_Dropdown.OptionData(option));
        }

        //加入選單!!!
        群組.AddOptions(options);

        // Started only after the group options exist, so the whole chain runs in a fixed order.
        StartCoroutine(年份清單讀取());
    }

    /// <summary>
    /// Fills 年 and 年1 from one reply and builds 日1 for the selected year and 月1's month. It then
    /// selects today's day and finally sets Main.Global.讀取年份. On ConnectionError it returns early
    /// and leaves the flag untouched.
    /// </summary>
    IEnumerator 年份清單讀取()
    {

        List<TMP_Dropdown.OptionData> options = new List<TMP_Dropdown.OptionData>();

        List<TMP_Dropdown.OptionData> options1 = new List<TMP_Dropdown.OptionData>();

        //清空選單
        年1.options.Clear();
        年.options.Clear();

        string comm = "年份";

        string se = Main.Global.預設伺服器路徑;

        string url0 = Main.Global.阿帕契路徑 + string.Format($"comm={comm}&se={se}");

        UnityWebRequest request = UnityWebRequest.Get(url0);

        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        // 解析後端回應作為 DDownloadHandle  <= DownloadHandle解析是字串
        JSONNode json0 = JSON.Parse(request.downloadHandler.text);

        //加入選單
        for (int i = 0; i < json0.Count; i++)
        {
            string option = json0[i].ToString();

            option = option.Trim('"');

            // Each dropdown gets its own list with equal entries, so both hold the same years in
            // the same order.
            options1.Add(new TMP_Dropdown.OptionData(option));
            options.Add(new TMP_Dropdown.OptionData(option));
        }

        //加入選單!!!
        年.AddOptions(options);
        年1.AddOptions(options1);

        // 年's index picks from 年1's options. This works because both lists were filled identically
        // just above.
        string year1 = 年1.options[年.value].text;

        // Must run before 日1.value is set below, because the day options are created here.
        UpdateDayDropdown(year1);

        // The index is the day minus one because the options start at "01".
        日1.value = currentDay - 1;

        // Signals that 年, 月, 年1, 月1 and 日1 can now be read; the UI handlers check it first.
        Main.Global.讀取年份 = true;
    }

    /// <summary>
    /// Gregorian month length. February has 29 days when the year is divisible by 4 but not by 100,
    /// or is divisible by 400: 2024 and 2000 give 29, 1900 gives 28. Any month number other than 2,
    /// 4, 6, 9 and 11 returns 31.
    /// </summary>
    int GetDaysInMonth(int month, int year)
    {
        if (month == 2)
        {
            if (year % 4 == 0 && (year % 100 != 0 || year % 400 == 0))
                return 29;
            else
                return 28;
        }
        else if (month == 4 || month == 6 || month == 9 || month == 11)
            return 30;
        else
            return 31;
    }

    /// <summary>
    /// Rebuilds 日1 for 月1's month in year1. 年份清單讀取 calls it, and it does not restore any earlier
    /// day selection.
    /// </summary>
    public void UpdateDayDropdown(string year1)
    {
        // 清空 Day Dropdown
        日1.options.Clear();

        // 取得月份與年份
        int month = 月1.value + 1;
        // year1 must be plain digits. Int32.Parse throws FormatException on any other text, which
        // ends the calling coroutine.
        int year = Int32.Parse(year1);

        // 計算該月的天數
        int daysInMonth = GetDaysInMonth(month, year);

        // 將新的天數加入Day Dropdown
        List<TMP_Dropdown.OptionData> dayOptions = new List<TMP_Dropdown.OptionData>();
        // Texts are zero-padded to two digits ("01" to "09", then "10" upward), the form that 明細查詢
        // joins into yyyy/MM/dd.
        for (int i = 1; i <= daysInMonth; i++)
        {
            // 判断数字是否小于10，并相应地转换为带有前导零的字符串
            if (i < 10)
            {
                string temp = "0" + i.ToString();
                dayOptions.Add(new TMP_Dropdown.OptionData(temp));
            }
            else
            {
                dayOptions.Add(new TMP_Dropdown.OptionData(i.ToString()));
            }
        }
        日1.AddOptions(dayOptions);
    }



    /// <summary>
    /// Loads one person's descriptive fields for the detail page. Each array element of the reply
    /// is written into texts by position, and a null element blanks its field.
    /// </summary>
    IEnumerator 考勤明細人員讀取(string IDname)
    {

        string comm = "考勤明細人員讀取";

        string se = Main.Global.預設伺服器路徑;

        string url0 = Main.Global.阿帕契路徑 + string.Format($"comm={comm}&ID={IDname}&se={se}");

        UnityWebRequest request = UnityWebRequest.Get(url0);

        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        // 解析後端回應作為 DDownloadHandle  <= DownloadHandle解析是字串
        JSONNode json0 = JSON.Parse(request.downloadHandler.text);

        // Element i goes to texts[i], so the reply is expected to hold no more than the four
        // elements set up in Start.
        for (int i = 0; i < json0.Count; i++)
        {
            string data_a = json0[i].ToString();
            if (json0[i] == null)
            {
                texts[i].text = "";
                continue;
            }

            // Strips the quotes that SimpleJSON's ToString puts around strings.
            data_a = data_a.Trim('"');

            texts[i].text = data_a;
        }
    }

    /// <summary>
    /// Builds the day list for all employees matching level on date (yyyy/MM/dd). Each reply row
    /// becomes one prefab under textParent1, 50 units below the previous one. Its click is bound to
    /// OnClick with the row's id, its toggles are set from flags, and it gets translated text
    /// cells, padded punch times and an hour total. Earlier rows are not removed here; callers run
    /// DeletetextCopies1 first.
    /// </summary>
    IEnumerator 考勤查找表(string level, string date)
    {
        // Hidden again on both exit paths, after a ConnectionError and after normal completion.
        讀取面板.SetActive(true);

        string comm = "考勤查找表";

        string se = Main.Global.預設伺服器路徑;

        string url0 = Main.Global.阿帕契路徑 + string.Format($"comm={comm}&se={se}&級別={level}&日期={date}");

        UnityWebRequest request0 = UnityWebRequest.Get(url0);

        yield return request0.SendWebRequest();

        if (request0.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        // 解析後端回應作為 DDownloadHandle  <= DownloadHandle解析是字串
        JSONNode json0 = JSON.Parse(request0.downloadHandler.text);

        // Running y offset. Each row moves it by 50, and its final value becomes the scroll
        // content height.
        int heigth = 0;

        for (int i0 = 0; i0 < json0.Count; i0++)
        {

            GameObject textCopy = Instantiate(textPrefab1);
            // The position is set before parenting. SetParent with false keeps local values, so
            // anchoredPosition stays at (0, -heigth).
            textCopy.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -heigth);
            textCopy.transform.SetParent(textParent1, false);
            // texts2 is overwritten for each row; every cell index below refers to this row's text
            // components in hierarchy order.
            texts2 = textCopy.GetComponentsInChildren<TextMeshProUGUI>();


            Button button = textCopy.GetComponentInChildren<Button>();
            // Column 15 holds the id passed to OnClick. idname is declared inside the loop, so
            // each row's lambda captures its own value.
            string idname = json0[i0][15].ToString();
            idname = idname.Trim('"');
            button.onClick.AddListener(() => OnClick(idname));

            Toggle[] toggles = textCopy.GetComponentsInChildren<Toggle>();

            // toggles[1] mirrors column 12 and toggles[0] mirrors column 11. Column 11 also
            // decides further down whether more than 8 hours may be shown.
            if (json0[i0][12] == 1)
            {
                toggles[1].isOn = true;
            }
            else
            {
                toggles[1].isOn = false;
            }

            if (json0[i0][11] == 1)
            {
                toggles[0].isOn = true;
            }
            else
            {
                toggles[0].isOn = false;
            }

            // The column count comes from the first row, so every row is read with row 0's width.
            for (int i = 0; i < json0[0].Count; i++)
            {
                // Column 0 is shown as sent, in blue.
                if (i == 0)
                {
                    string data_a = json0[i0][i].ToString();
                    data_a = data_a.Trim('"');
                    texts2[i].text = data_a;

                    texts2[i].color = Color.blue;
                }

                if (i == 1)
                {
                    string data_b = json0[i0][i].ToString();
                    data_b = data_b.Trim('"');

                    // Splits on '.' and ' ' with empty parts removed. For a value "P.Q R S", the
                    // Chinese settings show "P.Q" and the others show "P.R S ": part 1 is skipped
                    // and each later part is followed by a space.
                    string[] data_c = data_b.Split(new[] { '.', ' ' }, StringSplitOptions.RemoveEmptyEntries);

                    string data_d = data_c[0] + ".";

                    if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
                    {
                        data_d += data_c[1];
                    }
                    else
                    {
                        for (int i4 = 2; i4 < data_c.Length; i4++)
                        {
                            data_d = data_d + data_c[i4] + " ";

                        }
                    }


                    texts2[i].text = data_d;

                    continue;
                }

                // Columns 2 and 4 go straight into cells 2 and 4. Column 13's raw value goes to
                // cell 14, while cell 13 gets its translated label further down. Assigning a
                // JSONNode to text uses its Value, so no quotes appear.
                if (i == 2 || i == 4 || i == 13)
                {
                    if (i == 13)
                    {
                        texts2[i + 1].text = json0[i0][i];
                    }
                    else
                    {
                        texts2[i].text = json0[i0][i];
                    }
                }

                // Column 3: the Chinese settings show the server's text. For English and
                // Indonesian, values "星期一" to "星期日" are replaced by a short English or an
                // Indonesian day name, and any other value leaves the cell's prefab text.
                if (i == 3)
                {
                    string data_b = json0[i0][i].ToString();
                    data_b = data_b.Trim('"');

                    if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
                    {
                        texts2[i].text = json0[i0][i];
                    }
                    else if (data_b == "星期一")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts2[i].text = "Mon";
                        }
                        else
                        {
                            texts2[i].text = "Senin";
                        }

                    }
                    else if (data_b == "星期二")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts2[i].text = "Tue";
                        }
                        else
                        {
                            texts2[i].text = "Selasa";
                        }

                    }
                    else if (data_b == "星期三")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts2[i].text = "Wed";
                        }
                        else
                        {
                            texts2[i].text = "Rabu";
                        }

                    }
                    else if (data_b == "星期四")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts2[i].text = "Thu";
                        }
                        else
                        {
                            texts2[i].text = "Kamis";
                        }

                    }
                    else if (data_b == "星期五")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts2[i].text = "Fri";
                        }
                        else
                        {
                            texts2[i].text = "Jumat";
                        }

                    }
                    else if (data_b == "星期六")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts2[i].text = "Sat";
                        }
                        else
                        {
                            texts2[i].text = "Sabtu";
                        }

                    }
                    else if (data_b == "星期日")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts2[i].text = "Sun";
                        }
                        else
                        {
                            texts2[i].text = "Minggu";
                        }

                    }

                    continue;
                }

                // Maps the leave code in column 13 to a label for each language. Codes "1" to "5"
                // get fixed labels, "" clears the cell, and any other code keeps the prefab text.
                // Only code "4" differs between the two Chinese settings.
                if (i == 13)
                {
                    string data_b = json0[i0][i].ToString();
                    data_b = data_b.Trim('"');


                    if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
                    {
                        if (data_b == "")
                        {
                            texts2[i].text = "";
                        }

                        if (data_b == "1")
                        {
                            texts2[i].text = "年假";
                        }

                        if (data_b == "2")
                        {
                            texts2[i].text = "事假";
                        }

                        if (data_b == "3")
                        {
                            texts2[i].text = "病假";
                        }

                        if (data_b == "4")
                        {
                            if (Main.Global.系統語言 == "繁體中文")
                            {
                                texts2[i].text = "產假";
                            }
                            else
                            {
                                texts2[i].text = "产假";
                            }

                        }

                        if (data_b == "5")
                        {
                            texts2[i].text = "其他";
                        }
                    }
                    else if (Main.Global.系統語言 == "English")
                    {
                        if (data_b == "")
                        {
                            texts2[i].text = "";
                        }

                        if (data_b == "1")
                        {
                            texts2[i].text = "Annual Leave";
                        }

                        if (data_b == "2")
                        {
                            texts2[i].text = "Personal";
                        }

                        if (data_b == "3")
                        {
                            texts2[i].text = "Sick";
                        }

                        if (data_b == "4")
                        {
                            texts2[i].text = "Maternity";
                        }

                        if (data_b == "5")
                        {
                            texts2[i].text = "Other";
                        }
                    }
                    else
                    {
                        if (data_b == "")
                        {
                            texts2[i].text = "";
                        }

                        if (data_b == "1")
                        {
                            texts2[i].text = "Cuti Tahunan";
                        }

                        if (data_b == "2")
                        {
                            texts2[i].text = "Pribadi";
                        }

                        if (data_b == "3")
                        {
                            texts2[i].text = "Sakit";
                        }

                        if (data_b == "4")
                        {
                            texts2[i].text = "Melahirkan";
                        }

                        if (data_b == "5")
                        {
                            texts2[i].text = " Lainnya";
                        }
                    }
                    continue;
                }


            }



            // The scratch arrays are shared by all rows, so they are cleared before each row is
            // rebuilt.
            for (int i = 0; i < 6; i++)
            {
                 時段1[i] = "";
                 實際1[i] = "";
                 考勤1[i] = "";
            }

            //順利個人時段
            int j = 0;

            //整理出時段
            for (int i = 5; i < 11; i++)
            {
                // Empty and null columns are skipped, so the punches are packed to the front.
                // Columns 5–10 holding "", A, "", B, C, "" give 時段1 = A, B, C, "", "", "".
                if (json0[i0][i] != null && json0[i0][i] != "")
                {
                    string temp = json0[i0][i].ToString();
                    temp = temp.Trim('"');
                    時段1[j] = temp;
                    j++;
                }
            }

            // The branches below are chosen by how many leading entries are filled: 1, 2, 3, 4, 5
            // or 6. A single punch is shown alone.
            if (時段1[0] != "" && 時段1[1] == "" && 時段1[2] == "" && 時段1[3] == "" && 時段1[4] == "" && 時段1[5] == "")
            {
                實際1[0] = 時段1[0];
            }
            else if (時段1[0] != "" && 時段1[1] != "" && 時段1[2] == "" && 時段1[3] == "" && 時段1[4] == "" && 時段1[5] == "")
            {
                string a = 時段1[0];
                string b = 時段1[1];

                // c and d become HHmmss digit strings, and their first four digits read as the
                // number HHmm, so "19:10:00" gives 1910 and "02:00:00" gives 200.
                string c = 時段1[0].Replace(":", "").Replace(".", "");
                string d = 時段1[1].Replace(":", "").Replace(".", "");

                // A start before 12:00 with an end at or after 18:30, or at or before 05:00, is
                // padded into a full day with the 12:00–13:00 and 17:00–18:00 gaps. For example,
                // 08:05 and 19:10 give 08:05, 12:00, 13:00, 17:00, 18:00, 19:10.
                if (((int.Parse(d.Substring(0, 4)) >= 1830) || (int.Parse(d.Substring(0, 4)) <= 500)) && (int.Parse(c.Substring(0, 4)) < 1200))
                {
                    實際1[0] = 時段1[0];
                    實際1[1] = "12:00:00";
                    實際1[2] = "13:00:00";
                    實際1[3] = "17:00:00";
                    實際1[4] = "18:00:00";
                    實際1[5] = 時段1[1];
                }
                else if ((int.Parse(d.Substring(0, 4)) < 1830) && (int.Parse(d.Substring(0, 4)) >= 1330) && (int.Parse(c.Substring(0, 4)) < 1200))
                {
                    // A start before 12:00 with an end from 13:30 up to before 18:30 gets only the
                    // 12:00–13:00 gap, so 08:05 and 15:00 give 08:05, 12:00, 13:00, 15:00.
                    實際1[0] = 時段1[0];
                    實際1[1] = "12:00:00";
                    實際1[2] = "13:00:00";
                    實際1[3] = 時段1[1];
                }
                else if ((int.Parse(d.Substring(0, 4)) <= 1330) && (int.Parse(c.Substring(0, 4)) < 1200))
                {
                    // An end at or before 13:30 after a start before 12:00 keeps the two punches
                    // unchanged.
                    實際1[0] = 時段1[0];
                    實際1[1] = 時段1[1];
                }
                else if ((int.Parse(c.Substring(0, 4)) >= 1230 && (int.Parse(d.Substring(0, 4)) < 1830)))
                {
                    // A start at 12:30 or later with an end before 18:30 is also kept unchanged,
                    // for example 13:00 and 17:30.
                    實際1[0] = 時段1[0];
                    實際1[1] = 時段1[1];
                }
                else if (int.Parse(c.Substring(0, 4)) >= 1230 && (int.Parse(d.Substring(0, 4)) > 1830))
                {
                    // A start at 12:30 or later with an end after 18:30 gets the 17:00–18:00 gap,
                    // so 13:00 and 20:00 give 13:00, 17:00, 18:00, 20:00. An end of exactly 18:30
                    // falls through to the last branch.
                    實際1[0] = 時段1[0];
                    實際1[1] = "17:00:00";
                    實際1[2] = "18:00:00";
                    實際1[3] = 時段1[1];
                }
                else if ((int.Parse(d.Substring(0, 4)) <= 500) && (int.Parse(c.Substring(0, 4)) < 1230))
                {
                    // An end at or before 05:00 after a start before 12:30 gets both gaps, as in
                    // the first branch.
                    實際1[0] = 時段1[0];
                    實際1[1] = "12:00:00";
                    實際1[2] = "13:00:00";
                    實際1[3] = "17:00:00";
                    實際1[4] = "18:00:00";
                    實際1[5] = 時段1[1];
                }
                else if ((int.Parse(d.Substring(0, 4)) <= 500) && (int.Parse(c.Substring(0, 4)) > 1230) && (int.Parse(c.Substring(0, 4)) < 1730))
                {
                    // An end at or before 05:00 after a start strictly between 12:30 and 17:30
                    // gets only the 17:00–18:00 gap.
                    實際1[0] = 時段1[0];
                    實際1[1] = "17:00:00";
                    實際1[2] = "18:00:00";
                    實際1[3] = 時段1[1];
                }
                else
                {
                    // Any other pair is kept unchanged. A start at 12:10 lands here, because 1210
                    // is neither below 1200 nor at least 1230.
                    實際1[0] = 時段1[0];
                    實際1[1] = 時段1[1];
                }


            }
            else if (時段1[0] != "" && 時段1[1] != "" && 時段1[2] != "" && 時段1[3] == "" && 時段1[4] == "" && 時段1[5] == "")
            {
                // Three punches: the punches are rounded to whole hours with 時段定點 before any
                // minute gap is measured, while 實際1 keeps the original texts.
                string a = 時段1[0];
                string b = 時段1[1];
                string c = 時段1[2];

                string temp0 = 時段定點加四小(a);
                // temp is the second punch's nearest hour plus one, so 12:10 gives 13:00:00. It is
                // inserted as a boundary when the gap to the last punch is 90 minutes or more.
                string temp = 時段定點加一小(b);
                a = 時段定點(a);
                b = 時段定點(b);
                c = 時段定點(c);

                // temp1 is the rounded span from first to last punch in minutes, temp2 from first
                // to second and temp3 from second to last. All are absolute differences within one
                // day.
                int temp1 = 時間比對(a, c);
                int temp2 = 時間比對(a, b);
                int temp3 = 時間比對(b, c);


                // A span of at least 625 minutes (10 h 25 min) becomes a six-entry day. Example:
                // 07:50, 11:55, 19:00 round to 08, 12 and 19, a span of 660. The first gap is 240
                // ≤ 325, so 11:55 is kept and 13:00, 17:00, 18:00 follow before 19:00.
                if (temp1 >= (60 * 10 + 25))
                {
                    if (temp2 <= (60 * 5 + 25))
                    {
                        實際1[0] = 時段1[0];
                        實際1[1] = 時段1[1];
                        實際1[2] = "13:00:00";
                        實際1[3] = "17:00:00";
                        實際1[4] = "18:00:00";
                        實際1[5] = 時段1[2];

                        考勤1[0] = a;
                        考勤1[1] = b;
                        考勤1[2] = "13:00:00";
                        考勤1[3] = "17:00:00";
                        考勤1[4] = "18:00:00";
                        考勤1[5] = c;
                    }
                    else
                    {
                        // When the first gap is above 325 minutes, the second punch is replaced by
                        // the fixed 12:00–13:00 and 17:00–18:00 boundaries.
                        實際1[0] = 時段1[0];
                        實際1[1] = "12:00:00";
                        實際1[2] = "13:00:00";
                        實際1[3] = "17:00:00";
                        實際1[4] = "18:00:00";
                        實際1[5] = 時段1[2];

                        考勤1[0] = a;
                        考勤1[1] = "12:00:00";
                        考勤1[2] = "13:00:00";
                        考勤1[3] = "17:00:00";
                        考勤1[4] = "18:00:00";
                        考勤1[5] = c;

                    }
                }
                else if ((temp1 < (60 * 10 + 25)) && (temp1 > (60 * 5 + 25)))
                {
                    // A span between 325 and 625 minutes gets only the 12:00–13:00 gap. Example:
                    // 08:00, 12:05, 18:10 round to 08 and 18, a span of 600, giving 08:00, 12:00,
                    // 13:00, 18:10.
                    實際1[0] = 時段1[0];
                    實際1[1] = "12:00:00";
                    實際1[2] = "13:00:00";
                    實際1[3] = 時段1[2];

                    考勤1[0] = a;
                    考勤1[1] = "12:00:00";
                    考勤1[2] = "13:00:00";
                    考勤1[3] = c;
                }
                else if (temp1 >= (60 * 5 + 25))
                {
                    if (temp3 >= 90)
                    {
                        // With at least 90 minutes between the second and the last punch, the hour
                        // after the second punch is inserted before the last one, giving four
                        // entries.
                        實際1[0] = 時段1[0];
                        實際1[1] = 時段1[1];
                        實際1[2] = temp;
                        實際1[3] = 時段1[2];

                        考勤1[0] = a;
                        考勤1[1] = b;
                        考勤1[2] = temp;
                        考勤1[3] = c;
                    }
                    else
                    {
                        // Otherwise only the first two punches are shown, and the third is left
                        // out of 實際1.
                        實際1[0] = 時段1[0];
                        實際1[1] = 時段1[1];

                        考勤1[0] = a;
                        考勤1[1] = b;
                        考勤1[2] = c;
                    }
                }
                else
                {
                    // Spans shorter than 325 minutes also keep just the first two punches.
                    實際1[0] = 時段1[0];
                    實際1[1] = 時段1[1];

                    考勤1[0] = a;
                    考勤1[1] = b;
                    考勤1[2] = c;

                }


            }
            else if (時段1[0] != "" && 時段1[1] != "" && 時段1[2] != "" && 時段1[3] != "" && 時段1[4] == "" && 時段1[5] == "")
            {
                // Four punches: the span is measured from first to last and the middle gap from
                // second to third, both on rounded hours.
                string a = 時段1[0];
                string b = 時段1[1];
                string c = 時段1[2];
                string d = 時段1[3];

                a = 時段定點(a);
                b = 時段定點(b);
                c = 時段定點(c);
                d = 時段定點(d);

                int temp1 = 時間比對(a, d);
                int temp2 = 時間比對(b, c);

                if (temp1 >= (60 * 10 + 25))
                {
                    // A span of at least 625 minutes with a middle gap under 325 adds the
                    // 17:00–18:00 gap before the last punch. Example: 08:00, 12:00, 13:00, 19:00
                    // give a span of 660 and a gap of 60, so 17:00 and 18:00 are inserted.
                    if (temp2 < (60 * 5 + 25))
                    {
                        實際1[0] = 時段1[0];
                        實際1[1] = 時段1[1];
                        實際1[2] = 時段1[2];
                        實際1[3] = "17:00:00";
                        實際1[4] = "18:00:00";
                        實際1[5] = 時段1[3];

                        考勤1[0] = a;
                        考勤1[1] = b;
                        考勤1[2] = c;
                        考勤1[3] = "17:00:00";
                        考勤1[4] = "18:00:00";
                        考勤1[5] = d;

                    }
                    else
                    {
                        // Otherwise the four punches are kept as two pairs.
                        實際1[0] = 時段1[0];
                        實際1[1] = 時段1[1];
                        實際1[2] = 時段1[2];
                        實際1[3] = 時段1[3];

                        考勤1[0] = a;
                        考勤1[1] = b;
                        考勤1[2] = c;
                        考勤1[3] = d;
                    }
                }
                else
                {
                    實際1[0] = 時段1[0];
                    實際1[1] = 時段1[1];
                    實際1[2] = 時段1[2];
                    實際1[3] = 時段1[3];

                    考勤1[0] = a;
                    考勤1[1] = b;
                    考勤1[2] = c;
                    考勤1[3] = d;
                }

            }
            else if (時段1[0] != "" && 時段1[1] != "" && 時段1[2] != "" && 時段1[3] != "" && 時段1[4] != "" && 時段1[5] == "")
            {
                // Five punches: the span runs from the first punch to the fifth, and the last gap
                // from the fourth to the fifth.
                string a = 時段1[0];
                string b = 時段1[1];
                string c = 時段1[2];
                string d = 時段1[3];
                string e = 時段1[4];

                a = 時段定點(a);
                b = 時段定點(b);
                c = 時段定點(c);
                d = 時段定點(d);
                e = 時段定點(e);

                int temp1 = 時間比對(a, e);
                int temp2 = 時間比對(d, e);

                if (temp1 >= (60 * 10 + 25))
                {
                    // A long span with at least 90 minutes between the fourth and fifth punches
                    // inserts 18:00 before the fifth, making six entries. Example: 08:00, 12:00,
                    // 13:00, 17:00, 20:00 give a span of 720 and a last gap of 180.
                    if (temp2 >= 90)
                    {
                        實際1[0] = 時段1[0];
                        實際1[1] = 時段1[1];
                        實際1[2] = 時段1[2];
                        實際1[3] = 時段1[3];
                        實際1[4] = "18:00:00";
                        實際1[5] = 時段1[4];

                        考勤1[0] = a;
                        考勤1[1] = b;
                        考勤1[2] = c;
                        考勤1[3] = d;
                        考勤1[4] = "18:00:00";
                        考勤1[5] = e;
                    }
                    else
                    {
                        // Otherwise five entries stay. No hour branch below handles five entries,
                        // so cell 11 keeps the text it already had.
                        實際1[0] = 時段1[0];
                        實際1[1] = 時段1[1];
                        實際1[2] = 時段1[2];
                        實際1[3] = 時段1[3];
                        實際1[4] = 時段1[4];

                        考勤1[0] = a;
                        考勤1[1] = b;
                        考勤1[2] = c;
                        考勤1[3] = d;
                        考勤1[4] = e;
                    }

                }
                else
                {
                    實際1[0] = 時段1[0];
                    實際1[1] = 時段1[1];
                    實際1[2] = 時段1[2];
                    實際1[3] = 時段1[3];
                    實際1[4] = 時段1[4];

                    考勤1[0] = a;
                    考勤1[1] = b;
                    考勤1[2] = c;
                    考勤1[3] = d;
                    考勤1[4] = e;
                }
            }
            else if (時段1[0] != "" && 時段1[1] != "" && 時段1[2] != "" && 時段1[3] != "" && 時段1[4] != "" && 時段1[5] != "")
            {
                // Six punches are shown unchanged.
                string a = 時段1[0];
                string b = 時段1[1];
                string c = 時段1[2];
                string d = 時段1[3];
                string e = 時段1[4];
                string f = 時段1[5];

                a = 時段定點(a);
                b = 時段定點(b);
                c = 時段定點(c);
                d = 時段定點(d);
                e = 時段定點(e);
                f = 時段定點(f);

                實際1[0] = 時段1[0];
                實際1[1] = 時段1[1];
                實際1[2] = 時段1[2];
                實際1[3] = 時段1[3];
                實際1[4] = 時段1[4];
                實際1[5] = 時段1[5];

                考勤1[0] = a;
                考勤1[1] = b;
                考勤1[2] = c;
                考勤1[3] = d;
                考勤1[4] = e;
                考勤1[5] = f;
            }
            else
            {
                // Reached only when no punch was found, since packing leaves no gaps between
                // filled entries.
                實際1[0] = "";
                實際1[1] = "";
                實際1[2] = "";
                實際1[3] = "";
                實際1[4] = "";
                實際1[5] = "";

                考勤1[0] = "";
                考勤1[1] = "";
                考勤1[2] = "";
                考勤1[3] = "";
                考勤1[4] = "";
                考勤1[5] = "";
            }

            // Cells 5–10 show the entries before the hour pass below changes 實際1 in place.
            for (int i = 0; i < 6; i++)
            {
                texts2[i + 5].text = 實際1[i];
            }

            // abc is the whole-hour total. Each punch is rounded to its nearest hour, with 30
            // minutes or more rounding up, before the subtraction.
            int abc = 0;

            if (實際1[0] != "" && 實際1[1] != "" && 實際1[2] == "" && 實際1[3] == "" && 實際1[4] == "" && 實際1[5] == "")
            {
                // Hours below 5 are read as after midnight and rewritten as hour + 24, so
                // "02:15:00" becomes "26:15:00" and the end stays later than the start.
                int q = int.Parse(實際1[1].Substring(0, 2));

                if (q < 5)
                {
                    q = q + 24;
                    實際1[1] = q.ToString() + 實際1[1].Substring(2);
                }

                string temp0 = 實際1[0].Replace(":", "").Replace(".", "");
                string temp = 實際1[1].Replace(":", "").Replace(".", "");

                int temp1 = int.Parse(temp0.Substring(0, 2));
                int temp2 = int.Parse(temp0.Substring(2, 2));
                int temp3 = int.Parse(temp.Substring(0, 2));
                int temp4 = int.Parse(temp.Substring(2, 2));

                // Example: 08:40 and 12:20 become 9 and 12, a total of 3 hours shown as "03 H 00
                // M".
                if (temp2 >= 30)
                {
                    temp1 = temp1 + 1;
                }

                if (temp4 >= 30)
                {
                    temp3 = temp3 + 1;
                }

                if (temp3 < 5)
                {
                    temp3 = temp3 + 24;
                }

                // A single pair is capped at 4 hours: 08:00 to 14:00 gives 6 but is shown as "04 H
                // 00 M".
                abc = temp3 - temp1;

                if (abc > 4)
                {
                    texts2[11].text = "04" + " H" + " 00 M";
                }
                else
                {
                    texts2[11].text = string.Format($"0{abc}") + " H" + " 00 M";
                }
            }
            else if (實際1[0] != "" && 實際1[1] != "" && 實際1[2] != "" && 實際1[3] != "" && 實際1[4] == "" && 實際1[5] == "")
            {

                // Entries 1–3 are wrapped past midnight in the same way; entry 0 is left as it is.
                for (int i = 1; i < 4; i++)
                {
                    int temp = int.Parse(實際1[i].Substring(0, 2));

                    if (temp < 5)
                    {
                        temp = temp + 24;
                        實際1[i] = temp.ToString() + 實際1[i].Substring(2);
                    }
                }

                string temp0 = 實際1[0].Replace(":", "").Replace(".", "");
                string temp1 = 實際1[1].Replace(":", "").Replace(".", "");
                string temp2 = 實際1[2].Replace(":", "").Replace(".", "");
                string temp3 = 實際1[3].Replace(":", "").Replace(".", "");

                int temp4 = int.Parse(temp0.Substring(0, 2));
                int temp5 = int.Parse(temp0.Substring(2, 2));
                int temp6 = int.Parse(temp1.Substring(0, 2));
                int temp7 = int.Parse(temp1.Substring(2, 2));
                int temp8 = int.Parse(temp2.Substring(0, 2));
                int temp9 = int.Parse(temp2.Substring(2, 2));
                int temp10 = int.Parse(temp3.Substring(0, 2));
                int temp11 = int.Parse(temp3.Substring(2, 2));

                if (temp5 >= 30)
                {
                    temp4 = temp4 + 1;
                }

                if (temp7 >= 30)
                {
                    temp6 = temp6 + 1;
                }

                if (temp9 >= 30)
                {
                    temp8 = temp8 + 1;
                }

                if (temp11 >= 30)
                {
                    temp10 = temp10 + 1;
                }

                // The two pairs add up: 08:00–12:00 plus 13:00–17:00 is 4 + 4 = 8.
                abc = (temp6 - temp4) + (temp10 - temp8);

                // Totals up to 8 are shown as they are. Above 8, the real total appears only when
                // column 11 equals 1; otherwise the display is capped at "08 H 00 M".
                if (abc <= 8)
                {
                    texts2[11].text = string.Format($"0{abc}") + " H" + " 00 M";
                }
                else if (json0[i0][11] == 1)
                {
                    if (abc < 10)
                    {
                        texts2[11].text = string.Format($"0{abc}") + " H" + " 00 M";
                    }
                    else
                    {
                        texts2[11].text = string.Format($"{abc}") + " H" + " 00 M";
                    }
                }
                else
                {
                    texts2[11].text = "08" + " H" + " 00 M";
                }

            }
            else if (實際1[0] != "" && 實際1[1] != "" && 實際1[2] != "" && 實際1[3] != "" && 實際1[4] != "" && 實際1[5] != "")
            {

                // Six entries: entries 1–5 get the after-midnight rewrite.
                for (int i = 1; i < 6; i++)
                {
                    int temp = int.Parse(實際1[i].Substring(0, 2));

                    if (temp < 5)
                    {
                        temp = temp + 24;
                        實際1[i] = temp.ToString() + 實際1[i].Substring(2);
                    }
                }

                string temp0 = 實際1[0].Replace(":", "").Replace(".", "");
                string temp1 = 實際1[1].Replace(":", "").Replace(".", "");
                string temp2 = 實際1[2].Replace(":", "").Replace(".", "");
                string temp3 = 實際1[3].Replace(":", "").Replace(".", "");
                string temp4 = 實際1[4].Replace(":", "").Replace(".", "");
                string temp5 = 實際1[5].Replace(":", "").Replace(".", "");


                int temp6 = int.Parse(temp0.Substring(0, 2));
                int temp7 = int.Parse(temp0.Substring(2, 2));
                int temp8 = int.Parse(temp1.Substring(0, 2));
                int temp9 = int.Parse(temp1.Substring(2, 2));
                int temp10 = int.Parse(temp2.Substring(0, 2));
                int temp11 = int.Parse(temp2.Substring(2, 2));
                int temp12 = int.Parse(temp3.Substring(0, 2));
                int temp13 = int.Parse(temp3.Substring(2, 2));
                int temp14 = int.Parse(temp4.Substring(0, 2));
                int temp15 = int.Parse(temp4.Substring(2, 2));
                int temp16 = int.Parse(temp5.Substring(0, 2));
                int temp17 = int.Parse(temp5.Substring(2, 2));


                if (temp7 >= 30)
                {
                    temp6 = temp6 + 1;
                }

                if (temp9 >= 30)
                {
                    temp8 = temp8 + 1;
                }

                if (temp11 >= 30)
                {
                    temp10 = temp10 + 1;
                }

                if (temp13 >= 30)
                {
                    temp12 = temp12 + 1;
                }

                if (temp15 >= 30)
                {
                    temp14 = temp14 + 1;
                }

                if (temp17 >= 30)
                {
                    temp16 = temp16 + 1;
                }

                // Each of the first two pairs counts at most 4 hours, and the third pair is added
                // uncapped. For example, 08:00, 12:00, 13:00, 17:00, 18:00, 20:00 gives 4 + 4 + 2
                // = 10.
                if ((temp8 - temp6) > 4)
                {
                    if ((temp12 - temp10) > 4)
                    {
                        abc = 8 + (temp16 - temp14);
                    }
                    else
                    {
                        abc = 4 + (temp12 - temp10) + (temp16 - temp14);
                    }
                }
                else if ((temp12 - temp10) > 4)
                {
                    abc = (temp8 - temp6) + 4 + (temp16 - temp14);
                }
                else
                {
                    abc = (temp8 - temp6) + (temp12 - temp10) + (temp16 - temp14);
                }


                // That 10 is shown as "08 H 00 M" when column 11 is 0 or missing, and as "10 H 00
                // M" otherwise. A total of 9 keeps a leading zero.
                if (abc <= 8)
                {
                    texts2[11].text = string.Format($"0{abc}") + " H" + " 00 M";
                }
                else if ((json0[i0][11] == 0) || (json0[i0][11] == null))
                {
                    texts2[11].text = "08" + " H" + " 00 M";
                }
                else if (abc < 10)
                {
                    texts2[11].text = string.Format($"0{abc}") + " H" + " 00 M";
                }
                else
                {
                    texts2[11].text = string.Format($"{abc}") + " H" + " 00 M";
                }
            }

            // Tracked so that DeletetextCopies1 can destroy it before the next list load.
            textcopy1.Add(textCopy);

            // Rows are 50 units apart; twelve rows end with heigth 600.
            heigth += 50;
        }

        // 假设 scrollContent 是你ScrollView的Content区域
        RectTransform contentRectTransform1 = textceneter1.GetComponent<RectTransform>();

        // 设置Content区域的高度
        contentRectTransform1.sizeDelta = new Vector2(contentRectTransform1.sizeDelta.x, heigth);

        // Reached only after every row is built; a ConnectionError takes the earlier exit. By this
        // point the scroll content height has been set to rows × 50.
        讀取面板.SetActive(false);
    }

    /// <summary>
    /// Builds the same rows as 考勤查找表, but filters by a group sent as PA under comm 考勤查找表1. Start
    /// and 明細查詢 use it for department 3, and the setting_* handlers choose it by the same test. A
    /// change to the row rules has to be made in both coroutines.
    /// </summary>
    IEnumerator 考勤查找表1(string 群組, string date)
    {
        讀取面板.SetActive(true);

        string comm = "考勤查找表1";

        string se = Main.Global.預設伺服器路徑;

        // 群組 here is the parameter, which hides the dropdown field of the same name inside this
        // method.
        string url0 = Main.Global.阿帕契路徑 + string.Format($"comm={comm}&se={se}&PA={群組}&日期={date}");

        UnityWebRequest request0 = UnityWebRequest.Get(url0);

        yield return request0.SendWebRequest();

        if (request0.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        // 解析後端回應作為 DDownloadHandle  <= DownloadHandle解析是字串
        JSONNode json0 = JSON.Parse(request0.downloadHandler.text);

        int heigth = 0;

        // Rows stack downward 50 units apart as in 考勤查找表 and are added to textcopy1.
        for (int i0 = 0; i0 < json0.Count; i0++)
        {

            GameObject textCopy = Instantiate(textPrefab1);
            textCopy.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -heigth);
            textCopy.transform.SetParent(textParent1, false);
            texts2 = textCopy.GetComponentsInChildren<TextMeshProUGUI>();


            Button button = textCopy.GetComponentInChildren<Button>();
            string idname = json0[i0][15].ToString();
            idname = idname.Trim('"');
            // Each listener passes the id read from column 15 of its own row.
            button.onClick.AddListener(() => OnClick(idname));

            Toggle[] toggles = textCopy.GetComponentsInChildren<Toggle>();

            if (json0[i0][12] == 1)
            {
                toggles[1].isOn = true;
            }
            else
            {
                toggles[1].isOn = false;
            }

            if (json0[i0][11] == 1)
            {
                toggles[0].isOn = true;
            }
            else
            {
                toggles[0].isOn = false;
            }

            // Column and cell indexes match 考勤查找表: 0 in blue, 1 as the split name, 2 and 4 raw, 3
            // as the weekday, and 13 as the leave label with its raw value in cell 14.
            for (int i = 0; i < json0[0].Count; i++)
            {
                if (i == 0)
                {
                    string data_a = json0[i0][i].ToString();
                    data_a = data_a.Trim('"');
                    texts2[i].text = data_a;

                    texts2[i].color = Color.blue;
                }

                if (i == 1)
                {
                    string data_b = json0[i0][i].ToString();
                    data_b = data_b.Trim('"');

                    string[] data_c = data_b.Split(new[] { '.', ' ' }, StringSplitOptions.RemoveEmptyEntries);

                    string data_d = data_c[0] + ".";

                    if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
                    {
                        data_d += data_c[1];
                    }
                    else
                    {
                        for (int i4 = 2; i4 < data_c.Length; i4++)
                        {
                            data_d = data_d + data_c[i4] + " ";

                        }
                    }


                    texts2[i].text = data_d;

                    continue;
                }

                if (i == 2 || i == 4 || i == 13)
                {
                    if (i == 13)
                    {
                        texts2[i + 1].text = json0[i0][i];
                    }
                    else
                    {
                        texts2[i].text = json0[i0][i];
                    }
                }

                if (i == 3)
                {
                    string data_b = json0[i0][i].ToString();
                    data_b = data_b.Trim('"');

                    if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
                    {
                        texts2[i].text = json0[i0][i];
                    }
                    else if (data_b == "星期一")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts2[i].text = "Mon";
                        }
                        else
                        {
                            texts2[i].text = "Senin";
                        }

                    }
                    else if (data_b == "星期二")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts2[i].text = "Tue";
                        }
                        else
                        {
                            texts2[i].text = "Selasa";
                        }

                    }
                    else if (data_b == "星期三")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts2[i].text = "Wed";
                        }
                        else
                        {
                            texts2[i].text = "Rabu";
                        }

                    }
                    else if (data_b == "星期四")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts2[i].text = "Thu";
                        }
                        else
                        {
                            texts2[i].text = "Kamis";
                        }

                    }
                    else if (data_b == "星期五")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts2[i].text = "Fri";
                        }
                        else
                        {
                            texts2[i].text = "Jumat";
                        }

                    }
                    else if (data_b == "星期六")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts2[i].text = "Sat";
                        }
                        else
                        {
                            texts2[i].text = "Sabtu";
                        }

                    }
                    else if (data_b == "星期日")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts2[i].text = "Sun";
                        }
                        else
                        {
                            texts2[i].text = "Minggu";
                        }

                    }

                    continue;
                }

                if (i == 13)
                {
                    string data_b = json0[i0][i].ToString();
                    data_b = data_b.Trim('"');


                    if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
                    {
                        if (data_b == "")
                        {
                            texts2[i].text = "";
                        }

                        if (data_b == "1")
                        {
                            texts2[i].text = "年假";
                        }

                        if (data_b == "2")
                        {
                            texts2[i].text = "事假";
                        }

                        if (data_b == "3")
                        {
                            texts2[i].text = "病假";
                        }

                        if (data_b == "4")
                        {
                            if (Main.Global.系統語言 == "繁體中文")
                            {
                                texts2[i].text = "產假";
                            }
                            else
                            {
                                texts2[i].text = "产假";
                            }

                        }

                        if (data_b == "5")
                        {
                            texts2[i].text = "其他";
                        }
                    }
                    else if (Main.Global.系統語言 == "English")
                    {
                        if (data_b == "")
                        {
                            texts2[i].text = "";
                        }

                        if (data_b == "1")
                        {
                            texts2[i].text = "Annual Leave";
                        }

                        if (data_b == "2")
                        {
                            texts2[i].text = "Personal";
                        }

                        if (data_b == "3")
                        {
                            texts2[i].text = "Sick";
                        }

                        if (data_b == "4")
                        {
                            texts2[i].text = "Maternity";
                        }

                        if (data_b == "5")
                        {
                            texts2[i].text = "Other";
                        }
                    }
                    else
                    {
                        if (data_b == "")
                        {
                            texts2[i].text = "";
                        }

                        if (data_b == "1")
                        {
                            texts2[i].text = "Cuti Tahunan";
                        }

                        if (data_b == "2")
                        {
                            texts2[i].text = "Pribadi";
                        }

                        if (data_b == "3")
                        {
                            texts2[i].text = "Sakit";
                        }

                        if (data_b == "4")
                        {
                            texts2[i].text = "Melahirkan";
                        }

                        if (data_b == "5")
                        {
                            texts2[i].text = " Lainnya";
                        }
                    }
                    continue;
                }


            }



            for (int i = 0; i < 6; i++)
            {
                 時段1[i] = "";
                 實際1[i] = "";
                 考勤1[i] = "";
            }

            //順利個人時段
            int j = 0;

            //整理出時段
            for (int i = 5; i < 11; i++)
            {
                // Columns 5–10 are packed into 時段1 without gaps, just as in the level query.
                if (json0[i0][i] != null && json0[i0][i] != "")
                {
                    string temp = json0[i0][i].ToString();
                    temp = temp.Trim('"');
                    時段1[j] = temp;
                    j++;
                }
            }

            if (時段1[0] != "" && 時段1[1] == "" && 時段1[2] == "" && 時段1[3] == "" && 時段1[4] == "" && 時段1[5] == "")
            {
                實際1[0] = 時段1[0];
            }
            else if (時段1[0] != "" && 時段1[1] != "" && 時段1[2] == "" && 時段1[3] == "" && 時段1[4] == "" && 時段1[5] == "")
            {
                string a = 時段1[0];
                string b = 時段1[1];

                string c = 時段1[0].Replace(":", "").Replace(".", "");
                string d = 時段1[1].Replace(":", "").Replace(".", "");

                // Two-punch padding uses the same HHmm thresholds 1200, 1230, 1330, 1730, 1830 and
                // 500 as 考勤查找表.
                if (((int.Parse(d.Substring(0, 4)) >= 1830) || (int.Parse(d.Substring(0, 4)) <= 500)) && (int.Parse(c.Substring(0, 4)) < 1200))
                {
                    實際1[0] = 時段1[0];
                    實際1[1] = "12:00:00";
                    實際1[2] = "13:00:00";
                    實際1[3] = "17:00:00";
                    實際1[4] = "18:00:00";
                    實際1[5] = 時段1[1];
                }
                else if ((int.Parse(d.Substring(0, 4)) < 1830) && (int.Parse(d.Substring(0, 4)) >= 1330) && (int.Parse(c.Substring(0, 4)) < 1200))
                {
                    實際1[0] = 時段1[0];
                    實際1[1] = "12:00:00";
                    實際1[2] = "13:00:00";
                    實際1[3] = 時段1[1];
                }
                else if ((int.Parse(d.Substring(0, 4)) <= 1330) && (int.Parse(c.Substring(0, 4)) < 1200))
                {
                    實際1[0] = 時段1[0];
                    實際1[1] = 時段1[1];
                }
                else if ((int.Parse(c.Substring(0, 4)) >= 1230 && (int.Parse(d.Substring(0, 4)) < 1830)))
                {
                    實際1[0] = 時段1[0];
                    實際1[1] = 時段1[1];
                }
                else if (int.Parse(c.Substring(0, 4)) >= 1230 && (int.Parse(d.Substring(0, 4)) > 1830))
                {
                    實際1[0] = 時段1[0];
                    實際1[1] = "17:00:00";
                    實際1[2] = "18:00:00";
                    實際1[3] = 時段1[1];
                }
                else if ((int.Parse(d.Substring(0, 4)) <= 500) && (int.Parse(c.Substring(0, 4)) < 1230))
                {
                    實際1[0] = 時段1[0];
                    實際1[1] = "12:00:00";
                    實際1[2] = "13:00:00";
                    實際1[3] = "17:00:00";
                    實際1[4] = "18:00:00";
                    實際1[5] = 時段1[1];
                }
                else if ((int.Parse(d.Substring(0, 4)) <= 500) && (int.Parse(c.Substring(0, 4)) > 1230) && (int.Parse(c.Substring(0, 4)) < 1730))
                {
                    實際1[0] = 時段1[0];
                    實際1[1] = "17:00:00";
                    實際1[2] = "18:00:00";
                    實際1[3] = 時段1[1];
                }
                else
                {
                    實際1[0] = 時段1[0];
                    實際1[1] = 時段1[1];
                }


            }
            else if (時段1[0] != "" && 時段1[1] != "" && 時段1[2] != "" && 時段1[3] == "" && 時段1[4] == "" && 時段1[5] == "")
            {
                string a = 時段1[0];
                string b = 時段1[1];
                string c = 時段1[2];

                string temp0 = 時段定點加四小(a);
                string temp = 時段定點加一小(b);
                a = 時段定點(a);
                b = 時段定點(b);
                c = 時段定點(c);

                // Three-punch gaps are measured on rounded hours and use the same 625-, 325- and
                // 90-minute limits.
                int temp1 = 時間比對(a, c);
                int temp2 = 時間比對(a, b);
                int temp3 = 時間比對(b, c);


                if (temp1 >= (60 * 10 + 25))
                {
                    if (temp2 <= (60 * 5 + 25))
                    {
                        實際1[0] = 時段1[0];
                        實際1[1] = 時段1[1];
                        實際1[2] = "13:00:00";
                        實際1[3] = "17:00:00";
                        實際1[4] = "18:00:00";
                        實際1[5] = 時段1[2];

                        考勤1[0] = a;
                        考勤1[1] = b;
                        考勤1[2] = "13:00:00";
                        考勤1[3] = "17:00:00";
                        考勤1[4] = "18:00:00";
                        考勤1[5] = c;
                    }
                    else
                    {
                        實際1[0] = 時段1[0];
                        實際1[1] = "12:00:00";
                        實際1[2] = "13:00:00";
                        實際1[3] = "17:00:00";
                        實際1[4] = "18:00:00";
                        實際1[5] = 時段1[2];

                        考勤1[0] = a;
                        考勤1[1] = "12:00:00";
                        考勤1[2] = "13:00:00";
                        考勤1[3] = "17:00:00";
                        考勤1[4] = "18:00:00";
                        考勤1[5] = c;

                    }
                }
                else if ((temp1 < (60 * 10 + 25)) && (temp1 > (60 * 5 + 25)))
                {
                    實際1[0] = 時段1[0];
                    實際1[1] = "12:00:00";
                    實際1[2] = "13:00:00";
                    實際1[3] = 時段1[2];

                    考勤1[0] = a;
                    考勤1[1] = "12:00:00";
                    考勤1[2] = "13:00:00";
                    考勤1[3] = c;
                }
                else if (temp1 >= (60 * 5 + 25))
                {
                    if (temp3 >= 90)
                    {
                        實際1[0] = 時段1[0];
                        實際1[1] = 時段1[1];
                        實際1[2] = temp;
                        實際1[3] = 時段1[2];

                        考勤1[0] = a;
                        考勤1[1] = b;
                        考勤1[2] = temp;
                        考勤1[3] = c;
                    }
                    else
                    {
                        實際1[0] = 時段1[0];
                        實際1[1] = 時段1[1];

                        考勤1[0] = a;
                        考勤1[1] = b;
                        考勤1[2] = c;
                    }
                }
                else
                {
                    實際1[0] = 時段1[0];
                    實際1[1] = 時段1[1];

                    考勤1[0] = a;
                    考勤1[1] = b;
                    考勤1[2] = c;

                }


            }
            else if (時段1[0] != "" && 時段1[1] != "" && 時段1[2] != "" && 時段1[3] != "" && 時段1[4] == "" && 時段1[5] == "")
            {
                string a = 時段1[0];
                string b = 時段1[1];
                string c = 時段1[2];
                string d = 時段1[3];

                a = 時段定點(a);
                b = 時段定點(b);
                c = 時段定點(c);
                d = 時段定點(d);

                // Four-punch rule: the span runs from first to last punch and the gap from second
                // to third.
                int temp1 = 時間比對(a, d);
                int temp2 = 時間比對(b, c);

                if (temp1 >= (60 * 10 + 25))
                {
                    if (temp2 < (60 * 5 + 25))
                    {
                        實際1[0] = 時段1[0];
                        實際1[1] = 時段1[1];
                        實際1[2] = 時段1[2];
                        實際1[3] = "17:00:00";
                        實際1[4] = "18:00:00";
                        實際1[5] = 時段1[3];

                        考勤1[0] = a;
                        考勤1[1] = b;
                        考勤1[2] = c;
                        考勤1[3] = "17:00:00";
                        考勤1[4] = "18:00:00";
                        考勤1[5] = d;

                    }
                    else
                    {
                        實際1[0] = 時段1[0];
                        實際1[1] = 時段1[1];
                        實際1[2] = 時段1[2];
                        實際1[3] = 時段1[3];

                        考勤1[0] = a;
                        考勤1[1] = b;
                        考勤1[2] = c;
                        考勤1[3] = d;
                    }
                }
                else
                {
                    實際1[0] = 時段1[0];
                    實際1[1] = 時段1[1];
                    實際1[2] = 時段1[2];
                    實際1[3] = 時段1[3];

                    考勤1[0] = a;
                    考勤1[1] = b;
                    考勤1[2] = c;
                    考勤1[3] = d;
                }

            }
            else if (時段1[0] != "" && 時段1[1] != "" && 時段1[2] != "" && 時段1[3] != "" && 時段1[4] != "" && 時段1[5] == "")
            {
                string a = 時段1[0];
                string b = 時段1[1];
                string c = 時段1[2];
                string d = 時段1[3];
                string e = 時段1[4];

                a = 時段定點(a);
                b = 時段定點(b);
                c = 時段定點(c);
                d = 時段定點(d);
                e = 時段定點(e);

                // Five-punch rule: the span runs from the first punch to the fifth and the gap
                // from the fourth to the fifth.
                int temp1 = 時間比對(a, e);
                int temp2 = 時間比對(d, e);

                if (temp1 >= (60 * 10 + 25))
                {
                    if (temp2 >= 90)
                    {
                        實際1[0] = 時段1[0];
                        實際1[1] = 時段1[1];
                        實際1[2] = 時段1[2];
                        實際1[3] = 時段1[3];
                        實際1[4] = "18:00:00";
                        實際1[5] = 時段1[4];

                        考勤1[0] = a;
                        考勤1[1] = b;
                        考勤1[2] = c;
                        考勤1[3] = d;
                        考勤1[4] = "18:00:00";
                        考勤1[5] = e;
                    }
                    else
                    {
                        實際1[0] = 時段1[0];
                        實際1[1] = 時段1[1];
                        實際1[2] = 時段1[2];
                        實際1[3] = 時段1[3];
                        實際1[4] = 時段1[4];

                        考勤1[0] = a;
                        考勤1[1] = b;
                        考勤1[2] = c;
                        考勤1[3] = d;
                        考勤1[4] = e;
                    }

                }
                else
                {
                    實際1[0] = 時段1[0];
                    實際1[1] = 時段1[1];
                    實際1[2] = 時段1[2];
                    實際1[3] = 時段1[3];
                    實際1[4] = 時段1[4];

                    考勤1[0] = a;
                    考勤1[1] = b;
                    考勤1[2] = c;
                    考勤1[3] = d;
                    考勤1[4] = e;
                }
            }
            else if (時段1[0] != "" && 時段1[1] != "" && 時段1[2] != "" && 時段1[3] != "" && 時段1[4] != "" && 時段1[5] != "")
            {
                string a = 時段1[0];
                string b = 時段1[1];
                string c = 時段1[2];
                string d = 時段1[3];
                string e = 時段1[4];
                string f = 時段1[5];

                a = 時段定點(a);
                b = 時段定點(b);
                c = 時段定點(c);
                d = 時段定點(d);
                e = 時段定點(e);
                f = 時段定點(f);

                實際1[0] = 時段1[0];
                實際1[1] = 時段1[1];
                實際1[2] = 時段1[2];
                實際1[3] = 時段1[3];
                實際1[4] = 時段1[4];
                實際1[5] = 時段1[5];

                考勤1[0] = a;
                考勤1[1] = b;
                考勤1[2] = c;
                考勤1[3] = d;
                考勤1[4] = e;
                考勤1[5] = f;
            }
            else
            {
                實際1[0] = "";
                實際1[1] = "";
                實際1[2] = "";
                實際1[3] = "";
                實際1[4] = "";
                實際1[5] = "";

                考勤1[0] = "";
                考勤1[1] = "";
                考勤1[2] = "";
                考勤1[3] = "";
                考勤1[4] = "";
                考勤1[5] = "";
            }


            // Cells 5–10 receive the padded entries before any after-midnight rewrite.
            for (int i = 0; i < 6; i++)
            {
                texts2[i + 5].text = 實際1[i];
            }

            int abc = 0;

            if (實際1[0] != "" && 實際1[1] != "" && 實際1[2] == "" && 實際1[3] == "" && 實際1[4] == "" && 實際1[5] == "")
            {
                // Single-pair total, capped at 4 hours, with the same rounding at 30 minutes.
                int q = int.Parse(實際1[1].Substring(0, 2));

                if (q < 5)
                {
                    q = q + 24;
                    實際1[1] = q.ToString() + 實際1[1].Substring(2);
                }

                string temp0 = 實際1[0].Replace(":", "").Replace(".", "");
                string temp = 實際1[1].Replace(":", "").Replace(".", "");

                int temp1 = int.Parse(temp0.Substring(0, 2));
                int temp2 = int.Parse(temp0.Substring(2, 2));
                int temp3 = int.Parse(temp.Substring(0, 2));
                int temp4 = int.Parse(temp.Substring(2, 2));

                if (temp2 >= 30)
                {
                    temp1 = temp1 + 1;
                }

                if (temp4 >= 30)
                {
                    temp3 = temp3 + 1;
                }

                if (temp3 < 5)
                {
                    temp3 = temp3 + 24;
                }

                abc = temp3 - temp1;

                if (abc > 4)
                {
                    texts2[11].text = "04" + " H" + " 00 M";
                }
                else
                {
                    texts2[11].text = string.Format($"0{abc}") + " H" + " 00 M";
                }
            }
            else if (實際1[0] != "" && 實際1[1] != "" && 實際1[2] != "" && 實際1[3] != "" && 實際1[4] == "" && 實際1[5] == "")
            {

                for (int i = 1; i < 4; i++)
                {
                    int temp = int.Parse(實際1[i].Substring(0, 2));

                    if (temp < 5)
                    {
                        temp = temp + 24;
                        實際1[i] = temp.ToString() + 實際1[i].Substring(2);
                    }
                }

                string temp0 = 實際1[0].Replace(":", "").Replace(".", "");
                string temp1 = 實際1[1].Replace(":", "").Replace(".", "");
                string temp2 = 實際1[2].Replace(":", "").Replace(".", "");
                string temp3 = 實際1[3].Replace(":", "").Replace(".", "");

                int temp4 = int.Parse(temp0.Substring(0, 2));
                int temp5 = int.Parse(temp0.Substring(2, 2));
                int temp6 = int.Parse(temp1.Substring(0, 2));
                int temp7 = int.Parse(temp1.Substring(2, 2));
                int temp8 = int.Parse(temp2.Substring(0, 2));
                int temp9 = int.Parse(temp2.Substring(2, 2));
                int temp10 = int.Parse(temp3.Substring(0, 2));
                int temp11 = int.Parse(temp3.Substring(2, 2));

                if (temp5 >= 30)
                {
                    temp4 = temp4 + 1;
                }

                if (temp7 >= 30)
                {
                    temp6 = temp6 + 1;
                }

                if (temp9 >= 30)
                {
                    temp8 = temp8 + 1;
                }

                if (temp11 >= 30)
                {
                    temp10 = temp10 + 1;
                }

                // Two-pair total; above 8, only a column 11 equal to 1 lets the real value
                // through.
                abc = (temp6 - temp4) + (temp10 - temp8);

                if (abc <= 8)
                {
                    texts2[11].text = string.Format($"0{abc}") + " H" + " 00 M";
                }
                else if (json0[i0][11] == 1)
                {
                    if (abc < 10)
                    {
                        texts2[11].text = string.Format($"0{abc}") + " H" + " 00 M";
                    }
                    else
                    {
                        texts2[11].text = string.Format($"{abc}") + " H" + " 00 M";
                    }
                }
                else
                {
                    texts2[11].text = "08" + " H" + " 00 M";
                }

            }
            else if (實際1[0] != "" && 實際1[1] != "" && 實際1[2] != "" && 實際1[3] != "" && 實際1[4] != "" && 實際1[5] != "")
            {

                for (int i = 1; i < 6; i++)
                {
                    int temp = int.Parse(實際1[i].Substring(0, 2));

                    if (temp < 5)
                    {
                        temp = temp + 24;
                        實際1[i] = temp.ToString() + 實際1[i].Substring(2);
                    }
                }

                string temp0 = 實際1[0].Replace(":", "").Replace(".", "");
                string temp1 = 實際1[1].Replace(":", "").Replace(".", "");
                string temp2 = 實際1[2].Replace(":", "").Replace(".", "");
                string temp3 = 實際1[3].Replace(":", "").Replace(".", "");
                string temp4 = 實際1[4].Replace(":", "").Replace(".", "");
                string temp5 = 實際1[5].Replace(":", "").Replace(".", "");


                int temp6 = int.Parse(temp0.Substring(0, 2));
                int temp7 = int.Parse(temp0.Substring(2, 2));
                int temp8 = int.Parse(temp1.Substring(0, 2));
                int temp9 = int.Parse(temp1.Substring(2, 2));
                int temp10 = int.Parse(temp2.Substring(0, 2));
                int temp11 = int.Parse(temp2.Substring(2, 2));
                int temp12 = int.Parse(temp3.Substring(0, 2));
                int temp13 = int.Parse(temp3.Substring(2, 2));
                int temp14 = int.Parse(temp4.Substring(0, 2));
                int temp15 = int.Parse(temp4.Substring(2, 2));
                int temp16 = int.Parse(temp5.Substring(0, 2));
                int temp17 = int.Parse(temp5.Substring(2, 2));


                if (temp7 >= 30)
                {
                    temp6 = temp6 + 1;
                }

                if (temp9 >= 30)
                {
                    temp8 = temp8 + 1;
                }

                if (temp11 >= 30)
                {
                    temp10 = temp10 + 1;
                }

                if (temp13 >= 30)
                {
                    temp12 = temp12 + 1;
                }

                if (temp15 >= 30)
                {
                    temp14 = temp14 + 1;
                }

                if (temp17 >= 30)
                {
                    temp16 = temp16 + 1;
                }

                // Three-pair total with each of the first two pairs capped at 4 hours.
                if ((temp8 - temp6) > 4)
                {
                    if ((temp12 - temp10) > 4)
                    {
                        abc = 8 + (temp16 - temp14);
                    }
                    else
                    {
                        abc = 4 + (temp12 - temp10) + (temp16 - temp14);
                    }
                }
                else if ((temp12 - temp10) > 4)
                {
                    abc = (temp8 - temp6) + 4 + (temp16 - temp14);
                }
                else
                {
                    abc = (temp8 - temp6) + (temp12 - temp10) + (temp16 - temp14);
                }


                if (abc <= 8)
                {
                    texts2[11].text = string.Format($"0{abc}") + " H" + " 00 M";
                }
                else if ((json0[i0][11] == 0) || (json0[i0][11] == null))
                {
                    texts2[11].text = "08" + " H" + " 00 M";
                }
                else if (abc < 10)
                {
                    texts2[11].text = string.Format($"0{abc}") + " H" + " 00 M";
                }
                else
                {
                    texts2[11].text = string.Format($"{abc}") + " H" + " 00 M";
                }
            }

            // Tracked in textcopy1 for the next DeletetextCopies1.
            textcopy1.Add(textCopy);

            heigth += 50;
        }

        // 假设 scrollContent 是你ScrollView的Content区域
        RectTransform contentRectTransform1 = textceneter1.GetComponent<RectTransform>();

        // 设置Content区域的高度
        contentRectTransform1.sizeDelta = new Vector2(contentRectTransform1.sizeDelta.x, heigth);

        讀取面板.SetActive(false);
    }

    /// <summary>
    /// Builds one person's month: rows under textParent (textcopy), then, when an id is set, chart
    /// hour labels (textcopy4), weekday labels (textcopy2) and time bars (textcopy3), and finally
    /// the total in 總時數_s. It clears the chart lists itself, but leaves the detail rows to its
    /// callers, which run DeletetextCopies first.
    /// </summary>
    IEnumerator 考勤明細表(string IDname, string date)
    {
        讀取面板.SetActive(true);

        // Removes the bars, hour labels and weekday labels of any earlier month before the new
        // reply arrives.
        if (textcopy3 != null)
        {
            DeletetextCopies3();
        }

        if (textcopy2 != null)
        {
            DeletetextCopies2();
        }

        string comm = "考勤明細表";

        string se = Main.Global.預設伺服器路徑;

        // date is yyyy/MM here, taken from 月份切換's dropdowns or from today in OnClick.
        string url0 = Main.Global.阿帕契路徑 + string.Format($"comm={comm}&se={se}&ID={IDname}&日期={date}");

        UnityWebRequest request0 = UnityWebRequest.Get(url0);

        yield return request0.SendWebRequest();

        if (request0.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        // 解析後端回應作為 DDownloadHandle  <= DownloadHandle解析是字串
        jsonData = JSON.Parse(request0.downloadHandler.text);

        // jsonData and json0 are separate parses of the same text. Rewriting jsonData's time
        // columns below leaves json0's originals in place for the weekday and flag reads.
        JSONNode json0 = JSON.Parse(request0.downloadHandler.text);

        int heigth = 0;

        // Sum of the two-digit hour prefixes in every row's cell 8, shown in 總時數_s at the end.
        int totalhours = 0;

        for (int i = 0; i < json0.Count; i++)
        {
            GameObject textCopy = Instantiate(textPrefab);
            textCopy.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -heigth);
            textCopy.transform.SetParent(textParent, false);
            texts1 = textCopy.GetComponentsInChildren<TextMeshProUGUI>();

            Image[] imageComponents = textCopy.GetComponentsInChildren<Image>();

            Toggle[] toggles = textCopy.GetComponentsInChildren<Toggle>();

            // toggles[1] follows column 9 and toggles[0] column 8; column 8 is also the
            // hasOvertime flag used by the hour rules.
            if (json0[i][9] == 1)
            {
                toggles[1].isOn = true;
            }
            else
            {
                toggles[1].isOn = false;
            }

            if (json0[i][8] == 1)
            {
                toggles[0].isOn = true;
            }
            else
            {
                toggles[0].isOn = false;
            }

            string tempWeek = json0[i][0].ToString();
            tempWeek = tempWeek.Trim('"');

            // A Sunday (weekday text "星期日"), or a row whose column 9 equals 1, tints the row pink
            // (255, 160, 160).
            if ((tempWeek == "星期日") || (json0[i][9] == 1))
            {
                foreach (Image image in imageComponents)
                {
                    // Only images whose parent is the row root are tinted; nested images keep
                    // their colours.
                    if (image.transform.parent == textCopy.transform)
                    {
                        image.color = new Color32(255, 160, 160, 255);
                    }
                }
            }

            // Saturdays are tinted yellow after that check, so a Saturday with column 9 set ends
            // up yellow.
            if (tempWeek == "星期六")
            {
                foreach (Image image in imageComponents)
                {
                    if (image.transform.parent == textCopy.transform)
                    {
                        image.color = new Color32(255, 255, 130, 255);
                    }
                }
            }


            // Loops over row 0's column count. Only cells 0, 1, 11 and 12 are written here; the
            // time cells come later.
            for (int j = 0; j < json0[0].Count; j++)
            {
                // Column 0 is the weekday. The Chinese settings show it as sent, and the others
                // map "星期一" to "星期日" to short English or Indonesian names.
                if (j == 0)
                {
                    string data_a = json0[i][j].ToString();
                    data_a = data_a.Trim('"');

                    if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
                    {
                        texts1[j].text = json0[i][j];
                    }
                    else if (data_a == "星期一")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts1[j].text = "Mon";
                        }
                        else
                        {
                            texts1[j].text = "Senin";
                        }

                    }
                    else if (data_a == "星期二")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts1[j].text = "Tue";
                        }
                        else
                        {
                            texts1[j].text = "Selasa";
                        }

                    }
                    else if (data_a == "星期三")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts1[j].text = "Wed";
                        }
                        else
                        {
                            texts1[j].text = "Rabu";
                        }

                    }
                    else if (data_a == "星期四")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts1[j].text = "Thu";
                        }
                        else
                        {
                            texts1[j].text = "Kamis";
                        }

                    }
                    else if (data_a == "星期五")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts1[j].text = "Fri";
                        }
                        else
                        {
                            texts1[j].text = "Jumat";
                        }

                    }
                    else if (data_a == "星期六")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts1[j].text = "Sat";
                        }
                        else
                        {
                            texts1[j].text = "Sabtu";
                        }

                    }
                    else if (data_a == "星期日")
                    {
                        if (Main.Global.系統語言 == "English")
                        {
                            texts1[j].text = "Sun";
                        }
                        else
                        {
                            texts1[j].text = "Minggu";
                        }

                    }
                }

                if (j == 1)
                {
                    // Column 1 goes straight into cell 1; the implicit string conversion gives the
                    // value without JSON quotes.
                    texts1[j].text = json0[i][j];
                }

                // Cell 12 shows column 11, and cell 11 shows the leave label for column 12, so the
                // two swap places between JSON and screen.
                if (j == 12)
                {
                    texts1[j].text = json0[i][j - 1];
                    continue;
                }

                if (j == 11)
                {
                    // The leave code comes from column 12. Both Chinese settings use the same five
                    // labels here, and an unknown code leaves the cell as it was.
                    string data_a = json0[i][12].ToString();
                    data_a = data_a.Trim('"');

                    if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
                    {
                        if (data_a == "")
                        {
                            texts1[j].text = "";
                        }

                        if (data_a == "1")
                        {
                            texts1[j].text = "年假";
                        }

                        if (data_a == "2")
                        {
                            texts1[j].text = "事假";
                        }

                        if (data_a == "3")
                        {
                            texts1[j].text = "病假";
                        }

                        if (data_a == "4")
                        {
                            texts1[j].text = "產假";
                        }

                        if (data_a == "5")
                        {
                            texts1[j].text = "其他";
                        }
                    }
                    else if (Main.Global.系統語言 == "English")
                    {
                        if (data_a == "")
                        {
                            texts1[j].text = "";
                        }

                        if (data_a == "1")
                        {
                            texts1[j].text = "Annual Leave";
                        }

                        if (data_a == "2")
                        {
                            texts1[j].text = "Personal";
                        }

                        if (data_a == "3")
                        {
                            texts1[j].text = "Sick";
                        }

                        if (data_a == "4")
                        {
                            texts1[j].text = "Maternity";
                        }

                        if (data_a == "5")
                        {
                            texts1[j].text = "Other";
                        }
                    }
                    else
                    {
                        if (data_a == "")
                        {
                            texts1[j].text = "";
                        }

                        if (data_a == "1")
                        {
                            texts1[j].text = "Cuti Tahunan";
                        }

                        if (data_a == "2")
                        {
                            texts1[j].text = "Pribadi";
                        }

                        if (data_a == "3")
                        {
                            texts1[j].text = "Sakit";
                        }

                        if (data_a == "4")
                        {
                            texts1[j].text = "Melahirkan";
                        }

                        if (data_a == "5")
                        {
                            texts1[j].text = " Lainnya";
                        }
                    }


                    continue;
                }
            }

            // 实际紀錄

            for (int j = 0; j < 6; j++)
            {
                 // The scratch arrays are fields shared by every row, so they are reset for each
                 // row.
                 時段[j] = "";
                 實際[j] = "";
                 考勤[j] = "";
            }

            //順利個人時段
            int s = 0;

            //整理出時段
            for (int j = 2; j < 8; j++)
            {
                // Non-empty columns 2–7 are packed into 時段 in order, leaving no gaps.
                if (json0[i][j] != null && json0[i][j] != "")
                {
                    string temp = json0[i][j].ToString();
                    temp = temp.Trim('"');
                    時段[s] = temp;
                    s++;
                }
            }

            // A single punch fills 實際[0], and its nearest hour goes into 考勤[0].
            if (時段[0] != "" && 時段[1] == "" && 時段[2] == "" && 時段[3] == "" && 時段[4] == "" && 時段[5] == "")
            {
                實際[0] = 時段[0];

                string a = 時段定點(時段[0]);
                考勤[0] = a;
            }
            else if (時段[0] != "" && 時段[1] != "" && 時段[2] == "" && 時段[3] == "" && 時段[4] == "" && 時段[5] == "")
            {
                string a = 時段[0];
                string b = 時段[1];

                // temp is the first punch's nearest hour plus four, so 08:10 gives 12:00:00. It
                // becomes the rounded end when a morning start ends by 13:30.
                string temp = 時段定點加四小(a);

                string c = 時段[0].Replace(":", "").Replace(".", "");
                string d = 時段[1].Replace(":", "").Replace(".", "");


                a = 時段定點(a);
                b = 時段定點(b);

                // Two-punch padding with the same HHmm thresholds as the list. Here 考勤 gets
                // rounded times in step with 實際, so 08:05 and 19:10 give 考勤 08:00, 12:00, 13:00,
                // 17:00, 18:00, 19:00.
                if (((int.Parse(d.Substring(0, 4)) >= 1830) || (int.Parse(d.Substring(0, 4)) <= 500)) && (int.Parse(c.Substring(0, 4)) < 1200))
                {
                    實際[0] = 時段[0];
                    實際[1] = "12:00:00";
                    實際[2] = "13:00:00";
                    實際[3] = "17:00:00";
                    實際[4] = "18:00:00";
                    實際[5] = 時段[1];

                    考勤[0] = a;
                    考勤[1] = "12:00:00";
                    考勤[2] = "13:00:00";
                    考勤[3] = "17:00:00";
                    考勤[4] = "18:00:00";
                    考勤[5] = b;
                }
                else if ((int.Parse(d.Substring(0, 4)) < 1830) && (int.Parse(d.Substring(0, 4)) >= 1330) && (int.Parse(c.Substring(0, 4)) < 1200))
                {
                    實際[0] = 時段[0];
                    實際[1] = "12:00:00";
                    實際[2] = "13:00:00";
                    實際[3] = 時段[1];

                    考勤[0] = a;
                    考勤[1] = "12:00:00";
                    考勤[2] = "13:00:00";
                    考勤[3] = b;
                }
                else if ((int.Parse(d.Substring(0, 4)) <= 1330) && (int.Parse(c.Substring(0, 4)) < 1200))
                {
                    // A morning start with an end by 13:30: 考勤 shows the rounded start and that
                    // start plus four hours, so 08:10 and 11:40 give 08:00 and 12:00.
                    實際[0] = 時段[0];
                    實際[1] = 時段[1];

                    考勤[0] = a;
                    考勤[1] = temp;
                }
                else if ((int.Parse(c.Substring(0, 4)) >= 1230 && (int.Parse(d.Substring(0, 4)) < 1830)))
                {
                    實際[0] = 時段[0];
                    實際[1] = 時段[1];

                    考勤[0] = a;
                    考勤[1] = b;
                }
                else if (int.Parse(c.Substring(0, 4)) >= 1230 && (int.Parse(d.Substring(0, 4)) > 1830))
                {
                    // An afternoon start with an end after 18:30 gets the 17:00–18:00 gap. Other
                    // pairs, including an end of exactly 18:30 or an afternoon start with an end
                    // after midnight, are kept.
                    實際[0] = 時段[0];
                    實際[1] = "17:00:00";
                    實際[2] = "18:00:00";
                    實際[3] = 時段[1];

                    考勤[0] = a;
                    考勤[1] = "17:00:00";
                    考勤[2] = "18:00:00";
                    考勤[3] = b;
                }
                else
                {
                    實際[0] = 時段[0];
                    實際[1] = 時段[1];

                    考勤[0] = a;
                    考勤[1] = b;
                }


            }
            else if (時段[0] != "" && 時段[1] != "" && 時段[2] != "" && 時段[3] == "" && 時段[4] == "" && 時段[5] == "")
            {
                string a = 時段[0];
                string b = 時段[1];
                string c = 時段[2];

                string temp0 = 時段定點加四小(a);
                string temp = 時段定點加一小(b);
                a = 時段定點(a);
                b = 時段定點(b);
                c = 時段定點(c);

                // The three-punch rules match the list coroutines, with 考勤 filled from the rounded
                // a, b and c and the same fixed boundaries.
                int temp1 = 時間比對(a, c);
                int temp2 = 時間比對(a, b);
                int temp3 = 時間比對(b, c);


                if (temp1 >= (60 * 10 + 25))
                {
                    if (temp2 <= (60 * 5 + 25))
                    {
                        實際[0] = 時段[0];
                        實際[1] = 時段[1];
                        實際[2] = "13:00:00";
                        實際[3] = "17:00:00";
                        實際[4] = "18:00:00";
                        實際[5] = 時段[2];

                        考勤[0] = a;
                        考勤[1] = b;
                        考勤[2] = "13:00:00";
                        考勤[3] = "17:00:00";
                        考勤[4] = "18:00:00";
                        考勤[5] = c;
                    }
                    else
                    {
                        實際[0] = 時段[0];
                        實際[1] = "12:00:00";
                        實際[2] = "13:00:00";
                        實際[3] = "17:00:00";
                        實際[4] = "18:00:00";
                        實際[5] = 時段[2];

                        考勤[0] = a;
                        考勤[1] = "12:00:00";
                        考勤[2] = "13:00:00";
                        考勤[3] = "17:00:00";
                        考勤[4] = "18:00:00";
                        考勤[5] = c;

                    }
                }
                else if ((temp1 < (60 * 10 + 25)) && (temp1 > (60 * 5 + 25)))
                {
                    實際[0] = 時段[0];
                    實際[1] = "12:00:00";
                    實際[2] = "13:00:00";
                    實際[3] = 時段[2];

                    考勤[0] = a;
                    考勤[1] = "12:00:00";
                    考勤[2] = "13:00:00";
                    考勤[3] = c;
                }
                else if (temp1 >= (60 * 5 + 25))
                {
                    if (temp3 >= 90)
                    {
                        實際[0] = 時段[0];
                        實際[1] = 時段[1];
                        // temp, the hour after the second punch, is inserted into both arrays.
                        實際[2] = temp;
                        實際[3] = 時段[2];

                        考勤[0] = a;
                        考勤[1] = b;
                        考勤[2] = temp;
                        考勤[3] = c;
                    }
                    else
                    {
                        實際[0] = 時段[0];
                        實際[1] = 時段[1];

                        考勤[0] = a;
                        考勤[1] = b;
                        考勤[2] = c;
                    }
                }
                else
                {
                    實際[0] = 時段[0];
                    實際[1] = 時段[1];

                    考勤[0] = a;
                    考勤[1] = b;
                    考勤[2] = c;

                }
                

            }
            else if (時段[0] != "" && 時段[1] != "" && 時段[2] != "" && 時段[3] != "" && 時段[4] == "" && 時段[5] == "")
            {
                string a = 時段[0];
                string b = 時段[1];
                string c = 時段[2];
                string d = 時段[3];

                a = 時段定點(a);
                b = 時段定點(b);
                c = 時段定點(c);
                d = 時段定點(d);

                // Four-punch rule as in the list: the span runs from first to last on rounded
                // hours, and the gap from second to third.
                int temp1 = 時間比對(a, d);
                int temp2 =  時間比對(b, c);

                if (temp1 >= (60 * 10 + 25))
                {
                    if (temp2 < (60 * 5 + 25))
                    {
                        實際[0] = 時段[0];
                        實際[1] = 時段[1];
                        實際[2] = 時段[2];
                        實際[3] = "17:00:00";
                        實際[4] = "18:00:00";
                        實際[5] = 時段[3];

                        考勤[0] = a;
                        考勤[1] = b;
                        考勤[2] = c;
                        考勤[3] = "17:00:00";
                        考勤[4] = "18:00:00";
                        考勤[5] = d;

                    }
                    else
                    {
                        實際[0] = 時段[0];
                        實際[1] = 時段[1];
                        實際[2] = 時段[2];
                        實際[3] = 時段[3];

                        考勤[0] = a;
                        考勤[1] = b;
                        考勤[2] = c;
                        考勤[3] = d;
                    }
                }
                else
                {
                    實際[0] = 時段[0];
                    實際[1] = 時段[1];
                    實際[2] = 時段[2];
                    實際[3] = 時段[3];

                    考勤[0] = a;
                    考勤[1] = b;
                    考勤[2] = c;
                    考勤[3] = d;
                }

            }
            else if (時段[0] != "" && 時段[1] != "" && 時段[2] != "" && 時段[3] != "" && 時段[4] != "" && 時段[5] == "")
            {
                string a = 時段[0];
                string b = 時段[1];
                string c = 時段[2];
                string d = 時段[3];
                string e = 時段[4];

                a = 時段定點(a);
                b = 時段定點(b);
                c = 時段定點(c);
                d = 時段定點(d);
                e = 時段定點(e);

                // Five-punch rule: an 18:00 boundary goes before the fifth punch when its gap from
                // the fourth is at least 90 minutes within a long span.
                int temp1 = 時間比對(a, e);
                int temp2 = 時間比對(d, e);

                if (temp1 >= (60 * 10 + 25))
                {
                    if (temp2 >= 90)
                    {
                        實際[0] = 時段[0];
                        實際[1] = 時段[1];
                        實際[2] = 時段[2];
                        實際[3] = 時段[3];
                        實際[4] = "18:00:00";
                        實際[5] = 時段[4];

                        考勤[0] = a;
                        考勤[1] = b;
                        考勤[2] = c;
                        考勤[3] = d;
                        考勤[4] = "18:00:00";
                        考勤[5] = e;
                    }
                    else
                    {
                        實際[0] = 時段[0];
                        實際[1] = 時段[1];
                        實際[2] = 時段[2];
                        實際[3] = 時段[3];
                        實際[4] = 時段[4];

                        考勤[0] = a;
                        考勤[1] = b;
                        考勤[2] = c;
                        考勤[3] = d;
                        考勤[4] = e;
                    }

                }
                else
                {
                    實際[0] = 時段[0];
                    實際[1] = 時段[1];
                    實際[2] = 時段[2];
                    實際[3] = 時段[3];
                    實際[4] = 時段[4];

                    考勤[0] = a;
                    考勤[1] = b;
                    考勤[2] = c;
                    考勤[3] = d;
                    考勤[4] = e;
                }
            }
            else if (時段[0] != "" && 時段[1] != "" && 時段[2] != "" && 時段[3] != "" && 時段[4] != "" && 時段[5] != "")
            {
                string a = 時段[0];
                string b = 時段[1];
                string c = 時段[2];
                string d = 時段[3];
                string e = 時段[4];
                string f = 時段[5];

                // Six punches: 實際 keeps them as they are, while 考勤 rounds each one to its nearest
                // hour, so 12:40 becomes 13:00:00.
                a = 時段定點(a);
                b = 時段定點(b);
                c = 時段定點(c);
                d = 時段定點(d);
                e = 時段定點(e);
                f = 時段定點(f);

                實際[0] = 時段[0];
                實際[1] = 時段[1];
                實際[2] = 時段[2];
                實際[3] = 時段[3];
                實際[4] = 時段[4];
                實際[5] = 時段[5];

                考勤[0] = a;
                考勤[1] = b;
                考勤[2] = c;
                考勤[3] = d;
                考勤[4] = e;
                考勤[5] = f;
            }
            else
            {
                // Reached only when no punch exists.
                實際[0] = "";
                實際[1] = "";
                實際[2] = "";
                實際[3] = "";
                實際[4] = "";
                實際[5] = "";

                考勤[0] = "";
                考勤[1] = "";
                考勤[2] = "";
                考勤[3] = "";
                考勤[4] = "";
                考勤[5] = "";
            }



            // Cells 2–7 show the raw padded times in mode 0 and the rounded ones otherwise. The
            // hour total below is always computed from 實際.
            if (實際考勤 == 0)
            {
                for (int s0 = 0; s0 < 6; s0++)
                {
                    texts1[s0 + 2].text = 實際[s0];
                }
            }
            else
            {
                for (int s1 = 0; s1 < 6; s1++)
                {
                    texts1[s1 + 2].text = 考勤[s1];
                }
            }

            string temp00 = json0[i][0].ToString();
            temp00 = temp00.Trim('"');

            // hasOvertime is true for any column 8 value other than null or 0.
            bool hasOvertime = false;

            if ((json0[i][8] == null) || (json0[i][8] == 0))
            {
                hasOvertime = false;
            }
            else
            {
                hasOvertime = true;
            }

            int abc = 0;

            // && binds tighter than ||, so this reads: no overtime and column 9 is 1, or no
            // overtime and the day is Sunday. Such days show "00 H 00 M" whatever their punches.
            if (!hasOvertime && (json0[i][9] == 1) || !hasOvertime && temp00 == "星期日")
            {
                texts1[8].text = "00" + " H" + " 00 M";
            }
            else if (實際[0] != "" && 實際[1] != "" && 實際[2] == "" && 實際[3] == "" && 實際[4] == "" && 實際[5] == "")
            {
                // One pair: wrap after midnight, round at 30 minutes, cap at 4 hours. For example,
                // 13:20 to 18:40 gives 19 − 13 = 6, shown as "04 H 00 M".
                int q = int.Parse(實際[1].Substring(0, 2));

                if (q < 5)
                {
                    q = q + 24;
                    實際[1] = q.ToString() + 實際[1].Substring(2);
                }

                string temp0 = 實際[0].Replace(":", "").Replace(".", "");
                string temp = 實際[1].Replace(":", "").Replace(".", "");

                int temp1 = int.Parse(temp0.Substring(0, 2));
                int temp2 = int.Parse(temp0.Substring(2, 2));
                int temp3 = int.Parse(temp.Substring(0, 2));
                int temp4 = int.Parse(temp.Substring(2, 2));

                if (temp2 >= 30)
                {
                    temp1 = temp1 + 1;
                }

                if (temp4 >= 30)
                {
                    temp3 = temp3 + 1;
                }

                if (temp3 < 5)
                {
                    temp3 = temp3 + 24;
                }

                abc = temp3 - temp1;

                if (abc > 4)
                {
                    texts1[8].text = "04" + " H" + " 00 M";
                }
                else
                {
                    texts1[8].text = string.Format($"0{abc}") + " H" + " 00 M";
                }

            }
            else if (實際[0] != "" && 實際[1] != "" && 實際[2] != "" && 實際[3] != "" && 實際[4] == "" && 實際[5] == "")
            {
                
                for (int i1 = 1; i1 < 4; i1++)
                {
                    int temp = int.Parse(實際[i1].Substring(0, 2));

                    if (temp < 5)
                    {
                        temp = temp + 24;
                        實際[i1] = temp.ToString() + 實際[i1].Substring(2);
                    }
                }

                string temp0 = 實際[0].Replace(":", "").Replace(".", "");
                string temp1 = 實際[1].Replace(":", "").Replace(".", "");
                string temp2 = 實際[2].Replace(":", "").Replace(".", "");
                string temp3 = 實際[3].Replace(":", "").Replace(".", "");

                int temp4 = int.Parse(temp0.Substring(0, 2));
                int temp5 = int.Parse(temp0.Substring(2, 2));
                int temp6 = int.Parse(temp1.Substring(0, 2));
                int temp7 = int.Parse(temp1.Substring(2, 2));
                int temp8 = int.Parse(temp2.Substring(0, 2));
                int temp9 = int.Parse(temp2.Substring(2, 2));
                int temp10 = int.Parse(temp3.Substring(0, 2));
                int temp11 = int.Parse(temp3.Substring(2, 2));

                if (temp5 >= 30)
                {
                    temp4 = temp4 + 1;
                }

                if (temp7 >= 30)
                {
                    temp6 = temp6 + 1;
                }

                if (temp9 >= 30)
                {
                    temp8 = temp8 + 1;
                }

                if (temp11 >= 30)
                {
                    temp10 = temp10 + 1;
                }

                // Two pairs: 08:20–12:00 plus 13:00–18:10 gives (12 − 8) + (18 − 13) = 9. Above 8,
                // the real value is shown only when column 8 equals 1; otherwise the cell shows
                // "08 H 00 M".
                abc = (temp6 - temp4) + (temp10 - temp8);

                if (abc <= 8)
                {
                    texts1[8].text = string.Format($"0{abc}") + " H" + " 00 M";
                }
                else if (json0[i][8] == 1)
                {
                    if (abc < 10)
                    {
                        texts1[8].text = string.Format($"0{abc}") + " H" + " 00 M";
                    }
                    else
                    {
                        texts1[8].text = string.Format($"{abc}") + " H" + " 00 M";
                    }
                }
                else
                {
                    texts1[8].text = "08" + " H" + " 00 M";
                }

                if (abc <= 8)
                {
                    texts1[8].text = string.Format($"0{abc}") + " H" + " 00 M";
                }
                else if (json0[i][8] == 1)
                {
                    if (abc < 10)
                    {
                        texts1[8].text = string.Format($"0{abc}") + " H" + " 00 M";
                    }
                    else
                    {
                        texts1[8].text = string.Format($"{abc}") + " H" + " 00 M";
                    }
                }
                else
                {
                    texts1[8].text = "08" + " H" + " 00 M";
                }

            }
            else if (實際[0] != "" && 實際[1] != "" && 實際[2] != "" && 實際[3] != "" && 實際[4] != "" && 實際[5] != "")
            {
                
                for (int i1 = 1; i1 < 6; i1++)
                {
                    int temp = int.Parse(實際[i1].Substring(0, 2));

                    if (temp < 5)
                    {
                        temp = temp + 24;
                        實際[i1] = temp.ToString() + 實際[i1].Substring(2);
                    }
                }

                string temp0 = 實際[0].Replace(":", "").Replace(".", "");
                string temp1 = 實際[1].Replace(":", "").Replace(".", "");
                string temp2 = 實際[2].Replace(":", "").Replace(".", "");
                string temp3 = 實際[3].Replace(":", "").Replace(".", "");
                string temp4 = 實際[4].Replace(":", "").Replace(".", "");
                string temp5 = 實際[5].Replace(":", "").Replace(".", "");


                int temp6 = int.Parse(temp0.Substring(0, 2));
                int temp7 = int.Parse(temp0.Substring(2, 2));
                int temp8 = int.Parse(temp1.Substring(0, 2));
                int temp9 = int.Parse(temp1.Substring(2, 2));
                int temp10 = int.Parse(temp2.Substring(0, 2));
                int temp11 = int.Parse(temp2.Substring(2, 2));
                int temp12 = int.Parse(temp3.Substring(0, 2));
                int temp13 = int.Parse(temp3.Substring(2, 2));
                int temp14 = int.Parse(temp4.Substring(0, 2));
                int temp15 = int.Parse(temp4.Substring(2, 2));
                int temp16 = int.Parse(temp5.Substring(0, 2));
                int temp17 = int.Parse(temp5.Substring(2, 2));


                if (temp7 >= 30)
                {
                    temp6 = temp6 + 1;
                }

                if (temp9 >= 30)
                {
                    temp8 = temp8 + 1;
                }

                if (temp11 >= 30)
                {
                    temp10 = temp10 + 1;
                }

                if (temp13 >= 30)
                {
                    temp12 = temp12 + 1;
                }

                if (temp15 >= 30)
                {
                    temp14 = temp14 + 1;
                }

                if (temp17 >= 30)
                {
                    temp16 = temp16 + 1;
                }

                // Three pairs: the first two count at most 4 hours each, and the third is added in
                // full. For example, 08:00, 12:00, 13:00, 17:00, 18:00, 21:00 gives 4 + 4 + 3 =
                // 11.
                if ((temp8 - temp6) > 4)
                {
                    if ((temp12 - temp10) > 4)
                    {
                        abc = 8 + (temp16 - temp14);
                    }
                    else
                    {
                        abc = 4 + (temp12 - temp10) + (temp16 - temp14);
                    }
                }
                else if ((temp12 - temp10) > 4)
                {
                    abc = (temp8 - temp6) + 4 + (temp16 - temp14);
                }
                else
                {
                    abc = (temp8 - temp6) + (temp12 - temp10) + (temp16 - temp14);
                }


                // Above 8, a missing or 0 column 8 caps the display at 8. Otherwise 9 shows as
                // "09", and 10 or more is shown without padding.
                if (abc <= 8)
                {
                    texts1[8].text = string.Format($"0{abc}") + " H" + " 00 M";
                }
                else if (((json0[i][8] == 0)) || (json0[i][8] == null))
                {
                    texts1[8].text = "08" + " H" + " 00 M";
                }
                else if (abc < 10)
                {
                    texts1[8].text = string.Format($"0{abc}") + " H" + " 00 M";
                }
                else
                {
                    texts1[8].text = string.Format($"{abc}") + " H" + " 00 M";
                }
            }

            // Adds the two leading characters of cell 8, so "08 H 00 M" adds 8. The text must
            // start with two digits, or int.Parse throws.
            if (texts1[8].text != "")
            {
                int s2 = int.Parse(texts1[8].text.Substring(0, 2));
                totalhours += s2;
            }

            // Copies the normalised times into jsonData columns 2–7 for the chart. Entries 1–5
            // whose hour is below 5 are stored as hour + 24, so "01:30:00" becomes "25:30:00";
            // entry 0 is copied as it is.
            for (int k = 0; k < 6; k++)
            {
                if ((k > 0) && (實際[k] != ""))
                {
                    string tem1 = 實際[k];
                    string tem2 = tem1.Substring(0, 2);
                    string tem3 = tem1.Substring(2);

                    int qq = int.Parse(tem2);

                    if (qq < 5)
                    {
                        qq = qq + 24;
                        jsonData[i][k + 2] = qq.ToString() + tem3;
                    }
                    else
                    {
                        jsonData[i][k + 2] = 實際[k];
                    }
                }
                else
                {
                    jsonData[i][k + 2] = 實際[k];
                }
            }

            // Rows are tracked in textcopy, which callers clear with DeletetextCopies before the
            // next load.
            textcopy.Add(textCopy);
            heigth += 50;
        }

        // lowesttime and highesttime bound the chart's hour axis; a 0 in lowesttime also means it
        // has not been set yet.
        int lowesttime = 0;

        int highesttime = 0;

        Debug.Log(點擊ID);

        Debug.Log(Main.Global.ID);

        // The chart is built only when a clicked id or Main.Global.ID is set.
        if (點擊ID != "" || Main.Global.ID != "")
        {
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Lowest start hour across all rows, taken from column 2. The first non-empty
                // value seeds it and later rows can only lower it.
                if (jsonData[i][2] != "")
                {
                    int temp = int.Parse(jsonData[i][2].ToString().Trim('"').Substring(0, 2));

                    if (lowesttime == 0)
                    {
                        lowesttime = temp;
                    }
                    else if(lowesttime > temp)
                    {
                        lowesttime = temp;
                    }
                }

                // Latest end hour: column 7 if it is filled, otherwise column 5, otherwise column
                // 3, i.e. the last end of three, two or one pair. Wrapped hours such as 25 raise
                // it past 24.
                if (jsonData[i][7] != "")
                {
                    int temp = int.Parse(jsonData[i][7].ToString().Trim('"').Substring(0, 2));

                    if (highesttime < temp)
                    {
                        highesttime = temp;
                    }
                }
                else if (jsonData[i][5] != "")
                {
                    int temp = int.Parse(jsonData[i][5].ToString().Trim('"').Substring(0, 2));

                    if (highesttime < temp)
                    {
                        highesttime = temp;
                    }
                }
                else if (jsonData[i][3] != "")
                {
                    int temp = int.Parse(jsonData[i][3].ToString().Trim('"').Substring(0, 2));

                    if (highesttime < temp)
                    {
                        highesttime = temp;
                    }
                }
            }

            // 設定圖表區域的范圍
            float barHeight = (int)(630 / (highesttime - lowesttime + 1));

            // barHeight is 630 divided by the hour count, truncated to an integer, so 8 to 20
            // spans 13 hours and gives 48. Labels run from lowesttime to highesttime + 1, each one
            // 48 units above the last, starting at y −2.
            for (int q = lowesttime; q <= highesttime + 1; q++)
            {
                // 生成
                GameObject textCopy = Instantiate(buttonPrefab2);
                textCopy.GetComponent<RectTransform>().anchoredPosition = new Vector2(-12, (-2) + (barHeight * (q - lowesttime)));
                textCopy.transform.SetParent(buttonParent2, false);

                TextMeshProUGUI texts = textCopy.GetComponentInChildren<TextMeshProUGUI>();

                // Labels are zero-padded, as in "08:00"; wrapped hours show as "25:00".
                if (q < 10)
                {
                    texts.text = "0" + q.ToString() + ":00";
                }
                else
                {
                    texts.text = q.ToString() + ":00";
                }

                textcopy4.Add(textCopy);
            }

            // 清空
            for (int i = 0; i < 6; i++)
            {
                 實際2[i] = "";
            }

            // 生成星期跟時間指標
            for (int i = 0; i < jsonData.Count; i++)
            {
                GameObject textCopy = Instantiate(buttonPrefab);
                // Each day column sits 45 units to the right of the previous one, starting at x
                // 100.
                textCopy.GetComponent<RectTransform>().anchoredPosition = new Vector2(100 + 45 * i, 0);
                textCopy.transform.SetParent(buttonParent, false);

                //星期
                string temp00 = json0[i][0].ToString().Trim('"');
                string temp000 = json0[i][1].ToString().Trim('"');
                // The label is the last two characters of the date plus the last character of the
                // weekday text. A date ending "07" on "星期二" shows "07二" in Chinese, and "07T",
                // "U", "E" on three lines otherwise.
                string temp000s = temp000.Substring(temp000.Length - 2);
                string temp00s = temp00.Substring(temp00.Length - 1);

                if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
                {
                    textCopy.GetComponent<TextMeshProUGUI>().text = temp000s + temp00s;
                }
                else if (temp00s == "一")
                {
                    textCopy.GetComponent<TextMeshProUGUI>().text = temp000s + "M" + "\nO" + "\nN";
                }
                else if (temp00s == "二")
                {
                    textCopy.GetComponent<TextMeshProUGUI>().text = temp000s + "T" + "\nU" + "\nE";
                }
                else if (temp00s == "三")
                {
                    textCopy.GetComponent<TextMeshProUGUI>().text = temp000s + "W" + "\nE" + "\nD";
                }
                else if (temp00s == "四")
                {
                    textCopy.GetComponent<TextMeshProUGUI>().text = temp000s + "T" + "\nH" + "\nU";
                }
                else if (temp00s == "五")
                {
                    textCopy.GetComponent<TextMeshProUGUI>().text = temp000s + "F" + "\nR" + "\nI";
                }
                else if (temp00s == "六")
                {
                    textCopy.GetComponent<TextMeshProUGUI>().text = temp000s + "S" + "\nA" + "\nT";
                }
                else if (temp00s == "日")
                {
                    textCopy.GetComponent<TextMeshProUGUI>().text = temp000s + "S" + "\nU" + "\nN";
                }
                

                textcopy2.Add(textCopy);

                //時間
                for (int j = 0; j < 6; j++)
                {
                     // Reads back the normalised times that the row pass stored in jsonData.
                     實際2[j] = jsonData[i][j + 2].ToString().Trim('"');
                }

                // One pair draws one bar, and four or six entries draw one bar per pair; any other
                // count draws nothing for that day.
                if (實際2[0] != "" && 實際2[1] != "" && 實際2[2] == "" && 實際2[3] == "" && 實際2[4] == "" && 實際2[5] == "")
                {
                    string temp11 = 實際2[0].Replace(":", "").Replace(".", "");
                    string temp = 實際2[1].Replace(":", "").Replace(".", "");
                    int temp0 = int.Parse(temp11.Substring(0, 2));
                    int temp1 = int.Parse(temp11.Substring(2, 2));
                    // Substring(4, 2) reads the seconds, so each time must carry HH, mm and ss
                    // once ':' and '.' are removed.
                    int temp2 = int.Parse(temp11.Substring(4, 2));
                    int temp3 = int.Parse(temp.Substring(0, 2));
                    int temp4 = int.Parse(temp.Substring(2, 2));
                    int temp5 = int.Parse(temp.Substring(4, 2));

                    GameObject textCopy1 = Instantiate(buttonPrefab1);
                    // y is the hours above lowesttime plus the fraction of an hour, both in
                    // barHeight units. With lowesttime 8 and barHeight 48, 08:30:00 gives 24 and
                    // 12:00:00 gives 192, so the bar is 168 tall.
                    float y1 = (float)((temp0 - lowesttime) * barHeight + (temp1 * 60 + temp2) * barHeight / 3600.0f);
                    float y2 = (float)((temp3 - lowesttime) * barHeight + (temp4 * 60 + temp5) * barHeight / 3600.0f);
                    textCopy1.GetComponent<RectTransform>().sizeDelta = new Vector2(20, y2 - y1);
                    // Bars sit 12.5 units right of their day label's x and 100 units up, so y1 = 0
                    // lies at the base of the axis.
                    textCopy1.GetComponent<RectTransform>().anchoredPosition = new Vector2(112.5f + i * 45, 100 + y1);
                    textCopy1.transform.SetParent(buttonParent1, false);
                    textcopy3.Add(textCopy1);

                    continue;
                }
                else if (實際2[0] != "" && 實際2[1] != "" && 實際2[2] != "" && 實際2[3] != "" && 實際2[4] == "" && 實際2[5] == "")
                {

                    // n = 0 and 2 give the pairs (0, 1) and (2, 3).
                    for (int n = 0; n < 3; n = n + 2)
                    {
                        string temp11 = 實際2[n].Replace(":", "").Replace(".", "");
                        string temp = 實際2[n + 1].Replace(":", "").Replace(".", "");
                        int temp0 = int.Parse(temp11.Substring(0, 2));
                        int temp1 = int.Parse(temp11.Substring(2, 2));
                        int temp2 = int.Parse(temp11.Substring(4, 2));
                        int temp3 = int.Parse(temp.Substring(0, 2));
                        int temp4 = int.Parse(temp.Substring(2, 2));
                        int temp5 = int.Parse(temp.Substring(4, 2));

                        GameObject textCopy1 = Instantiate(buttonPrefab1);
                        float y1 = (float)((temp0 - lowesttime) * barHeight + (temp1 * 60 + temp2) * barHeight / 3600.0f);
                        float y2 = (float)((temp3 - lowesttime) * barHeight + (temp4 * 60 + temp5) * barHeight / 3600.0f);
                        textCopy1.GetComponent<RectTransform>().sizeDelta = new Vector2(20, y2 - y1);
                        textCopy1.GetComponent<RectTransform>().anchoredPosition = new Vector2(112.5f + i * 45, 100 + y1);
                        textCopy1.transform.SetParent(buttonParent1, false);
                        textcopy3.Add(textCopy1);
                    }
                }
                else if (實際2[0] != "" && 實際2[1] != "" && 實際2[2] != "" && 實際2[3] != "" && 實際2[4] != "" && 實際2[5] != "")
                {

                    // n = 0, 2 and 4 give three pairs.
                    for (int n = 0; n < 5; n = n + 2)
                    {
                        string temp11 = 實際2[n].Replace(":", "").Replace(".", "");
                        string temp = 實際2[n + 1].Replace(":", "").Replace(".", "");
                        int temp0 = int.Parse(temp11.Substring(0, 2));
                        int temp1 = int.Parse(temp11.Substring(2, 2));
                        int temp2 = int.Parse(temp11.Substring(4, 2));
                        int temp3 = int.Parse(temp.Substring(0, 2));
                        int temp4 = int.Parse(temp.Substring(2, 2));
                        int temp5 = int.Parse(temp.Substring(4, 2));

                        GameObject textCopy1 = Instantiate(buttonPrefab1);
                        float y1 = (float)((temp0 - lowesttime) * barHeight + (temp1 * 60 + temp2) * barHeight / 3600.0f);
                        float y2 = (float)((temp3 - lowesttime) * barHeight + (temp4 * 60 + temp5) * barHeight / 3600.0f);
                        textCopy1.GetComponent<RectTransform>().sizeDelta = new Vector2(20, y2 - y1);
                        textCopy1.GetComponent<RectTransform>().anchoredPosition = new Vector2(112.5f + i * 45, 100 + y1);
                        textCopy1.transform.SetParent(buttonParent1, false);
                        textcopy3.Add(textCopy1);
                    }
                }


            }
        }

        Debug.Log(lowesttime);
        Debug.Log(highesttime);

        // A total of 35 shows as "35 H 00 M", and 7 as "07 H 00 M".
        if (totalhours < 10)
        {
            總時數_s.text = "0" + totalhours.ToString() + " H" + " 00 M";
        }
        else
        {
            總時數_s.text = totalhours.ToString() + " H" + " 00 M";
        }

        // 假设 scrollContent 是你ScrollView的Content区域
        RectTransform contentRectTransform = textceneter.GetComponent<RectTransform>();

        // 设置Content区域的高度
        contentRectTransform.sizeDelta = new Vector2(contentRectTransform.sizeDelta.x, heigth);

        讀取面板.SetActive(false);
    }

    /// <summary>
    /// Reloads the detail month for the clicked id, or for Main.Global.ID when no row was clicked,
    /// but only once the year list exists.
    /// </summary>
    public void 月份切換()
    {

        if (Main.Global.讀取年份)
        {
            year = 年.options[年.value].text;

            month = 月.options[月.value].text;

            // Year text Y and month text M give "Y/M"; both texts are used exactly as the
            // dropdowns show them.
            date = year + "/" + month;


            if (textcopy != null)
            {
                DeletetextCopies();
            }

            if (textcopy2 != null)
            {
                DeletetextCopies2();
            }

            if (textcopy3 != null)
            {
                DeletetextCopies3();
            }

            if (點擊ID == "")
            {
                StartCoroutine(考勤明細表(Main.Global.ID, date));
            }
            else
            {
                StartCoroutine(考勤明細表(點擊ID, date));
            }
        }
    }

    /// <summary>
    /// Rounds an HH:mm:ss time to its nearest hour, with halves rounding up, and subtracts one hour
    /// with wrap-around: 08:29 gives 07:00:00, 08:30 gives 08:00:00, and anything from 23:30 to
    /// 00:29 gives 23:00:00. An hour outside 00–23 matches no branch, and the input comes back
    /// unchanged.
    /// </summary>
    private string 時段定點減一小(string x1)
    {
        string x2 = x1.Substring(0, 2);
        string x3 = x1.Substring(3, 2);

        if ((x2 == "23" && int.Parse(x3) >= 30) || (x2 == "00" && int.Parse(x3) < 30))
        {
            x1 = "23:00:00";
        }
        else if ((x2 == "00" && int.Parse(x3) >= 30) || (x2 == "01" && int.Parse(x3) < 30))
        {
            x1 = "00:00:00";
        }
        else if ((x2 == "01" && int.Parse(x3) >= 30) || (x2 == "02" && int.Parse(x3) < 30))
        {
            x1 = "01:00:00";
        }
        else if ((x2 == "02" && int.Parse(x3) >= 30) || (x2 == "03" && int.Parse(x3) < 30))
        {
            x1 = "02:00:00";
        }
        else if ((x2 == "03" && int.Parse(x3) >= 30) || (x2 == "04" && int.Parse(x3) < 30))
        {
            x1 = "03:00:00";
        }
        else if ((x2 == "04" && int.Parse(x3) >= 30) || (x2 == "05" && int.Parse(x3) < 30))
        {
            x1 = "04:00:00";
        }
        else if ((x2 == "05" && int.Parse(x3) >= 30) || (x2 == "06" && int.Parse(x3) < 30))
        {
            x1 = "05:00:00";
        }
        else if ((x2 == "06" && int.Parse(x3) >= 30) || (x2 == "07" && int.Parse(x3) < 30))
        {
            x1 = "06:00:00";
        }
        else if ((x2 == "07" && int.Parse(x3) >= 30) || (x2 == "08" && int.Parse(x3) < 30))
        {
            x1 = "07:00:00";
        }
        else if ((x2 == "08" && int.Parse(x3) >= 30) || (x2 == "09" && int.Parse(x3) < 30))
        {
            x1 = "08:00:00";
        }
        else if ((x2 == "09" && int.Parse(x3) >= 30) || (x2 == "10" && int.Parse(x3) < 30))
        {
            x1 = "09:00:00";
        }
        else if ((x2 == "10" && int.Parse(x3) >= 30) || (x2 == "11" && int.Parse(x3) < 30))
        {
            x1 = "10:00:00";
        }
        else if ((x2 == "11" && int.Parse(x3) >= 30) || (x2 == "12" && int.Parse(x3) < 30))
        {
            x1 = "11:00:00";
        }
        else if ((x2 == "12" && int.Parse(x3) >= 30) || (x2 == "13" && int.Parse(x3) < 30))
        {
            x1 = "12:00:00";
        }
        else if ((x2 == "13" && int.Parse(x3) >= 30) || (x2 == "14" && int.Parse(x3) < 30))
        {
            x1 = "13:00:00";
        }
        else if ((x2 == "14" && int.Parse(x3) >= 30) || (x2 == "15" && int.Parse(x3) < 30))
        {
            x1 = "14:00:00";
        }
        else if ((x2 == "15" && int.Parse(x3) >= 30) || (x2 == "16" && int.Parse(x3) < 30))
        {
            x1 = "15:00:00";
        }
        else if ((x2 == "16" && int.Parse(x3) >= 30) || (x2 == "17" && int.Parse(x3) < 30))
        {
            x1 = "16:00:00";
        }
        else if ((x2 == "17" && int.Parse(x3) >= 30) || (x2 == "18" && int.Parse(x3) < 30))
        {
            x1 = "17:00:00";
        }
        else if ((x2 == "18" && int.Parse(x3) >= 30) || (x2 == "19" && int.Parse(x3) < 30))
        {
            x1 = "18:00:00";
        }
        else if ((x2 == "19" && int.Parse(x3) >= 30) || (x2 == "20" && int.Parse(x3) < 30))
        {
            x1 = "19:00:00";
        }
        else if ((x2 == "20" && int.Parse(x3) >= 30) || (x2 == "21" && int.Parse(x3) < 30))
        {
            x1 = "20:00:00";
        }
        else if ((x2 == "21" && int.Parse(x3) >= 30) || (x2 == "22" && int.Parse(x3) < 30))
        {
            x1 = "21:00:00";
        }
        else if ((x2 == "22" && int.Parse(x3) >= 30) || (x2 == "23" && int.Parse(x3) < 30))
        {
            x1 = "22:00:00";
        }

        return x1;
    }

    /// <summary>
    /// Rounds an HH:mm:ss time to the nearest whole hour, with halves rounding up, as HH:00:00:
    /// 07:29 gives 07:00:00, 07:30 gives 08:00:00, and 23:30 or later gives 00:00:00. Seconds are
    /// ignored, and an hour outside 00–23 leaves the input unchanged.
    /// </summary>
    private string 時段定點(string x1)
    {
        string x2 = x1.Substring(0, 2);
        // Minutes are read from characters 3–4, so the separator must sit at index 2. int.Parse
        // throws if those two characters are not digits.
        string x3 = x1.Substring(3, 2);

        if ((x2 == "23" && int.Parse(x3) >= 30) || (x2 == "00" && int.Parse(x3) < 30))
        {
            x1 = "00:00:00";
        }
        else if ((x2 == "00" && int.Parse(x3) >= 30) || (x2 == "01" && int.Parse(x3) < 30))
        {
            x1 = "01:00:00";
        }
        else if ((x2 == "01" && int.Parse(x3) >= 30) || (x2 == "02" && int.Parse(x3) < 30))
        {
            x1 = "02:00:00";
        }
        else if ((x2 == "02" && int.Parse(x3) >= 30) || (x2 == "03" && int.Parse(x3) < 30))
        {
            x1 = "03:00:00";
        }
        else if ((x2 == "03" && int.Parse(x3) >= 30) || (x2 == "04" && int.Parse(x3) < 30))
        {
            x1 = "04:00:00";
        }
        else if ((x2 == "04" && int.Parse(x3) >= 30) || (x2 == "05" && int.Parse(x3) < 30))
        {
            x1 = "05:00:00";
        }
        else if ((x2 == "05" && int.Parse(x3) >= 30) || (x2 == "06" && int.Parse(x3) < 30))
        {
            x1 = "06:00:00";
        }
        else if ((x2 == "06" && int.Parse(x3) >= 30) || (x2 == "07" && int.Parse(x3) < 30))
        {
            x1 = "07:00:00";
        }
        else if ((x2 == "07" && int.Parse(x3) >= 30) || (x2 == "08" && int.Parse(x3) < 30))
        {
            x1 = "08:00:00";
        }
        else if ((x2 == "08" && int.Parse(x3) >= 30) || (x2 == "09" && int.Parse(x3) < 30))
        {
            x1 = "09:00:00";
        }
        else if ((x2 == "09" && int.Parse(x3) >= 30) || (x2 == "10" && int.Parse(x3) < 30))
        {
            x1 = "10:00:00";
        }
        else if ((x2 == "10" && int.Parse(x3) >= 30) || (x2 == "11" && int.Parse(x3) < 30))
        {
            x1 = "11:00:00";
        }
        else if ((x2 == "11" && int.Parse(x3) >= 30) || (x2 == "12" && int.Parse(x3) < 30))
        {
            x1 = "12:00:00";
        }
        else if ((x2 == "12" && int.Parse(x3) >= 30) || (x2 == "13" && int.Parse(x3) < 30))
        {
            x1 = "13:00:00";
        }
        else if ((x2 == "13" && int.Parse(x3) >= 30) || (x2 == "14" && int.Parse(x3) < 30))
        {
            x1 = "14:00:00";
        }
        else if ((x2 == "14" && int.Parse(x3) >= 30) || (x2 == "15" && int.Parse(x3) < 30))
        {
            x1 = "15:00:00";
        }
        else if ((x2 == "15" && int.Parse(x3) >= 30) || (x2 == "16" && int.Parse(x3) < 30))
        {
            x1 = "16:00:00";
        }
        else if ((x2 == "16" && int.Parse(x3) >= 30) || (x2 == "17" && int.Parse(x3) < 30))
        {
            x1 = "17:00:00";
        }
        else if ((x2 == "17" && int.Parse(x3) >= 30) || (x2 == "18" && int.Parse(x3) < 30))
        {
            x1 = "18:00:00";
        }
        else if ((x2 == "18" && int.Parse(x3) >= 30) || (x2 == "19" && int.Parse(x3) < 30))
        {
            x1 = "19:00:00";
        }
        else if ((x2 == "19" && int.Parse(x3) >= 30) || (x2 == "20" && int.Parse(x3) < 30))
        {
            x1 = "20:00:00";
        }
        else if ((x2 == "20" && int.Parse(x3) >= 30) || (x2 == "21" && int.Parse(x3) < 30))
        {
            x1 = "21:00:00";
        }
        else if ((x2 == "21" && int.Parse(x3) >= 30) || (x2 == "22" && int.Parse(x3) < 30))
        {
            x1 = "22:00:00";
        }
        else if ((x2 == "22" && int.Parse(x3) >= 30) || (x2 == "23" && int.Parse(x3) < 30))
        {
            x1 = "23:00:00";
        }

        return x1;
    }

    /// <summary>
    /// Nearest hour plus one, wrapping at midnight: 12:10 gives 13:00:00, and 22:30 to 23:29 gives
    /// 00:00:00.
    /// </summary>
    private string 時段定點加一小(string x1)
    {
        string x2 = x1.Substring(0, 2);
        string x3 = x1.Substring(3, 2);

        if ((x2 == "23" && int.Parse(x3) >= 30) || (x2 == "00" && int.Parse(x3) < 30))
        {
            x1 = "01:00:00";
        }
        else if ((x2 == "00" && int.Parse(x3) >= 30) || (x2 == "01" && int.Parse(x3) < 30))
        {
            x1 = "02:00:00";
        }
        else if ((x2 == "01" && int.Parse(x3) >= 30) || (x2 == "02" && int.Parse(x3) < 30))
        {
            x1 = "03:00:00";
        }
        else if ((x2 == "02" && int.Parse(x3) >= 30) || (x2 == "03" && int.Parse(x3) < 30))
        {
            x1 = "04:00:00";
        }
        else if ((x2 == "03" && int.Parse(x3) >= 30) || (x2 == "04" && int.Parse(x3) < 30))
        {
            x1 = "05:00:00";
        }
        else if ((x2 == "04" && int.Parse(x3) >= 30) || (x2 == "05" && int.Parse(x3) < 30))
        {
            x1 = "06:00:00";
        }
        else if ((x2 == "05" && int.Parse(x3) >= 30) || (x2 == "06" && int.Parse(x3) < 30))
        {
            x1 = "07:00:00";
        }
        else if ((x2 == "06" && int.Parse(x3) >= 30) || (x2 == "07" && int.Parse(x3) < 30))
        {
            x1 = "08:00:00";
        }
        else if ((x2 == "07" && int.Parse(x3) >= 30) || (x2 == "08" && int.Parse(x3) < 30))
        {
            x1 = "09:00:00";
        }
        else if ((x2 == "08" && int.Parse(x3) >= 30) || (x2 == "09" && int.Parse(x3) < 30))
        {
            x1 = "10:00:00";
        }
        else if ((x2 == "09" && int.Parse(x3) >= 30) || (x2 == "10" && int.Parse(x3) < 30))
        {
            x1 = "11:00:00";
        }
        else if ((x2 == "10" && int.Parse(x3) >= 30) || (x2 == "11" && int.Parse(x3) < 30))
        {
            x1 = "12:00:00";
        }
        else if ((x2 == "11" && int.Parse(x3) >= 30) || (x2 == "12" && int.Parse(x3) < 30))
        {
            x1 = "13:00:00";
        }
        else if ((x2 == "12" && int.Parse(x3) >= 30) || (x2 == "13" && int.Parse(x3) < 30))
        {
            x1 = "14:00:00";
        }
        else if ((x2 == "13" && int.Parse(x3) >= 30) || (x2 == "14" && int.Parse(x3) < 30))
        {
            x1 = "15:00:00";
        }
        else if ((x2 == "14" && int.Parse(x3) >= 30) || (x2 == "15" && int.Parse(x3) < 30))
        {
            x1 = "16:00:00";
        }
        else if ((x2 == "15" && int.Parse(x3) >= 30) || (x2 == "16" && int.Parse(x3) < 30))
        {
            x1 = "17:00:00";
        }
        else if ((x2 == "16" && int.Parse(x3) >= 30) || (x2 == "17" && int.Parse(x3) < 30))
        {
            x1 = "18:00:00";
        }
        else if ((x2 == "17" && int.Parse(x3) >= 30) || (x2 == "18" && int.Parse(x3) < 30))
        {
            x1 = "19:00:00";
        }
        else if ((x2 == "18" && int.Parse(x3) >= 30) || (x2 == "19" && int.Parse(x3) < 30))
        {
            x1 = "20:00:00";
        }
        else if ((x2 == "19" && int.Parse(x3) >= 30) || (x2 == "20" && int.Parse(x3) < 30))
        {
            x1 = "21:00:00";
        }
        else if ((x2 == "20" && int.Parse(x3) >= 30) || (x2 == "21" && int.Parse(x3) < 30))
        {
            x1 = "22:00:00";
        }
        else if ((x2 == "21" && int.Parse(x3) >= 30) || (x2 == "22" && int.Parse(x3) < 30))
        {
            x1 = "23:00:00";
        }
        else if ((x2 == "22" && int.Parse(x3) >= 30) || (x2 == "23" && int.Parse(x3) < 30))
        {
            x1 = "00:00:00";
        }

        return x1;
    }

    /// <summary>
    /// Nearest hour plus four, wrapping past midnight: 08:10 gives 12:00:00, 19:30 to 20:29 gives
    /// 00:00:00, and 22:40 gives 03:00:00.
    /// </summary>
    private string 時段定點加四小(string x1)
    {
        string x2 = x1.Substring(0, 2);
        string x3 = x1.Substring(3, 2);

        if ((x2 == "23" && int.Parse(x3) >= 30) || (x2 == "00" && int.Parse(x3) < 30))
        {
            x1 = "04:00:00";
        }
        else if ((x2 == "00" && int.Parse(x3) >= 30) || (x2 == "01" && int.Parse(x3) < 30))
        {
            x1 = "05:00:00";
        }
        else if ((x2 == "01" && int.Parse(x3) >= 30) || (x2 == "02" && int.Parse(x3) < 30))
        {
            x1 = "06:00:00";
        }
        else if ((x2 == "02" && int.Parse(x3) >= 30) || (x2 == "03" && int.Parse(x3) < 30))
        {
            x1 = "07:00:00";
        }
        else if ((x2 == "03" && int.Parse(x3) >= 30) || (x2 == "04" && int.Parse(x3) < 30))
        {
            x1 = "08:00:00";
        }
        else if ((x2 == "04" && int.Parse(x3) >= 30) || (x2 == "05" && int.Parse(x3) < 30))
        {
            x1 = "09:00:00";
        }
        else if ((x2 == "05" && int.Parse(x3) >= 30) || (x2 == "06" && int.Parse(x3) < 30))
        {
            x1 = "10:00:00";
        }
        else if ((x2 == "06" && int.Parse(x3) >= 30) || (x2 == "07" && int.Parse(x3) < 30))
        {
            x1 = "11:00:00";
        }
        else if ((x2 == "07" && int.Parse(x3) >= 30) || (x2 == "08" && int.Parse(x3) < 30))
        {
            x1 = "12:00:00";
        }
        else if ((x2 == "08" && int.Parse(x3) >= 30) || (x2 == "09" && int.Parse(x3) < 30))
        {
            x1 = "13:00:00";
        }
        else if ((x2 == "09" && int.Parse(x3) >= 30) || (x2 == "10" && int.Parse(x3) < 30))
        {
            x1 = "14:00:00";
        }
        else if ((x2 == "10" && int.Parse(x3) >= 30) || (x2 == "11" && int.Parse(x3) < 30))
        {
            x1 = "15:00:00";
        }
        else if ((x2 == "11" && int.Parse(x3) >= 30) || (x2 == "12" && int.Parse(x3) < 30))
        {
            x1 = "16:00:00";
        }
        else if ((x2 == "12" && int.Parse(x3) >= 30) || (x2 == "13" && int.Parse(x3) < 30))
        {
            x1 = "17:00:00";
        }
        else if ((x2 == "13" && int.Parse(x3) >= 30) || (x2 == "14" && int.Parse(x3) < 30))
        {
            x1 = "18:00:00";
        }
        else if ((x2 == "14" && int.Parse(x3) >= 30) || (x2 == "15" && int.Parse(x3) < 30))
        {
            x1 = "19:00:00";
        }
        else if ((x2 == "15" && int.Parse(x3) >= 30) || (x2 == "16" && int.Parse(x3) < 30))
        {
            x1 = "20:00:00";
        }
        else if ((x2 == "16" && int.Parse(x3) >= 30) || (x2 == "17" && int.Parse(x3) < 30))
        {
            x1 = "21:00:00";
        }
        else if ((x2 == "17" && int.Parse(x3) >= 30) || (x2 == "18" && int.Parse(x3) < 30))
        {
            x1 = "22:00:00";
        }
        else if ((x2 == "18" && int.Parse(x3) >= 30) || (x2 == "19" && int.Parse(x3) < 30))
        {
            x1 = "23:00:00";
        }
        else if ((x2 == "19" && int.Parse(x3) >= 30) || (x2 == "20" && int.Parse(x3) < 30))
        {
            x1 = "00:00:00";
        }
        else if ((x2 == "20" && int.Parse(x3) >= 30) || (x2 == "21" && int.Parse(x3) < 30))
        {
            x1 = "01:00:00";
        }
        else if ((x2 == "21" && int.Parse(x3) >= 30) || (x2 == "22" && int.Parse(x3) < 30))
        {
            x1 = "02:00:00";
        }
        else if ((x2 == "22" && int.Parse(x3) >= 30) || (x2 == "23" && int.Parse(x3) < 30))
        {
            x1 = "03:00:00";
        }

        return x1;
    }

    // 計算兩個時間相差的分鐘數
    int 時間比對(string ptime1, string ptime2)
    {
        // ParseExact needs exactly HH:mm:ss with a 24-hour hour; values such as "25:00:00" or
        // "8:00:00" throw FormatException.
        DateTime t1 = DateTime.ParseExact(ptime1, "HH:mm:ss", CultureInfo.InvariantCulture);
        DateTime t2 = DateTime.ParseExact(ptime2, "HH:mm:ss", CultureInfo.InvariantCulture);

        // Both times are placed on the same day, so the result is the plain clock difference:
        // 08:00:00 and 18:00:00 give 600, while 23:00:00 and 01:00:00 give 1320.
        TimeSpan time = t2.Subtract(t1);

        // Taking the absolute value makes the argument order irrelevant; the cast truncates
        // TotalMinutes toward zero.
        int temp1 = Math.Abs((int)time.TotalMinutes);

        return temp1;
    }

    public void setting_click()
    {
        語言選擇面板.SetActive(true);
    }

    public void setting_exit()
    {
        語言選擇面板.SetActive(false);
    }

    //回下一個畫面
    public void exit_click()
    {
        // Loads build index 3.
        change_Secen(3);
    }

    /// <summary>
    /// Each of the five objects is flipped on its own, so they stay in step only if they started in
    /// step; OnClick puts them back into the chart state.
    /// </summary>
    public void 實際_click()
    {
        明細清單.SetActive(!明細清單.activeSelf);

        明細清單表投.SetActive(!明細清單表投.activeSelf);

        邊框左.SetActive(!邊框左.activeSelf);

        邊框右.SetActive(!邊框右.activeSelf);

        圖表.SetActive(!圖表.activeSelf);
    }

    /// <summary>
    /// Switches the detail rows to the rounded 考勤 times; calling it again while already in that
    /// mode does nothing. It refreshes the header labels, clears the rows and chart, and reloads
    /// the month if the year list is ready.
    /// </summary>
    public void 考勤_click()
    {
        if (實際考勤 != 1)
        {
            實際考勤 = 1;
            系統語言轉換();

            if (textcopy != null)
            {
                DeletetextCopies();
            }

            if (textcopy2 != null)
            {
                DeletetextCopies2();
            }

            if (textcopy3 != null)
            {
                DeletetextCopies3();
            }

            if (Main.Global.讀取年份)
            {
                year = 年.options[年.value].text;

                month = 月.options[月.value].text;

                // The same year/month query as 月份切換, for the clicked id or Main.Global.ID.
                date = year + "/" + month;


                if (textcopy != null)
                {
                    DeletetextCopies();
                }

                if (textcopy2 != null)
                {
                    DeletetextCopies2();
                }

                if (textcopy3 != null)
                {
                    DeletetextCopies3();
                }

                if (點擊ID == "")
                {
                    StartCoroutine(考勤明細表(Main.Global.ID, date));
                }
                else
                {
                    StartCoroutine(考勤明細表(點擊ID, date));
                }
            }




        }
    }


    /// <summary>
    /// Each call creates a new GameObject carrying a UniWebView, sizes it over panel, loads one of
    /// two fixed pages by language and then starts the server-counted auto-show. Only Start calls
    /// it.
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        // 動態生成 WebView
        GameObject webviewObj = new GameObject("UniWebView");
        webView = webviewObj.AddComponent<UniWebView>();

        // Converts the panel rect from layout units to screen pixels. With anchored (100, −50),
        // size 800×600, scale 1.08, xbar 96 and ybar 0, the frame sits at (204, 54) and measures
        // 864×648; the y sign is flipped because anchoredPosition y grows upward.
        webView.Frame = new Rect(
        panelRectTransform.anchoredPosition.x * scale + xbar,
        -panelRectTransform.anchoredPosition.y * scale + ybar,
        panelRectTransform.sizeDelta.x * scale,
        panelRectTransform.sizeDelta.y * scale);

        // Both Chinese settings load the first page; English, Indonesian and any other value load
        // the second.
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            webView.Load("https://docs.example/guide/app-7/");
        }
        else
        {
            webView.Load("https://docs.example/guide/app-8/");
        }

        StartCoroutine(說明顯示查詢());
    }

    /// <summary>
    /// Looks up this user's stored record for type APP-7-8 and the current year and month. It opens
    /// the web panel while the first counter is below 3 and writes the counters back with 說明顯示修改,
    /// or creates the record with 說明顯示新增 when none exists.
    /// </summary>
    private IEnumerator 說明顯示查詢()
    {
        string comm = "說明顯示查詢";

        string se = Main.Global.預設伺服器路徑;

        string user = Main.Global.人員;

        string type = "APP-7-8";

        DateTime currentTime = DateTime.Now;
        int currentYear = currentTime.Year;
        string PB5 = currentYear.ToString();
        int currentMonth = currentTime.Month;
        string PB6 = "";
        // PB6 is the month zero-padded to two digits, so 3 becomes "03".
        if (currentMonth < 10)
        {
            PB6 = "0" + currentMonth.ToString();
        }
        else
        {
            PB6 = currentMonth.ToString();
        }

        string url0 = Main.Global.阿帕契路徑 + string.Format($"comm={comm}&se={se}&PB1={user}&PB2={type}&PB5={PB5}&PB6={PB6}");

        UnityWebRequest request0 = UnityWebRequest.Get(url0);

        yield return request0.SendWebRequest();

        if (request0.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        JSONNode json0 = JSON.Parse(request0.downloadHandler.text);

        

        // An empty reply means there is no record for this period, so the panel opens and counters
        // 1 and 1 are inserted.
        if (json0.Count > 0)
        {
            // Elements 2 and 3 hold the two counters as text. float.Parse followed by rounding
            // also accepts values such as "2.0", and float.Parse reads them with the current
            // culture's decimal separator.
            int temp = Mathf.RoundToInt(float.Parse(json0[2].ToString().Trim('"')));
            int temp1= Mathf.RoundToInt(float.Parse(json0[3].ToString().Trim('"')));

            // Below 3, the panel opens and both counters rise by one; otherwise only the first one
            // rises. If the server stores what is sent, a stored 1 shows the panel and sends 2, a
            // stored 2 shows it and sends 3, and a stored 3 keeps it hidden.
            if (temp < 3)
            {
                網頁面板.SetActive(true);
                webView.Show();
                temp += 1;
                temp1 += 1;
            }
            else
            {
                temp += 1;
            }

            // Waits for the update request to finish before this coroutine ends.
            yield return StartCoroutine(說明顯示修改(temp, temp1));
        }
        else
        {
            網頁面板.SetActive(true);
            webView.Show();

            int temp = 1;
            int temp1 = 1;

            yield return StartCoroutine(說明顯示新增(temp, temp1));
        }
        
    }

    /// <summary>
    /// Sends PB3 and PB4 as the starting counters, along with user, type, year and month. The reply
    /// is not read, and a ConnectionError simply ends the coroutine.
    /// </summary>
    private IEnumerator 說明顯示新增(int a1, int a2)
    {
        string comm = "說明顯示新增";

        string se = Main.Global.預設伺服器路徑;

        string user = Main.Global.人員;

        string type = "APP-7-8";

        string PB3 = a1.ToString();

        string PB4 = a2.ToString();

        DateTime currentTime = DateTime.Now;
        int currentYear = currentTime.Year;
        string PB5 = currentYear.ToString();
        int currentMonth = currentTime.Month;
        string PB6 = "";
        if (currentMonth < 10)
        {
            PB6 = "0" + currentMonth.ToString();
        }
        else
        {
            PB6 = currentMonth.ToString();
        }

        string url0 = Main.Global.阿帕契路徑 + string.Format($"comm={comm}&se={se}&PB1={user}&PB2={type}&PB3={PB3}&PB4={PB4}&PB5={PB5}&PB6={PB6}");

        UnityWebRequest request0 = UnityWebRequest.Get(url0);

        yield return request0.SendWebRequest();

        if (request0.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }

    /// <summary>
    /// Same request shape as 說明顯示新增, under comm 說明顯示修改, carrying the new counter values.
    /// </summary>
    private IEnumerator 說明顯示修改(int a1, int a2)
    {
        string comm = "說明顯示修改";

        string se = Main.Global.預設伺服器路徑;

        string user = Main.Global.人員;

        string type = "APP-7-8";

        string PB3 = a1.ToString();

        string PB4 = a2.ToString();

        DateTime currentTime = DateTime.Now;
        int currentYear = currentTime.Year;
        string PB5 = currentYear.ToString();
        int currentMonth = currentTime.Month;
        string PB6 = "";
        if (currentMonth < 10)
        {
            PB6 = "0" + currentMonth.ToString();
        }
        else
        {
            PB6 = currentMonth.ToString();
        }

        string url0 = Main.Global.阿帕契路徑 + string.Format($"comm={comm}&se={se}&PB1={user}&PB2={type}&PB3={PB3}&PB4={PB4}&PB5={PB5}&PB6={PB6}");

        UnityWebRequest request0 = UnityWebRequest.Get(url0);

        yield return request0.SendWebRequest();

        if (request0.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }

    /// <summary>
    /// Hides both the panel and the native view; 網頁面板開啟 shows both again.
    /// </summary>
    public void 網頁面板關閉()
    {
        網頁面板.SetActive(false);
        webView.Hide();
    }

    public void 網頁面板開啟()
    {
        網頁面板.SetActive(true);
        webView.Show();
    }

    /// <summary>
    /// Switches to 繁體中文. It loads the first page, relabels the screen, reorders the language
    /// buttons and closes the picker. Once the year list exists, it also reloads the detail month
    /// and the day list so the translated cells are rebuilt. setting_簡, setting_英 and setting_印
    /// follow the same steps.
    /// </summary>
    public void setting_中()
    {
        webView.Load("https://docs.example/guide/app-7/");

        Main.Global.系統語言 = "繁體中文";

        系統語言轉換();

        語言選擇按鈕();

        語言選擇面板.SetActive(false);

        if (Main.Global.讀取年份)
        {
            year = 年.options[年.value].text;

            month = 月.options[月.value].text;

            date = year + "/" + month;

            if (textcopy != null)
            {
                DeletetextCopies();
            }

            // 考勤明細表 runs up to its first yield here and clears the chart lists itself. The deletes
            // that follow run while its request is in flight, before any new chart objects exist.
            if (點擊ID == "")
            {
                StartCoroutine(考勤明細表(Main.Global.ID, date));
            }
            else
            {
                StartCoroutine(考勤明細表(點擊ID, date));
            }

            if (textcopy1 != null)
            {
                DeletetextCopies1();
            }

            if (textcopy2 != null)
            {
                DeletetextCopies2();
            }

            if (textcopy3 != null)
            {
                DeletetextCopies3();
            }

            // The level text is read even on the department-3 path, where the group text is sent
            // instead.
            string 級別 = 級別1.options[級別1.value].text;

            // The list query reuses the last 查詢日期, not the year and month dropdowns.
            StartCoroutine(Main.Global.部門編號 == 3 ? 考勤查找表1(群組.options[群組.value].text, Main.Global.查詢日期) : 考勤查找表(級別, Main.Global.查詢日期));
        }

    }

    /// <summary>
    /// Same steps as setting_中 with 簡體中文, and the same page is loaded.
    /// </summary>
    public void setting_簡()
    {
        webView.Load("https://docs.example/guide/app-7/");

        Main.Global.系統語言 = "簡體中文";

        系統語言轉換();

        語言選擇按鈕();

        語言選擇面板.SetActive(false);

        if (Main.Global.讀取年份)
        {
            year = 年.options[年.value].text;

            month = 月.options[月.value].text;

            date = year + "/" + month;

            if (textcopy != null)
            {
                DeletetextCopies();
            }

            if (點擊ID == "")
            {
                StartCoroutine(考勤明細表(Main.Global.ID, date));
            }
            else
            {
                StartCoroutine(考勤明細表(點擊ID, date));
            }

            if (textcopy1 != null)
            {
                DeletetextCopies1();
            }

            if (textcopy2 != null)
            {
                DeletetextCopies2();
            }

            if (textcopy3 != null)
            {
                DeletetextCopies3();
            }

            string 級別 = 級別1.options[級別1.value].text;

            StartCoroutine(Main.Global.部門編號 == 3 ? 考勤查找表1(群組.options[群組.value].text, Main.Global.查詢日期) : 考勤查找表(級別, Main.Global.查詢日期));
        }
    }

    /// <summary>
    /// Same steps with English, loading the second page; the reloaded rows switch to English day
    /// and leave names.
    /// </summary>
    public void setting_英()
    {
        webView.Load("https://docs.example/guide/app-8/");

        Main.Global.系統語言 = "English";

        系統語言轉換();

        語言選擇按鈕();

        語言選擇面板.SetActive(false);

        if (Main.Global.讀取年份)
        {
            year = 年.options[年.value].text;

            month = 月.options[月.value].text;

            date = year + "/" + month;

            if (textcopy != null)
            {
                DeletetextCopies();
            }

            if (點擊ID == "")
            {
                StartCoroutine(考勤明細表(Main.Global.ID, date));
            }
            else
            {
                StartCoroutine(考勤明細表(點擊ID, date));
            }

            if (textcopy1 != null)
            {
                DeletetextCopies1();
            }

            if (textcopy2 != null)
            {
                DeletetextCopies2();
            }

            if (textcopy3 != null)
            {
                DeletetextCopies3();
            }

            string 級別 = 級別1.options[級別1.value].text;

            StartCoroutine(Main.Global.部門編號 == 3 ? 考勤查找表1(群組.options[群組.value].text, Main.Global.查詢日期) : 考勤查找表(級別, Main.Global.查詢日期));
        }
    }

    /// <summary>
    /// Same steps with the value "Indonesian". Every language check in this file falls to its last
    /// branch for that value, giving Indonesian names and the ID label keys.
    /// </summary>
    public void setting_印()
    {
        webView.Load("https://docs.example/guide/app-8/");

        Main.Global.系統語言 = "Indonesian";

        系統語言轉換();

        語言選擇按鈕();

        語言選擇面板.SetActive(false);

        if (Main.Global.讀取年份)
        {
            year = 年.options[年.value].text;

            month = 月.options[月.value].text;

            date = year + "/" + month;

            if (textcopy != null)
            {
                DeletetextCopies();
            }

            if (點擊ID == "")
            {
                StartCoroutine(考勤明細表(Main.Global.ID, date));
            }
            else
            {
                StartCoroutine(考勤明細表(點擊ID, date));
            }

            if (textcopy1 != null)
            {
                DeletetextCopies1();
            }

            if (textcopy2 != null)
            {
                DeletetextCopies2();
            }

            if (textcopy3 != null)
            {
                DeletetextCopies3();
            }

            string 級別 = 級別1.options[級別1.value].text;

            StartCoroutine(Main.Global.部門編號 == 3 ? 考勤查找表1(群組.options[群組.value].text, Main.Global.查詢日期) : 考勤查找表(級別, Main.Global.查詢日期));
        }
    }

    /// <summary>
    /// Reorders the four language buttons so that the active language's button comes last. The
    /// other three are laid out at x = 0, 300 and 600, and the last one is moved to (1200, 1200);
    /// for English the visible order is 中, 簡, 印.
    /// </summary>
    public void 語言選擇按鈕()
    {
        // 清空按钮数组
        if (bts == null)
        {
            if (Main.Global.系統語言 == "繁體中文")
            {
                bts = new Button[] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                bts = new Button[] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }
            else if (Main.Global.系統語言 == "English")
            {
                bts = new Button[] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 };
            }
            else
            {
                bts = new Button[] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 };
            }
        }
        else
        {
            for (int i = 0; i < bts.Length; i++)
            {
                bts[i] = null; // 或者使用其他方式清空数组元素
            }

            // These orders match the first-call branch above; any language value not listed gets
            // the Indonesian order.
            if (Main.Global.系統語言 == "繁體中文")
            {
                bts = new Button[] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                bts = new Button[] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }
            else if (Main.Global.系統語言 == "English")
            {
                bts = new Button[] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 };
            }
            else
            {
                bts = new Button[] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 };
            }
        }



        for (int i = 0; i < bts.Length; i++)
        {
            RectTransform rectTransform0 = bts[i].GetComponent<RectTransform>();

            // 目前語言的按鈕移出視野
            if (i == 3)
            {
                rectTransform0.anchoredPosition = new Vector2(1200, 1200);
                continue;
            }

            // 设置按钮的水平偏移量
            rectTransform0.anchoredPosition = new Vector2(300 * i, 0);
        }

    }

    /// <summary>
    /// Rebuilds the day list for the date picked in 年1, 月1 and 日1. The date is stored as yyyy/MM/dd
    /// in 查詢日期, which the language switches reuse. Nothing happens until Main.Global.讀取年份 is set.
    /// </summary>
    public void 明細查詢()
    {

        if (Main.Global.讀取年份)
        {
            if (Main.Global.部門編號 == 3)
            {
                if (textcopy1 != null)
                {
                    DeletetextCopies1();
                }

                string year1 = 年1.options[年1.value].text;

                string month1 = 月1.options[月1.value].text;

                string date1 = 日1.options[日1.value].text;

                // Year option Y with month option "05" and day option "07" gives "Y/05/07"; 月1's
                // option text is used exactly as displayed.
                Main.Global.查詢日期 = year1 + "/" + month1 + "/" + date1;

                // For department 3 the group text is sent, under a variable name reused from the
                // level branch.
                string 級別 = 群組.options[群組.value].text;

                StartCoroutine(考勤查找表1(級別, Main.Global.查詢日期));
            }
            else
            {
                if (textcopy1 != null)
                {
                    DeletetextCopies1();
                }

                string year1 = 年1.options[年1.value].text;

                string month1 = 月1.options[月1.value].text;

                string date1 = 日1.options[日1.value].text;

                Main.Global.查詢日期 = year1 + "/" + month1 + "/" + date1;

                string 級別 = 級別1.options[級別1.value].text;

                StartCoroutine(考勤查找表(級別, Main.Global.查詢日期));
            }


        }
    }

    /// <summary>
    /// Opens the detail page for row id name. It stores the id in 點擊ID for later month and language
    /// reloads, shows the chart state, clears the previous person's rows and chart, and loads the
    /// person's fields and the current month in parallel.
    /// </summary>
    public void OnClick(string name)
    {
        點擊ID = name;

        上一步.SetActive(true);
        明細表頁面.SetActive(true);
        查詢表頁面.SetActive(false);
        明細清單.SetActive(false);
        明細清單表投.SetActive(false);
        邊框左.SetActive(false);
        邊框右.SetActive(false);
        圖表.SetActive(true);

        DateTime today12 = DateTime.Now; // 獲取當前日期和時間
        // yyyy/MM for the current month; the month dropdowns are not read, so a month chosen
        // earlier is not carried over.
        string today = today12.ToString("yyyy/MM"); // 轉換為字符串格式

        if (textcopy != null)
        {
            DeletetextCopies();
        }

        if (textcopy3 != null)
        {
            DeletetextCopies3();
        }

        if (textcopy2 != null)
        {
            DeletetextCopies2();
        }

        StartCoroutine(考勤明細人員讀取(name));
        StartCoroutine(考勤明細表(name, today));
        buttonRectTransform.anchoredPosition = new Vector2(0f, 270f);
    }

    /// <summary>
    /// Returns to the list. The rows in textcopy stay under the hidden detail page until the next
    /// detail load clears them.
    /// </summary>
    public void 上一步按鈕()
    {
        上一步.SetActive(false);
        明細表頁面.SetActive(false);
        查詢表頁面.SetActive(true);
        點擊ID = "";
        buttonRectTransform.anchoredPosition = new Vector2(0f, 360f);

        if (textcopy3 != null)
        {
            DeletetextCopies3();
        }

        if (textcopy2 != null)
        {
            DeletetextCopies2();
        }
    }

    /// <summary>
    /// Loads build index 8.
    /// </summary>
    public void cameraopen()
    {
        change_Secen(8);
    }

    /// <summary>
    /// Destroy removes objects at the end of the current frame, while Clear empties the list at
    /// once, so a reload started in the same frame begins with an empty list.
    /// </summary>
    public void DeletetextCopies()
    {
        for (int j = 0; j < textcopy.Count; j++)
        {
            Destroy(textcopy[j]);
        }

        textcopy.Clear();
    }

    public void DeletetextCopies1()
    {
        for (int j = 0; j < textcopy1.Count; j++)
        {
            Destroy(textcopy1[j]);
        }

        textcopy1.Clear();
    }

    public void DeletetextCopies2()
    {
        for (int j = 0; j < textcopy2.Count; j++)
        {
            Destroy(textcopy2[j]);
        }

        textcopy2.Clear();
    }

    /// <summary>
    /// Also clears textcopy4, the hour labels, so the bars and the axis are always removed
    /// together.
    /// </summary>
    public void DeletetextCopies3()
    {
        for (int j = 0; j < textcopy3.Count; j++)
        {
            Destroy(textcopy3[j]);
        }

        textcopy3.Clear();

        if (textcopy4 != null)
        {
            for (int j = 0; j < textcopy4.Count; j++)
            {
                Destroy(textcopy4[j]);
            }

            textcopy4.Clear();
        }
    }

    /// <summary>
    /// Queries the server with comm=更新 and switches to scene 1 when the reply body is exactly
    /// "系統更新". Any other body, or a ConnectionError, changes nothing.
    /// </summary>
    IEnumerator 判斷更新()
    {
        string comm = "更新";

        string url0 = Main.Global.阿帕契路徑 + string.Format($"comm={comm}");

        UnityWebRequest request = UnityWebRequest.Get(url0);

        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        string back = request.downloadHandler.text.ToString();
        
        Debug.Log(back);

        if (back == "系統更新")
        {
            change_Secen(1);
        }
    }

    /// <summary>
    /// Loads by build index, replacing this scene and with it every running coroutine of this
    /// component.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }

    /// <summary>
    /// Writes every static label from Main.Global.系統語言字典 using the key "H06" + two digits + a
    /// language suffix: CH for 繁體中文, CS for 簡體中文, EN for English and ID for any other value. The
    /// six 實際_ headers use keys 12–17 in mode 0 and 24–29 otherwise, so 考勤_click calls this after
    /// changing the mode.
    /// </summary>
    private void 系統語言轉換()
    {
        string code = "H06";

        if (Main.Global.系統語言 == "繁體中文")
        {
            // The title key here is "H0605CH"; every key built in this method must exist in the
            // dictionary filled by 初始化系統語言.
            標題.text = Main.Global.系統語言字典[code + "05CH"];
            標題1.text = Main.Global.系統語言字典[code + "32CH"];
            中.text = Main.Global.系統語言字典[code + "01CH"];
            英.text = Main.Global.系統語言字典[code + "02CH"];
            印.text = Main.Global.系統語言字典[code + "03CH"];
            簡.text = Main.Global.系統語言字典[code + "36CH"];
            選擇語言.text = Main.Global.系統語言字典[code + "04CH"];
            員工名稱.text = Main.Global.系統語言字典[code + "06CH"];
            員工代碼.text = Main.Global.系統語言字典[code + "07CH"];
            員工崗位.text = Main.Global.系統語言字典[code + "08CH"];
            部門名稱.text = Main.Global.系統語言字典[code + "09CH"];
            星期.text = Main.Global.系統語言字典[code + "10CH"];
            日期.text = Main.Global.系統語言字典[code + "11CH"];
            小時數.text = Main.Global.系統語言字典[code + "18CH"];
            加班.text = Main.Global.系統語言字典[code + "19CH"];
            假日.text = Main.Global.系統語言字典[code + "20CH"];
            假別.text = Main.Global.系統語言字典[code + "21CH"];
            總時數.text = Main.Global.系統語言字典[code + "22CH"];
            備註.text = Main.Global.系統語言字典[code + "23CH"];
            部門s.text = Main.Global.系統語言字典[code + "33CH"];
            姓名s.text = Main.Global.系統語言字典[code + "34CH"];
            級別s.text = Main.Global.系統語言字典[code + "35CH"];
            星期s.text = Main.Global.系統語言字典[code + "10CH"];
            日期s.text = Main.Global.系統語言字典[code + "11CH"];
            實際_1s.text = Main.Global.系統語言字典[code + "12CH"];
            實際_2s.text = Main.Global.系統語言字典[code + "13CH"];
            實際_3s.text = Main.Global.系統語言字典[code + "14CH"];
            實際_4s.text = Main.Global.系統語言字典[code + "15CH"];
            實際_5s.text = Main.Global.系統語言字典[code + "16CH"];
            實際_6s.text = Main.Global.系統語言字典[code + "17CH"];
            小時數s.text = Main.Global.系統語言字典[code + "18CH"];
            加班s.text = Main.Global.系統語言字典[code + "19CH"];
            假日s.text = Main.Global.系統語言字典[code + "20CH"];
            假別s.text = Main.Global.系統語言字典[code + "21CH"];
            備註s.text = Main.Global.系統語言字典[code + "23CH"];


            // The headers follow 實際考勤: mode 0 labels the raw time columns, and any other mode
            // labels the rounded ones.
            if (實際考勤 == 0)
            {
                實際_1.text = Main.Global.系統語言字典[code + "12CH"];
                實際_2.text = Main.Global.系統語言字典[code + "13CH"];
                實際_3.text = Main.Global.系統語言字典[code + "14CH"];
                實際_4.text = Main.Global.系統語言字典[code + "15CH"];
                實際_5.text = Main.Global.系統語言字典[code + "16CH"];
                實際_6.text = Main.Global.系統語言字典[code + "17CH"];
            }
            else
            {
                實際_1.text = Main.Global.系統語言字典[code + "24CH"];
                實際_2.text = Main.Global.系統語言字典[code + "25CH"];
                實際_3.text = Main.Global.系統語言字典[code + "26CH"];
                實際_4.text = Main.Global.系統語言字典[code + "27CH"];
                實際_5.text = Main.Global.系統語言字典[code + "28CH"];
                實際_6.text = Main.Global.系統語言字典[code + "29CH"];
            }


        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            標題.text = Main.Global.系統語言字典[code + "05CS"];
            標題1.text = Main.Global.系統語言字典[code + "32CS"];
            中.text = Main.Global.系統語言字典[code + "01CS"];
            英.text = Main.Global.系統語言字典[code + "02CS"];
            印.text = Main.Global.系統語言字典[code + "03CS"];
            簡.text = Main.Global.系統語言字典[code + "36CS"];
            選擇語言.text = Main.Global.系統語言字典[code + "04CS"];
            員工名稱.text = Main.Global.系統語言字典[code + "06CS"];
            員工代碼.text = Main.Global.系統語言字典[code + "07CS"];
            員工崗位.text = Main.Global.系統語言字典[code + "08CS"];
            部門名稱.text = Main.Global.系統語言字典[code + "09CS"];
            星期.text = Main.Global.系統語言字典[code + "10CS"];
            日期.text = Main.Global.系統語言字典[code + "11CS"];
            小時數.text = Main.Global.系統語言字典[code + "18CS"];
            加班.text = Main.Global.系統語言字典[code + "19CS"];
            假日.text = Main.Global.系統語言字典[code + "20CS"];
            假別.text = Main.Global.系統語言字典[code + "21CS"];
            總時數.text = Main.Global.系統語言字典[code + "22CS"];
            備註.text = Main.Global.系統語言字典[code + "23CS"];
            部門s.text = Main.Global.系統語言字典[code + "33CS"];
            姓名s.text = Main.Global.系統語言字典[code + "34CS"];
            級別s.text = Main.Global.系統語言字典[code + "35CS"];
            星期s.text = Main.Global.系統語言字典[code + "10CS"];
            日期s.text = Main.Global.系統語言字典[code + "11CS"];
            實際_1s.text = Main.Global.系統語言字典[code + "12CS"];
            實際_2s.text = Main.Global.系統語言字典[code + "13CS"];
            實際_3s.text = Main.Global.系統語言字典[code + "14CS"];
            實際_4s.text = Main.Global.系統語言字典[code + "15CS"];
            實際_5s.text = Main.Global.系統語言字典[code + "16CS"];
            實際_6s.text = Main.Global.系統語言字典[code + "17CS"];
            小時數s.text = Main.Global.系統語言字典[code + "18CS"];
            加班s.text = Main.Global.系統語言字典[code + "19CS"];
            假日s.text = Main.Global.系統語言字典[code + "20CS"];
            假別s.text = Main.Global.系統語言字典[code + "21CS"];
            備註s.text = Main.Global.系統語言字典[code + "23CS"];

            if (實際考勤 == 0)
            {
                實際_1.text = Main.Global.系統語言字典[code + "12CS"];
                實際_2.text = Main.Global.系統語言字典[code + "13CS"];
                實際_3.text = Main.Global.系統語言字典[code + "14CS"];
                實際_4.text = Main.Global.系統語言字典[code + "15CS"];
                實際_5.text = Main.Global.系統語言字典[code + "16CS"];
                實際_6.text = Main.Global.系統語言字典[code + "17CS"];
            }
            else
            {
                實際_1.text = Main.Global.系統語言字典[code + "24CS"];
                實際_2.text = Main.Global.系統語言字典[code + "25CS"];
                實際_3.text = Main.Global.系統語言字典[code + "26CS"];
                實際_4.text = Main.Global.系統語言字典[code + "27CS"];
                實際_5.text = Main.Global.系統語言字典[code + "28CS"];
                實際_6.text = Main.Global.系統語言字典[code + "29CS"];
            }


        }
        else if (Main.Global.系統語言 == "English")
        {
            標題.text = Main.Global.系統語言字典[code + "05EN"];
            標題1.text = Main.Global.系統語言字典[code + "32EN"];
            中.text = Main.Global.系統語言字典[code + "01EN"];
            英.text = Main.Global.系統語言字典[code + "02EN"];
            印.text = Main.Global.系統語言字典[code + "03EN"];
            簡.text = Main.Global.系統語言字典[code + "36EN"];
            選擇語言.text = Main.Global.系統語言字典[code + "04EN"];
            員工名稱.text = Main.Global.系統語言字典[code + "06EN"];
            員工代碼.text = Main.Global.系統語言字典[code + "07EN"];
            員工崗位.text = Main.Global.系統語言字典[code + "08EN"];
            部門名稱.text = Main.Global.系統語言字典[code + "09EN"];
            星期.text = Main.Global.系統語言字典[code + "10EN"];
            日期.text = Main.Global.系統語言字典[code + "11EN"];
            小時數.text = Main.Global.系統語言字典[code + "18EN"];
            加班.text = Main.Global.系統語言字典[code + "19EN"];
            假日.text = Main.Global.系統語言字典[code + "20EN"];
            假別.text = Main.Global.系統語言字典[code + "21EN"];
            總時數.text = Main.Global.系統語言字典[code + "22EN"];
            備註.text = Main.Global.系統語言字典[code + "23EN"];
            星期s.text = Main.Global.系統語言字典[code + "10EN"];
            日期s.text = Main.Global.系統語言字典[code + "11EN"];
            部門s.text = Main.Global.系統語言字典[code + "33EN"];
            姓名s.text = Main.Global.系統語言字典[code + "34EN"];
            級別s.text = Main.Global.系統語言字典[code + "35EN"];
            實際_1s.text = Main.Global.系統語言字典[code + "12EN"];
            實際_2s.text = Main.Global.系統語言字典[code + "13EN"];
            實際_3s.text = Main.Global.系統語言字典[code + "14EN"];
            實際_4s.text = Main.Global.系統語言字典[code + "15EN"];
            實際_5s.text = Main.Global.系統語言字典[code + "16EN"];
            實際_6s.text = Main.Global.系統語言字典[code + "17EN"];
            小時數s.text = Main.Global.系統語言字典[code + "18EN"];
            加班s.text = Main.Global.系統語言字典[code + "19EN"];
            假日s.text = Main.Global.系統語言字典[code + "20EN"];
            假別s.text = Main.Global.系統語言字典[code + "21EN"];
            備註s.text = Main.Global.系統語言字典[code + "23EN"];

            if (實際考勤 == 0)
            {
                實際_1.text = Main.Global.系統語言字典[code + "12EN"];
                實際_2.text = Main.Global.系統語言字典[code + "13EN"];
                實際_3.text = Main.Global.系統語言字典[code + "14EN"];
                實際_4.text = Main.Global.系統語言字典[code + "15EN"];
                實際_5.text = Main.Global.系統語言字典[code + "16EN"];
                實際_6.text = Main.Global.系統語言字典[code + "17EN"];
            }
            else
            {
                實際_1.text = Main.Global.系統語言字典[code + "24EN"];
                實際_2.text = Main.Global.系統語言字典[code + "25EN"];
                實際_3.text = Main.Global.系統語言字典[code + "26EN"];
                實際_4.text = Main.Global.系統語言字典[code + "27EN"];
                實際_5.text = Main.Global.系統語言字典[code + "28EN"];
                實際_6.text = Main.Global.系統語言字典[code + "29EN"];
            }


        }
        else
        {
            // Fallback branch for any language value other than the three above, including
            // "Indonesian".
            標題.text = Main.Global.系統語言字典[code + "05ID"];
            標題1.text = Main.Global.系統語言字典[code + "32ID"];
            中.text = Main.Global.系統語言字典[code + "01ID"];
            英.text = Main.Global.系統語言字典[code + "02ID"];
            印.text = Main.Global.系統語言字典[code + "03ID"];
            簡.text = Main.Global.系統語言字典[code + "36ID"];
            選擇語言.text = Main.Global.系統語言字典[code + "04ID"];
            員工名稱.text = Main.Global.系統語言字典[code + "06ID"];
            員工代碼.text = Main.Global.系統語言字典[code + "07ID"];
            員工崗位.text = Main.Global.系統語言字典[code + "08ID"];
            部門名稱.text = Main.Global.系統語言字典[code + "09ID"];
            星期.text = Main.Global.系統語言字典[code + "10ID"];
            日期.text = Main.Global.系統語言字典[code + "11ID"];
            小時數.text = Main.Global.系統語言字典[code + "18ID"];
            加班.text = Main.Global.系統語言字典[code + "19ID"];
            假日.text = Main.Global.系統語言字典[code + "20ID"];
            假別.text = Main.Global.系統語言字典[code + "21ID"];
            總時數.text = Main.Global.系統語言字典[code + "22ID"];
            備註.text = Main.Global.系統語言字典[code + "23ID"];
            星期s.text = Main.Global.系統語言字典[code + "10ID"];
            日期s.text = Main.Global.系統語言字典[code + "11ID"];
            部門s.text = Main.Global.系統語言字典[code + "33ID"];
            姓名s.text = Main.Global.系統語言字典[code + "34ID"];
            級別s.text = Main.Global.系統語言字典[code + "35ID"];
            實際_1s.text = Main.Global.系統語言字典[code + "12ID"];
            實際_2s.text = Main.Global.系統語言字典[code + "13ID"];
            實際_3s.text = Main.Global.系統語言字典[code + "14ID"];
            實際_4s.text = Main.Global.系統語言字典[code + "15ID"];
            實際_5s.text = Main.Global.系統語言字典[code + "16ID"];
            實際_6s.text = Main.Global.系統語言字典[code + "17ID"];
            小時數s.text = Main.Global.系統語言字典[code + "18ID"];
            加班s.text = Main.Global.系統語言字典[code + "19ID"];
            假日s.text = Main.Global.系統語言字典[code + "20ID"];
            假別s.text = Main.Global.系統語言字典[code + "21ID"];
            備註s.text = Main.Global.系統語言字典[code + "23ID"];

            if (實際考勤 == 0)
            {
                實際_1.text = Main.Global.系統語言字典[code + "12ID"];
                實際_2.text = Main.Global.系統語言字典[code + "13ID"];
                實際_3.text = Main.Global.系統語言字典[code + "14ID"];
                實際_4.text = Main.Global.系統語言字典[code + "15ID"];
                實際_5.text = Main.Global.系統語言字典[code + "16ID"];
                實際_6.text = Main.Global.系統語言字典[code + "17ID"];
            }
            else
            {
                實際_1.text = Main.Global.系統語言字典[code + "24ID"];
                實際_2.text = Main.Global.系統語言字典[code + "25ID"];
                實際_3.text = Main.Global.系統語言字典[code + "26ID"];
                實際_4.text = Main.Global.系統語言字典[code + "27ID"];
                實際_5.text = Main.Global.系統語言字典[code + "28ID"];
                實際_6.text = Main.Global.系統語言字典[code + "29ID"];
            }

        }
    }

    /// <summary>
    /// Loads the Resources text asset "Tran", splits it into lines and adds one dictionary entry
    /// per line. The key is built from characters 0–2, 4–5 and 7–8, and the value is the text from
    /// index 10 on. With any single characters at positions 3, 6 and 9, "H06-05-CH-Title" gives key
    /// "H0605CH" and value "Title".
    /// </summary>
    private void 初始化系統語言()
    {
        // Splitting on '\n' alone leaves a trailing '\r' on each line of a file with CRLF endings,
        // and that '\r' ends up in the stored values.
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');

        // Starts at index 1, so the first line is never added.
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            try
            {
                // Any line that throws while being sliced or added, such as one shorter than ten
                // characters, is skipped by the catch, and the loop moves on.
                string code = Main.Global.系統語言資料[i].ToString().Substring(0, 3) + Main.Global.系統語言資料[i].ToString().Substring(4, 2) + Main.Global.系統語言資料[i].ToString().Substring(7, 2);
                Main.Global.系統語言字典.Add(code, Main.Global.系統語言資料[i].ToString().Substring(10));
            }
            catch
            {
                continue;
            }
        }
    }
}
