/*
 * Drives a landscape report screen that fetches billing rows from a server, rolls them up per
 * contract and then per group, and shows the results as scrolling tables, progress bars and
 * XCharts bar charts. Start sizes the layout, fills localized labels, opens a help web view and
 * starts the chain 請款清單 → 合約彙總 → 合約報表計算. Each step parses one JSON response into a shared field
 * that the next step reads: json feeds json1, and json1 feeds json2. Buttons on each group copy
 * that group's contracts from json1 into newjson, in json2's column order, and 計算四 or 計算四1 turn it
 * into a detail page. Update polls the server for an update flag every 60 seconds and leaves the
 * scene after idleTime seconds without input.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine.UI;
using TMPro;
using XCharts.Runtime;
using System;

/// <summary>
/// Holds the Inspector references for the two pages (the group page 畫面1/畫面1s and the contract
/// detail page 畫面2/畫面2s) and the JSON state shared by the loading coroutines and the button
/// callbacks. Instantiated rows are tracked in the copy lists so the navigation handlers can
/// destroy them. All work runs through Start, Update, coroutines and UI events, so it happens on
/// Unity's main thread and needs no locking.
/// </summary>
public class 收款報表 : MonoBehaviour
{
    //=====手機版面調整參數
    public float idleTime = 300f; // 閒置時間

    //=====各畫面的資訊
    public GameObject textPrefab;
    /// <summary>
    /// Used by 請款清單: textPrefab is cloned once per billing row under textParent, and textceneter's
    /// height is set to the last row offset so that its scroll area covers every row.
    /// </summary>
    public Transform textParent;
    public GameObject textceneter;
    /// <summary>
    /// Holds the text fields of the row just built. It is overwritten for each row, so after the
    /// loop it refers only to the last row built.
    /// </summary>
    private TextMeshProUGUI[] texts;
    /// <summary>
    /// Parsed 請款清單 response. 合約彙總 reads its columns 0, 3, 6, 7 and 8, so it must be set before that
    /// step runs; the chain guarantees this by starting 合約彙總 from inside 請款清單.
    /// </summary>
    private JSONNode json;

    public GameObject textPrefab1;
    /// <summary>
    /// Used by 合約彙總 for one row per contract. These rows are spaced 75 units apart, like the
    /// billing rows.
    /// </summary>
    public Transform textParent1;
    public GameObject textceneter1;
    private TextMeshProUGUI[] texts1;
    /// <summary>
    /// One row per contract after 合約彙總 has overwritten columns 3 to 12 with derived figures. Column
    /// 13 is the group key that 合約報表計算 and every group button match against json2's column 0.
    /// </summary>
    private JSONNode json1;

    public GameObject textPrefab2;
    /// <summary>
    /// Used by 合約報表計算 for the per-group payment rows. Each prefab must contain a Button and two
    /// images with zero width, which become the row's two bars.
    /// </summary>
    public Transform textParent2;
    public GameObject textceneter2;
    private TextMeshProUGUI[] texts2;
    /// <summary>
    /// One row per group. Every column after 0 is zeroed and then refilled with sums from json1,
    /// and this column layout is the template that the newjson rows copy.
    /// </summary>
    private JSONNode json2;

    public GameObject textPrefab3;
    /// <summary>
    /// Per-group tax rows. They are built in the same loop as the textPrefab2 rows and share their
    /// vertical offset, so the two tables line up row for row.
    /// </summary>
    public Transform textParent3;
    public GameObject textceneter3;
    private TextMeshProUGUI[] texts3;

    public GameObject textPrefab4;
    /// <summary>
    /// Groups 4 and 5 hold the payment and tax rows of the contract detail page. Both 計算四 and 計算四1
    /// fill them from newjson, at 50 units per row.
    /// </summary>
    public Transform textParent4;
    public GameObject textceneter4;
    private TextMeshProUGUI[] texts4;

    public GameObject textPrefab5;
    public Transform textParent5;
    public GameObject textceneter5;
    private TextMeshProUGUI[] texts5;

    public GameObject textPrefab6;
    /// <summary>
    /// Clickable group grid. 合約報表計算 sets each cell's position and width explicitly and places the
    /// cells in two rows across a 1500-unit span.
    /// </summary>
    public Transform textParent6;

    [SerializeField] private Image image1;
    /// <summary>
    /// Bar fills for the four overall percentages on the group page. 合約報表計算 sets each width to the
    /// percentage × 1.2 and chooses one of three colors by band.
    /// </summary>
    [SerializeField] private Image image2;
    [SerializeField] private Image image3;
    [SerializeField] private Image image4;

    [SerializeField] private Image image11;
    /// <summary>
    /// The same four bars on the detail page. Only 計算四1 writes them; 計算四 leaves them as they are.
    /// </summary>
    [SerializeField] private Image image21;
    [SerializeField] private Image image31;
    [SerializeField] private Image image41;

    [SerializeField] private GameObject 畫面1;
    /// <summary>
    /// Page roots: 畫面1 and 畫面1s are the two views of the group page, and 畫面2 and 畫面2s are the two
    /// views of the detail page. 上一頁 and 下一頁 move between the two views of the current page.
    /// </summary>
    [SerializeField] private GameObject 畫面1s;
    [SerializeField] private GameObject 畫面2;
    [SerializeField] private GameObject 畫面2s;

    [SerializeField] private GameObject 回主頁按鈕;
    /// <summary>
    /// Navigation buttons. Every page change sets their visibility as well, so only the moves that
    /// are valid from the current view are offered.
    /// </summary>
    [SerializeField] private GameObject 上一頁按鈕;
    [SerializeField] private GameObject 下一頁按鈕;

    [SerializeField] private TextMeshProUGUI 甲方;
    /// <summary>
    /// Headings of the group payment table. 系統語言轉換 fills these and every other heading and legend
    /// label from the language dictionary.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 工程總價;
    [SerializeField] private TextMeshProUGUI 已請款;
    [SerializeField] private TextMeshProUGUI 未請款;
    [SerializeField] private TextMeshProUGUI 百分比;
    [SerializeField] private TextMeshProUGUI 已收款;
    [SerializeField] private TextMeshProUGUI 已請未收款;
    [SerializeField] private TextMeshProUGUI 百分比1;
    [SerializeField] private TextMeshProUGUI 合計;

    [SerializeField] private TextMeshProUGUI 甲方1;
    /// <summary>
    /// Headings of the group tax table. They share dictionary keys with the payment headings
    /// wherever the columns correspond, as 系統語言轉換 shows.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 工程總價1;
    [SerializeField] private TextMeshProUGUI 已請稅;
    [SerializeField] private TextMeshProUGUI 未請稅;
    [SerializeField] private TextMeshProUGUI 百分比2;
    [SerializeField] private TextMeshProUGUI 已收稅;
    [SerializeField] private TextMeshProUGUI 已請未收稅;
    [SerializeField] private TextMeshProUGUI 百分比3;
    [SerializeField] private TextMeshProUGUI 合計1;

    [SerializeField] private TextMeshProUGUI 合約號;
    /// <summary>
    /// The s headings repeat both header rows for the detail page's payment and tax tables. 合約號 and
    /// 合約號1s take their own key in place of the 甲方 key.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 工程總價s;
    [SerializeField] private TextMeshProUGUI 已請款s;
    [SerializeField] private TextMeshProUGUI 未請款s;
    [SerializeField] private TextMeshProUGUI 百分比s;
    [SerializeField] private TextMeshProUGUI 已收款s;
    [SerializeField] private TextMeshProUGUI 已請未收款s;
    [SerializeField] private TextMeshProUGUI 百分比1s;
    [SerializeField] private TextMeshProUGUI 合計s;

    [SerializeField] private TextMeshProUGUI 合約號1s;
    [SerializeField] private TextMeshProUGUI 工程總價1s;
    [SerializeField] private TextMeshProUGUI 已請稅s;
    [SerializeField] private TextMeshProUGUI 未請稅s;
    [SerializeField] private TextMeshProUGUI 百分比2s;
    [SerializeField] private TextMeshProUGUI 已收稅s;
    [SerializeField] private TextMeshProUGUI 已請未收稅s;
    [SerializeField] private TextMeshProUGUI 百分比3s;
    [SerializeField] private TextMeshProUGUI 合計1s;

    //各圖例
    [SerializeField] private TextMeshProUGUI 款項;
    [SerializeField] private TextMeshProUGUI 稅額;
    /// <summary>
    /// Legend labels are legacy UI Text, while the headings are TextMeshPro. Both kinds are filled
    /// by 系統語言轉換 with the same keys as the matching headings.
    /// </summary>
    [SerializeField] private Text 已請款t;
    [SerializeField] private Text 未請款t;
    [SerializeField] private Text 已收款t;
    [SerializeField] private Text 已請未收款t;
    [SerializeField] private Text 已請稅t;
    [SerializeField] private Text 未請稅t;
    [SerializeField] private Text 已收稅t;
    [SerializeField] private Text 已請未收稅t;

    [SerializeField] private TextMeshProUGUI 款項1;
    [SerializeField] private TextMeshProUGUI 稅額1;
    [SerializeField] private Text 已請款t1;
    [SerializeField] private Text 未請款t1;
    [SerializeField] private Text 已收款t1;
    [SerializeField] private Text 已請未收款t1;
    [SerializeField] private Text 已請稅t1;
    [SerializeField] private Text 未請稅t1;
    [SerializeField] private Text 已收稅t1;
    [SerializeField] private Text 已請未收稅t1;

    [SerializeField] private TextMeshProUGUI text1;
    /// <summary>
    /// Summary values on the group page: text1–text7 are on the payment side and text11–text17 on
    /// the tax side. text4, text7, text14 and text17 show percentages with two decimals; the rest
    /// show N0 totals.
    /// </summary>
    [SerializeField] private TextMeshProUGUI text2;
    [SerializeField] private TextMeshProUGUI text3;
    [SerializeField] private TextMeshProUGUI text4;
    [SerializeField] private TextMeshProUGUI text5;
    [SerializeField] private TextMeshProUGUI text6;
    [SerializeField] private TextMeshProUGUI text7;

    [SerializeField] private TextMeshProUGUI text11;
    [SerializeField] private TextMeshProUGUI text12;
    [SerializeField] private TextMeshProUGUI text13;
    [SerializeField] private TextMeshProUGUI text14;
    [SerializeField] private TextMeshProUGUI text15;
    [SerializeField] private TextMeshProUGUI text16;
    [SerializeField] private TextMeshProUGUI text17;

    //s
    [SerializeField] private TextMeshProUGUI text1s;
    /// <summary>
    /// The s set repeats text1–text17 for the detail page. 計算四 and 計算四1 write the same values to
    /// it, so either call leaves the summary consistent.
    /// </summary>
    [SerializeField] private TextMeshProUGUI text2s;
    [SerializeField] private TextMeshProUGUI text3s;
    [SerializeField] private TextMeshProUGUI text4s;
    [SerializeField] private TextMeshProUGUI text5s;
    [SerializeField] private TextMeshProUGUI text6s;
    [SerializeField] private TextMeshProUGUI text7s;

    [SerializeField] private TextMeshProUGUI text11s;
    [SerializeField] private TextMeshProUGUI text12s;
    [SerializeField] private TextMeshProUGUI text13s;
    [SerializeField] private TextMeshProUGUI text14s;
    [SerializeField] private TextMeshProUGUI text15s;
    [SerializeField] private TextMeshProUGUI text16s;
    [SerializeField] private TextMeshProUGUI text17s;

    [SerializeField] private TextMeshProUGUI 彈跳面板字;
    /// <summary>
    /// Popup panel and its message. 關閉彈出視窗 hides the panel and clears the text.
    /// </summary>
    [SerializeField] private GameObject 彈出面板;

    //===語言轉換相關參數
    [SerializeField] private GameObject 語言選擇面板;
    /// <summary>
    /// Language panel captions. 系統語言轉換 refills them for the chosen language.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 選擇語言;
    [SerializeField] private TextMeshProUGUI 中;
    [SerializeField] private TextMeshProUGUI 英;
    [SerializeField] private TextMeshProUGUI 印;
    [SerializeField] private TextMeshProUGUI 簡;

    //-----按鈕物件(中英印簡)------
    [SerializeField] private Button 中按鈕;
    /// <summary>
    /// Language buttons. 語言選擇按鈕 reorders and repositions them so that the current language is moved
    /// out of the row of three.
    /// </summary>
    [SerializeField] private Button 英按鈕;
    [SerializeField] private Button 印按鈕;
    [SerializeField] private Button 簡按鈕;

    //--------Toggle-------
    [SerializeField] private Toggle toggle1;
    /// <summary>
    /// Series toggles for the group chart. toggle1–4 choose the payment series in 款項圖表 and
    /// toggle11–14 the tax series in 稅額圖表; each toggle that is on adds one series.
    /// </summary>
    [SerializeField] private Toggle toggle2;
    [SerializeField] private Toggle toggle3;
    [SerializeField] private Toggle toggle4;

    [SerializeField] private Toggle toggle11;
    [SerializeField] private Toggle toggle12;
    [SerializeField] private Toggle toggle13;
    [SerializeField] private Toggle toggle14;

    [SerializeField] private Toggle toggle1s;
    /// <summary>
    /// The s toggles do the same for the detail chart, which 款項圖表1 and 稅額圖表1 draw.
    /// </summary>
    [SerializeField] private Toggle toggle2s;
    [SerializeField] private Toggle toggle3s;
    [SerializeField] private Toggle toggle4s;

    [SerializeField] private Toggle toggle11s;
    [SerializeField] private Toggle toggle12s;
    [SerializeField] private Toggle toggle13s;
    [SerializeField] private Toggle toggle14s;


    //--------其他------
    [SerializeField] private GameObject 款項t;
    /// <summary>
    /// Mode objects. 款項t/稅額t belong to the group chart and 款項ts/稅額ts to the detail chart; each
    /// chart method turns on its own object and turns off the other one.
    /// </summary>
    [SerializeField] private GameObject 稅額t;
    [SerializeField] private GameObject 款項ts;
    [SerializeField] private GameObject 稅額ts;

    [SerializeField] private GameObject 表格;
    /// <summary>
    /// 表格 and 圖表1 alternate on the group page. 圖表2 holds the detail chart that the grid cells open.
    /// </summary>
    [SerializeField] private GameObject 圖表1;
    [SerializeField] private GameObject 圖表2;
    [SerializeField] private RectTransform panelRectTransform1;
    /// <summary>
    /// panelRectTransform1 is resized to the detail chart's width, so the content is wide enough
    /// for every contract column.
    /// </summary>
    [SerializeField] private RectTransform panelRectTransform2;
    private List<GameObject> copy = new List<GameObject>();
    /// <summary>
    /// Each list owns the rows instantiated into one parent: copy holds billing rows, copy1
    /// contract rows, copy2/copy3 group payment and tax rows, and copy4/copy5 detail payment and
    /// tax rows. The Delete methods destroy the rows and empty the lists.
    /// </summary>
    private List<GameObject> copy1 = new List<GameObject>();
    private List<GameObject> copy2 = new List<GameObject>();
    private List<GameObject> copy3 = new List<GameObject>();
    private List<GameObject> copy4 = new List<GameObject>();
    private List<GameObject> copy5 = new List<GameObject>();
    /// <summary>
    /// Current order of the language buttons, built by 語言選擇按鈕. The last element is always the
    /// button for the current language.
    /// </summary>
    private Button[] bts;

    /// <summary>
    /// Contracts of the group whose button was pressed last, in json2's column layout. Each group
    /// button rebuilds it from scratch.
    /// </summary>
    SimpleJSON.JSONArray newjson;

    public Sprite 沒圖;

    /// <summary>
    /// Found on this GameObject if it is not assigned. Start sets its match mode from the screen's
    /// aspect ratio.
    /// </summary>
    public CanvasScaler canvasScaler;

    //時間計時器參數
    private float timeSinceLastInteraction;
    //自動更新
    private float interval = 60f; // 每60秒執行一次
    /// <summary>
    /// Accumulates frame time toward interval. After each poll it resets to 0, so any time past 60
    /// s is dropped; a frame that brings the timer to 60.03 s starts the next count at 0.
    /// </summary>
    private float timer; // 計時器

    [SerializeField] private GameObject bar;
    /// <summary>
    /// bar carries the group chart and bar1 the detail chart. Both must have a BarChart component,
    /// because the chart methods call GetComponent&lt;BarChart&gt; on them.
    /// </summary>
    [SerializeField] private GameObject bar1;

    /// <summary>
    /// Dot suffix added to the loading text. AnimateText cycles it through zero to three dots.
    /// </summary>
    private string loadingText = "";

    [SerializeField] private GameObject 讀取面板;
    [SerializeField] private TextMeshProUGUI 讀取;
    /// <summary>
    /// Number of dots currently in loadingText. AnimateText uses it to decide whether to add a dot
    /// or start over.
    /// </summary>
    private int dotCount = 0;

    //網頁
    [SerializeField] private GameObject 網頁面板;
    /// <summary>
    /// Native web view created at runtime by 網頁. It is not under the Canvas, so its frame is set in
    /// screen pixels and it has to be shown and hidden together with 網頁面板.
    /// </summary>
    private UniWebView webView;


    /// <summary>
    /// Marks the area of the layout that the web view should cover. Its anchored position and size
    /// are converted to pixels in 網頁.
    /// </summary>
    public GameObject panel;

    private float scale;
    private float xbar;
    /// <summary>
    /// scale maps units of the 1600×1000 layout to screen pixels. xbar and ybar are the margins on
    /// the axis that is not matched, and 網頁 adds them to place the web view.
    /// </summary>
    private float ybar;

    private RectTransform panelRectTransform;
    /// <summary>
    /// Sets up the screen in this order: landscape lock, layout scale, labels, button order,
    /// background coroutines, the first view, the web view, and last the data chain. 網頁 needs
    /// scale, xbar and ybar, so those are computed first.
    /// </summary>
    void Start()
    {
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        //獲取畫面長寬
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        // Aspect ratio. For example, 2400×1080 gives 2.22 and 1600×1200 gives 1.33.
        float Wh = screenWidth / screenHeight;

        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }

        // Screens wider than 1.6:1 match height, so the full height fits and the margins fall left
        // and right. Narrower screens match width, and the margins fall above and below.
        if (Wh > 1.6)
        {
            canvasScaler.matchWidthOrHeight = 1f;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0f;
        }

        // Repeats the choice above to get the pixel scale and margins. Matching width on 1600×1200
        // gives scale = 1 and ybar = (1200 − 1000)/2 = 100. Matching height on 2400×1080 gives
        // scale = 1.08 and xbar = (2400 − 1728)/2 = 336.
        if (canvasScaler.matchWidthOrHeight == 0f)
        {

            scale = screenWidth / 1600f;
            xbar = 0;
            ybar = (screenHeight - 1000 * scale) / 2;

        }
        else
        {
            scale = screenHeight / 1000f;
            xbar = (screenWidth - 1600 * scale) / 2;
            ybar = 0;

        }
        panelRectTransform = panel.GetComponent<RectTransform>();

        // Labels are filled from the dictionary before anything is shown, and 語言選擇按鈕 then reads
        // the same language setting to order the buttons.
        系統語言轉換();

        語言選擇按鈕();

        // 判斷更新 runs once now, and Update starts it again every 60 seconds.
        StartCoroutine(判斷更新());

        // Runs for the whole life of the screen, so the loading caption keeps moving whenever 讀取面板
        // is visible.
        StartCoroutine(AnimateText());

        // Starts on the first view of the group page, with only 下一頁 offered.
        畫面1.SetActive(true);
        畫面1s.SetActive(false);

        畫面2.SetActive(false);
        畫面2s.SetActive(false);

        回主頁按鈕.SetActive(false);
        上一頁按鈕.SetActive(false);
        下一頁按鈕.SetActive(true);

        //==================== 在 Canvas 外部創建 WebView
        網頁(panelRectTransform, scale, xbar, ybar);

        // The group page opens on chart 1 with the table hidden. 表格按鈕 and 圖表按鈕1 switch between the
        // two later.
        圖表1.SetActive(true);
        圖表2.SetActive(false);
        表格.SetActive(false);

        // Starts the data chain last. 讀取面板 stays up until 合約報表計算 finishes, or until a step hits a
        // connection error.
        StartCoroutine(請款清單());
    }
    /// <summary>
    /// Reads the base caption once, then every 0.5 s rewrites it with a dot suffix. The suffix goes
    /// ".", "..", "...", then back to "" and repeats, a two-second cycle. The loop has no exit, so
    /// it ends only when the coroutine is stopped with its GameObject.
    /// </summary>
    private IEnumerator AnimateText()
    {
        string qqq = 讀取.text.ToString();
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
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
            讀取.text = qqq + loadingText;
        }
    }
    //===判斷更新

    IEnumerator 判斷更新()
    {
        // Asks the server whether the app must update. Only a connection error stops it quietly.
        // Any other reply, including an HTTP error body, is compared with the exact text 系統更新, and
        // a match loads scene 1.
        string comm = "更新";
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}", comm);

        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            //不顯示報錯視窗
            yield break;
        }
        else
        {
            string newentry = request.downloadHandler.text.ToString();
            Debug.Log(newentry);

            if (newentry == "系統更新")
            {
                change_Secen(1);
            }

        }
    }


    void Update()
    {
        // Polls the server once per interval. Each poll starts a new coroutine and does not wait
        // for the previous reply.
        timer += Time.deltaTime;
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0f;
        }


        // The idle logout applies only when 快速登入 is off. Input.anyKeyDown is true only on the
        // frame a key or mouse button goes down, so that frame resets the idle time. Every other
        // frame adds deltaTime, so holding a key without a new press still counts as idle.
        if (!Main.Global.快速登入)
        {
            if (Input.anyKeyDown)
            {
                //通過鍵盤和螢幕點擊來重置計時器
                timeSinceLastInteraction = 0f;
            }
            else
            {
                timeSinceLastInteraction += Time.deltaTime;
                //判斷計時器的值是否超過閒置時間
                if (timeSinceLastInteraction > idleTime)
                {
                    change_Secen(1);
                }
            }
        }

    }

    //請款清單
    IEnumerator 請款清單()
    {
        // First step of the data chain. It fetches the billing list for the default server, shows
        // one row per entry, then waits for 合約彙總 to finish. The loading panel it shows is hidden
        // either at the end of 合約報表計算 or by whichever step meets a connection error.
        讀取面板.SetActive(true);
        //執行程式  傳送訊息①
        string comm = "請款清單";
        // Every request in this class follows the same pattern: 阿帕契路徑 plus a comm command and
        // optional parameters, sent with GET.
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);

        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        // On a connection error the panel is hidden and the chain stops here, so the later steps
        // never run against a missing json.
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //不顯示報錯視窗
            讀取面板.SetActive(false);
            yield break;
        }

        // json stays set for 合約彙總, which sums billing columns 3 and 6 for each contract.
        json = JSON.Parse(request1.downloadHandler.text);

        //-------設計顯示內容------
        int yOffset = 3;
        // Rows are placed 75 units apart, starting at y = −3. With three rows they sit at −3, −78
        // and −153, and the content height becomes 3 + 3 × 75 = 228.
        for (int i = 0; i < json.Count; i++)
        {
            // Anchored position is set before parenting. SetParent with false keeps local values,
            // so the position stays as set.
            GameObject db = Instantiate(textPrefab);
            db.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -yOffset);

            db.transform.SetParent(textParent, false);
            texts = db.GetComponentsInChildren<TextMeshProUGUI>();
            // Missing entries in columns 7 and 8 are filled with "0" before display. These columns
            // then always show a value and are present when 合約彙總 tests them against 1.
            if (json[i][7] == null) { json[i][7] = "0"; }
            if (json[i][8] == null) { json[i][8] = "0"; }

            // Every row uses row 0's column count, so each row needs at least that many columns
            // and the prefab at least that many text fields. Trim('"') removes the quotes that
            // SimpleJSON's ToString puts around string values.
            for (int jsoncount = 0; jsoncount < json[0].Count; jsoncount++)
            {
                texts[jsoncount].text = json[i][jsoncount].ToString().Trim('"');
            }
            yOffset += 75;
            copy.Add(db);
        }
        // Content height is set to the final offset so the scroll view can reach every row.
        textceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(textceneter.GetComponent<RectTransform>().sizeDelta.x, yOffset);

        // Waits for the next step to finish so the chain stays in order. 合約彙總 reads json, which is
        // filled above.
        yield return StartCoroutine(合約彙總());
    }

    /// <summary>
    /// Second step. It fetches one row per contract and overwrites columns 3–12 with figures taken
    /// from the contract itself and from the billing rows in json whose column 0 matches. It then
    /// shows the rows and waits for 合約報表計算.
    /// </summary>
    IEnumerator 合約彙總()
    {
        //執行程式  傳送訊息①
        string comm = "合約彙總";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);

        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //不顯示報錯視窗
            讀取面板.SetActive(false);
            yield break;
        }

        // json1 is shared with 合約報表計算 and every group button, so the derived columns written below
        // are what the later pages show.
        json1 = JSON.Parse(request1.downloadHandler.text);

        //---------計算畫面執行內容------
        int yOffset1 = 3;
        for (int i = 0; i < json1.Count; i++)
        {
            // Columns 4–11 are reset to "0" whatever the server sent, because they are
            // accumulators and derived results. Column 12 is set to 1 so that summing it per group
            // counts the contracts.
            for (int t = 4; t < 12; t += 1)
            {
                json1[i][t] = "0";
            }
            json1[i][12] = "1";//用來計算合約數量

            double num;
            double num1;
            double num2;
            double num3;
            double num4;
            double num5;
            double num6;
            double num7;
            double num8;
            double num9;

            // Column 3 = column 1 − column 2. For example, 1,000 − 800 = 200. It is written as a
            // plain double string and not rounded.
            double num10 = double.Parse(json1[i][1]);
            num = double.Parse(json1[i][2]);
            num1 = num10 - num;
            json1[i][3] = num1.ToString();

            // Each contract scans every billing row. For each match, column 4 adds billing column
            // 3 and column 8 adds billing column 6, and the running sum is rounded to a whole
            // number after every addition. Matches with 300 and 200 in column 3 give column 4 =
            // 500.
            for (int j = 0; j < json.Count; j++)
            {
                if (json1[i][0].ToString() == json[j][0].ToString())
                {

                    double num12 = double.Parse(json1[i][4]);
                    double num13 = double.Parse(json[j][3]);
                    long num1join = (long)Math.Round(num12 + num13);
                    json1[i][4] = num1join.ToString();

                    double num16 = double.Parse(json1[i][8]);
                    double num17 = double.Parse(json[j][6]);
                    long num1joinq = (long)Math.Round(num16 + num17);
                    json1[i][8] = num1joinq.ToString();
                }

                // Column 6 adds billing column 3 only for matching rows that pass the == 1 test on
                // billing column 7. Column 10 does the same with billing column 6 and column 8.
                if (json1[i][0].ToString() == json[j][0].ToString() && json[j][7] == 1)
                {
                    double num14 = double.Parse(json1[i][6]);
                    double num15 = double.Parse(json[j][3]);
                    long num1joinc = (long)Math.Round(num14 + num15);
                    json1[i][6] = num1joinc.ToString();
                }
                if (json1[i][0].ToString() == json[j][0].ToString() && json[j][8] == 1)
                {
                    double num18 = double.Parse(json1[i][10]);
                    double num19 = double.Parse(json[j][6]);
                    long num2join = (long)Math.Round(num18 + num19);
                    json1[i][10] = num2join.ToString();
                }
            }

            // Column 5 = column 2 − column 4, floored at 0. With 800 and 500 it is 300; with 800
            // and 900 it is 0, not −100.
            double num21 = double.Parse(json1[i][2]);
            num2 = double.Parse(json1[i][4]);
            num3 = num21 - num2;
            if (num3 < 0)
            {
                json1[i][5] = "0";
            }
            else
            {
                json1[i][5] = num3.ToString();
            }

            // Column 9 = column 3 − column 8, floored at 0 in the same way.
            double num22 = double.Parse(json1[i][3]);
            num4 = double.Parse(json1[i][8]);
            num5 = num22 - num4;
            if (num5 < 0)
            {
                json1[i][9] = "0";
            }
            else
            {
                json1[i][9] = num5.ToString();
            }

            // Column 7 = column 4 − column 6 and column 11 = column 8 − column 10, with no floor.
            // Column 6 sums a subset of the rows that column 4 sums, so with non-negative amounts
            // the result stays non-negative; for example, 500 − 300 = 200.
            double num23 = double.Parse(json1[i][4]);
            num6 = double.Parse(json1[i][6]);
            num7 = num23 - num6;
            json1[i][7] = num7.ToString();

            double num24 = double.Parse(json1[i][8]);
            num8 = double.Parse(json1[i][10]);
            num9 = num24 - num8;
            json1[i][11] = num9.ToString();
        }
        //-------設計顯示內容------
        for (int i = 0; i < json1.Count; i++)
        {
            // The display follows 請款清單: rows 75 units apart, and texts taken from row 0's column
            // count. The prefab therefore needs one text field for each json1 column, derived ones
            // included.
            GameObject db1 = Instantiate(textPrefab1);
            db1.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -yOffset1);

            db1.transform.SetParent(textParent1, false);
            texts1 = db1.GetComponentsInChildren<TextMeshProUGUI>();

            for (int jsoncount = 0; jsoncount < json1[0].Count; jsoncount++)
            {
                texts1[jsoncount].text = json1[i][jsoncount].ToString().Trim('"');
            }
            yOffset1 += 75;
            copy1.Add(db1);
        }
        textceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(textceneter1.GetComponent<RectTransform>().sizeDelta.x, yOffset1);

        // Waits for the third step. 合約報表計算 matches json1's column 13 against its own group keys.
        yield return StartCoroutine(合約報表計算());
    }
    /// <summary>
    /// Third step. It fetches one row per group, sums the matching contracts from json1 into it,
    /// and fills the page totals and percentage bars. It then builds the group grid and the two
    /// group tables with their buttons, draws the payment chart and hides the loading panel.
    /// </summary>
    IEnumerator 合約報表計算()
    {
        //執行程式  傳送訊息①
        string comm = "合約報表計算";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);

        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //不顯示報錯視窗
            讀取面板.SetActive(false);
            yield break;
        }

        // json2 is captured by every group button's closure, so the buttons always read the latest
        // group data.
        json2 = JSON.Parse(request1.downloadHandler.text);

        //---------計算畫面執行內容------
        for (int i = 0; i < json2.Count; i++)
        {
            // Every column except the key is zeroed, using row 0's count for all rows, so the
            // server's values for these columns are ignored.
            for (int t = 1; t < json2[0].Count; t += 1)
            {
                json2[i][t] = "0";
            }

            // Adds each contract whose column 13 equals this group's column 0, with quotes trimmed
            // on both sides. Group column 1 += contract column 12 (count), group 2–6 += contract
            // 1–5, 8–9 += 6–7, 11–12 += 8–9, and 14–15 += 10–11. Group columns 7, 10, 13 and 16
            // stay 0. Each sum is rounded to a whole number, which lets long.Parse read these
            // columns later.
            for (int j = 0; j < json1.Count; j++)
            {
                if (json1[j][13].ToString().Trim('"') == json2[i][0].ToString().Trim('"'))
                {
                    double num22 = double.Parse(json2[i][1]);
                    double num23 = double.Parse(json1[j][12]);
                    long num1joinS2 = (long)Math.Round(num22 + num23);
                    json2[i][1] = num1joinS2.ToString();

                    double num24 = double.Parse(json2[i][2]);
                    double num25 = double.Parse(json1[j][1]);
                    long num1joinS3 = (long)Math.Round(num24 + num25);
                    json2[i][2] = num1joinS3.ToString();

                    double num26 = double.Parse(json2[i][3]);
                    double num27 = double.Parse(json1[j][2]);
                    long num1joinS4 = (long)Math.Round(num26 + num27);
                    json2[i][3] = num1joinS4.ToString();

                    double num28 = double.Parse(json2[i][4]);
                    double num29 = double.Parse(json1[j][3]);
                    long num1joinS5 = (long)Math.Round(num28 + num29);
                    json2[i][4] = num1joinS5.ToString();

                    double num30 = double.Parse(json2[i][5]);
                    double num31 = double.Parse(json1[j][4]);
                    long num1joinS6 = (long)Math.Round(num30 + num31);
                    json2[i][5] = num1joinS6.ToString();

                    double num32 = double.Parse(json2[i][6]);
                    double num33 = double.Parse(json1[j][5]);
                    long num1joinS7 = (long)Math.Round(num32 + num33);
                    json2[i][6] = num1joinS7.ToString();

                    double num34 = double.Parse(json2[i][8]);
                    double num35 = double.Parse(json1[j][6]);
                    long num1joinS9 = (long)Math.Round(num34 + num35);
                    json2[i][8] = num1joinS9.ToString();

                    double num36 = double.Parse(json2[i][9]);
                    double num37 = double.Parse(json1[j][7]);
                    long num1joinS10 = (long)Math.Round(num36 + num37);
                    json2[i][9] = num1joinS10.ToString();

                    double num38 = double.Parse(json2[i][11]);
                    double num39 = double.Parse(json1[j][8]);
                    long num1joinS12 = (long)Math.Round(num38 + num39);
                    json2[i][11] = num1joinS12.ToString();

                    double num40 = double.Parse(json2[i][12]);
                    double num41 = double.Parse(json1[j][9]);
                    long num1joinS13 = (long)Math.Round(num40 + num41);
                    json2[i][12] = num1joinS13.ToString();

                    double num42 = double.Parse(json2[i][14]);
                    double num43 = double.Parse(json1[j][10]);
                    long num1joinS15 = (long)Math.Round(num42 + num43);
                    json2[i][14] = num1joinS15.ToString();

                    double num44 = double.Parse(json2[i][15]);
                    double num45 = double.Parse(json1[j][11]);
                    long num1joinS16 = (long)Math.Round(num44 + num45);
                    json2[i][15] = num1joinS16.ToString();
                }
            }
        }
        // Page totals over all groups: num122 = Σcol3, num123 = Σcol4, num112 and num117 = Σcol2,
        // num113 = Σcol5, num114 = Σcol6, num115 = Σcol8, num116 = Σcol9, num118 = Σcol11, num119
        // = Σcol12, num120 = Σcol14, num121 = Σcol15.
        double num112 = 0;
        double num113 = 0;
        double num114 = 0;
        double num115 = 0;
        double num116 = 0;
        double num117 = 0;
        double num118 = 0;
        double num119 = 0;
        double num120 = 0;
        double num121 = 0;
        double num122 = 0;
        double num123 = 0;

        for (int i = 0; i < json2.Count; i++)
        {

            double num125 = double.Parse(json2[i][3]);
            num122 += num125;
            double num126 = double.Parse(json2[i][4]);
            num123 += num126;

            double num12 = double.Parse(json2[i][2]);
            num112 += num12;
            double num12f = double.Parse(json2[i][5]);
            num113 += num12f;
            double num127 = double.Parse(json2[i][6]);
            num114 += num127;
            double num128 = double.Parse(json2[i][8]);
            num115 += num128;
            double num129 = double.Parse(json2[i][9]);
            num116 += num129;
            double num12a = double.Parse(json2[i][2]);
            num117 += num12a;
            double num12b = double.Parse(json2[i][11]);
            num118 += num12b;
            double num12c = double.Parse(json2[i][12]);
            num119 += num12c;
            double num12d = double.Parse(json2[i][14]);
            num120 += num12d;
            double num12e = double.Parse(json2[i][15]);
            num121 += num12e;
        }

        // The four total bars follow one rule. A zero denominator gives 0.00% and a zero-width
        // bar. Otherwise pct = part / whole × 100 is shown with two decimals, the width is pct ×
        // 1.2, and the color is picked by band: above 66, above 33 up to 66, and 33 or below. Here
        // Σcol5 of Σcol3: 450 of 1,000 gives 45.00%, width 54 and the middle color. These totals
        // have no 100% cap.
        if (num122 == 0)
        {
            text4.text = "0.00%";
            RectTransform bb1 = image1.GetComponent<RectTransform>();
            bb1.sizeDelta = new Vector2(0f, bb1.sizeDelta.y);
        }
        else
        {
            double num124 = num113 / num122 * 100;
            text4.text = num124.ToString("F2") + "%";
            if (num124 > 66)
            {
                image1.color = new Color32(255, 120, 120, 255);
            }
            else if (num124 <= 66 && num124 > 33)
            {
                image1.color = new Color32(120, 255, 120, 255);
            }
            else if (num124 <= 33)
            {
                image1.color = new Color32(110, 255, 255, 255);
            }
            float bb1num = (float)(num124 * 1.2);
            RectTransform bb1 = image1.GetComponent<RectTransform>();
            bb1.sizeDelta = new Vector2(bb1num, bb1.sizeDelta.y);
        }
        // Second total bar: Σcol8 as a share of Σcol5, under the same zero check, bands and width
        // rule.
        if (num113 == 0)
        {
            text7.text = "0.00%";
            RectTransform bb2 = image2.GetComponent<RectTransform>();
            bb2.sizeDelta = new Vector2(0f, bb2.sizeDelta.y);
        }
        else
        {
            double num124 = num115 / num113 * 100;
            text7.text = num124.ToString("F2") + "%";
            if (num124 > 66)
            {
                image2.color = new Color32(255, 120, 120, 255);
            }
            else if (num124 <= 66 && num124 > 33)
            {
                image2.color = new Color32(120, 255, 120, 255);
            }
            else if (num124 <= 33)
            {
                image2.color = new Color32(110, 255, 255, 255);
            }
            float bb1num = (float)(num124 * 1.2);
            RectTransform bb2 = image2.GetComponent<RectTransform>();
            bb2.sizeDelta = new Vector2(bb1num, bb2.sizeDelta.y);
        }
        // Third total bar, on the tax side: Σcol11 as a share of Σcol4.
        if (num123 == 0)
        {
            RectTransform bb3 = image3.GetComponent<RectTransform>();
            bb3.sizeDelta = new Vector2(0f, bb3.sizeDelta.y);
            text14.text = "0.00%";
        }
        else
        {
            double num124 = num118 / num123 * 100;
            text14.text = num124.ToString("F2") + "%";
            if (num124 > 66)
            {
                image3.color = new Color32(255, 120, 120, 255);
            }
            else if (num124 <= 66 && num124 > 33)
            {
                image3.color = new Color32(120, 255, 120, 255);
            }
            else if (num124 <= 33)
            {
                image3.color = new Color32(110, 255, 255, 255);
            }
            float bb1num = (float)(num124 * 1.2);
            RectTransform bb3 = image3.GetComponent<RectTransform>();
            bb3.sizeDelta = new Vector2(bb1num, bb3.sizeDelta.y);
        }
        // Fourth total bar: Σcol14 as a share of Σcol11.
        if (num118 == 0)
        {
            text17.text = "0.00%";
            RectTransform bb4 = image4.GetComponent<RectTransform>();
            bb4.sizeDelta = new Vector2(0f, bb4.sizeDelta.y);
        }
        else
        {
            double num124 = num120 / num118 * 100;
            text17.text = num124.ToString("F2") + "%";
            if (num124 > 66)
            {
                image4.color = new Color32(255, 120, 120, 255);
            }
            else if (num124 <= 66 && num124 > 33)
            {
                image4.color = new Color32(120, 255, 120, 255);
            }
            else if (num124 <= 33)
            {
                image4.color = new Color32(110, 255, 255, 255);
            }
            float bb1num = (float)(num124 * 1.2);
            RectTransform bb4 = image4.GetComponent<RectTransform>();
            bb4.sizeDelta = new Vector2(bb1num, bb4.sizeDelta.y);
        }

        // N0 adds group separators and drops decimals, using the current culture. In an English
        // culture, 1234567.4 shows as 1,234,567.
        text1.text = num112.ToString("N0");
        text2.text = num113.ToString("N0");
        text3.text = num114.ToString("N0");
        text5.text = num115.ToString("N0");
        text6.text = num116.ToString("N0");

        text11.text = num117.ToString("N0");
        text12.text = num118.ToString("N0");
        text13.text = num119.ToString("N0");
        text15.text = num120.ToString("N0");
        text16.text = num121.ToString("N0");
        //-------設計顯示內容------
        int yOffset2 = 3;
        // Grid cells are split into two rows: step = ceil(count / 2) cells per row, and both
        // branches give that value. With 5 groups, step is 3; with 4, step is 2.
        int yOffset2Jsoncount = json2.Count;
        int step = 0;
        if (yOffset2Jsoncount % 2 == 0)
        {
            step = yOffset2Jsoncount / 2;
        }
        else
        {
            step = (int)Math.Ceiling(((double)(yOffset2Jsoncount) / 2));
        }
        Debug.Log(step);
        for (int i = 0; i < json2.Count; i++)
        {
            //合約序號圖表
            GameObject db1 = Instantiate(textPrefab6);
            // Cell width is 1500 / step. Cell i sits at x = (i % step) × width and y = (i / step)
            // × −50, with integer division. With 5 groups the cells are 500 wide, and cell 4 lands
            // at (500, −50). With no groups the loop does not run.
            float ssdb = 1500f / step;
            Debug.Log(ssdb);
            float ssdbX = i % step * ssdb;
            float ssdbY = i / step * (-50f);

            db1.GetComponent<RectTransform>().anchoredPosition = new Vector2(ssdbX, ssdbY);

            db1.GetComponent<RectTransform>().sizeDelta = new Vector2(ssdb, db1.GetComponent<RectTransform>().sizeDelta.y);

            db1.transform.SetParent(textParent6, false);
            var btn = db1.GetComponentInChildren<Button>(); // 取得該預製體下的按鈕
            string uoy = json2[i][0].ToString().Trim('"');
            db1.GetComponentInChildren<TextMeshProUGUI>().text = uoy;
            // Copies i for the closures. A for-loop variable is one variable shared across
            // iterations, so lambdas that captured i would all see json2.Count once the loop ends.
            int index = i;
            // Clicking a grid cell swaps 圖表1 for 圖表2, gathers the group's contracts into newjson
            // and calls 計算四. That call fills the detail tables with text only and draws the detail
            // chart.
            btn.onClick.AddListener(() =>
            {
                圖表1.SetActive(false);
                圖表2.SetActive(true);
                string cpy = json2[index][0].ToString().Trim('"');
                newjson = new SimpleJSON.JSONArray();
                for (int x = 0; x < json1.Count; x++)
                {
                    string cpy1 = json1[x][13].ToString().Trim('"');
                    if (cpy == cpy1)
                    {
                        // Each detail row starts as a parsed copy of json2[0]. It therefore has
                        // the group row's shape, and writing into it does not touch json2. Its
                        // cells then get the contract's values in the group-column positions, with
                        // column 1 blank and columns 7, 10, 13 and 16 set to zero, so 計算四 and 計算四1
                        // can read newjson with json2's indices.
                        System.Text.StringBuilder js1 = new System.Text.StringBuilder(json2[0].ToString());
                        JSONNode js2 = null;
                        js2 = SimpleJSON.JSONNode.Parse(js1.ToString());
                        js2[0] = json1[x][0].ToString().Trim('"');
                        js2[1] = "";
                        js2[2] = json1[x][1].ToString().Trim('"');
                        js2[3] = json1[x][2].ToString().Trim('"');
                        js2[4] = json1[x][3].ToString().Trim('"');

                        js2[5] = json1[x][4].ToString().Trim('"');
                        js2[6] = json1[x][5].ToString().Trim('"');
                        js2[7] = "0";
                        js2[8] = json1[x][6].ToString().Trim('"');
                        js2[9] = json1[x][7].ToString().Trim('"');
                        js2[10] = "0";

                        js2[11] = json1[x][8].ToString().Trim('"');
                        js2[12] = json1[x][9].ToString().Trim('"');
                        js2[13] = "0";
                        js2[14] = json1[x][10].ToString().Trim('"');
                        js2[15] = json1[x][11].ToString().Trim('"');
                        js2[16] = "0";
                        newjson.Add(js2);
                    }
                }
                Debug.Log(newjson.ToString());
                計算四();
            });


            // Payment row for this group. It shares yOffset2 with the tax row built below, so both
            // tables stay aligned.
            GameObject db2 = Instantiate(textPrefab2);
            db2.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -yOffset2);

            db2.transform.SetParent(textParent2, false);
            var btn2 = db2.GetComponentInChildren<Button>(); // 取得該預製體下的按鈕
            texts2 = db2.GetComponentsInChildren<TextMeshProUGUI>();
            // Bar fills are the images whose width is 0 in the prefab. The array holds two, so the
            // prefab must have at most two such images; the first serves texts2[4] and the second
            // texts2[7]. The search has to run before any bar is resized, since resizing makes the
            // width non-zero.
            Image[] images = db2.GetComponentsInChildren<Image>();
            Image[] image = new Image[2];
            int imageNumber = 0;
            foreach (Image i1 in images)
            {
                if (i1.rectTransform.sizeDelta.x == 0f) //去掉背景圖的圖片(有的才是狀態條上的圖)
                {
                    image[imageNumber] = i1;
                    imageNumber++;
                }
            }

            // Clicking a row opens the detail page (畫面2) instead of a chart. It uses 計算四1, which
            // also colors and sizes the detail bars and hides 讀取面板 when done.
            btn2.onClick.AddListener(() =>
            {
                讀取面板.SetActive(true);
                畫面1.SetActive(false);
                畫面1s.SetActive(false);
                畫面2.SetActive(true);
                畫面2s.SetActive(false);
                回主頁按鈕.SetActive(true);
                上一頁按鈕.SetActive(false);
                下一頁按鈕.SetActive(true);
                string cpy = json2[index][0].ToString().Trim('"');
                newjson = new SimpleJSON.JSONArray();
                for (int x = 0; x < json1.Count; x++)
                {
                    string cpy1 = json1[x][13].ToString().Trim('"');
                    if (cpy == cpy1)
                    {
                        System.Text.StringBuilder js1 = new System.Text.StringBuilder(json2[0].ToString());
                        JSONNode js2 = null;
                        js2 = SimpleJSON.JSONNode.Parse(js1.ToString());
                        js2[0] = json1[x][0].ToString().Trim('"');
                        js2[1] = "";
                        js2[2] = json1[x][1].ToString().Trim('"');
                        js2[3] = json1[x][2].ToString().Trim('"');
                        js2[4] = json1[x][3].ToString().Trim('"');

                        js2[5] = json1[x][4].ToString().Trim('"');
                        js2[6] = json1[x][5].ToString().Trim('"');
                        js2[7] = "0";
                        js2[8] = json1[x][6].ToString().Trim('"');
                        js2[9] = json1[x][7].ToString().Trim('"');
                        js2[10] = "0";

                        js2[11] = json1[x][8].ToString().Trim('"');
                        js2[12] = json1[x][9].ToString().Trim('"');
                        js2[13] = "0";
                        js2[14] = json1[x][10].ToString().Trim('"');
                        js2[15] = json1[x][11].ToString().Trim('"');
                        js2[16] = "0";
                        newjson.Add(js2);
                    }
                }
                Debug.Log(newjson.ToString());
                計算四1();
            });

            // The columns read with long.Parse hold the whole-number sums written above. "#,##0"
            // adds group separators, so 1234567 shows as 1,234,567. Text slots: 0 key, 1 col2, 2
            // col5, 3 col6, 4 col5/col3 %, 5 col8, 6 col9, 7 col8/col5 %.
            texts2[0].text = json2[i][0];
            texts2[1].text = long.Parse(json2[i][2]).ToString("#,##0");
            texts2[2].text = long.Parse(json2[i][5]).ToString("#,##0");
            texts2[3].text = long.Parse(json2[i][6]).ToString("#,##0");


            double jn1 = double.Parse(json2[i][5]);
            double jn2 = double.Parse(json2[i][3]);
            // Row bars are capped at 100%. Above it the text reads 100.00%, the bar is 120 wide
            // and takes the top band's color, so 1,250 of 1,000 shows 100.00% rather than 125.00%.
            // A zero denominator gives 0.00% and no bar.
            if (jn2 == 0)
            {
                texts2[4].text = "0.00%";
                RectTransform bb5 = image[0].GetComponent<RectTransform>();
                bb5.sizeDelta = new Vector2(0f, bb5.sizeDelta.y);
            }
            else
            {
                double Sum = jn1 / jn2 * 100;
                if (Sum > 100)
                {
                    texts2[4].text = "100.00%";
                    image[0].color = new Color32(255, 120, 120, 255);
                    RectTransform bb5 = image[0].GetComponent<RectTransform>();
                    bb5.sizeDelta = new Vector2(120f, bb5.sizeDelta.y);
                }
                else
                {
                    texts2[4].text = Sum.ToString("F2") + "%";
                    if (Sum > 66)
                    {
                        image[0].color = new Color32(255, 120, 120, 255);
                    }
                    else if (Sum <= 66 && Sum > 33)
                    {
                        image[0].color = new Color32(120, 255, 120, 255);
                    }
                    else if (Sum <= 33)
                    {
                        image[0].color = new Color32(110, 255, 255, 255);
                    }
                    float im17 = (float)(Sum * 1.2);
                    RectTransform bb5 = image[0].GetComponent<RectTransform>();
                    bb5.sizeDelta = new Vector2(im17, bb5.sizeDelta.y);
                }
            }


            texts2[5].text = long.Parse(json2[i][8]).ToString("#,##0");
            texts2[6].text = long.Parse(json2[i][9]).ToString("#,##0");


            // Second row bar: col8 as a share of col5, with the same cap and the same zero check.
            double jn3 = double.Parse(json2[i][8]);
            double jn4 = double.Parse(json2[i][5]);
            if (jn4 == 0)
            {
                texts2[7].text = "0.00%";
                RectTransform bb6 = image[1].GetComponent<RectTransform>();
                bb6.sizeDelta = new Vector2(0f, bb6.sizeDelta.y);
            }
            else
            {
                double Sum = jn3 / jn4 * 100;
                if (Sum > 100)
                {
                    texts2[7].text = "100.00%";
                    image[1].color = new Color32(255, 120, 120, 255);
                    RectTransform bb5 = image[1].GetComponent<RectTransform>();
                    bb5.sizeDelta = new Vector2(120f, bb5.sizeDelta.y);
                }
                else
                {
                    texts2[7].text = Sum.ToString("F2") + "%";
                    if (Sum > 66)
                    {
                        image[1].color = new Color32(255, 120, 120, 255);
                    }
                    else if (Sum <= 66 && Sum > 33)
                    {
                        image[1].color = new Color32(120, 255, 120, 255);
                    }
                    else if (Sum <= 33)
                    {
                        image[1].color = new Color32(110, 255, 255, 255);
                    }
                    float im17 = (float)(Sum * 1.2);
                    RectTransform bb6 = image[1].GetComponent<RectTransform>();
                    bb6.sizeDelta = new Vector2(im17, bb6.sizeDelta.y);
                }
            }

            // The tax row mirrors the payment row with columns 2, 11, 12, 14 and 15. Percent slot
            // 4 is col11 of col4, and slot 7 is col14 of col11.
            GameObject db3 = Instantiate(textPrefab3);
            db3.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -yOffset2);

            db3.transform.SetParent(textParent3, false);
            texts3 = db3.GetComponentsInChildren<TextMeshProUGUI>();

            var btn3 = db3.GetComponentInChildren<Button>(); // 取得該預製體下的按鈕
            Image[] images2 = db3.GetComponentsInChildren<Image>();
            Image[] image2 = new Image[2];
            int imageNumber2 = 0;
            foreach (Image i1 in images2)
            {
                if (i1.rectTransform.sizeDelta.x == 0f) //去掉背景圖的圖片(有的才是狀態條上的圖)
                {
                    image2[imageNumber2] = i1;
                    imageNumber2++;
                }
            }

            // Same handler as the payment row's button, so clicking either table's row for a group
            // opens the same detail page.
            btn3.onClick.AddListener(() =>
            {
                讀取面板.SetActive(true);
                畫面1.SetActive(false);
                畫面1s.SetActive(false);
                畫面2.SetActive(true);
                畫面2s.SetActive(false);
                回主頁按鈕.SetActive(true);
                上一頁按鈕.SetActive(false);
                下一頁按鈕.SetActive(true);
                string cpy = json2[index][0].ToString().Trim('"');
                newjson = new SimpleJSON.JSONArray();
                for (int x = 0; x < json1.Count; x++)
                {
                    string cpy1 = json1[x][13].ToString().Trim('"');
                    if (cpy == cpy1)
                    {
                        System.Text.StringBuilder js1 = new System.Text.StringBuilder(json2[0].ToString());
                        JSONNode js2 = null;
                        js2 = SimpleJSON.JSONNode.Parse(js1.ToString());
                        
                        js2[0] = json1[x][0].ToString().Trim('"');
                        js2[1] = "";
                        js2[2] = json1[x][1].ToString().Trim('"');
                        js2[3] = json1[x][2].ToString().Trim('"');
                        js2[4] = json1[x][3].ToString().Trim('"');

                        js2[5] = json1[x][4].ToString().Trim('"');
                        js2[6] = json1[x][5].ToString().Trim('"');
                        js2[7] = "0";
                        js2[8] = json1[x][6].ToString().Trim('"');
                        js2[9] = json1[x][7].ToString().Trim('"');
                        js2[10] = "0";

                        js2[11] = json1[x][8].ToString().Trim('"');
                        js2[12] = json1[x][9].ToString().Trim('"');
                        js2[13] = "0";
                        js2[14] = json1[x][10].ToString().Trim('"');
                        js2[15] = json1[x][11].ToString().Trim('"');
                        js2[16] = "0";
                        newjson.Add(js2);
                    }
                }
                Debug.Log(newjson.ToString());
                計算四1();
            });
            texts3[0].text = json2[i][0];
            texts3[1].text = long.Parse(json2[i][2]).ToString("#,##0");
            texts3[2].text = long.Parse(json2[i][11]).ToString("#,##0");
            texts3[3].text = long.Parse(json2[i][12]).ToString("#,##0");

            double jn5 = double.Parse(json2[i][11]);
            double jn6 = double.Parse(json2[i][4]);
            if (jn6 == 0)
            {
                texts3[4].text = "0.00%";
                RectTransform bb7 = image2[0].GetComponent<RectTransform>();
                bb7.sizeDelta = new Vector2(0f, bb7.sizeDelta.y);
            }
            else
            {
                double Sum = jn5 / jn6 * 100;
                if (Sum > 100)
                {
                    texts3[4].text = "100.00%";
                    image2[0].color = new Color32(255, 120, 120, 255);
                    RectTransform bb5 = image2[0].GetComponent<RectTransform>();
                    bb5.sizeDelta = new Vector2(120f, bb5.sizeDelta.y);
                }
                else
                {
                    texts3[4].text = Sum.ToString("F2") + "%";
                    if (Sum > 66)
                    {
                        image2[0].color = new Color32(255, 120, 120, 255);
                    }
                    else if (Sum <= 66 && Sum > 33)
                    {
                        image2[0].color = new Color32(120, 255, 120, 255);
                    }
                    else if (Sum <= 33)
                    {
                        image2[0].color = new Color32(110, 255, 255, 255);
                    }
                    float im27 = (float)(Sum * 1.2);
                    RectTransform bb7 = image2[0].GetComponent<RectTransform>();
                    bb7.sizeDelta = new Vector2(im27, bb7.sizeDelta.y);
                }
            }

            texts3[5].text = long.Parse(json2[i][14]).ToString("#,##0");
            texts3[6].text = long.Parse(json2[i][15]).ToString("#,##0");

            double jn7 = double.Parse(json2[i][14]);
            double jn8 = double.Parse(json2[i][11]);
            if (jn8 == 0)
            {
                texts3[7].text = "0.00%";
                RectTransform bb8 = image2[1].GetComponent<RectTransform>();
                bb8.sizeDelta = new Vector2(0f, bb8.sizeDelta.y);
            }
            else
            {
                double Sum = jn7 / jn8 * 100;
                if (Sum > 100)
                {
                    texts3[7].text = "100.00%";
                    image2[1].color = new Color32(255, 120, 120, 255);
                    RectTransform bb5 = image2[1].GetComponent<RectTransform>();
                    bb5.sizeDelta = new Vector2(120f, bb5.sizeDelta.y);
                }
                else
                {
                    texts3[7].text = Sum.ToString("F2") + "%";
                    if (Sum > 66)
                    {
                        image2[1].color = new Color32(255, 120, 120, 255);
                    }
                    else if (Sum <= 66 && Sum > 33)
                    {
                        image2[1].color = new Color32(120, 255, 120, 255);
                    }
                    else if (Sum <= 33)
                    {
                        image2[1].color = new Color32(110, 255, 255, 255);
                    }
                    float im27 = (float)(Sum * 1.2);
                    RectTransform bb8 = image2[1].GetComponent<RectTransform>();
                    bb8.sizeDelta = new Vector2(im27, bb8.sizeDelta.y);
                }
            }


            // Group rows are 50 units apart, closer than the 75 used for billing and contract
            // rows.
            yOffset2 += 50;
            copy2.Add(db2);
            copy3.Add(db3);
        }
        //修改場景
        textceneter2.GetComponent<RectTransform>().sizeDelta = new Vector2(textceneter2.GetComponent<RectTransform>().sizeDelta.x, yOffset2);
        // Both group tables take the final offset as their height, as textceneter2 does above.
        // With 4 groups that is 3 + 4 × 50 = 203.
        textceneter3.GetComponent<RectTransform>().sizeDelta = new Vector2(textceneter3.GetComponent<RectTransform>().sizeDelta.x, yOffset2);

        // The group chart starts with payment series. 稅額圖表 replaces it when the tax view is
        // chosen.
        款項圖表();


        // The loading panel is hidden only here, once all three steps have succeeded.
        讀取面板.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the group bar chart from json2 using the payment columns 5, 6, 8 and 9, in
    /// millions. RemoveData clears the earlier series first, so each call replaces the chart
    /// instead of adding to it.
    /// </summary>
    public void 款項圖表()
    {
        款項t.SetActive(true);
        稅額t.SetActive(false);
        BarChart bar_chart = bar.GetComponent<BarChart>();//柱狀圖
        bar_chart.EnsureChartComponent<Title>().text = "";

        //選擇要放的數
        int j = 0;

        List<string> contractNumber = new List<string>();

        List<long> receivable = new List<long>();
        List<long> received = new List<long>();
        List<long> notReceived = new List<long>();
        List<long> requestedNotReceived = new List<long>();

        for (int i = 0; i < json2.Count; i++)
        {
            contractNumber.Add(json2[i][0].ToString().Trim('"'));

            // Values are divided by 1,000,000 and rounded to whole millions with Math.Round's
            // default round-half-to-even rule. 3,500,000 gives 4, 2,500,000 gives 2, and 499,999
            // gives 0.
            double rc = double.Parse(json2[i][5]);
            long rc1 = (long)Math.Round(rc / 1000000.0);
            receivable.Add(rc1);

            double rd = double.Parse(json2[i][6]);
            long rd1 = (long)Math.Round(rd / 1000000.0);
            received.Add(rd1);

            double re = double.Parse(json2[i][8]);
            long re1 = (long)Math.Round(re / 1000000.0);
            notReceived.Add(re1);

            double rf = double.Parse(json2[i][9]);
            long rf1 = (long)Math.Round(rf / 1000000.0);
            requestedNotReceived.Add(rf1);
        }

        // Clears old series and axis data before new ones are added, so toggling a series off
        // removes it on the next rebuild.
        bar_chart.RemoveData();
        string lk1 = "";
        string lk2 = "";
        string lk3 = "";
        string lk4 = "";
        //語言看字典定義 系統語言字典["H1007CH"]

        string GB = "H10";
        // Series names come from dictionary keys "H10" + two digits + a language suffix. Any
        // language other than the three named ones uses the ID suffix. Names are fixed when the
        // chart is built, so a language change reaches the chart only when it is rebuilt.
        if (Main.Global.系統語言 == "繁體中文")
        {
            lk1 = Main.Global.系統語言字典[GB + "07CH"];
            lk2 = Main.Global.系統語言字典[GB + "08CH"];
            lk3 = Main.Global.系統語言字典[GB + "10CH"];
            lk4 = Main.Global.系統語言字典[GB + "11CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            lk1 = Main.Global.系統語言字典[GB + "07CS"];
            lk2 = Main.Global.系統語言字典[GB + "08CS"];
            lk3 = Main.Global.系統語言字典[GB + "10CS"];
            lk4 = Main.Global.系統語言字典[GB + "11CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            lk1 = Main.Global.系統語言字典[GB + "07EN"];
            lk2 = Main.Global.系統語言字典[GB + "08EN"];
            lk3 = Main.Global.系統語言字典[GB + "10EN"];
            lk4 = Main.Global.系統語言字典[GB + "11EN"];
        }
        else
        {
            lk1 = Main.Global.系統語言字典[GB + "07ID"];
            lk2 = Main.Global.系統語言字典[GB + "08ID"];
            lk3 = Main.Global.系統語言字典[GB + "10ID"];
            lk4 = Main.Global.系統語言字典[GB + "11ID"];
        }


        // j counts the series added so far, so each AddData goes into the series just created. If
        // only toggles 2 and 4 are on, the received list goes to series 0 and the fourth list to
        // series 1. With every toggle off the chart gets axis labels but no series.
        if (toggle1.isOn)
        {
            bar_chart.AddSerie<Bar>(lk1, true);
            foreach (var re1 in receivable)
            {
                bar_chart.AddData(j, (double)re1);
            }
            j += 1;
        }
        if (toggle2.isOn)
        {
            bar_chart.AddSerie<Bar>(lk2, true);
            foreach (var rd1 in received)
            {
                bar_chart.AddData(j, (double)rd1);
            }
            j += 1;
        }
        if (toggle3.isOn)
        {
            bar_chart.AddSerie<Bar>(lk3, true);
            foreach (var re1 in notReceived)
            {
                bar_chart.AddData(j, (double)re1);
            }
            j += 1;
        }
        if (toggle4.isOn)
        {
            bar_chart.AddSerie<Bar>(lk4, true);
            foreach (var rf1 in requestedNotReceived)
            {
                bar_chart.AddData(j, (double)rf1);
            }
            j += 1;
        }





        // X-axis labels are the group keys in json2 order, which is the same order as the data in
        // each series.
        foreach (var label in contractNumber)
        {
            bar_chart.AddXAxisData(label);
        }

        bar_chart.EnsureChartComponent<Legend>().show = true;
        // Tooltip and y-axis labels use "0,0M": digit grouping followed by an M, matching the
        // values in millions. The tooltip's vertical position is fixed.
        var tp = bar_chart.EnsureChartComponent<Tooltip>();
        tp.show = true;
        tp.fixedY = -200;
        tp.numericFormatter = "0,0M";

        var yAxis = bar_chart.GetOrAddChartComponent<YAxis>();
        yAxis.axisLabel.numericFormatter = "0,0M";

    }

    /// <summary>
    /// Same as 款項圖表 but with tax columns 11, 12, 14 and 15, toggles 11–14 and label keys 14–17. It
    /// also switches the mode objects the other way round.
    /// </summary>
    public void 稅額圖表()
    {
        款項t.SetActive(false);
        稅額t.SetActive(true);
        BarChart bar_chart = bar.GetComponent<BarChart>();//柱狀圖
        bar_chart.EnsureChartComponent<Title>().text = "";

        //選擇要放的數
        int j = 0;

        List<string> contractNumber = new List<string>();

        List<long> receivable = new List<long>();
        List<long> received = new List<long>();
        List<long> notReceived = new List<long>();
        List<long> requestedNotReceived = new List<long>();

        for (int i = 0; i < json2.Count; i++)
        {
            contractNumber.Add(json2[i][0].ToString().Trim('"'));

            double rc = double.Parse(json2[i][11]);
            long rc1 = (long)Math.Round(rc / 1000000.0);
            receivable.Add(rc1);

            double rd = double.Parse(json2[i][12]);
            long rd1 = (long)Math.Round(rd / 1000000.0);
            received.Add(rd1);

            double re = double.Parse(json2[i][14]);
            long re1 = (long)Math.Round(re / 1000000.0);
            notReceived.Add(re1);

            double rf = double.Parse(json2[i][15]);
            long rf1 = (long)Math.Round(rf / 1000000.0);
            requestedNotReceived.Add(rf1);
        }

        bar_chart.RemoveData();


        string lk1 = "";
        string lk2 = "";
        string lk3 = "";
        string lk4 = "";
        //語言看字典定義 系統語言字典["H1014CH"]
        string GB = "H10";
        // Same language choice as in 款項圖表, using the tax label keys 14–17.
        if (Main.Global.系統語言 == "繁體中文")
        {
            lk1 = Main.Global.系統語言字典[GB + "14CH"];
            lk2 = Main.Global.系統語言字典[GB + "15CH"];
            lk3 = Main.Global.系統語言字典[GB + "16CH"];
            lk4 = Main.Global.系統語言字典[GB + "17CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            lk1 = Main.Global.系統語言字典[GB + "14CS"];
            lk2 = Main.Global.系統語言字典[GB + "15CS"];
            lk3 = Main.Global.系統語言字典[GB + "16CS"];
            lk4 = Main.Global.系統語言字典[GB + "17CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            lk1 = Main.Global.系統語言字典[GB + "14EN"];
            lk2 = Main.Global.系統語言字典[GB + "15EN"];
            lk3 = Main.Global.系統語言字典[GB + "16EN"];
            lk4 = Main.Global.系統語言字典[GB + "17EN"];
        }
        else
        {
            lk1 = Main.Global.系統語言字典[GB + "14ID"];
            lk2 = Main.Global.系統語言字典[GB + "15ID"];
            lk3 = Main.Global.系統語言字典[GB + "16ID"];
            lk4 = Main.Global.系統語言字典[GB + "17ID"];
        }


        if (toggle11.isOn)
        {
            bar_chart.AddSerie<Bar>(lk1, true);
            foreach (var re1 in receivable)
            {
                bar_chart.AddData(j, (double)re1);
            }
            j += 1;
        }
        if (toggle12.isOn)
        {
            bar_chart.AddSerie<Bar>(lk2, true);
            foreach (var rd1 in received)
            {
                bar_chart.AddData(j, (double)rd1);
            }
            j += 1;
        }
        if (toggle13.isOn)
        {
            bar_chart.AddSerie<Bar>(lk3, true);
            foreach (var re1 in notReceived)
            {
                bar_chart.AddData(j, (double)re1);
            }
            j += 1;
        }
        if (toggle14.isOn)
        {
            bar_chart.AddSerie<Bar>(lk4, true);
            foreach (var rf1 in requestedNotReceived)
            {
                bar_chart.AddData(j, (double)rf1);
            }
            j += 1;
        }





        foreach (var label in contractNumber)
        {
            bar_chart.AddXAxisData(label);
        }

        bar_chart.EnsureChartComponent<Legend>().show = true;
        var tp = bar_chart.EnsureChartComponent<Tooltip>();
        tp.show = true;
        tp.fixedY = -200;
        tp.numericFormatter = "0,0M";

        var yAxis = bar_chart.GetOrAddChartComponent<YAxis>();
        yAxis.axisLabel.numericFormatter = "0,0M";

    }

    /// <summary>
    /// Fills the detail page from newjson, bars included. It sums the contracts for the text*s
    /// totals and four percentage bars, then adds one payment row and one tax row per contract. It
    /// does not clear copy4/copy5, so earlier detail rows remain until DeletetextCopy45 runs from
    /// 回主頁 or 圖表按鈕2. It ends by hiding 讀取面板.
    /// </summary>
    public void 計算四1()
    {
        double num212 = 0;
        double num213 = 0;
        double num214 = 0;
        double num215 = 0;
        double num216 = 0;
        double num217 = 0;
        double num218 = 0;
        double num219 = 0;
        double num220 = 0;
        double num221 = 0;
        double num222 = 0;
        double num223 = 0;

        //款項類
        for (int i = 0; i < newjson.Count; i++)
        {

            // Same totals as the group page, but over this group's contracts. newjson uses json2's
            // columns, so Σcol5/Σcol3 again drives text4s, and the other percentages map the same
            // way.
            double num225 = double.Parse(newjson[i][3]);
            num222 += num225;
            double num226 = double.Parse(newjson[i][4]);
            num223 += num226;

            double num22 = double.Parse(newjson[i][2]);
            num212 += num22;
            double num24 = double.Parse(newjson[i][5]);
            num213 += num24;
            double num27 = double.Parse(newjson[i][6]);
            num214 += num27;
            double num29 = double.Parse(newjson[i][8]);
            num215 += num29;
            double num211 = double.Parse(newjson[i][9]);
            num216 += num211;
            double num214a = double.Parse(newjson[i][2]);
            num217 += num214a;
            double num214b = double.Parse(newjson[i][11]);
            num218 += num214b;
            double num214c = double.Parse(newjson[i][12]);
            num219 += num214c;
            double num214d = double.Parse(newjson[i][14]);
            num220 += num214d;
            double num214e = double.Parse(newjson[i][15]);
            num221 += num214e;
        }

        // The detail total bars use the group page's zero check, band colors and × 1.2 width, with
        // no 100% cap.
        if (num222 == 0)
        {
            text4s.text = "0.00%";
            RectTransform bb1 = image11.GetComponent<RectTransform>();
            bb1.sizeDelta = new Vector2(0f, bb1.sizeDelta.y);
        }
        else
        {
            double num224 = num213 / num222 * 100;
            text4s.text = num224.ToString("F2") + "%";
            if (num224 > 66)
            {
                image11.color = new Color32(255, 120, 120, 255);
            }
            else if (num224 <= 66 && num224 > 33)
            {
                image11.color = new Color32(120, 255, 120, 255);
            }
            else if (num224 <= 33)
            {
                image11.color = new Color32(110, 255, 255, 255);
            }
            float bb1num = (float)(num224 * 1.2);
            RectTransform bb1 = image11.GetComponent<RectTransform>();
            bb1.sizeDelta = new Vector2(bb1num, bb1.sizeDelta.y);
        }
        if (num213 == 0)
        {
            text7s.text = "0.00%";
            RectTransform bb2 = image21.GetComponent<RectTransform>();
            bb2.sizeDelta = new Vector2(0f, bb2.sizeDelta.y);
        }
        else
        {
            double num224 = num215 / num213 * 100;
            text7s.text = num224.ToString("F2") + "%";
            if (num224 > 66)
            {
                image21.color = new Color32(255, 120, 120, 255);
            }
            else if (num224 <= 66 && num224 > 33)
            {
                image21.color = new Color32(120, 255, 120, 255);
            }
            else if (num224 <= 33)
            {
                image21.color = new Color32(110, 255, 255, 255);
            }
            float bb1num = (float)(num224 * 1.2);
            RectTransform bb2 = image21.GetComponent<RectTransform>();
            bb2.sizeDelta = new Vector2(bb1num, bb2.sizeDelta.y);
        }
        if (num223 == 0)
        {
            RectTransform bb3 = image31.GetComponent<RectTransform>();
            bb3.sizeDelta = new Vector2(0f, bb3.sizeDelta.y);
            text14s.text = "0.00%";
        }
        else
        {
            double num224 = num218 / num223 * 100;
            text14s.text = num224.ToString("F2") + "%";
            if (num224 > 66)
            {
                image31.color = new Color32(255, 120, 120, 255);
            }
            else if (num224 <= 66 && num224 > 33)
            {
                image31.color = new Color32(120, 255, 120, 255);
            }
            else if (num224 <= 33)
            {
                image31.color = new Color32(110, 255, 255, 255);
            }
            float bb1num = (float)(num224 * 1.2);
            RectTransform bb3 = image31.GetComponent<RectTransform>();
            bb3.sizeDelta = new Vector2(bb1num, bb3.sizeDelta.y);
        }
        if (num218 == 0)
        {
            text17s.text = "0.00%";
            RectTransform bb4 = image41.GetComponent<RectTransform>();
            bb4.sizeDelta = new Vector2(0f, bb4.sizeDelta.y);
        }
        else
        {
            double num224 = num220 / num218 * 100;
            text17s.text = num224.ToString("F2") + "%";
            if (num224 > 66)
            {
                image41.color = new Color32(255, 120, 120, 255);
            }
            else if (num224 <= 66 && num224 > 33)
            {
                image41.color = new Color32(120, 255, 120, 255);
            }
            else if (num224 <= 33)
            {
                image41.color = new Color32(110, 255, 255, 255);
            }
            float bb1num = (float)(num224 * 1.2);
            RectTransform bb4 = image41.GetComponent<RectTransform>();
            bb4.sizeDelta = new Vector2(bb1num, bb4.sizeDelta.y);
        }

        // N0 totals. num212 and num217 both sum column 2, so text1s and text11s always show the
        // same figure.
        text1s.text = num212.ToString("N0");
        text2s.text = num213.ToString("N0");
        text3s.text = num214.ToString("N0");
        text5s.text = num215.ToString("N0");
        text6s.text = num216.ToString("N0");

        text11s.text = num217.ToString("N0");
        text12s.text = num218.ToString("N0");
        text13s.text = num219.ToString("N0");
        text15s.text = num220.ToString("N0");
        text16s.text = num221.ToString("N0");
        //-------設計顯示內容------
        int yOffset3 = 3;
        // Detail rows are 50 units apart under textParent4 and textParent5. Both content heights
        // are set to the final offset after the loop.
        for (int i = 0; i < newjson.Count; i++)
        {
            GameObject db1 = Instantiate(textPrefab4);
            db1.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -yOffset3);
            db1.transform.SetParent(textParent4, false);

            var btn4 = db1.GetComponentInChildren<Button>(); // 取得該預製體下的按鈕
            texts4 = db1.GetComponentsInChildren<TextMeshProUGUI>();
            Image[] images3 = db1.GetComponentsInChildren<Image>();
            Image[] image3 = new Image[2];
            int imageNumber3 = 0;
            // Same zero-width search as the group rows: at most two such images, and the first
            // serves slot 4.
            foreach (Image i1 in images3)
            {
                if (i1.rectTransform.sizeDelta.x == 0f) //去掉背景圖的圖片(有的才是狀態條上的圖)
                {
                    image3[imageNumber3] = i1;
                    imageNumber3++;
                }
            }

            // Each one-pass loop fills a single slot, and the added constant maps the slot to a
            // newjson column: slot 1 → col 2, slots 2–3 → cols 5–6, slots 5–6 → cols 8–9.
            // double.Parse is used because these values come from json1, where the unrounded
            // derived columns can carry decimals.
            for (int jsoncount = 0; jsoncount < 1; jsoncount++)
            {
                string h1 = newjson[i][jsoncount];
                texts4[jsoncount].text = h1;
            }
            for (int jsoncount = 1; jsoncount < 2; jsoncount++)
            {
                string h2 = newjson[i][jsoncount + 1];
                double j1 = double.Parse(h2);
                texts4[jsoncount].text = j1.ToString("N0");
            }
            for (int jsoncount = 2; jsoncount < 3; jsoncount++)
            {
                string h3 = newjson[i][jsoncount + 3];
                double j1 = double.Parse(h3);
                texts4[jsoncount].text = j1.ToString("N0");
            }
            for (int jsoncount = 3; jsoncount < 4; jsoncount++)
            {
                string h4 = newjson[i][jsoncount + 3];
                double j1 = double.Parse(h4);
                texts4[jsoncount].text = j1.ToString("N0");
            }

            // Payment row bar: col5 as a share of col3, capped at 100% with a 120-wide bar, as on
            // the group rows.
            double jn1 = double.Parse(newjson[i][5]);
            double jn2 = double.Parse(newjson[i][3]);
            if (jn2 == 0)
            {
                texts4[4].text = "0.00%";
                RectTransform bb5 = image3[0].GetComponent<RectTransform>();
                bb5.sizeDelta = new Vector2(0f, bb5.sizeDelta.y);
            }
            else
            {
                double Sum = jn1 / jn2 * 100;
                if (Sum > 100)
                {
                    texts4[4].text = "100.00%";
                    image3[0].color = new Color32(255, 120, 120, 255);
                    RectTransform bb5 = image3[0].GetComponent<RectTransform>();
                    bb5.sizeDelta = new Vector2(120f, bb5.sizeDelta.y);
                }
                else
                {
                    texts4[4].text = Sum.ToString("F2") + "%";
                    if (Sum > 66)
                    {
                        image3[0].color = new Color32(255, 120, 120, 255);
                    }
                    else if (Sum <= 66 && Sum > 33)
                    {
                        image3[0].color = new Color32(120, 255, 120, 255);
                    }
                    else if (Sum <= 33)
                    {
                        image3[0].color = new Color32(110, 255, 255, 255);
                    }
                    float im17 = (float)(Sum * 1.2);
                    RectTransform bb5 = image3[0].GetComponent<RectTransform>();
                    bb5.sizeDelta = new Vector2(im17, bb5.sizeDelta.y);
                }
            }

            for (int jsoncount = 5; jsoncount < 6; jsoncount++)
            {
                string h3 = newjson[i][jsoncount + 3];
                double j1 = double.Parse(h3);
                texts4[jsoncount].text = j1.ToString("N0");
            }
            for (int jsoncount = 6; jsoncount < 7; jsoncount++)
            {
                string h4 = newjson[i][jsoncount + 3];
                double j1 = double.Parse(h4);
                texts4[jsoncount].text = j1.ToString("N0");
            }

            // Second payment bar: col8 as a share of col5, with the same cap.
            double jn3 = double.Parse(newjson[i][8]);
            double jn4 = double.Parse(newjson[i][5]);
            if (jn4 == 0)
            {
                texts4[7].text = "0.00%";
                RectTransform bb6 = image3[1].GetComponent<RectTransform>();
                bb6.sizeDelta = new Vector2(0f, bb6.sizeDelta.y);
            }
            else
            {
                double Sum = jn3 / jn4 * 100;
                if (Sum > 100)
                {
                    texts4[7].text = "100.00%";
                    image3[1].color = new Color32(255, 120, 120, 255);
                    RectTransform bb5 = image3[1].GetComponent<RectTransform>();
                    bb5.sizeDelta = new Vector2(120f, bb5.sizeDelta.y);
                }
                else
                {
                    texts4[7].text = Sum.ToString("F2") + "%";
                    if (Sum > 66)
                    {
                        image3[1].color = new Color32(255, 120, 120, 255);
                    }
                    else if (Sum <= 66 && Sum > 33)
                    {
                        image3[1].color = new Color32(120, 255, 120, 255);
                    }
                    else if (Sum <= 33)
                    {
                        image3[1].color = new Color32(110, 255, 255, 255);
                    }
                    float im17 = (float)(Sum * 1.2);
                    RectTransform bb6 = image3[1].GetComponent<RectTransform>();
                    bb6.sizeDelta = new Vector2(im17, bb6.sizeDelta.y);
                }
            }


            // Tax row for the same contract, placed at the same offset as the payment row.
            GameObject db2 = Instantiate(textPrefab5);
            db2.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -yOffset3);
            db2.transform.SetParent(textParent5, false);

            texts5 = db2.GetComponentsInChildren<TextMeshProUGUI>();



            Image[] images2 = db2.GetComponentsInChildren<Image>();
            Image[] image2 = new Image[2];
            int imageNumber2 = 0;
            foreach (Image i1 in images2)
            {
                if (i1.rectTransform.sizeDelta.x == 0f) //去掉背景圖的圖片(有的才是狀態條上的圖)
                {
                    image2[imageNumber2] = i1;
                    imageNumber2++;
                }
            }



            // For the tax row, + 9 maps slots 2, 3, 5 and 6 to columns 11, 12, 14 and 15. Slots 0
            // and 1 take the contract key and column 2, as in the payment row.
            for (int jsoncount = 0; jsoncount < 1; jsoncount++)
            {
                string h1 = newjson[i][jsoncount];
                texts5[jsoncount].text = h1;
            }
            for (int jsoncount = 1; jsoncount < 2; jsoncount++)
            {
                string h2 = newjson[i][jsoncount + 1];
                double j1 = double.Parse(h2);
                texts5[jsoncount].text = j1.ToString("N0");
            }
            for (int jsoncount = 2; jsoncount < 3; jsoncount++)
            {
                string h3 = newjson[i][jsoncount + 9];
                double j1 = double.Parse(h3);
                texts5[jsoncount].text = j1.ToString("N0");
            }
            for (int jsoncount = 3; jsoncount < 4; jsoncount++)
            {
                string h4 = newjson[i][jsoncount + 9];
                double j1 = double.Parse(h4);
                texts5[jsoncount].text = j1.ToString("N0");
            }

            // Percent slot 4 is col11 of col4, and slot 7 is col14 of col11. Both use the 100% cap
            // and the zero check.
            double jn5 = double.Parse(newjson[i][11]);
            double jn6 = double.Parse(newjson[i][4]);
            if (jn6 == 0)
            {
                texts5[4].text = "0.00%";
                RectTransform bb7 = image2[0].GetComponent<RectTransform>();
                bb7.sizeDelta = new Vector2(0f, bb7.sizeDelta.y);
            }
            else
            {
                double Sum = jn5 / jn6 * 100;
                if (Sum > 100)
                {
                    texts5[4].text = "100.00%";
                    image2[0].color = new Color32(255, 120, 120, 255);
                    RectTransform bb5 = image2[0].GetComponent<RectTransform>();
                    bb5.sizeDelta = new Vector2(120f, bb5.sizeDelta.y);
                }
                else
                {
                    texts5[4].text = Sum.ToString("F2") + "%";
                    if (Sum > 66)
                    {
                        image2[0].color = new Color32(255, 120, 120, 255);
                    }
                    else if (Sum <= 66 && Sum > 33)
                    {
                        image2[0].color = new Color32(120, 255, 120, 255);
                    }
                    else if (Sum <= 33)
                    {
                        image2[0].color = new Color32(110, 255, 255, 255);
                    }
                    float im17 = (float)(Sum * 1.2);
                    RectTransform bb7 = image2[0].GetComponent<RectTransform>();
                    bb7.sizeDelta = new Vector2(im17, bb7.sizeDelta.y);
                }
            }

            for (int jsoncount = 5; jsoncount < 6; jsoncount++)
            {
                string h3 = newjson[i][jsoncount + 9];
                double j1 = double.Parse(h3);
                texts5[jsoncount].text = j1.ToString("N0");
            }
            for (int jsoncount = 6; jsoncount < 7; jsoncount++)
            {
                string h4 = newjson[i][jsoncount + 9];
                double j1 = double.Parse(h4);
                texts5[jsoncount].text = j1.ToString("N0");
            }

            double jn7 = double.Parse(newjson[i][14]);
            double jn8 = double.Parse(newjson[i][11]);
            if (jn8 == 0)
            {
                texts5[7].text = "0.00%";
                RectTransform bb8 = image2[1].GetComponent<RectTransform>();
                bb8.sizeDelta = new Vector2(0f, bb8.sizeDelta.y);
            }
            else
            {
                double Sum = jn7 / jn8 * 100;
                if (Sum > 100)
                {
                    texts5[7].text = "100.00%";
                    image2[1].color = new Color32(255, 120, 120, 255);
                    RectTransform bb5 = image2[1].GetComponent<RectTransform>();
                    bb5.sizeDelta = new Vector2(120f, bb5.sizeDelta.y);
                }
                else
                {
                    texts5[7].text = Sum.ToString("F2") + "%";
                    if (Sum > 66)
                    {
                        image2[1].color = new Color32(255, 120, 120, 255);
                    }
                    else if (Sum <= 66 && Sum > 33)
                    {
                        image2[1].color = new Color32(120, 255, 120, 255);
                    }
                    else if (Sum <= 33)
                    {
                        image2[1].color = new Color32(110, 255, 255, 255);
                    }
                    float im17 = (float)(Sum * 1.2);
                    RectTransform bb8 = image2[1].GetComponent<RectTransform>();
                    bb8.sizeDelta = new Vector2(im17, bb8.sizeDelta.y);
                }
            }


            // The offset advances once per contract, so each payment row and its tax row share a
            // height.
            yOffset3 += 50;
            copy4.Add(db1);
            copy5.Add(db2);
        }
        //修改場景
        textceneter4.GetComponent<RectTransform>().sizeDelta = new Vector2(textceneter4.GetComponent<RectTransform>().sizeDelta.x, yOffset3);
        // Both detail tables take the final offset as their height; six contracts give 3 + 6 × 50
        // = 303.
        textceneter5.GetComponent<RectTransform>().sizeDelta = new Vector2(textceneter5.GetComponent<RectTransform>().sizeDelta.x, yOffset3);

        讀取面板.SetActive(false);
    }

    /// <summary>
    /// Text-only twin of 計算四1, used by the grid cells. It has the same sums, slots and 100% caps
    /// but changes no bar colors or widths. Like 計算四1 it appends to copy4/copy5 without clearing
    /// them, and it ends by drawing the detail payment chart with 款項圖表1.
    /// </summary>
    public void 計算四()
    {
        double num212 = 0;
        double num213 = 0;
        double num214 = 0;
        double num215 = 0;
        double num216 = 0;
        double num217 = 0;
        double num218 = 0;
        double num219 = 0;
        double num220 = 0;
        double num221 = 0;
        double num222 = 0;
        double num223 = 0;

        //款項類
        for (int i = 0; i < newjson.Count; i++)
        {

            // Same column sums as 計算四1, so both detail paths show the same totals for a given
            // group.
            double num225 = double.Parse(newjson[i][3]);
            num222 += num225;
            double num226 = double.Parse(newjson[i][4]);
            num223 += num226;

            double num22 = double.Parse(newjson[i][2]);
            num212 += num22;
            double num24 = double.Parse(newjson[i][5]);
            num213 += num24;
            double num27 = double.Parse(newjson[i][6]);
            num214 += num27;
            double num29 = double.Parse(newjson[i][8]);
            num215 += num29;
            double num211 = double.Parse(newjson[i][9]);
            num216 += num211;
            double num214a = double.Parse(newjson[i][2]);
            num217 += num214a;
            double num214b = double.Parse(newjson[i][11]);
            num218 += num214b;
            double num214c = double.Parse(newjson[i][12]);
            num219 += num214c;
            double num214d = double.Parse(newjson[i][14]);
            num220 += num214d;
            double num214e = double.Parse(newjson[i][15]);
            num221 += num214e;
        }

        // Percentages only. The bar images keep whatever the last 計算四1 call gave them.
        if (num222 == 0)
        {
            text4s.text = "0.00%";
        }
        else
        {
            double num224 = num213 / num222 * 100;
            text4s.text = num224.ToString("F2") + "%";
        }
        if (num213 == 0)
        {
            text7s.text = "0.00%";
        }
        else
        {
            double num224 = num215 / num213 * 100;
            text7s.text = num224.ToString("F2") + "%";
        }
        if (num223 == 0)
        {
            text14s.text = "0.00%";
        }
        else
        {
            double num224 = num218 / num223 * 100;
            text14s.text = num224.ToString("F2") + "%";
        }
        if (num218 == 0)
        {
            text17s.text = "0.00%";
        }
        else
        {
            double num224 = num220 / num218 * 100;
            text17s.text = num224.ToString("F2") + "%";
        }

        text1s.text = num212.ToString("N0");
        text2s.text = num213.ToString("N0");
        text3s.text = num214.ToString("N0");
        text5s.text = num215.ToString("N0");
        text6s.text = num216.ToString("N0");

        text11s.text = num217.ToString("N0");
        text12s.text = num218.ToString("N0");
        text13s.text = num219.ToString("N0");
        text15s.text = num220.ToString("N0");
        text16s.text = num221.ToString("N0");
        //-------設計顯示內容------
        int yOffset3 = 3;
        // Same row layout and slot mapping as 計算四1, without the search for bar images.
        for (int i = 0; i < newjson.Count; i++)
        {
            GameObject db1 = Instantiate(textPrefab4);
            db1.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -yOffset3);
            db1.transform.SetParent(textParent4, false);

            var btn4 = db1.GetComponentInChildren<Button>(); // 取得該預製體下的按鈕
            texts4 = db1.GetComponentsInChildren<TextMeshProUGUI>();

            for (int jsoncount = 0; jsoncount < 1; jsoncount++)
            {
                string h1 = newjson[i][jsoncount];
                texts4[jsoncount].text = h1;
            }
            for (int jsoncount = 1; jsoncount < 2; jsoncount++)
            {
                string h2 = newjson[i][jsoncount + 1];
                double j1 = double.Parse(h2);
                texts4[jsoncount].text = j1.ToString("N0");
            }
            for (int jsoncount = 2; jsoncount < 3; jsoncount++)
            {
                string h3 = newjson[i][jsoncount + 3];
                double j1 = double.Parse(h3);
                texts4[jsoncount].text = j1.ToString("N0");
            }
            for (int jsoncount = 3; jsoncount < 4; jsoncount++)
            {
                string h4 = newjson[i][jsoncount + 3];
                double j1 = double.Parse(h4);
                texts4[jsoncount].text = j1.ToString("N0");
            }

            // Capped at 100% like the other row percentages; zero denominators show 0.00%.
            double jn1 = double.Parse(newjson[i][5]);
            double jn2 = double.Parse(newjson[i][3]);
            if (jn2 == 0)
            {
                texts4[4].text = "0.00%";
            }
            else
            {
                double Sum = jn1 / jn2 * 100;
                if (Sum > 100)
                {
                    texts4[4].text = "100.00%";
                }
                else
                {
                    texts4[4].text = Sum.ToString("F2") + "%";
                }
            }

            for (int jsoncount = 5; jsoncount < 6; jsoncount++)
            {
                string h3 = newjson[i][jsoncount + 3];
                double j1 = double.Parse(h3);
                texts4[jsoncount].text = j1.ToString("N0");
            }
            for (int jsoncount = 6; jsoncount < 7; jsoncount++)
            {
                string h4 = newjson[i][jsoncount + 3];
                double j1 = double.Parse(h4);
                texts4[jsoncount].text = j1.ToString("N0");
            }

            double jn3 = double.Parse(newjson[i][8]);
            double jn4 = double.Parse(newjson[i][5]);
            if (jn4 == 0)
            {
                texts4[7].text = "0.00%";
            }
            else
            {
                double Sum = jn3 / jn4 * 100;
                if (Sum > 100)
                {
                    texts4[7].text = "100.00%";
                }
                else
                {
                    texts4[7].text = Sum.ToString("F2") + "%";
                }
            }


            // Tax row for the same contract, filled with the + 9 slot mapping.
            GameObject db2 = Instantiate(textPrefab5);
            db2.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -yOffset3);
            db2.transform.SetParent(textParent5, false);
            texts5 = db2.GetComponentsInChildren<TextMeshProUGUI>();

            for (int jsoncount = 0; jsoncount < 1; jsoncount++)
            {
                string h1 = newjson[i][jsoncount];
                texts5[jsoncount].text = h1;
            }
            for (int jsoncount = 1; jsoncount < 2; jsoncount++)
            {
                string h2 = newjson[i][jsoncount + 1];
                double j1 = double.Parse(h2);
                texts5[jsoncount].text = j1.ToString("N0");
            }
            for (int jsoncount = 2; jsoncount < 3; jsoncount++)
            {
                string h3 = newjson[i][jsoncount + 9];
                double j1 = double.Parse(h3);
                texts5[jsoncount].text = j1.ToString("N0");
            }
            for (int jsoncount = 3; jsoncount < 4; jsoncount++)
            {
                string h4 = newjson[i][jsoncount + 9];
                double j1 = double.Parse(h4);
                texts5[jsoncount].text = j1.ToString("N0");
            }

            double jn5 = double.Parse(newjson[i][11]);
            double jn6 = double.Parse(newjson[i][4]);
            if (jn6 == 0)
            {
                texts5[4].text = "0.00%";
            }
            else
            {
                double Sum = jn5 / jn6 * 100;
                if (Sum > 100)
                {
                    texts5[4].text = "100.00%";
                }
                else
                {
                    texts5[4].text = Sum.ToString("F2") + "%";
                }
            }

            for (int jsoncount = 5; jsoncount < 6; jsoncount++)
            {
                string h3 = newjson[i][jsoncount + 9];
                double j1 = double.Parse(h3);
                texts5[jsoncount].text = j1.ToString("N0");
            }
            for (int jsoncount = 6; jsoncount < 7; jsoncount++)
            {
                string h4 = newjson[i][jsoncount + 9];
                double j1 = double.Parse(h4);
                texts5[jsoncount].text = j1.ToString("N0");
            }

            double jn7 = double.Parse(newjson[i][14]);
            double jn8 = double.Parse(newjson[i][11]);
            if (jn8 == 0)
            {
                texts5[7].text = "0.00%";
            }
            else
            {
                double Sum = jn7 / jn8 * 100;
                if (Sum > 100)
                {
                    texts5[7].text = "100.00%";
                }
                else
                {
                    texts5[7].text = Sum.ToString("F2") + "%";
                }
            }

            // Rows are added to copy4/copy5, so DeletetextCopy45 can remove them when the chart is
            // left.
            yOffset3 += 50;
            copy4.Add(db1);
            copy5.Add(db2);
        }
        //修改場景
        textceneter4.GetComponent<RectTransform>().sizeDelta = new Vector2(textceneter4.GetComponent<RectTransform>().sizeDelta.x, yOffset3);
        textceneter5.GetComponent<RectTransform>().sizeDelta = new Vector2(textceneter5.GetComponent<RectTransform>().sizeDelta.x, yOffset3);

        讀取面板.SetActive(false);
        // Draws the detail chart from the same newjson; the s toggles decide which series appear.
        款項圖表1();
    }

    /// <summary>
    /// Draws the detail payment chart on bar1 from newjson. The scroll content and the chart are
    /// 1500 wide for fewer than six contracts, otherwise 300 per contract (8 contracts → 2400), and
    /// always 900 tall. Grid margins and the legend position are set on every call, then the series
    /// are rebuilt as in 款項圖表.
    /// </summary>
    public void 款項圖表1()
    {
        款項ts.SetActive(true);
        稅額ts.SetActive(false);

        int length = newjson.Count;
        // Resets the content to its origin so each new chart opens at the start of the scroll
        // range.
        panelRectTransform1.anchoredPosition = new Vector2(0, 0);
        // length is reused: it first holds the contract count and then the pixel width. Five
        // contracts give 1500, six give 1800.
        if (length < 6)
        {
            panelRectTransform1.sizeDelta = new Vector2(1500, 900);
            length = 1500;
        }
        else
        {
            panelRectTransform1.sizeDelta = new Vector2(length * 300, 900);
            length = length * 300;
        }

        BarChart bar_chart = bar1.GetComponent<BarChart>();//柱狀圖
        // The top margin of 150 leaves room for the legend, which is placed 70 from the top
        // further down. The left margin of 150 holds the y-axis labels.
        var chartGrid = bar_chart.EnsureChartComponent<GridCoord>();

        //設定格線距離
        chartGrid.left = 150f;
        chartGrid.right = 10f;
        chartGrid.top = 150f;
        chartGrid.bottom = 80f;

        //設定圖大小
        bar_chart.SetSize(length, 900);
        // The chart is resized to the same width as its panel, so the plot fills the scroll
        // content.
        bar_chart.EnsureChartComponent<Title>().text = "";

        //選擇要放的數
        int j = 0;

        List<string> contractNumber = new List<string>();

        List<long> receivable = new List<long>();
        List<long> received = new List<long>();
        List<long> notReceived = new List<long>();
        List<long> requestedNotReceived = new List<long>();

        // Same columns and million rounding as 款項圖表, applied to each contract of the chosen group.
        for (int i = 0; i < newjson.Count; i++)
        {
            contractNumber.Add(newjson[i][0].ToString().Trim('"'));

            double rc = double.Parse(newjson[i][5]);
            long rc1 = (long)Math.Round(rc / 1000000.0);
            receivable.Add(rc1);

            double rd = double.Parse(newjson[i][6]);
            long rd1 = (long)Math.Round(rd / 1000000.0);
            received.Add(rd1);

            double re = double.Parse(newjson[i][8]);
            long re1 = (long)Math.Round(re / 1000000.0);
            notReceived.Add(re1);

            double rf = double.Parse(newjson[i][9]);
            long rf1 = (long)Math.Round(rf / 1000000.0);
            requestedNotReceived.Add(rf1);
        }

        bar_chart.RemoveData();
        string lk1 = "";
        string lk2 = "";
        string lk3 = "";
        string lk4 = "";
        //語言看字典定義 系統語言字典["H1007CH"]

        string GB = "H10";
        if (Main.Global.系統語言 == "繁體中文")
        {
            lk1 = Main.Global.系統語言字典[GB + "07CH"];
            lk2 = Main.Global.系統語言字典[GB + "08CH"];
            lk3 = Main.Global.系統語言字典[GB + "10CH"];
            lk4 = Main.Global.系統語言字典[GB + "11CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            lk1 = Main.Global.系統語言字典[GB + "07CS"];
            lk2 = Main.Global.系統語言字典[GB + "08CS"];
            lk3 = Main.Global.系統語言字典[GB + "10CS"];
            lk4 = Main.Global.系統語言字典[GB + "11CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            lk1 = Main.Global.系統語言字典[GB + "07EN"];
            lk2 = Main.Global.系統語言字典[GB + "08EN"];
            lk3 = Main.Global.系統語言字典[GB + "10EN"];
            lk4 = Main.Global.系統語言字典[GB + "11EN"];
        }
        else
        {
            lk1 = Main.Global.系統語言字典[GB + "07ID"];
            lk2 = Main.Global.系統語言字典[GB + "08ID"];
            lk3 = Main.Global.系統語言字典[GB + "10ID"];
            lk4 = Main.Global.系統語言字典[GB + "11ID"];
        }


        // Same series rule as the group chart: j follows only the toggles that are on.
        if (toggle1s.isOn)
        {
            bar_chart.AddSerie<Bar>(lk1, true);
            foreach (var re1 in receivable)
            {
                bar_chart.AddData(j, (double)re1);
            }
            j += 1;
        }
        if (toggle2s.isOn)
        {
            bar_chart.AddSerie<Bar>(lk2, true);
            foreach (var rd1 in received)
            {
                bar_chart.AddData(j, (double)rd1);
            }
            j += 1;
        }
        if (toggle3s.isOn)
        {
            bar_chart.AddSerie<Bar>(lk3, true);
            foreach (var re1 in notReceived)
            {
                bar_chart.AddData(j, (double)re1);
            }
            j += 1;
        }
        if (toggle4s.isOn)
        {
            bar_chart.AddSerie<Bar>(lk4, true);
            foreach (var rf1 in requestedNotReceived)
            {
                bar_chart.AddData(j, (double)rf1);
            }
            j += 1;
        }





        foreach (var label in contractNumber)
        {
            bar_chart.AddXAxisData(label);
        }

        // The legend is anchored top-left at 70 down and 100 across, inside the 150-unit top
        // margin set above. The tooltip is fixed at −100 instead of the group chart's −200.
        var legend = bar_chart.EnsureChartComponent<Legend>();
        legend.show = true;
        //預設是上
        legend.location = new Location() { align = Location.Align.TopLeft, top = 70, left = 100 };
        var tp = bar_chart.EnsureChartComponent<Tooltip>();
        tp.show = true;
        tp.fixedY = -100;
        tp.numericFormatter = "0,0M";

        var yAxis = bar_chart.GetOrAddChartComponent<YAxis>();
        yAxis.axisLabel.numericFormatter = "0,0M";
    }

    /// <summary>
    /// Tax version of 款項圖表1, using columns 11, 12, 14 and 15, toggles 11s–14s and label keys 14–17.
    /// RemoveData runs after the label lookup but before any series is added, which gives the same
    /// result as in the payment version.
    /// </summary>
    public void 稅額圖表1()
    {
        款項ts.SetActive(false);
        稅額ts.SetActive(true);

        int length = newjson.Count;
        panelRectTransform1.anchoredPosition = new Vector2(0, 0);
        if (length < 6)
        {
            panelRectTransform1.sizeDelta = new Vector2(1500, 900);
            length = 1500;
        }
        else
        {
            panelRectTransform1.sizeDelta = new Vector2(length * 300, 900);
            length = length * 300;
        }

        BarChart bar_chart = bar1.GetComponent<BarChart>();//柱狀圖
        var chartGrid = bar_chart.EnsureChartComponent<GridCoord>();

        //設定格線距離
        chartGrid.left = 150f;
        chartGrid.right = 10f;
        chartGrid.top = 150f;
        chartGrid.bottom = 80f;

        //設定圖大小
        bar_chart.SetSize(length, 900);
        bar_chart.EnsureChartComponent<Title>().text = "";

        //選擇要放的數
        int j = 0;

        List<string> contractNumber = new List<string>();

        List<long> receivable = new List<long>();
        List<long> received = new List<long>();
        List<long> notReceived = new List<long>();
        List<long> requestedNotReceived = new List<long>();

        // Tax columns per contract, rounded to whole millions with the same to-even rule.
        for (int i = 0; i < newjson.Count; i++)
        {
            contractNumber.Add(newjson[i][0].ToString().Trim('"'));

            double rc = double.Parse(newjson[i][11]);
            long rc1 = (long)Math.Round(rc / 1000000.0);
            receivable.Add(rc1);

            double rd = double.Parse(newjson[i][12]);
            long rd1 = (long)Math.Round(rd / 1000000.0);
            received.Add(rd1);

            double re = double.Parse(newjson[i][14]);
            long re1 = (long)Math.Round(re / 1000000.0);
            notReceived.Add(re1);

            double rf = double.Parse(newjson[i][15]);
            long rf1 = (long)Math.Round(rf / 1000000.0);
            requestedNotReceived.Add(rf1);
        }


        string lk1 = "";
        string lk2 = "";
        string lk3 = "";
        string lk4 = "";
        //語言看字典定義 系統語言字典["H1014CH"]
        string GB = "H10";
        if (Main.Global.系統語言 == "繁體中文")
        {
            lk1 = Main.Global.系統語言字典[GB + "14CH"];
            lk2 = Main.Global.系統語言字典[GB + "15CH"];
            lk3 = Main.Global.系統語言字典[GB + "16CH"];
            lk4 = Main.Global.系統語言字典[GB + "17CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            lk1 = Main.Global.系統語言字典[GB + "14CS"];
            lk2 = Main.Global.系統語言字典[GB + "15CS"];
            lk3 = Main.Global.系統語言字典[GB + "16CS"];
            lk4 = Main.Global.系統語言字典[GB + "17CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            lk1 = Main.Global.系統語言字典[GB + "14EN"];
            lk2 = Main.Global.系統語言字典[GB + "15EN"];
            lk3 = Main.Global.系統語言字典[GB + "16EN"];
            lk4 = Main.Global.系統語言字典[GB + "17EN"];
        }
        else
        {
            lk1 = Main.Global.系統語言字典[GB + "14ID"];
            lk2 = Main.Global.系統語言字典[GB + "15ID"];
            lk3 = Main.Global.系統語言字典[GB + "16ID"];
            lk4 = Main.Global.系統語言字典[GB + "17ID"];
        }

        bar_chart.RemoveData();

        if (toggle11s.isOn)
        {
            bar_chart.AddSerie<Bar>(lk1, true);
            foreach (var re1 in receivable)
            {
                bar_chart.AddData(j, (double)re1);
            }
            j += 1;
        }
        if (toggle12s.isOn)
        {
            bar_chart.AddSerie<Bar>(lk2, true);
            foreach (var rd1 in received)
            {
                bar_chart.AddData(j, (double)rd1);
            }
            j += 1;
        }
        if (toggle13s.isOn)
        {
            bar_chart.AddSerie<Bar>(lk3, true);
            foreach (var re1 in notReceived)
            {
                bar_chart.AddData(j, (double)re1);
            }
            j += 1;
        }
        if (toggle14s.isOn)
        {
            bar_chart.AddSerie<Bar>(lk4, true);
            foreach (var rf1 in requestedNotReceived)
            {
                bar_chart.AddData(j, (double)rf1);
            }
            j += 1;
        }





        foreach (var label in contractNumber)
        {
            bar_chart.AddXAxisData(label);
        }

        var legend = bar_chart.EnsureChartComponent<Legend>();
        legend.show = true;
        //預設是上
        legend.location = new Location() { align = Location.Align.TopLeft, top = 70, left = 100 };
        var tp = bar_chart.EnsureChartComponent<Tooltip>();
        tp.show = true;
        tp.fixedY = -100;
        tp.numericFormatter = "0,0M";

        var yAxis = bar_chart.GetOrAddChartComponent<YAxis>();
        yAxis.axisLabel.numericFormatter = "0,0M";

    }

    //讀H網頁-說明顯示查詢
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        // Creates the help web view on a new root object, so it sits outside the Canvas and has to
        // be placed in screen pixels.
        GameObject webViewGameObject = new GameObject("UniWebView");
        webView = webViewGameObject.AddComponent<UniWebView>();

        // x = ax × scale + xbar and y = −ay × scale + ybar. y is negated because anchored y grows
        // upward while the frame's y grows downward. With scale 1.08, xbar 336 and a panel at
        // (100, −50) sized (1000, 800), the frame is (444, 54, 1080, 864).
        webView.Frame = new Rect(
            panelRectTransform.anchoredPosition.x * scale + xbar,
            -panelRectTransform.anchoredPosition.y * scale + ybar,
            panelRectTransform.sizeDelta.x * scale,
            panelRectTransform.sizeDelta.y * scale
        );

        // Both Chinese settings load one help page and every other language loads the other. The
        // view is loaded but stays hidden until 說明顯示查詢 decides to show it.
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            webView.Load("https://help.example/2023/06/20/app-19/", false, null); //繁體
        }
        else
        {
            webView.Load("https://help.example/2023/06/20/app-20/", false, null); //英文
        }
        //=========放上去開啟即顯示
        StartCoroutine(說明顯示查詢());

    }

    /// <summary>
    /// Reads how often this user has seen this screen's help in the current year and month, decides
    /// whether to show it, and writes the new counts back. A new record goes through 說明顯示新增 when
    /// the server returns nothing; otherwise 說明顯示修改 updates the existing one.
    /// </summary>
    IEnumerator 說明顯示查詢()
    {
        string comm = "說明顯示查詢";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員; //員工編號
        string PB2 = "APP-19-20"; //畫面編號
        // Year and month come from the device clock, so the count record is per local calendar
        // month.
        DateTime currentTime = DateTime.Now;
        int currentYear = currentTime.Year;
        string PB5 = currentYear.ToString(); //年
        int currentMonth = currentTime.Month;

        string PB6 = "";
        // The month is padded to two digits: March becomes 03 and November stays 11.
        if (currentMonth < 10)
        {
            PB6 = "0" + currentMonth.ToString();
        }
        else
        {
            PB6 = currentMonth.ToString();
        }

        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}", comm, se, PB1, PB2, PB5, PB6);

        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            //不顯示報錯視窗
            yield break;
        }

        // A local json is used here, so the reply does not replace the billing data in the field
        // of the same name.
        JSONNode json = JSON.Parse(request.downloadHandler.text);

        int total_num1;
        int total_num2;
        bool d2 = false;
        // Elements 2 and 3 of the reply are parsed as floats and rounded. While the first count is
        // under 3, the help is shown and both counts go up by one, so 0, 1 or 2 show it and send
        // 1, 2 or 3. From 3 on it stays hidden, only the first count rises (3 → 4), and the second
        // is sent back unchanged.
        if (json.Count > 0)
        {
            total_num1 = Mathf.RoundToInt(float.Parse(json[2].ToString().Trim('"')));
            total_num2 = Mathf.RoundToInt(float.Parse(json[3].ToString().Trim('"')));

            if (total_num1 < 3)
            {
                網頁面板.SetActive(true);
                webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, null);
                total_num1 += 1;
                total_num2 += 1;
            }
            else
            {
                total_num1 += 1;
            }
        }
        else
        {
            // An empty reply means there is no record yet. The help is shown, both counts start at
            // 1, and d2 marks the write as an insert.
            網頁面板.SetActive(true);
            webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, null);
            total_num1 = 1;
            total_num2 = 1;
            d2 = true;
        }

        // Waits for the write to finish; nothing follows in this coroutine, so the wait only keeps
        // the two requests in order.
        if (d2)
        {
            yield return StartCoroutine(說明顯示新增(total_num1, total_num2));
        }
        else
        {
            yield return StartCoroutine(說明顯示修改(total_num1, total_num2));
        }
    }

    /// <summary>
    /// Inserts the count record for this user, screen, year and month. The reply is not used, and a
    /// connection error is ignored.
    /// </summary>
    IEnumerator 說明顯示新增(int a1, int a2)
    {
        string comm = "說明顯示新增";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員; //員工編號
        string PB2 = "APP-19-20"; //畫面編號
        // PB3 carries the first count and PB4 the second, in the order 說明顯示查詢 passes them.
        string PB3 = a1.ToString(); //閱讀次數
        string PB4 = a2.ToString(); //資訊語音
        DateTime currentTime = DateTime.Now;
        int currentYear = currentTime.Year;
        string PB5 = currentYear.ToString(); //年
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

        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PB1, PB2, PB3, PB4, PB5, PB6);

        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            //不顯示報錯視窗
        }
    }

    /// <summary>
    /// Sends the updated counts for the same user, screen, year and month. Like the insert, it
    /// reads no reply.
    /// </summary>
    IEnumerator 說明顯示修改(int a1, int a2)
    {
        string comm = "說明顯示修改";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員; //員工編號
        string PB2 = "APP-19-20"; //畫面編號
        string PB3 = a1.ToString(); //閱讀次數
        string PB4 = a2.ToString(); //資訊語音
        DateTime currentTime = DateTime.Now;
        int currentYear = currentTime.Year;
        string PB5 = currentYear.ToString(); //年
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

        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PB1, PB2, PB3, PB4, PB5, PB6);

        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            //不顯示報錯視窗
        }
    }

    /// <summary>
    /// Switches the group page from the table to chart 1.
    /// </summary>
    public void 表格按鈕()
    {
        圖表1.SetActive(true);
        表格.SetActive(false);
    }
    /// <summary>
    /// Switches from the table to chart 2 without rebuilding newjson, so it shows whichever group
    /// was loaded last.
    /// </summary>
    public void 表格按鈕1()
    {
        圖表2.SetActive(true);
        表格.SetActive(false);
    }

    /// <summary>
    /// Switches the group page from chart 1 to the table.
    /// </summary>
    public void 圖表按鈕1()
    {
        圖表1.SetActive(false);
        表格.SetActive(true);
    }

    /// <summary>
    /// Leaves the detail chart. It destroys the detail rows built by 計算四, so the next grid click
    /// starts with empty tables, and shows chart 1 again.
    /// </summary>
    public void 圖表按鈕2()
    {
        if (copy4 != null || copy5 != null)
        {
            DeletetextCopy45();
        }
        圖表2.SetActive(false);
        圖表1.SetActive(true);
    }

    /// <summary>
    /// Steps back from the second view of either page to its first view. The first branch
    /// deactivates 畫面2s, so the second check cannot also fire in the same call.
    /// </summary>
    public void 上一頁()
    {

        if (畫面1s.activeSelf)
        {
            畫面1.SetActive(true);
            畫面1s.SetActive(false);

            畫面2.SetActive(false);
            畫面2s.SetActive(false);

            回主頁按鈕.SetActive(false);
            上一頁按鈕.SetActive(false);
            下一頁按鈕.SetActive(true);

        }
        if (畫面2s.activeSelf)
        {
            畫面1.SetActive(false);
            畫面1s.SetActive(false);

            畫面2.SetActive(true);
            畫面2s.SetActive(false);

            回主頁按鈕.SetActive(true);
            上一頁按鈕.SetActive(false);
            下一頁按鈕.SetActive(true);

        }
    }


    /// <summary>
    /// Steps forward from the first view of either page to its second view. The first branch
    /// deactivates 畫面2, so at most one branch runs per call.
    /// </summary>
    public void 下一頁()
    {
        if (畫面1.activeSelf)
        {
            畫面1.SetActive(false);
            畫面1s.SetActive(true);

            畫面2.SetActive(false);
            畫面2s.SetActive(false);

            回主頁按鈕.SetActive(false);
            上一頁按鈕.SetActive(true);
            下一頁按鈕.SetActive(false);
        }

        if (畫面2.activeSelf)
        {

            畫面1.SetActive(false);
            畫面1s.SetActive(false);

            畫面2.SetActive(false);
            畫面2s.SetActive(true);

            回主頁按鈕.SetActive(true);
            上一頁按鈕.SetActive(true);
            下一頁按鈕.SetActive(false);
        }
    }


    /// <summary>
    /// Returns to the first view of the group page and destroys the detail rows, so the next row
    /// click rebuilds them from scratch.
    /// </summary>
    public void 回主頁()
    {
        if (copy4 != null || copy5 != null)
        {
            DeletetextCopy45();
        }
        畫面1.SetActive(true);
        畫面1s.SetActive(false);

        畫面2.SetActive(false);
        畫面2s.SetActive(false);

        回主頁按鈕.SetActive(false);
        上一頁按鈕.SetActive(false);
        下一頁按鈕.SetActive(true);

    }

    /// <summary>
    /// The native view is separate from the Canvas, so the panel and the web view are hidden
    /// together. 網頁面板開啟 shows both again.
    /// </summary>
    public void 網頁面板關閉()
    {
        網頁面板.SetActive(false);
        webView.Hide(false, UniWebViewTransitionEdge.None, 0.4f, null);
    }

    public void 網頁面板開啟()
    {
        網頁面板.SetActive(true);
        webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, null);
    }

    /// <summary>
    /// Destroys the billing rows and empties the list so it holds no destroyed objects. Unity
    /// carries out Destroy at the end of the current frame.
    /// </summary>
    public void DeletetextCopy()
    {
        foreach (var tt in copy)
        {
            Destroy(tt);
        }
        copy.Clear();
    }
    /// <summary>
    /// Destroys the rows of both detail tables. The group grid and group tables are left as they
    /// are.
    /// </summary>
    public void DeletetextCopy45()
    {
        foreach (var tt in copy4)
        {
            Destroy(tt);
        }
        copy4.Clear();
        foreach (var tt in copy5)
        {
            Destroy(tt);
        }
        copy5.Clear();
    }
    /// <summary>
    /// Destroys the rows of both group tables. The grid cells in textParent6 are not in these lists
    /// and stay.
    /// </summary>
    public void DeletetextCopy23()
    {
        foreach (var tt in copy2)
        {
            Destroy(tt);
        }
        copy2.Clear();
        foreach (var tt in copy3)
        {
            Destroy(tt);
        }
        copy3.Clear();
    }

    //離開按鈕
    public void exit_click()
    {
        // Leaves the report by loading scene 3.
        change_Secen(3);
    }

    /// <summary>
    /// Clears the message as well as hiding the panel, so old text does not show the next time it
    /// opens.
    /// </summary>
    public void 關閉彈出視窗()
    {
        彈出面板.SetActive(false);
        彈跳面板字.text = "";
    }

    /// <summary>
    /// Changing the language updates the global setting, relabels the screen, reorders the buttons,
    /// closes the panel and reloads the help page for that language. The charts keep their series
    /// names until they are rebuilt.
    /// </summary>
    public void setting_中()
    {
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        //==============重新刷新一次120來讀H網頁
        webView.Load("https://help.example/2023/06/20/app-19/", false, null); //繁體
    }

    /// <summary>
    /// Simplified Chinese loads the same help page as traditional Chinese.
    /// </summary>
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        //==============重新刷新一次120來讀H網頁
        webView.Load("https://help.example/2023/06/20/app-19/", false, null); //繁體
    }

    /// <summary>
    /// English loads the second help page, which Indonesian shares.
    /// </summary>
    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        //==============重新刷新一次120來讀H網頁
        webView.Load("https://help.example/2023/06/20/app-20/", false, null); //英文
    }
    /// <summary>
    /// Indonesian reaches its ID keys through the final else branch of 系統語言轉換 and of the chart
    /// methods, and it shares the English help page.
    /// </summary>
    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        //==============重新刷新一次120來讀H網頁
        webView.Load("https://help.example/2023/06/20/app-20/", false, null); //英文
    }
    /// <summary>
    /// Only opens the panel. The choice is applied by the setting_ methods, and setting_exit closes
    /// the panel without changing anything.
    /// </summary>
    public void setting_click()
    {
        //語言按鈕
        語言選擇面板.SetActive(true);
    }
    public void setting_exit()
    {
        語言選擇面板.SetActive(false);
    }
    //按鈕語言排版

    public void 語言選擇按鈕()
    {

        // Orders the four buttons so the current language comes last. The first three go to x = 0,
        // 300 and 600, and the last is moved to (1200, 1200). With English: 中 at 0, 簡 at 300, 印 at
        // 600, and 英 moved. Any language not matched takes the last order, which puts 印 last.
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
                bts[i] = null;
            }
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

        // Index 3 is always the current language's button, so it alone gets the fixed position
        // instead of a slot in the row.
        for (int i = 0; i < bts.Length; i++)
        {
            RectTransform rectTransform = bts[i].GetComponent<RectTransform>();
            if (i == 3)
            {
                rectTransform.anchoredPosition = new Vector2(1200, 1200);
            }
            else
            {
                rectTransform.anchoredPosition = new Vector2(300 * i, 0);
            }
        }
    }

    /// <summary>
    /// Sets every label from Main.Global.系統語言字典 with keys "H10" + two digits + suffix CH, CS, EN or
    /// ID. Several labels share a key: every percentage heading uses 09, both totals use 12, and
    /// the legend labels reuse the heading keys 07, 08, 10, 11 and 14–17. Any other language value
    /// falls to the ID branch.
    /// </summary>
    private void 系統語言轉換()
    {

        //系統語言文字轉換
        string GB = "H10";

        if (Main.Global.系統語言 == "繁體中文")
        {
            // Language button captions are set in every language, so each button shows the same
            // language name under any setting.
            中.text = Main.Global.系統語言字典[GB + "00CH"];
            英.text = Main.Global.系統語言字典[GB + "01CH"];
            印.text = Main.Global.系統語言字典[GB + "02CH"];
            簡.text = Main.Global.系統語言字典[GB + "04CH"];

            選擇語言.text = Main.Global.系統語言字典[GB + "03CH"];

            甲方.text = Main.Global.系統語言字典[GB + "05CH"];
            工程總價.text = Main.Global.系統語言字典[GB + "06CH"];
            已請款.text = Main.Global.系統語言字典[GB + "07CH"];
            未請款.text = Main.Global.系統語言字典[GB + "08CH"];
            百分比.text = Main.Global.系統語言字典[GB + "09CH"];
            已收款.text = Main.Global.系統語言字典[GB + "10CH"];
            已請未收款.text = Main.Global.系統語言字典[GB + "11CH"];
            百分比1.text = Main.Global.系統語言字典[GB + "09CH"];
            合計.text = Main.Global.系統語言字典[GB + "12CH"];

            甲方1.text = Main.Global.系統語言字典[GB + "05CH"];
            工程總價1.text = Main.Global.系統語言字典[GB + "06CH"];
            已請稅.text = Main.Global.系統語言字典[GB + "14CH"];
            未請稅.text = Main.Global.系統語言字典[GB + "15CH"];
            百分比2.text = Main.Global.系統語言字典[GB + "09CH"];
            已收稅.text = Main.Global.系統語言字典[GB + "16CH"];
            已請未收稅.text = Main.Global.系統語言字典[GB + "17CH"];
            百分比3.text = Main.Global.系統語言字典[GB + "09CH"];
            合計1.text = Main.Global.系統語言字典[GB + "12CH"];

            合約號.text = Main.Global.系統語言字典[GB + "13CH"];
            工程總價s.text = Main.Global.系統語言字典[GB + "06CH"];
            已請款s.text = Main.Global.系統語言字典[GB + "07CH"];
            未請款s.text = Main.Global.系統語言字典[GB + "08CH"];
            百分比s.text = Main.Global.系統語言字典[GB + "09CH"];
            已收款s.text = Main.Global.系統語言字典[GB + "10CH"];
            已請未收款s.text = Main.Global.系統語言字典[GB + "11CH"];
            百分比1s.text = Main.Global.系統語言字典[GB + "09CH"];
            合計s.text = Main.Global.系統語言字典[GB + "12CH"];

            合約號1s.text = Main.Global.系統語言字典[GB + "13CH"];
            工程總價1s.text = Main.Global.系統語言字典[GB + "06CH"];
            已請稅s.text = Main.Global.系統語言字典[GB + "14CH"];
            未請稅s.text = Main.Global.系統語言字典[GB + "15CH"];
            百分比2s.text = Main.Global.系統語言字典[GB + "09CH"];
            已收稅s.text = Main.Global.系統語言字典[GB + "16CH"];
            已請未收稅s.text = Main.Global.系統語言字典[GB + "17CH"];
            百分比3s.text = Main.Global.系統語言字典[GB + "09CH"];
            合計1s.text = Main.Global.系統語言字典[GB + "12CH"];

            款項.text = Main.Global.系統語言字典[GB + "18CH"];
            稅額.text = Main.Global.系統語言字典[GB + "19CH"];

            已請款t.text = Main.Global.系統語言字典[GB + "07CH"];
            未請款t.text = Main.Global.系統語言字典[GB + "08CH"];
            已收款t.text = Main.Global.系統語言字典[GB + "10CH"];
            已請未收款t.text = Main.Global.系統語言字典[GB + "11CH"];

            已請稅t.text = Main.Global.系統語言字典[GB + "14CH"];
            未請稅t.text = Main.Global.系統語言字典[GB + "15CH"];
            已收稅t.text = Main.Global.系統語言字典[GB + "16CH"];
            已請未收稅t.text = Main.Global.系統語言字典[GB + "17CH"];

            款項1.text = Main.Global.系統語言字典[GB + "18CH"];
            稅額1.text = Main.Global.系統語言字典[GB + "19CH"];

            已請款t1.text = Main.Global.系統語言字典[GB + "07CH"];
            未請款t1.text = Main.Global.系統語言字典[GB + "08CH"];
            已收款t1.text = Main.Global.系統語言字典[GB + "10CH"];
            已請未收款t1.text = Main.Global.系統語言字典[GB + "11CH"];

            已請稅t1.text = Main.Global.系統語言字典[GB + "14CH"];
            未請稅t1.text = Main.Global.系統語言字典[GB + "15CH"];
            已收稅t1.text = Main.Global.系統語言字典[GB + "16CH"];
            已請未收稅t1.text = Main.Global.系統語言字典[GB + "17CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            //簡體
            中.text = Main.Global.系統語言字典[GB + "00CS"];
            英.text = Main.Global.系統語言字典[GB + "01CS"];
            印.text = Main.Global.系統語言字典[GB + "02CS"];
            簡.text = Main.Global.系統語言字典[GB + "04CS"];

            選擇語言.text = Main.Global.系統語言字典[GB + "03CS"];
            //正中間左上角
            甲方.text = Main.Global.系統語言字典[GB + "05CS"];
            工程總價.text = Main.Global.系統語言字典[GB + "06CS"];
            已請款.text = Main.Global.系統語言字典[GB + "07CS"];
            未請款.text = Main.Global.系統語言字典[GB + "08CS"];
            百分比.text = Main.Global.系統語言字典[GB + "09CS"];
            已收款.text = Main.Global.系統語言字典[GB + "10CS"];
            已請未收款.text = Main.Global.系統語言字典[GB + "11CS"];
            百分比1.text = Main.Global.系統語言字典[GB + "09CS"];
            合計.text = Main.Global.系統語言字典[GB + "12CS"];
            //正中間右上角
            甲方1.text = Main.Global.系統語言字典[GB + "05CS"];
            工程總價1.text = Main.Global.系統語言字典[GB + "06CS"];
            已請稅.text = Main.Global.系統語言字典[GB + "14CS"];
            未請稅.text = Main.Global.系統語言字典[GB + "15CS"];
            百分比2.text = Main.Global.系統語言字典[GB + "09CS"];
            已收稅.text = Main.Global.系統語言字典[GB + "16CS"];
            已請未收稅.text = Main.Global.系統語言字典[GB + "17CS"];
            百分比3.text = Main.Global.系統語言字典[GB + "09CS"];
            合計1.text = Main.Global.系統語言字典[GB + "12CS"];
            //正中間下的款項
            合約號.text = Main.Global.系統語言字典[GB + "13CS"];
            工程總價s.text = Main.Global.系統語言字典[GB + "06CS"];
            已請款s.text = Main.Global.系統語言字典[GB + "07CS"];
            未請款s.text = Main.Global.系統語言字典[GB + "08CS"];
            百分比s.text = Main.Global.系統語言字典[GB + "09CS"];
            已收款s.text = Main.Global.系統語言字典[GB + "10CS"];
            已請未收款s.text = Main.Global.系統語言字典[GB + "11CS"];
            百分比1s.text = Main.Global.系統語言字典[GB + "09CS"];
            合計s.text = Main.Global.系統語言字典[GB + "12CS"];
            //正中間下的稅額
            合約號1s.text = Main.Global.系統語言字典[GB + "13CS"];
            工程總價1s.text = Main.Global.系統語言字典[GB + "06CS"];
            已請稅s.text = Main.Global.系統語言字典[GB + "14CS"];
            未請稅s.text = Main.Global.系統語言字典[GB + "15CS"];
            百分比2s.text = Main.Global.系統語言字典[GB + "09CS"];
            已收稅s.text = Main.Global.系統語言字典[GB + "16CS"];
            已請未收稅s.text = Main.Global.系統語言字典[GB + "17CS"];
            百分比3s.text = Main.Global.系統語言字典[GB + "09CS"];
            合計1s.text = Main.Global.系統語言字典[GB + "12CS"];

            款項.text = Main.Global.系統語言字典[GB + "18CS"];
            稅額.text = Main.Global.系統語言字典[GB + "19CS"];

            已請款t.text = Main.Global.系統語言字典[GB + "07CS"];
            未請款t.text = Main.Global.系統語言字典[GB + "08CS"];
            已收款t.text = Main.Global.系統語言字典[GB + "10CS"];
            已請未收款t.text = Main.Global.系統語言字典[GB + "11CS"];

            已請稅t.text = Main.Global.系統語言字典[GB + "14CS"];
            未請稅t.text = Main.Global.系統語言字典[GB + "15CS"];
            已收稅t.text = Main.Global.系統語言字典[GB + "16CS"];
            已請未收稅t.text = Main.Global.系統語言字典[GB + "17CS"];

            款項1.text = Main.Global.系統語言字典[GB + "18CS"];
            稅額1.text = Main.Global.系統語言字典[GB + "19CS"];

            已請款t1.text = Main.Global.系統語言字典[GB + "07CS"];
            未請款t1.text = Main.Global.系統語言字典[GB + "08CS"];
            已收款t1.text = Main.Global.系統語言字典[GB + "10CS"];
            已請未收款t1.text = Main.Global.系統語言字典[GB + "11CS"];

            已請稅t1.text = Main.Global.系統語言字典[GB + "14CS"];
            未請稅t1.text = Main.Global.系統語言字典[GB + "15CS"];
            已收稅t1.text = Main.Global.系統語言字典[GB + "16CS"];
            已請未收稅t1.text = Main.Global.系統語言字典[GB + "17CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            //英
            中.text = Main.Global.系統語言字典[GB + "00EN"];
            英.text = Main.Global.系統語言字典[GB + "01EN"];
            印.text = Main.Global.系統語言字典[GB + "02EN"];
            簡.text = Main.Global.系統語言字典[GB + "04EN"];

            選擇語言.text = Main.Global.系統語言字典[GB + "03EN"];

            甲方.text = Main.Global.系統語言字典[GB + "05EN"];
            工程總價.text = Main.Global.系統語言字典[GB + "06EN"];
            已請款.text = Main.Global.系統語言字典[GB + "07EN"];
            未請款.text = Main.Global.系統語言字典[GB + "08EN"];
            百分比.text = Main.Global.系統語言字典[GB + "09EN"];
            已收款.text = Main.Global.系統語言字典[GB + "10EN"];
            已請未收款.text = Main.Global.系統語言字典[GB + "11EN"];
            百分比1.text = Main.Global.系統語言字典[GB + "09EN"];
            合計.text = Main.Global.系統語言字典[GB + "12EN"];

            甲方1.text = Main.Global.系統語言字典[GB + "05EN"];
            工程總價1.text = Main.Global.系統語言字典[GB + "06EN"];
            已請稅.text = Main.Global.系統語言字典[GB + "14EN"];
            未請稅.text = Main.Global.系統語言字典[GB + "15EN"];
            百分比2.text = Main.Global.系統語言字典[GB + "09EN"];
            已收稅.text = Main.Global.系統語言字典[GB + "16EN"];
            已請未收稅.text = Main.Global.系統語言字典[GB + "17EN"];
            百分比3.text = Main.Global.系統語言字典[GB + "09EN"];
            合計1.text = Main.Global.系統語言字典[GB + "12EN"];

            合約號.text = Main.Global.系統語言字典[GB + "13EN"];
            工程總價s.text = Main.Global.系統語言字典[GB + "06EN"];
            已請款s.text = Main.Global.系統語言字典[GB + "07EN"];
            未請款s.text = Main.Global.系統語言字典[GB + "08EN"];
            百分比s.text = Main.Global.系統語言字典[GB + "09EN"];
            已收款s.text = Main.Global.系統語言字典[GB + "10EN"];
            已請未收款s.text = Main.Global.系統語言字典[GB + "11EN"];
            百分比1s.text = Main.Global.系統語言字典[GB + "09EN"];
            合計s.text = Main.Global.系統語言字典[GB + "12EN"];

            合約號1s.text = Main.Global.系統語言字典[GB + "13EN"];
            工程總價1s.text = Main.Global.系統語言字典[GB + "06EN"];
            已請稅s.text = Main.Global.系統語言字典[GB + "14EN"];
            未請稅s.text = Main.Global.系統語言字典[GB + "15EN"];
            百分比2s.text = Main.Global.系統語言字典[GB + "09EN"];
            已收稅s.text = Main.Global.系統語言字典[GB + "16EN"];
            已請未收稅s.text = Main.Global.系統語言字典[GB + "17EN"];
            百分比3s.text = Main.Global.系統語言字典[GB + "09EN"];
            合計1s.text = Main.Global.系統語言字典[GB + "12EN"];

            款項.text = Main.Global.系統語言字典[GB + "18EN"];
            稅額.text = Main.Global.系統語言字典[GB + "19EN"];

            已請款t.text = Main.Global.系統語言字典[GB + "07EN"];
            未請款t.text = Main.Global.系統語言字典[GB + "08EN"];
            已收款t.text = Main.Global.系統語言字典[GB + "10EN"];
            已請未收款t.text = Main.Global.系統語言字典[GB + "11EN"];

            已請稅t.text = Main.Global.系統語言字典[GB + "14EN"];
            未請稅t.text = Main.Global.系統語言字典[GB + "15EN"];
            已收稅t.text = Main.Global.系統語言字典[GB + "16EN"];
            已請未收稅t.text = Main.Global.系統語言字典[GB + "17EN"];

            款項1.text = Main.Global.系統語言字典[GB + "18EN"];
            稅額1.text = Main.Global.系統語言字典[GB + "19EN"];

            已請款t1.text = Main.Global.系統語言字典[GB + "07EN"];
            未請款t1.text = Main.Global.系統語言字典[GB + "08EN"];
            已收款t1.text = Main.Global.系統語言字典[GB + "10EN"];
            已請未收款t1.text = Main.Global.系統語言字典[GB + "11EN"];

            已請稅t1.text = Main.Global.系統語言字典[GB + "14EN"];
            未請稅t1.text = Main.Global.系統語言字典[GB + "15EN"];
            已收稅t1.text = Main.Global.系統語言字典[GB + "16EN"];
            已請未收稅t1.text = Main.Global.系統語言字典[GB + "17EN"];
        }
        else
        {
            //印度
            中.text = Main.Global.系統語言字典[GB + "00ID"];
            英.text = Main.Global.系統語言字典[GB + "01ID"];
            印.text = Main.Global.系統語言字典[GB + "02ID"];
            簡.text = Main.Global.系統語言字典[GB + "04ID"];

            選擇語言.text = Main.Global.系統語言字典[GB + "03ID"];

            甲方.text = Main.Global.系統語言字典[GB + "05ID"];
            工程總價.text = Main.Global.系統語言字典[GB + "06ID"];
            已請款.text = Main.Global.系統語言字典[GB + "07ID"];
            未請款.text = Main.Global.系統語言字典[GB + "08ID"];
            百分比.text = Main.Global.系統語言字典[GB + "09ID"];
            已收款.text = Main.Global.系統語言字典[GB + "10ID"];
            已請未收款.text = Main.Global.系統語言字典[GB + "11ID"];
            百分比1.text = Main.Global.系統語言字典[GB + "09ID"];
            合計.text = Main.Global.系統語言字典[GB + "12ID"];

            甲方1.text = Main.Global.系統語言字典[GB + "05ID"];
            工程總價1.text = Main.Global.系統語言字典[GB + "06ID"];
            已請稅.text = Main.Global.系統語言字典[GB + "14ID"];
            未請稅.text = Main.Global.系統語言字典[GB + "15ID"];
            百分比2.text = Main.Global.系統語言字典[GB + "09ID"];
            已收稅.text = Main.Global.系統語言字典[GB + "16ID"];
            已請未收稅.text = Main.Global.系統語言字典[GB + "17ID"];
            百分比3.text = Main.Global.系統語言字典[GB + "09ID"];
            合計1.text = Main.Global.系統語言字典[GB + "12ID"];

            合約號.text = Main.Global.系統語言字典[GB + "13ID"];
            工程總價s.text = Main.Global.系統語言字典[GB + "06ID"];
            已請款s.text = Main.Global.系統語言字典[GB + "07ID"];
            未請款s.text = Main.Global.系統語言字典[GB + "08ID"];
            百分比s.text = Main.Global.系統語言字典[GB + "09ID"];
            已收款s.text = Main.Global.系統語言字典[GB + "10ID"];
            已請未收款s.text = Main.Global.系統語言字典[GB + "11ID"];
            百分比1s.text = Main.Global.系統語言字典[GB + "09ID"];
            合計s.text = Main.Global.系統語言字典[GB + "12ID"];

            合約號1s.text = Main.Global.系統語言字典[GB + "13ID"];
            工程總價1s.text = Main.Global.系統語言字典[GB + "06ID"];
            已請稅s.text = Main.Global.系統語言字典[GB + "14ID"];
            未請稅s.text = Main.Global.系統語言字典[GB + "15ID"];
            百分比2s.text = Main.Global.系統語言字典[GB + "09ID"];
            已收稅s.text = Main.Global.系統語言字典[GB + "16ID"];
            已請未收稅s.text = Main.Global.系統語言字典[GB + "17ID"];
            百分比3s.text = Main.Global.系統語言字典[GB + "09ID"];
            合計1s.text = Main.Global.系統語言字典[GB + "12ID"];

            款項.text = Main.Global.系統語言字典[GB + "18ID"];
            稅額.text = Main.Global.系統語言字典[GB + "19ID"];

            已請款t.text = Main.Global.系統語言字典[GB + "07ID"];
            未請款t.text = Main.Global.系統語言字典[GB + "08ID"];
            已收款t.text = Main.Global.系統語言字典[GB + "10ID"];
            已請未收款t.text = Main.Global.系統語言字典[GB + "11ID"];

            已請稅t.text = Main.Global.系統語言字典[GB + "14ID"];
            未請稅t.text = Main.Global.系統語言字典[GB + "15ID"];
            已收稅t.text = Main.Global.系統語言字典[GB + "16ID"];
            已請未收稅t.text = Main.Global.系統語言字典[GB + "17ID"];

            款項1.text = Main.Global.系統語言字典[GB + "18ID"];
            稅額1.text = Main.Global.系統語言字典[GB + "19ID"];

            已請款t1.text = Main.Global.系統語言字典[GB + "07ID"];
            未請款t1.text = Main.Global.系統語言字典[GB + "08ID"];
            已收款t1.text = Main.Global.系統語言字典[GB + "10ID"];
            已請未收款t1.text = Main.Global.系統語言字典[GB + "11ID"];

            已請稅t1.text = Main.Global.系統語言字典[GB + "14ID"];
            未請稅t1.text = Main.Global.系統語言字典[GB + "15ID"];
            已收稅t1.text = Main.Global.系統語言字典[GB + "16ID"];
            已請未收稅t1.text = Main.Global.系統語言字典[GB + "17ID"];
        }
    }
    /// <summary>
    /// Builds the dictionary from the Tran text asset, one entry per line after the first. The key
    /// joins characters 0–2, 4–5 and 7–8, skipping positions 3, 6 and 9, which gives the
    /// seven-character form used by lookups such as "H10" + "05" + "CH". The value is the rest of
    /// the line from position 10. Any line that throws, such as one shorter than ten characters, is
    /// skipped by the empty catch.
    /// </summary>
    private void 初始化系統語言()
    {
        //初始化系統語言

        Main.Global.系統語言資料 = (UnityEngine.Resources.Load("Tran") as TextAsset).text.Split('\n');

        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            try
            {
                string pp1 = Main.Global.系統語言資料[i].ToString().Substring(0, 3) + Main.Global.系統語言資料[i].ToString().Substring(4, 2) + Main.Global.系統語言資料[i].ToString().Substring(7, 2);

                Main.Global.系統語言字典.Add(pp1, Main.Global.系統語言資料[i].ToString().Substring(10));
            }
            catch
            {

            }
        }
    }

    /// <summary>
    /// Loads a scene by build index, replacing the current one. It is called with 1 for the update
    /// flag and the idle timeout, and with 3 for exit.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }

}
