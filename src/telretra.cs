/*
 * Drives a multi-screen Unity form that creates a purchase requisition on a server, fills it with
 * material lines and submits it. Every server call is a GET request built on Main.Global.阿帕契路徑
 * with a comm command and the se server path. Replies are parsed with SimpleJSON or compared as
 * plain text. Picking a contract or an accepted authorization code makes 流水號查詢 find today's first
 * free number and 新增請購單 create the requisition. From then on the number lives in 請購單號s.text and
 * keys every later call. The copy lists track spawned rows so they can be cleared, and idle
 * timeout, a server update, exit and quit all delete the requisition.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using TMPro;


/// <summary>
/// Start falls back to a CanvasScaler on this same GameObject when none is assigned. Every screen,
/// row list and popup of the flow is switched from this one component.
/// </summary>
public class telretra : MonoBehaviour
{
    /// <summary>
    /// Contract-list row template, the parent the rows go under, and the content object. 採購合約清單
    /// sets the content height to the stacked rows, 75 units each, so the list scrolls over exactly
    /// its rows.
    /// </summary>
    public GameObject buttonPrefab;
    public Transform buttonParent;
    public GameObject buttonceneter;
    /// <summary>
    /// Party button template and parent. 採購甲方讀取 lays these buttons out four per row, 350 units
    /// apart horizontally and 150 units apart vertically.
    /// </summary>
    public GameObject buttonPrefab1;
    public Transform buttonParent1;
    /// <summary>
    /// Material-group row template, parent and content object. 物料群組 stacks the rows 350 units apart
    /// and sizes buttonceneter2 to match.
    /// </summary>
    public GameObject buttonPrefab2;
    public Transform buttonParent2;
    public GameObject buttonceneter2;
    /// <summary>
    /// Material row template, parent and content object. 物料清單 starts the first row 2 units down and
    /// steps 150 units per row.
    /// </summary>
    public GameObject buttonPrefab3;
    public Transform buttonParent3;
    public GameObject buttonceneter3;
    /// <summary>
    /// Spec row template, parent and content object. 物料規格 stacks these rows 75 units apart, and
    /// each row has a quantity field and two buttons.
    /// </summary>
    public GameObject buttonPrefab4;
    public Transform buttonParent4;
    public GameObject buttonceneter4;
    /// <summary>
    /// Seconds without any key or button press before Update deletes the current requisition and
    /// loads scene 1; the default 300 is five minutes. This count is ignored while Main.Global.快速登入
    /// is true.
    /// </summary>
    public float idleTime = 300f;
    /// <summary>
    /// Detail-line row template, parent and content object used by 明細表清單, which spaces the rows 100
    /// units apart.
    /// </summary>
    public GameObject textPrefab;
    public Transform textParent;
    public GameObject textceneter;
    /// <summary>
    /// Header cell template for the spec table. 物料規格抬頭讀取 spawns one cell per spec column under
    /// paneltransform.
    /// </summary>
    public GameObject imagePrefab;
    public Transform paneltransform;
    private TextMeshProUGUI[] texts;
    /// <summary>
    /// Each list records spawned rows so that the matching DeletetextCopy method can destroy them:
    /// copy holds contract rows, copy1 material groups, copy2 materials, copy3 header cells, copy4
    /// spec rows and copy5 detail lines. The lists are created here and never reassigned, so the !=
    /// null checks made before clearing always pass.
    /// </summary>
    List<GameObject> copy = new List<GameObject>();
    List<GameObject> copy1 = new List<GameObject>();
    List<GameObject> copy2 = new List<GameObject>();
    List<GameObject> copy3 = new List<GameObject>();
    List<GameObject> copy4 = new List<GameObject>();
    List<GameObject> copy5 = new List<GameObject>();
    /// <summary>
    /// Static labels whose text 系統語言轉換 replaces from the language dictionary each time the language
    /// changes.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 選擇主項;
    [SerializeField] private TextMeshProUGUI 選擇物料;
    [SerializeField] private TextMeshProUGUI 選擇規格數量;
    [SerializeField] private TextMeshProUGUI 管材s;
    [SerializeField] private TextMeshProUGUI 電線s;
    [SerializeField] private TextMeshProUGUI 電料s;
    [SerializeField] private TextMeshProUGUI 槽架s;
    [SerializeField] private TextMeshProUGUI 建材s;
    [SerializeField] private TextMeshProUGUI 五金s;
    [SerializeField] private TextMeshProUGUI 設備s;
    [SerializeField] private TextMeshProUGUI 工具s;
    [SerializeField] private TextMeshProUGUI 日用s;
    [SerializeField] private TextMeshProUGUI 其他s;
    [SerializeField] private TextMeshProUGUI 輸入授權碼;
    [SerializeField] private TextMeshProUGUI 指定倉庫;
    [SerializeField] private TextMeshProUGUI 申請人;
    [SerializeField] private TextMeshProUGUI 請購單號;
    [SerializeField] private TextMeshProUGUI 合約號;
    [SerializeField] private TextMeshProUGUI 申請日期;
    [SerializeField] private TextMeshProUGUI 需求日期;
    [SerializeField] private TextMeshProUGUI 備註;
    [SerializeField] private TextMeshProUGUI 項次;
    [SerializeField] private TextMeshProUGUI 品名;
    [SerializeField] private TextMeshProUGUI 規格;
    [SerializeField] private TextMeshProUGUI 數量;
    [SerializeField] private TextMeshProUGUI 單位;
    [SerializeField] private TextMeshProUGUI 圖片;
    [SerializeField] private TextMeshProUGUI 修改;
    [SerializeField] private TextMeshProUGUI 刪除;
    /// <summary>
    /// Language panel with its four labels and four buttons. 語言選擇按鈕 repositions the buttons so that
    /// the current language's button is moved out of the visible row.
    /// </summary>
    [SerializeField] private GameObject 語言選擇面板;
    [SerializeField] private TextMeshProUGUI 選擇語言;
    [SerializeField] private TextMeshProUGUI 中;
    [SerializeField] private TextMeshProUGUI 英;
    [SerializeField] private TextMeshProUGUI 印;
    [SerializeField] private TextMeshProUGUI 簡;
    [SerializeField] private Button 中按鈕;
    [SerializeField] private Button 英按鈕;
    [SerializeField] private Button 印按鈕;
    [SerializeField] private Button 簡按鈕;
    /// <summary>
    /// Popup pieces. 申請完成按鈕 and 申請完成按鈕Y1 show the Y/N pair. 上一頁 shows the Y1/N1 pair when a detail
    /// list exists, and hides X while that pair is up.
    /// </summary>
    [SerializeField] private GameObject 彈窗按鈕_底圖1;
    [SerializeField] private GameObject 彈窗按鈕_底圖2;
    [SerializeField] private GameObject 彈窗按鈕_Y;
    [SerializeField] private GameObject 彈窗按鈕_N;
    [SerializeField] private GameObject 彈窗按鈕_Y1;
    [SerializeField] private GameObject 彈窗按鈕_N1;
    [SerializeField] private GameObject 彈窗按鈕X;
    /// <summary>
    /// Screens switched with SetActive. The forward path is 畫面一, then 畫面二 (有合約button), 畫面三
    /// (OnClick1) and 畫面四 (OnClick). It continues to 畫面五 (購物), 畫面六 (a category button) and 畫面七
    /// (OnClick3), and 上一頁 walks back one step at a time.
    /// </summary>
    [SerializeField] private GameObject 畫面一;
    [SerializeField] private GameObject 畫面四;
    [SerializeField] private GameObject 畫面二;
    [SerializeField] private GameObject 畫面三;
    [SerializeField] private GameObject 畫面五;
    [SerializeField] private GameObject 畫面六;
    [SerializeField] private GameObject 畫面七;
    /// <summary>
    /// Authorization code overlay. 無合約button shows it over 畫面四, and 驗證碼查詢 or 關閉畫面驗證碼 hides it.
    /// </summary>
    [SerializeField] private GameObject 畫面驗證碼;
    [SerializeField] private GameObject 畫面彈出;
    [SerializeField] private GameObject 有合約號返回;
    [SerializeField] private GameObject 購物按鈕;
    [SerializeField] private GameObject 申請按鈕;
    /// <summary>
    /// Remark editor. A detail line's remark button opens it and 備註導入 closes it.
    /// </summary>
    [SerializeField] private GameObject 備註寫入葉面;
    [SerializeField] private TextMeshProUGUI 彈出s;
    [SerializeField] private TextMeshProUGUI 申請日期s;
    [SerializeField] private TextMeshProUGUI 需求日期s;
    /// <summary>
    /// Dates, Nos, A方s and B方s hold the four pieces split from the contract string in OnClick.
    /// 新增請購單 sends them as PA5 to PA8.
    /// </summary>
    [SerializeField] private TextMeshProUGUI Dates;
    [SerializeField] private TextMeshProUGUI Nos;
    [SerializeField] private TextMeshProUGUI A方s;
    [SerializeField] private TextMeshProUGUI B方s;
    [SerializeField] private TextMeshProUGUI 聲請人s;
    [SerializeField] private TextMeshProUGUI 請購單號s;
    /// <summary>
    /// Holds either the chosen contract string or the accepted authorization code. 新增請購單 sends it
    /// as PA3.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 合約號和驗證碼;
    [SerializeField] private TMP_InputField 備註s;
    [SerializeField] private TMP_InputField 驗證碼;
    [SerializeField] private TMP_InputField 備註ss;
    [SerializeField] private Button 備註導入;
    /// <summary>
    /// Warehouse dropdown. 倉名讀取 puts an empty option at index 0, so value 0 means no warehouse is
    /// chosen and 購物 refuses to continue.
    /// </summary>
    [SerializeField] private TMP_Dropdown 倉名下拉;
    /// <summary>
    /// Material picture on the spec screen. It is reset to Texture2D.blackTexture when leaving that
    /// screen, so the next material does not show the previous picture.
    /// </summary>
    [SerializeField] private RawImage rowImage;
    /// <summary>
    /// Quantity header cell. It is moved to the last child after the header cells are spawned, so
    /// it follows them in the hierarchy.
    /// </summary>
    [SerializeField] private Image 末項_輸入數量;
    [SerializeField] private TextMeshProUGUI 是否有合約號;
    [SerializeField] private TextMeshProUGUI 選擇甲方;
    [SerializeField] private TextMeshProUGUI 選擇合約;
    /// <summary>
    /// Fallback picture shown wherever no cached image file is found.
    /// </summary>
    public Sprite 沒圖;
    private TextMeshProUGUI[] texts1;
    private TextMeshProUGUI[] texts2;
    private TextMeshProUGUI[] texts3;
    /// <summary>
    /// Used in two places. 明細表清單 stores each detail row's buttons here, and 語言選擇按鈕 replaces the
    /// array with the four language buttons. The row listeners capture their own button locals, so
    /// replacing the array leaves them working.
    /// </summary>
    private Button[] bts;
    private Button[] bts1;
    /// <summary>
    /// Material values for the next detail line. OnClick3 sets [0] to the material name and [2],
    /// [3] to columns 0 and 1 of the clicked material row; 物料規格讀取 sets [1] to the description.
    /// 新增明細表 sends them as PA1, PA2, PA8 and PA9.
    /// </summary>
    string[] strArray = new string[4];
    /// <summary>
    /// Two values read by 倉儲資料 for the chosen warehouse. Only [1] is sent, as PA6 in 新增明細表 and PA1
    /// in 倉儲修改. Both are reset to empty strings when the requisition is discarded.
    /// </summary>
    private string[] 倉儲 = new string[2];
    private string 合約號s;
    /// <summary>
    /// Set by 有合約button or 無合約button. When a requisition is discarded, true returns to the contract
    /// list on 畫面三 and false returns to 畫面一 with the code field cleared.
    /// </summary>
    private bool 有無合約號;
    public CanvasScaler canvasScaler;
    /// <summary>
    /// The startup order is: set orientation and canvas scaling, show 畫面一 with the cart and apply
    /// buttons hidden, and apply the language. Then it starts the update check and loading
    /// animation, fills both dates, places the help web view, and loads warehouses and parties.
    /// </summary>
    private void Start()
    {
        Main.Global.qwe = true;
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeRight;
        // The layout is designed at 1600 by 1000, a ratio of 1.6. A wider screen matches height
        // and centers horizontally; any other screen matches width and centers vertically. Example
        // 2400×1080: ratio 2.22, scale 1.08, xbar (2400−1728)/2 = 336, ybar 0. Example 1600×1200:
        // ratio 1.33, scale 1, xbar 0, ybar 100.
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        float screenRatio = screenWidth / screenHeight;
        if (canvasScaler == null) { canvasScaler = GetComponent<CanvasScaler>(); }
        if (screenRatio > 1.6) canvasScaler.matchWidthOrHeight = 1f;
        else canvasScaler.matchWidthOrHeight = 0f;
        if (canvasScaler.matchWidthOrHeight == 0f)
        {
            scale = screenWidth / 1600f;
            xbar = 0f;
            ybar = (screenHeight - 1000f * scale) / 2f;
        }
        else
        {
            scale = screenHeight / 1000f;
            xbar = (screenWidth - 1600f * scale) / 2f;
            ybar = 0f;
        }

        // Panel rectangle in canvas units. 網頁 converts it to screen pixels with scale, xbar and
        // ybar.
        panelRectTransform = panel.GetComponent<RectTransform>();
        畫面一.SetActive(true);
        畫面二.SetActive(false);
        畫面三.SetActive(false);
        購物按鈕.SetActive(false);
        申請按鈕.SetActive(false);
        // Labels are set first, then the language buttons are ordered for the current language.
        系統語言轉換();
        語言選擇按鈕();
        // 啟動判斷更新
        StartCoroutine(判斷更新());
        // 啟動 Coroutine
        StartCoroutine(AnimateText());
        // No detail lines exist yet. 明細表清單 sets this flag when it loads rows, and 上一頁 and 申請完成按鈕
        // branch on it.
        Main.Global.有無清單 = false;
        DateTime now = DateTime.Now;
        申請日期s.text = now.ToString("yyyy/MM/dd");
        // 取得今日日期，不包含時間
        DateTime today = DateTime.Today;
        // 加上七天
        DateTime date = today.AddDays(7);
        // The required date defaults to today plus seven days. 加需求日期 sends it to the server after
        // the requisition is created, and 需求日期修改 sends it again on submit.
        需求日期s.text = date.ToString("yyyy/MM/dd");
        // The loading panel stays up until 採購甲方讀取 finishes or one of the startup requests gets a
        // connection error.
        讀取面板.SetActive(true);
        網頁(panelRectTransform, scale, xbar, ybar);
        // Runs 倉名讀取, which then runs 採購甲方讀取, so warehouses and parties load one after the other.
        StartCoroutine(倉名讀取());
        //載入倉名
    }
    //讀取時的...偷做
    private IEnumerator AnimateText()
    {
        // The base text is captured once. Each 0.5 s tick appends the next dot count, cycling '.',
        // '..', '...' and '' every two seconds. The loop never ends, so the coroutine runs until
        // this object is destroyed.
        var a = 讀取.text.ToString();
        while (true)
        {
            // 等待 0.5 秒
            yield return new WaitForSeconds(0.5f);

            // 更新文字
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

            // 顯示文字
            讀取.text = a + loadingText;
        }
    }
    /// <summary>
    /// Seconds since the last 判斷更新 was started; Update compares this with interval.
    /// </summary>
    private float timer;
    private float interval = 60f; // 每60秒觸發一次
    /// <summary>
    /// Seconds since the last key or button press; Update compares this with idleTime.
    /// </summary>
    private float timeSinceLastInteraction;
    /// <summary>
    /// Editable copy of the spec rows from 物料規格. Element 14 of each row holds the quantity entered
    /// on screen, and element 15 holds the key that 規格表格Coroutine sends.
    /// </summary>
    private SimpleJSON.JSONNode jsonData;
    [SerializeField] private GameObject 讀取面板;
    [SerializeField] private TextMeshProUGUI 讀取;
    [SerializeField] private GameObject 網頁面板;
    /// <summary>
    /// Help page web view created by 網頁. 說明顯示查詢 and the panel open/close methods show or hide it.
    /// </summary>
    private UniWebView webView;
    public GameObject panel;
    /// <summary>
    /// Canvas-to-screen factor and letterbox offsets computed in Start.
    /// </summary>
    private float scale, xbar, ybar;
    RectTransform panelRectTransform;
    private string loadingText = "";
    private int dotCount = 0;
    /// <summary>
    /// Per-recipient channel flags set from each lookup in LINE_搜尋符合通知對象.
    /// </summary>
    private bool L, W, M;
    private void Update()
    {
        // 每隔一定時間觸發判斷更新()，對應之前設置的時間間隔為一分鐘
        timer += Time.deltaTime;
        // Every 60 seconds a new update check is started and the timer restarts at zero.
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0f;
        }
        //如果快速登入為關閉時執行
        if (!Main.Global.快速登入)
        {
            // 檢查是否有任何按鍵按下
            if (Input.anyKeyDown)
            {
                // Any press restarts the idle count.
                timeSinceLastInteraction = 0f;
            }
            else
            {
                // 更新待機時間
                timeSinceLastInteraction += Time.deltaTime;

                // 檢查待機時間是否超過閾值
                if (timeSinceLastInteraction > idleTime)
                {
                    // The number is read and the counter reset before the delete starts, so later
                    // frames do not start another delete while this one runs.
                    var 單號 = 請購單號s.text;
                    timeSinceLastInteraction = 0f;
                    StartCoroutine(待機刪單(單號));
                }
            }
        }
    }

    /// <summary>
    /// Waits for the delete to finish before loading scene 1. Loading a scene destroys this object
    /// and would stop its coroutines.
    /// </summary>
    private IEnumerator 待機刪單(string 單號)
    {
        yield return StartCoroutine(刪除請購單(單號));
        change_Secen(1);
    }

    /// <summary>
    /// Asks the server whether an update is under way. Only the exact reply 系統更新 deletes the
    /// current requisition and returns to scene 1. A connection error ends quietly, and any other
    /// reply is only logged.
    /// </summary>
    private IEnumerator 判斷更新()
    {
        string a = "更新";

        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}", a);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            yield break;
        }

        var qwe = request.downloadHandler.text.ToString();
        Debug.Log(qwe);

        if (qwe == "系統更新")
        {
            var 單號 = 請購單號s.text;
            yield return StartCoroutine(刪除請購單(單號));
            change_Secen(1);
        }
    }

    //取得採購單列表
    private IEnumerator 採購合約清單(string asd)
    {
        string a = "採購合約清單";
        string se = Main.Global.預設伺服器路徑;

        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&甲={2}", a, se, asd);

        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            讀取面板.SetActive(false);
            yield break;
        }

        SimpleJSON.JSONNode json = SimpleJSON.JSON.Parse(request1.downloadHandler.text);
        int a1 = 0;
        for (int i = 0; i < json.Count; i++)
        {
            GameObject buttons = Instantiate(buttonPrefab);
            buttons.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -a1);
            buttons.transform.SetParent(buttonParent, false);
            Button f = buttons.GetComponentInChildren<Button>();
            // ToString on a SimpleJSON string node keeps the surrounding quotes, hence the
            // Trim('"'). The same pattern appears throughout this class.
            string idname = json[i][0].ToString();
            idname = idname.Trim('"');
            // idname is declared inside the loop, so each lambda captures its own row's value.
            f.onClick.AddListener(() => OnClick(idname));
            texts = buttons.GetComponentsInChildren<TextMeshProUGUI>();
            if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
            {
                texts[0].text = (string)json[i][0];
                texts[1].text = (string)json[i][1];
            }
            else
            {
                texts[0].text = (string)json[i][0];
                texts[1].text = (string)json[i][2];
            }
            // Rows stack 75 apart. Three rows sit at y 0, −75 and −150, and the content height
            // becomes 225.
            a1 = a1 + 75;
            copy.Add(buttons);
        }
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, a1);
        讀取面板.SetActive(false);
    }

    //讀取採購合約甲方
    private IEnumerator 採購甲方讀取()
    {
        string a = "採購甲方讀取";
        string se = Main.Global.預設伺服器路徑;

        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}", a, se);

        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            讀取面板.SetActive(false);
            yield break;
        }

        var json = SimpleJSON.JSON.Parse(request1.downloadHandler.text);

        for (int i = 0; i < json.Count; i++)
        {
            GameObject buttons = Instantiate(buttonPrefab1);
            float a1 = ((i % 4)) * 350;
            float a2 = ((i / 4)) * -150;
            buttons.GetComponent<RectTransform>().anchoredPosition = new Vector2(a1, a2);
            buttons.transform.SetParent(buttonParent1, false);
            Button f = buttons.GetComponentInChildren<Button>();
            string idname = json[i].ToString();
            idname = idname.Trim('"');
            var q = buttons.GetComponentInChildren<TextMeshProUGUI>();
            q.text = idname;
            f.onClick.AddListener(() => OnClick1(idname));
        }
        讀取面板.SetActive(false);
    }

    //取得倉名
    private IEnumerator 倉名讀取()
    {
        List<TMP_Dropdown.OptionData> options1 = new List<TMP_Dropdown.OptionData>();
        倉名下拉.options.Clear();
        string a = "倉名讀取";
        string se = Main.Global.預設伺服器路徑;

        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}", a, se);

        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            讀取面板.SetActive(false);
            yield break;
        }

        var json = SimpleJSON.JSON.Parse(request1.downloadHandler.text);

        // Index 0 is the blank option meaning no warehouse chosen.
        options1.Add(new TMP_Dropdown.OptionData(""));
        for (int i = 0; i < json.Count; i++)
        {
            string idname = json[i].ToString();
            idname = idname.Trim('"');
            options1.Add(new TMP_Dropdown.OptionData(idname));
        }
        倉名下拉.AddOptions(options1);
        yield return StartCoroutine(採購甲方讀取());
    }

    //刪除清單
    public void DeletetextCopy()
    {
        foreach (GameObject obj in copy)
        {
            Destroy(obj);
        }
        copy.Clear();
    }

    //刪除物料群組
    public void DeletetextCopy1()
    {
        foreach (GameObject obj in copy1)
        {
            Destroy(obj);
        }
        copy1.Clear();
    }

    //刪除物料
    public void DeletetextCopy2()
    {
        foreach (GameObject obj in copy2)
        {
            Destroy(obj);
        }
        copy2.Clear();
    }

    //刪除明細表
    public void DeletetextCopy5()
    {
        foreach (GameObject obj in copy5)
        {
            Destroy(obj);
        }
        copy5.Clear();
    }

    //刪除第3.4畫面物料是
    public void DeletetextCopy34()
    {
        foreach (GameObject obj in copy3)
        {
            Destroy(obj);
        }
        copy3.Clear();
        foreach (GameObject obj in copy4)
        {
            Destroy(obj);
        }
        copy4.Clear();
    }



    //讀取倉儲和倉名
    public void 讀取倉儲()
    {
        StartCoroutine(倉儲資料());
    }

    /// <summary>
    /// Sends the selected option's text, which is empty for index 0, and stores the first two reply
    /// elements in 倉儲. On a connection error the previous values stay.
    /// </summary>
    private IEnumerator 倉儲資料()
    {
        string a = "倉儲資料";
        string se = Main.Global.預設伺服器路徑;
        string c = 倉名下拉.options[倉名下拉.value].text;

        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA22={2}", a, se, c);

        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            yield break;
        }

        SimpleJSON.JSONNode json = SimpleJSON.JSON.Parse(request1.downloadHandler.text);

        倉儲[0] = (string)json[0];
        倉儲[1] = (string)json[1];
    }

    //讀取採購單清單裡的btn
    public void OnClick(string name)
    {
        合約號s = name;
        畫面一.SetActive(false);
        畫面二.SetActive(false);
        畫面三.SetActive(false);
        畫面四.SetActive(true);
        購物按鈕.SetActive(true);
        申請按鈕.SetActive(true);
        //讀取合約號
        合約號和驗證碼.text = name;
        //字串截取

        string[] partsArray = name.Split(' ');
        string[] parts = new string[partsArray.Length * 2];

        for (int i = 0; i < partsArray.Length; i++)
        {
            string[] a = partsArray[i].Split('-');
            parts[i * 2] = a[0];
            parts[i * 2 + 1] = a[1];
        }

        //結果
        B方s.text = parts[0];
        A方s.text = parts[1];
        Dates.text = parts[2];
        Nos.text = parts[3];

        if (copy5 != null)
        {
            DeletetextCopy5();
        }
        StartCoroutine(流水號查詢());
    }

    //沒有合約號的畫面
    public void 無合約button()
    {
        有無合約號 = false;
        畫面一.SetActive(false);
        畫面二.SetActive(false);
        畫面三.SetActive(false);
        畫面四.SetActive(true);
        購物按鈕.SetActive(true);
        申請按鈕.SetActive(true);
        畫面驗證碼.SetActive(true);
    }

    //有合約號的畫面
    public void 有合約button()
    {
        有無合約號 = true;
        畫面一.SetActive(false);
        畫面二.SetActive(true);
        畫面三.SetActive(false);
        畫面四.SetActive(false);
        畫面驗證碼.SetActive(false);
    }

    //申請完成按鈕Y1
    public void 申請完成按鈕Y1()
    {
        if (Main.Global.系統語言 == "繁體中文")
        {
            彈出s.text = "確認數量修改後是否儲存";
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            彈出s.text = "确认数量更改后是否保存";
        }
        else if (Main.Global.系統語言 == "English")
        {
            彈出s.text = "Confirm to save the quantity changes";
        }
        else
        {
            彈出s.text = "Konfirmasi untuk menyimpan perubahan kuantitas";
        }
        彈窗按鈕_底圖1.SetActive(true);
        彈窗按鈕_底圖2.SetActive(true);
        彈窗按鈕_Y1.SetActive(false);
        彈窗按鈕_N1.SetActive(false);
        彈窗按鈕X.SetActive(true);
        彈窗按鈕_Y.SetActive(true);
        彈窗按鈕_N.SetActive(true);
    }

    //申請完成按鈕N1
    public void 申請完成按鈕N1()
    {
        彈窗按鈕X.SetActive(true);
        畫面彈出.SetActive(false);
        彈窗按鈕_Y1.SetActive(false);
        彈窗按鈕_N1.SetActive(false);
        彈窗按鈕_底圖1.SetActive(false);
        彈窗按鈕_底圖2.SetActive(false);
        // The number is passed to the coroutine before the label is cleared below, so the delete
        // still receives it.
        var a = 請購單號s.text;
        StartCoroutine(刪除請購單(a));
        購物按鈕.SetActive(false);
        申請按鈕.SetActive(false);
        Main.Global.有無清單 = false;
        if (有無合約號)
        {
            聲請人s.text = "";
            備註s.text = "";
            請購單號s.text = "";
            合約號和驗證碼.text = "";
            B方s.text = "";
            A方s.text = "";
            Dates.text = "";
            Nos.text = "";
            倉名下拉.value = 0;
            倉儲[0] = "";
            倉儲[1] = "";
            畫面一.SetActive(false);
            畫面二.SetActive(false);
            畫面三.SetActive(true);
            畫面四.SetActive(false);
        }
        else
        {
            聲請人s.text = "";
            請購單號s.text = "";
            合約號和驗證碼.text = "";
            備註s.text = "";
            驗證碼.text = "";
            倉名下拉.value = 0;
            倉儲[0] = "";
            倉儲[1] = "";
            畫面一.SetActive(true);
            畫面二.SetActive(false);
            畫面三.SetActive(false);
            畫面四.SetActive(false);
        }

    }

    //上一頁按鈕
    public void 上一頁()
    {
        if (畫面二.activeSelf)
        {
            畫面一.SetActive(true);
            畫面二.SetActive(false);
            畫面三.SetActive(false);
            畫面四.SetActive(false);
        }
        if (畫面三.activeSelf)
        {
            if (copy != null)
            {
                DeletetextCopy();
            }

            畫面一.SetActive(false);
            畫面二.SetActive(true);
            畫面三.SetActive(false);
            畫面四.SetActive(false);
        }
        if (畫面四.activeSelf)
        {
            // With detail lines loaded, this asks whether to complete the requisition instead of
            // deleting it. Otherwise the requisition is deleted and the form is reset the same way
            // 申請完成按鈕N1 does it.
            if (Main.Global.有無清單)
            {
                畫面彈出.SetActive(true);
                if (Main.Global.系統語言 == "繁體中文")
                {
                    彈出s.text = "有讀取到清單是否要完成申請";
                }
                else if (Main.Global.系統語言 == "簡體中文")
                {
                    彈出s.text = "有读取到清单是否要完成申请";
                }
                else if (Main.Global.系統語言 == "English")
                {
                    彈出s.text = "Do you want to complete the application since the list has been loaded";
                }
                else
                {
                    彈出s.text = "Apakah Anda ingin menyelesaikan aplikasi karena daftar telah dimuat";
                }
                彈窗按鈕_Y1.SetActive(true);
                彈窗按鈕_N1.SetActive(true);
                彈窗按鈕_底圖1.SetActive(true);
                彈窗按鈕_底圖2.SetActive(true);
                彈窗按鈕X.SetActive(false);
            }
            else
            {
                var a = 請購單號s.text;
                StartCoroutine(刪除請購單(a));
                購物按鈕.SetActive(false);
                申請按鈕.SetActive(false);
                if (有無合約號)
                {
                    聲請人s.text = "";
                    備註s.text = "";
                    請購單號s.text = "";
                    合約號和驗證碼.text = "";
                    B方s.text = "";
                    A方s.text = "";
                    Dates.text = "";
                    Nos.text = "";
                    倉名下拉.value = 0;
                    倉儲[0] = "";
                    倉儲[1] = "";
                    畫面一.SetActive(false);
                    畫面二.SetActive(false);
                    畫面三.SetActive(true);
                    畫面四.SetActive(false);
                }
                else
                {
                    聲請人s.text = "";
                    請購單號s.text = "";
                    合約號和驗證碼.text = "";
                    備註s.text = "";
                    驗證碼.text = "";
                    倉名下拉.value = 0;
                    倉儲[0] = "";
                    倉儲[1] = "";
                    畫面一.SetActive(true);
                    畫面二.SetActive(false);
                    畫面三.SetActive(false);
                    畫面四.SetActive(false);
                }
            }
        }
        if (畫面五.activeSelf)
        {
            畫面一.SetActive(false);
            畫面二.SetActive(false);
            畫面三.SetActive(false);
            購物按鈕.SetActive(true);
            申請按鈕.SetActive(true);
            畫面四.SetActive(true);
            畫面五.SetActive(false);
            畫面六.SetActive(false);
            //刪除
            if (copy5 != null)
            {
                DeletetextCopy5();
            }

            // Reloads the detail lines from the server so that lines added on the spec screen
            // appear.
            StartCoroutine(明細表清單());
        }
        if (畫面六.activeSelf)
        {
            if (copy2 != null)
            {
                DeletetextCopy2();
            }

            畫面一.SetActive(false);
            畫面二.SetActive(false);
            畫面三.SetActive(false);
            畫面四.SetActive(false);
            畫面五.SetActive(true);
            畫面六.SetActive(false);
        }
        if (畫面七.activeSelf)
        {
            if (copy3 != null)
            {
                DeletetextCopy34();
            }
            rowImage.texture = Texture2D.blackTexture;
            畫面一.SetActive(false);
            畫面二.SetActive(false);
            畫面三.SetActive(false);
            畫面四.SetActive(false);
            畫面五.SetActive(false);
            畫面六.SetActive(true);
            畫面七.SetActive(false);
        }
    }

    //明細表btn
    public void OnClick1(string asd)
    {
        讀取面板.SetActive(true);
        if (copy != null)
        {
            DeletetextCopy();
        }
        StartCoroutine(採購合約清單(asd));
        畫面一.SetActive(false);
        畫面二.SetActive(false);
        畫面三.SetActive(true);
        畫面四.SetActive(false);
    }

    //進購物頁面的
    public void 購物()
    {
        if (畫面四.activeSelf)
        {
            if (倉名下拉.value == 0)
            {
                畫面彈出.SetActive(true);
                if (Main.Global.系統語言 == "繁體中文")
                {
                    彈出s.text = "請選擇倉名";
                }
                else if (Main.Global.系統語言 == "簡體中文")
                {
                    彈出s.text = "请选择仓名";
                }
                else if (Main.Global.系統語言 == "English")
                {
                    彈出s.text = "Please select a warehouse name";
                }
                else
                {
                    彈出s.text = "Silakan pilih nama gudang";
                }
            }
            else
            {
                畫面五.SetActive(true);
                購物按鈕.SetActive(false);
                申請按鈕.SetActive(false);
                畫面四.SetActive(false);
            }
        }
    }
    //關閉驗證碼按鈕
    public void 關閉畫面驗證碼()
    {
        畫面一.SetActive(true);
        畫面二.SetActive(false);
        畫面三.SetActive(false);
        畫面四.SetActive(false);
        畫面驗證碼.SetActive(false);
    }

    //關閉彈窗的
    public void 關閉彈出視窗()
    {
        畫面彈出.SetActive(false);
        彈窗按鈕_Y.SetActive(false);
        彈窗按鈕_N.SetActive(false);
        彈窗按鈕_底圖1.SetActive(false);
        彈窗按鈕_底圖2.SetActive(false);
        彈出s.text = "";
    }

    //輸入授權碼的btn
    public void 驗證授權碼()
    {
        var a = 驗證碼.text;
        StartCoroutine(驗證碼查詢(a));
    }

    /// <summary>
    /// Checks code qwe with the server. The exact reply 有 accepts it: the overlay closes, the code
    /// goes into 合約號和驗證碼 and 流水號查詢 creates the requisition. Any other reply clears the field and
    /// returns to 畫面一, and a connection error leaves everything unchanged.
    /// </summary>
    private IEnumerator 驗證碼查詢(string qwe)
    {
        Debug.Log(qwe);
        string a = "授權碼驗證";
        string se = Main.Global.預設伺服器路徑;

        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA9={2}", a, se, qwe);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            yield break;
        }

        var a1 = request.downloadHandler.text;

        Debug.Log(a1);
        if (a1 == "有")
        {
            畫面驗證碼.SetActive(false);
            合約號和驗證碼.text = qwe;
            StartCoroutine(流水號查詢());
        }
        else
        {
            驗證碼.text = "";
            畫面一.SetActive(true);
            畫面二.SetActive(false);
            畫面三.SetActive(false);
            畫面四.SetActive(false);
            畫面驗證碼.SetActive(false);
        }

    }

    //根據日期查流水號
    private IEnumerator 流水號查詢()
    {
        //取得現在日期
        string dateString = DateTime.Now.ToString("yyyyMMdd");//取得現在日期
        string qwe = "";
        //第一筆stringCR-20240510-001
        //最後一筆stringCR-20240510-999
        for (int i = 1; i <= 999; i++)
        {
            // Three-digit padding: 7 becomes '-007', 42 becomes '-042' and 123 becomes '-123'.
            if (i < 10)
            {
                qwe = "CR-" + dateString + "-00" + i.ToString();
            }
            else if (i >= 10 && i < 100)
            {
                qwe = "CR-" + dateString + "-0" + i.ToString();
            }
            else if (i > 99)
            {
                qwe = "CR-" + dateString + "-" + i.ToString();
            }
            string a = "流水號查詢";
            string se = Main.Global.預設伺服器路徑;

            string url = Main.Global.阿帕契路徑 +
                         string.Format("comm={0}&se={1}&PA={2}", a, se, qwe);
            UnityWebRequest request = UnityWebRequest.Get(url);
            yield return request.SendWebRequest();

            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                //發生錯誤處理
                yield break;
            }
            string a1 = request.downloadHandler.text;

            // The reply 有 means the number is taken. Example: 001 and 002 are taken and 003 gets a
            // different reply, so 003 is used.
            if (a1 != "有")
            {
                break; // 如果找到第一個不等於“有”的值，跳出迴圈
            }
        }
        // 新增請購單 starts without being awaited and pauses at its request, so the two labels below
        // are set first. 加需求日期 later reads the new number from 請購單號s.text.
        StartCoroutine(新增請購單(qwe));
        聲請人s.text = Main.Global.人員;
        請購單號s.text = qwe;
    }

    /// <summary>
    /// Creates the requisition header with PA as the number, PA1 the person, PA2 the timestamp, PA3
    /// the contract or code, PA4 empty and PA5–PA8 the four contract pieces. On success it shows a
    /// popup and sets the required date; on failure it only logs.
    /// </summary>
    private IEnumerator 新增請購單(string asd)
    {
        string a = "新增請購單";
        string b = asd;
        string c = Main.Global.人員;
        DateTime now = DateTime.Now;
        string d = now.ToString("yyyy/MM/dd-HH:mm:ss");
        string e = 合約號和驗證碼.text;
        string f = "";
        string g = B方s.text;
        string h = A方s.text;
        string i = Dates.text;
        string j = Nos.text;
        string se = Main.Global.預設伺服器路徑;

        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA={2}&PA1={3}&PA2={4}&PA3={5}&PA4={6}&PA5={7}&PA6={8}&PA7={9}&PA8={10}", a, se, b, c, d, e, f, g, h, i, j);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(request.error);
        }
        else
        {
            畫面彈出.SetActive(true);
            if (Main.Global.系統語言 == "繁體中文")
            {
                彈出s.text = "請購單 " + asd + " 新增成功";
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                彈出s.text = "请购单 " + asd + " 新增成功";
            }
            else if (Main.Global.系統語言 == "English")
            {
                彈出s.text = "Purchase order " + asd + " added successfully";
            }
            else
            {
                彈出s.text = "Pesanan pembelian " + asd + " berhasil ditambahkan";
            }
            StartCoroutine(加需求日期());
        }
    }
    //修改需求日期
    private IEnumerator 加需求日期()
    {
        string a = "需求日期修改";
        string se = Main.Global.預設伺服器路徑;
        var b = 請購單號s.text;
        var c = 需求日期s.text;

        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA27={2}&PA28={3}", a, se, c, b);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
    }
    //刪除請購單

    private IEnumerator 刪除請購單(string asd)
    {
        string a = "刪除請購單";
        string b = asd;
        string se = Main.Global.預設伺服器路徑;

        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA={2}", a, se, b);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(request.error);
        }
        // Waiting here means 待機刪單 and 回首頁刪單, which wait on this coroutine, only load the next
        // scene after both deletes return.
        yield return StartCoroutine(刪除請購單明細(asd));
        畫面彈出.SetActive(true);
        if (Main.Global.系統語言 == "繁體中文")
        {
            彈出s.text = "請購單 " + asd + " 刪除成功";
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            彈出s.text = "请购单 " + asd + " 删除成功";
        }
        else if (Main.Global.系統語言 == "English")
        {
            彈出s.text = "Purchase order " + asd + " deleted successfully";
        }
        else
        {
            彈出s.text = "Pesanan pembelian " + asd + " berhasil dihapus";
        }
    }
    //刪請購單明細表
    private IEnumerator 刪除請購單明細(string asd)
    {
        string a = asd;
        string se = Main.Global.預設伺服器路徑;
        string pa = "刪除請購單明細";
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA={2}", pa, se, a);

        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(request1.error);
        }
    }
    //退出
    public void exit_click()

    {
        StartCoroutine(回首頁刪單());
    }
    private IEnumerator 回首頁刪單()
    {
        var a = 請購單號s.text;
        yield return StartCoroutine(刪除請購單(a));
        change_Secen(3);
    }


    /// <summary>
    /// Loads a scene by build index, replacing the current one.
    /// </summary>
    public void change_Secen(int _screenNum)

    {

        SceneManager.LoadScene(_screenNum);

    }

    //點擊選擇物料的項目後進來後的按鈕
    //管材的按鈕
    public void 管材()
    {
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
        StartCoroutine(物料群組("管材"));
        畫面五.SetActive(false);
        畫面六.SetActive(true);
    }
    //電線的按鈕
    public void 電線()
    {
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
        StartCoroutine(物料群組("電線"));
        畫面五.SetActive(false);
        畫面六.SetActive(true);

    }
    //電料的按鈕
    public void 電料()
    {
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
        StartCoroutine(物料群組("電料"));
        畫面五.SetActive(false);
        畫面六.SetActive(true);
    }
    //槽架的按鈕
    public void 槽架()
    {
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
        StartCoroutine(物料群組("槽架"));
        畫面五.SetActive(false);
        畫面六.SetActive(true);
    }
    //建材的按鈕
    public void 建材()
    {
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
        StartCoroutine(物料群組("建材"));
        畫面五.SetActive(false);
        畫面六.SetActive(true);
    }
    //五金的按鈕
    public void 五金()
    {
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
        StartCoroutine(物料群組("五金"));
        畫面五.SetActive(false);
        畫面六.SetActive(true);
    }
    //設備的按鈕
    public void 設備()
    {
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
        StartCoroutine(物料群組("設備"));
        畫面五.SetActive(false);
        畫面六.SetActive(true);
    }
    //工具的按鈕
    public void 工具()
    {
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
        StartCoroutine(物料群組("工具"));
        畫面五.SetActive(false);
        畫面六.SetActive(true);
    }
    //日用的按鈕
    public void 日用()
    {
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
        StartCoroutine(物料群組("日用"));
        畫面五.SetActive(false);
        畫面六.SetActive(true);
    }
    //其他的按鈕
    public void 其他()
    {
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
        StartCoroutine(物料群組("其他"));
        畫面五.SetActive(false);
        畫面六.SetActive(true);
    }

    //讀取群組列表
    private IEnumerator 物料群組(string pa)
    {
        讀取面板.SetActive(true);
        string a = "物料群組";
        string se = Main.Global.預設伺服器路徑;
        string c = "";
        if (Main.Global.系統語言 == "簡體中文")
        {
            c = "繁體中文";
        }
        else
        {
            c = Main.Global.系統語言;
        }
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA10={2}&PA11={3}", a, se, pa, c);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            讀取面板.SetActive(false);
            yield break;
        }

        SimpleJSON.JSONNode json = SimpleJSON.JSON.Parse(request1.downloadHandler.text);
        //json[i][0]物料群組檔

        int a1 = 0;
        for (int i = 0; i < json.Count; i++)
        {
            GameObject buttons = Instantiate(buttonPrefab2);
            buttons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -a1);
            buttons.transform.SetParent(buttonParent2, false);
            string idname = json[i][1].ToString();
            idname = idname.Trim('"');
            var a2 = buttons.GetComponentInChildren<TextMeshProUGUI>();
            a2.text = idname;
            byte[] imageBytes = Convert.FromBase64String(json[i][2]);//轉出圖片
            // 2×2 is only a placeholder size; LoadImage resizes the texture to the decoded image.
            Texture2D imageTexture = new Texture2D(2, 2);
            imageTexture.LoadImage(imageBytes);
            Button f = buttons.GetComponentInChildren<Button>();
            string idname1 = json[i][0].ToString();
            idname1 = idname1.Trim('"');
            f.onClick.AddListener(() => OnClick2(idname1));
            RawImage rawImage = buttons.GetComponentInChildren<RawImage>();
            rawImage.texture = imageTexture;
            // Rows stack 350 apart, so the content height ends at the row count times 350.
            a1 = a1 + 350;
            copy1.Add(buttons);
        }
        buttonceneter2.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter2.GetComponent<RectTransform>().sizeDelta.x, a1);
        讀取面板.SetActive(false);
    }

    /// <summary>
    /// Group click. It replaces the material rows with those of group asd and stays on 畫面六.
    /// </summary>
    public void OnClick2(string asd)
    {
        if (copy2 != null)
        {
            DeletetextCopy2();
        }
        StartCoroutine(物料清單(asd));

    }
    //讀取物料列表
    private IEnumerator 物料清單(string pa)
    {
        讀取面板.SetActive(true);
        string a = "物料清單";
        string se = Main.Global.預設伺服器路徑;
        string c = "";
        if (Main.Global.系統語言 == "簡體中文")
        {
            c = "繁體中文";
        }
        else
        {
            c = Main.Global.系統語言;
        }
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA12={2}&PA13={3}", a, se, pa, c);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            讀取面板.SetActive(false);
            yield break;
        }

        SimpleJSON.JSONNode json = SimpleJSON.JSON.Parse(request1.downloadHandler.text);
        //json[i][0]物料編號
        //json[i][1]物料群組檔
        int a1 = 2;
        for (int i = 0; i < json.Count; i++)
        {
            GameObject buttons = Instantiate(buttonPrefab3);
            buttons.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -a1);
            buttons.transform.SetParent(buttonParent3, false);
            texts1 = buttons.GetComponentsInChildren<TextMeshProUGUI>();
            texts1[0].text = (i + 1).ToString();
            var idname = json[i][2].ToString();
            idname = idname.Trim('"');

            texts1[1].text = idname; //物料名稱

            var idname3 = json[i][3].ToString();
            idname3 = idname3.Trim('"');
            texts1[2].text = idname3;
            var q = json[i][4].ToString().Trim('"');
            var w = json[i][5].ToString().Trim('"');
            string path = 圖檔路徑(q, w);
            // This only reads the cache; 物料圖檔讀取 writes the files when a material's spec screen
            // opens. A null or missing path shows 沒圖.
            if (path != null && File.Exists(path))
            {
                byte[] imageBytes = File.ReadAllBytes(path);
                Texture2D imageTexture = new Texture2D(2, 2);
                imageTexture.LoadImage(imageBytes);
                buttons.GetComponentInChildren<RawImage>().texture = imageTexture;
            }
            else
            {
                buttons.GetComponentInChildren<RawImage>().texture = 沒圖.texture;
            }
            Button f = buttons.GetComponentInChildren<Button>();
            var idname1 = json[i][1].ToString();
            idname1 = idname1.Trim('"');
            var idname2 = json[i][0].ToString();
            idname2 = idname2.Trim('"');
            f.onClick.AddListener(() => OnClick3(idname1, idname2, idname));
            // Rows start 2 below the top and step 150, so three rows end with a content height of
            // 452.
            a1 = a1 + 150;
            copy2.Add(buttons);
        }

        buttonceneter3.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter3.GetComponent<RectTransform>().sizeDelta.x, a1);
        讀取面板.SetActive(false);

    }

    //物料規格btn
    public void OnClick3(string asd, string asd1, string asd2)
    {
        strArray[3] = asd;
        strArray[2] = asd1;
        strArray[0] = asd2;
        畫面六.SetActive(false);
        畫面七.SetActive(true);
        StartCoroutine(物料規格讀取(asd));
    }

    //讀取物料規格讀取
    private IEnumerator 物料規格讀取(string pa)
    {
        讀取面板.SetActive(true);
        string a = "物料規格讀取";
        string se = Main.Global.預設伺服器路徑;
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA14={2}", a, se, pa);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            讀取面板.SetActive(false);
            yield break;
        }

        SimpleJSON.JSONNode json = SimpleJSON.JSON.Parse(request1.downloadHandler.text);
        //json[0]圖片
        //json[1]物料群組
        //json[2]物料編號
        //json[3]物料說明
        //json[4]欄位欄數
        var a2 = json[4].ToString();
        a2 = a2.Trim('"');
        var a1 = json[2].ToString();
        a1 = a1.Trim('"');
        var a3 = json[1].ToString();
        a3 = a3.Trim('"');
        var a4 = json[3].ToString();
        a4 = a4.Trim('"');
        strArray[1] = a4;
        StartCoroutine(物料規格抬頭讀取(a2, a4, a1, a3));
        StartCoroutine(物料圖檔讀取(a1, a3));
    }

    //物料規格抬頭讀取
    private IEnumerator 物料規格抬頭讀取(string pa, string str3, string str1, string str2)
    {
        string a = "物料規格抬頭讀取";
        string se = Main.Global.預設伺服器路徑;
        string c = "";
        if (Main.Global.系統語言 == "簡體中文")
        {
            c = "繁體中文";
        }
        else
        {
            c = Main.Global.系統語言;
        }
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA15={2}&PA16={3}", a, se, pa, c);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            讀取面板.SetActive(false);
            yield break;
        }

        SimpleJSON.JSONNode json = SimpleJSON.JSON.Parse(request1.downloadHandler.text);

        //json[i]物料規格抬頭
        float count = 0;
        float width = 2;
        if (str3 == "SQLB03")
        {
            count = 3;
        }
        else if (str3 == "SQLB04")
        {
            count = 4;
        }
        else if (str3 == "SQLB05")
        {
            count = 5;
        }
        else if (str3 == "SQLB06")
        {
            count = 6;
        }
        else if (str3 == "SQLB07")
        {
            count = 7;
        }
        else if (str3 == "SQLB08")
        {
            count = 8;
        }

        // The columns share 1202 units, with a 2-unit gap before, between and after them, starting
        // at x 98. Example 4 columns: each is (1202 − 12) / 4 = 297.5 wide, placed at x 98, 397.5,
        // 697 and 996.5.
        float text_width = (1202 - (count + 2) * width) / count;
        for (int i = 0; i < count; i++)
        {
            GameObject panelChild = Instantiate(imagePrefab, paneltransform);
            var RECT = panelChild.GetComponent<RectTransform>();

            RECT.sizeDelta = new Vector2(text_width, 73);
            RECT.anchoredPosition = new Vector2(98 + i * (text_width + width), -2);
            RECT.GetComponentInChildren<TextMeshProUGUI>().text = (string)json[i + 1];
            copy3.Add(panelChild);
        }
        末項_輸入數量.transform.SetAsLastSibling();
        StartCoroutine(物料規格(str1, str2, count));
    }

    //物料規格讀取
    private IEnumerator 物料規格(string pa, string pa1, float count)
    {
        string a = "物料規格";
        string se = Main.Global.預設伺服器路徑;
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA17={2}&PA18={3}", a, se, pa, pa1);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            讀取面板.SetActive(false);
            yield break;
        }
        // The reply is parsed twice. Writing quantities into jsonData leaves json, which fills the
        // labels, untouched.
        jsonData = SimpleJSON.JSON.Parse(request1.downloadHandler.text);

        SimpleJSON.JSONNode json = SimpleJSON.JSON.Parse(request1.downloadHandler.text);
        //json[i]物料規格

        int b = 0;
        for (int i = 0; i < json.Count; i++)
        {
            jsonData[i][14] = "0";
            GameObject buttons = Instantiate(buttonPrefab4);
            buttons.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -b);
            buttons.transform.SetParent(buttonParent4, false);
            bts1 = buttons.GetComponentsInChildren<Button>();
            texts2 = buttons.GetComponentsInChildren<TextMeshProUGUI>();
            var 輸入數量 = buttons.GetComponentInChildren<TMP_InputField>();
            輸入數量.contentType = TMP_InputField.ContentType.IntegerNumber;

            // Any non-digit is rejected by returning the null character, so only whole
            // non-negative numbers can be typed.
            輸入數量.onValidateInput += delegate (string input, int charIndex, char addedChar)
            {

                return char.IsDigit(addedChar) ? addedChar : '\0';
            };
            texts2[0].text = (i + 1).ToString();
            // Spec columns start at element 4. Example count 3: labels 1–3 show elements 4–6, and
            // label 4 is cleared.
            for (int z = 0; z < count; z++)
            {

                texts2[z + 1].text = (string)json[i][z + 4];
            }
            texts2[(int)count + 1].text = "";
            輸入數量.text = "0";

            Button 加 = bts1[0];
            Button 減 = bts1[1];
            var 輸入數字 = 輸入數量;
            // row and 輸入數字 are per-iteration copies, so each listener writes to its own row of
            // jsonData.
            var row = i;
            輸入數字.onValueChanged.AddListener(delegate (string text)
            {
                // 更新JSON數據
                jsonData[row][14] = 輸入數字.text;
            });
            加.onClick.AddListener(delegate ()
            {
                int currentValue = int.Parse(輸入數字.text.ToString());
                currentValue++;
                輸入數字.text = currentValue.ToString();
                jsonData[row][14] = currentValue.ToString();
            });
            // Minus stops at 0, while plus has no upper limit. Both write the field and jsonData.
            減.onClick.AddListener(delegate ()
            {
                int currentValue = int.Parse(輸入數字.text.ToString());
                if (currentValue > 0)
                {
                    currentValue--;
                }
                輸入數字.text = currentValue.ToString();
                jsonData[row][14] = currentValue.ToString();
            });
            // Forces full opacity on the field and both buttons.
            輸入數字.image.color = new Color(輸入數字.image.color.r, 輸入數字.image.color.g, 輸入數字.image.color.b, 1f);
            加.image.color = new Color(加.image.color.r, 加.image.color.g, 加.image.color.b, 1f);
            減.image.color = new Color(減.image.color.r, 減.image.color.g, 減.image.color.b, 1f);
            b = b + 75;
            copy4.Add(buttons);
        }
        buttonceneter4.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter4.GetComponent<RectTransform>().sizeDelta.x, b);
        讀取面板.SetActive(false);

    }
    /// <summary>
    /// Save button of the spec screen; it sends every row of jsonData that has a quantity.
    /// </summary>
    public void 規格表格()
    {
        SimpleJSON.JSONNode modifiedJson = jsonData;
        StartCoroutine(規格表格Coroutine(modifiedJson));
    }
    /// <summary>
    /// For each row whose element 14 is not '0', waits for 新增物料驗證 with the row's key (element 15)
    /// and quantity (element 14). It then clears the spec screen, returns to 畫面六 and reports
    /// success.
    /// </summary>
    private IEnumerator 規格表格Coroutine(SimpleJSON.JSONNode json)

    {
        for (int i = 0; i < json.Count; i++)
        {
            if (json[i][14] != "0")
            {
                var Intnum = json[i][14].ToString().Trim('"');
                var 密鑰 = json[i][15].ToString().Trim('"');
                yield return StartCoroutine(新增物料驗證(密鑰, Intnum));
            }
        }
        if (copy3 != null)
        {
            DeletetextCopy34();
        }
        rowImage.texture = Texture2D.blackTexture;
        畫面一.SetActive(false);
        畫面二.SetActive(false);
        畫面三.SetActive(false);
        畫面四.SetActive(false);
        畫面五.SetActive(false);
        畫面六.SetActive(true);
        畫面七.SetActive(false);
        畫面彈出.SetActive(true);
        if (Main.Global.系統語言 == "繁體中文")
        {
            彈出s.text = "物料新增成功";
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            彈出s.text = "物料添加成功";
        }
        else if (Main.Global.系統語言 == "English")
        {
            彈出s.text = "Material added successfully";
        }
        else
        {
            彈出s.text = "Bahan berhasil ditambahkan";
        }
    }

    //物料圖檔讀取
    private IEnumerator 物料圖檔讀取(string pa, string pa1)
    {
        string a = "物料圖檔讀取";
        string se = Main.Global.預設伺服器路徑;
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA17={2}&PA18={3}", a, se, pa, pa1);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            Debug.Log(request1.error);
            yield break;
        }
        SimpleJSON.JSONNode json = SimpleJSON.JSON.Parse(request1.downloadHandler.text);
        var q = json[0].ToString().Trim('"');
        var w = json[1].ToString().Trim('"');
        string path = 圖檔路徑(q, w);
        string folderPath = UnityEngine.Application.persistentDataPath + "/image/";
        if (path != null && File.Exists(path))
        {
            // 讀取檔案
            byte[] imageBytes = File.ReadAllBytes(path);
            Texture2D imageTexture = new Texture2D(2, 2);
            imageTexture.LoadImage(imageBytes);
            rowImage.texture = imageTexture;
        }
        else
        {
            rowImage.texture = 沒圖.texture;
            if (path == null)
            {
                yield break;
            }
            byte[] imageBytes = Convert.FromBase64String(json[2]);
            Directory.CreateDirectory(folderPath);
            string[] files = Directory.GetFiles(folderPath, q + "*");

            // 如果有符合前缀的文件，则将其删除
            if (files.Length > 0)
            {
                foreach (string file in files)
                {
                    File.Delete(file);
                }
            }
            File.WriteAllBytes(path, imageBytes);
        }
    }

    //圖檔路徑，檔名不得離開圖檔資料夾
    private static string 圖檔路徑(string q, string w)
    {
        string folderPath = UnityEngine.Application.persistentDataPath + "/image/";
        string name = q + "_" + w + ".jpg";
        if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.IndexOf('/') >= 0 || name.IndexOf('\\') >= 0)
        {
            return null;
        }
        string fullFolder = Path.GetFullPath(folderPath);
        string fullPath = Path.GetFullPath(Path.Combine(fullFolder, name));
        if (!fullPath.StartsWith(fullFolder, StringComparison.Ordinal) || Path.GetDirectoryName(fullPath) != Path.GetDirectoryName(fullFolder))
        {
            return null;
        }
        return folderPath + name;
    }
    //儲存輸入數量
    private IEnumerator 新增物料驗證(string a1, string a2)
    {
        string a = "新增物料驗證";
        string se = Main.Global.預設伺服器路徑;
        string a3 = 請購單號s.text;
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA20={2}&PA21={3}", a, se, a3, a1);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            yield break;
        }

        string pa = "明細表項次最後一筆";
        string url1 = Main.Global.阿帕契路徑 +
                      string.Format("comm={0}&se={1}&PA20={2}", pa, se, a3);
        UnityWebRequest request = UnityWebRequest.Get(url1);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            yield break;
        }
        var a4 = request.downloadHandler.text;
        var a5 = request1.downloadHandler.text;
        string a6 = ""; ;
        // The next item number is two digits: none gives '01', '07' gives '08' and '12' gives
        // '13'. The padding covers 1 to 99.
        if (a5 == "n")
        {
            if (a4 == "n")
            {
                a6 = "01";
            }
            else
            {
                int currentValue = int.Parse(a4);
                currentValue++;
                if (currentValue < 10)
                {
                    a6 = "0" + currentValue.ToString();
                }
                else if (currentValue > 9 && currentValue < 100)
                {
                    a6 = currentValue.ToString();
                }

            }
            // Started without waiting, so 規格表格Coroutine moves to the next row as soon as both
            // checks have returned.
            StartCoroutine(新增明細表(a6, a1, a2));
        }
    }
    //新增明細表
    private IEnumerator 新增明細表(string str, string b1, string b2)
    {
        string a = "明細表新增";
        string se = Main.Global.預設伺服器路徑;
        var PA = 請購單號s.text;
        var PA1 = strArray[0];
        var PA2 = strArray[1];
        var PA3 = "";
        var PA4 = b2;
        var PA5 = "";
        var PA6 = 倉儲[1];
        var PA8 = str;
        var PA9 = strArray[2];
        var PA10 = strArray[3];
        var PA11 = b1;

        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA={2}&PA1={3}&PA2={4}&PA3={5}&PA4={6}&PA5={7}&PA6={8}&PA7={9}&PA8={10}&PA9={11}&PA10={12}"
                     , a, se, PA, PA1, PA2, PA3, PA4, PA5, PA6, PA8, PA9, PA10, PA11);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
    }
    //明細表清單
    private IEnumerator 明細表清單()
    {

        讀取面板.SetActive(true);
        Main.Global.有無清單 = true;
        string a = "明細表清單";
        string se = Main.Global.預設伺服器路徑;
        var pa = 請購單號s.text;
        string c = "";
        if (Main.Global.系統語言 == "簡體中文")
        {
            c = "繁體中文";
        }
        else
        {
            c = Main.Global.系統語言;
        }
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA20={2}&PA16={3}", a, se, pa, c);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            讀取面板.SetActive(false);
            yield break;
        }

        SimpleJSON.JSONNode json = SimpleJSON.JSON.Parse(request1.downloadHandler.text);

        if (json.Count == 0)
        {
            Main.Global.有無清單 = false;
        }
        int a1 = 0;
        for (int i = 0; i < json.Count; i++)
        {
            GameObject buttons = Instantiate(textPrefab);
            buttons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -a1);
            buttons.transform.SetParent(textParent, false);
            texts3 = buttons.GetComponentsInChildren<TextMeshProUGUI>();
            bts = buttons.GetComponentsInChildren<Button>();
            // Column mapping: labels 0–2 show elements 1–3, label 3 shows element 5 rounded, label
            // 4 shows element 6 and label 5 shows element 4. When z is 6 nothing is set.
            for (int z = 0; z < 7; z++)
            {
                if (z == 3)
                {
                    // The quantity is parsed as a double and rounded with Math.Round, which rounds
                    // halves to even. '3.0' becomes 3, '2.5' becomes 2 and '3.5' becomes 4.
                    double a2 = double.Parse((string)json[i][z + 2]);
                    int intValue = (int)Math.Round(a2);
                    texts3[z].text = intValue.ToString();
                }
                if (z == 0)
                {
                    texts3[z].text = (string)json[i][z + 1];
                }
                if (z == 1)
                {
                    texts3[z].text = (string)json[i][z + 1];
                }
                if (z == 2)
                {
                    texts3[z].text = (string)json[i][z + 1];
                }
                if (z == 4)
                {
                    texts3[z].text = (string)json[i][z + 2];
                }
                if (z == 5)
                {
                    texts3[z].text = (string)json[i][4];
                }
            }
            var q = json[i][13].ToString().Trim('"');
            var w = json[i][14].ToString().Trim('"');
            string path = 圖檔路徑(q, w);
            if (path != null && File.Exists(path))
            {
                byte[] imageBytes = File.ReadAllBytes(path);
                Texture2D imageTexture = new Texture2D(2, 2);
                imageTexture.LoadImage(imageBytes);
                buttons.GetComponentInChildren<RawImage>().texture = imageTexture;
            }
            else
            {
                buttons.GetComponentInChildren<RawImage>().texture = 沒圖.texture;
            }
            // The five buttons are taken in hierarchy order: add, subtract, update, delete,
            // remark.
            var 增加 = bts[0];
            var 減少 = bts[1];
            var 更新 = bts[2];
            var 刪除 = bts[3];
            var 備註 = bts[4];

            var q_1 = texts3[3];
            var w_1 = texts3[0];
            var q_2 = texts3[5];

            // Plus and minus only change the label; nothing is saved until 更新 sends it. Minus
            // stops at 1.
            增加.onClick.AddListener(delegate ()
            {//數量加一
                int currentValue = int.Parse(q_1.text.ToString());
                currentValue++;
                q_1.text = currentValue.ToString();
            });
            減少.onClick.AddListener(delegate ()
            {//數量減一
                int currentValue = int.Parse(q_1.text.ToString());
                if (currentValue > 1)
                {
                    currentValue--;
                }
                q_1.text = currentValue.ToString();
            });
            // Deletes this line by its item number. It passes the row count so later lines can be
            // renumbered.
            刪除.onClick.AddListener(delegate ()
            {//刪除該行
                string item = w_1.text.ToString();
                StartCoroutine(明細表單項刪除(item, json.Count));
            });
            更新.onClick.AddListener(delegate ()
            {//更新該行數量
                string item = w_1.text.ToString();
                int amount = int.Parse(q_1.text.ToString());
                string remark = q_2.text.ToString();
                StartCoroutine(明細表修改(amount.ToString(), item, remark));
            });
            備註.onClick.AddListener(delegate ()
            {//寫入備註
                備註寫入葉面.SetActive(true);
                畫面彈出.SetActive(true);
                備註ss.text = q_2.text;
                // 備註導入 is shared by all rows, so its listeners are replaced each time to act on
                // this row only. An empty entry keeps the old remark, and new text is saved only
                // when 更新 is pressed.
                備註導入.onClick.RemoveAllListeners();
                備註導入.onClick.AddListener(delegate ()
                {
                    if (備註ss.text.ToString() != "")
                    {
                        q_2.text = 備註ss.text;
                    }
                    備註寫入葉面.SetActive(false);
                    備註ss.text = "";
                });
            });
            // Rows stack 100 apart, so the content height ends at the row count times 100.
            a1 = a1 + 100;
            copy5.Add(buttons);
        }
        textceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(textceneter.GetComponent<RectTransform>().sizeDelta.x, a1);
        讀取面板.SetActive(false);
    }
    //單項 數量 和 備註 修改
    private IEnumerator 明細表修改(string a1, string a2, string a3)
    {
        string a = "明細表修改";
        string se = Main.Global.預設伺服器路徑;
        var pa = 請購單號s.text;
        var PA3 = a1;
        var PA4 = a2;
        var PA5 = UnityWebRequest.EscapeURL(a3);
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA23={2}&PA24={3}&PA25={4}&PA30={5}", a, se, PA3, pa, PA4, PA5);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            yield break;
        }
        畫面彈出.SetActive(true);
        if (Main.Global.系統語言 == "繁體中文")
        {
            彈出s.text = "數量/備註修改成功";
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            彈出s.text = "数量/备注修改成功";
        }
        else if (Main.Global.系統語言 == "English")
        {
            彈出s.text = "Quantity/remark updated successfully";
        }
        else
        {
            彈出s.text = "Kuantitas/keterangan berhasil diperbarui";
        }
    }

    //單項刪除
    private IEnumerator 明細表單項刪除(string a1, int a)
    {
        string a2 = "明細表單項刪除";
        string se = Main.Global.預設伺服器路徑;
        var pa = 請購單號s.text;
        var PA4 = a1;
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA24={2}&PA25={3}", a2, se, pa, PA4);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            yield break;
        }
        畫面彈出.SetActive(true);
        彈出s.text = "項次" + a1 + "刪除成功";
        if (Main.Global.系統語言 == "繁體中文")
        {
            彈出s.text = "項次" + a1 + "刪除成功";
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            彈出s.text = "项次" + a1 + "删除成功";
        }
        else if (Main.Global.系統語言 == "English")
        {
            彈出s.text = "No" + a1 + " deleted successfully.";
        }
        else
        {
            彈出s.text = "No" + a1 + " berhasil dihapus";
        }
        int a3 = int.Parse(a1);
        if (a > a3)
        {
            // Example a = 5, a1 = '02': i = 2 moves 03 to 02, i = 3 moves 04 to 03, and i = 4
            // moves 05 to 04. Going upward means each target number has just been freed.
            for (int i = a3; i < a; i++)
            {
                var q = "";
                var w = "";
                int z = 0;
                z = i + 1;
                if (i < 10)
                {
                    w = "0" + i.ToString();
                }
                else if (i > 9 && i < 100)
                {
                    w = i.ToString();
                }

                if (z < 10)
                {
                    q = "0" + z.ToString();
                }
                else if (z > 9 && z < 100)
                {
                    q = z.ToString();
                }
                yield return StartCoroutine(項次修改(q, w));

            }
            if (copy5 != null)
            {
                DeletetextCopy5();
            }
            yield return StartCoroutine(明細表清單());
        }
        else
        {
            if (copy5 != null)
            {
                DeletetextCopy5();
            }
            StartCoroutine(明細表清單());
        }
    }
    //項次修改
    private IEnumerator 項次修改(string a1, string a2)
    {
        string a = "項次修改";
        string se = Main.Global.預設伺服器路徑;
        var pa = 請購單號s.text;
        var PA3 = a1;
        var PA4 = a2;
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA24={2}&PA25={3}&PA26={4}", a, se, pa, PA3, PA4);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            yield break;
        }

    }
    //網頁
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        // Create a new GameObject and add the UniWebView component
        GameObject uniWebViewObject = new GameObject("UniWebView");
        webView = uniWebViewObject.AddComponent<UniWebView>();

        // Set up the WebView's frame based on the panel's position and size
        webView.Frame = new Rect(panelRectTransform.anchoredPosition.x * scale + xbar, -panelRectTransform.anchoredPosition.y * scale + ybar, panelRectTransform.sizeDelta.x * scale, panelRectTransform.sizeDelta.y * scale);

        // Load a URL into the WebView
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            webView.Load("https://help.example/guide/app-9/");

        }
        else
        {
            webView.Load("https://help.example/guide/app-10/");
        }
        StartCoroutine(說明顯示查詢());
    }

    //判斷說明次數
    private IEnumerator 說明顯示查詢()
    {

        string a = "說明顯示查詢";
        string se = Main.Global.預設伺服器路徑;
        var PB1 = Main.Global.人員;
        string PB2 = "APP-9-10";
        var year = DateTime.Now.Year;
        var PB5 = year.ToString();
        int month = DateTime.Now.Month;
        string PB6 = "";
        // The month is zero-padded: 5 becomes '05' and 11 stays '11'.
        if (month < 10)
        {
            PB6 = "0" + month.ToString();
        }
        else
        {
            PB6 = month.ToString();
        }
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}", a, se, PB1, PB2, PB5, PB6);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            yield break;
        }
        var json = SimpleJSON.JSON.Parse(request1.downloadHandler.text);
        int a3;
        int a4;
        bool qwe = false;
        if (json.Count > 0)
        {
            a3 = Mathf.RoundToInt(float.Parse(((string)json[2]).Trim('"')));
            a4 = Mathf.RoundToInt(float.Parse(((string)json[3]).Trim('"')));
            if (a3 < 3)
            {
                網頁面板.SetActive(true);
                webView.Show();
                a3 = a3 + 1;
                a4 = a4 + 1;
            }
            else
            {
                a3 = a3 + 1;
            }
        }
        else
        {
            網頁面板.SetActive(true);
            webView.Show();
            a3 = 1;
            a4 = 1;
            qwe = true;
        }
        if (qwe == true)
        {
            yield return StartCoroutine(說明顯示新增(a3, a4));
        }
        else
        {
            yield return StartCoroutine(說明顯示修改(a3, a4));
        }
    }

    //說明顯示新增
    private IEnumerator 說明顯示新增(int a1, int a2)
    {
        string a = "說明顯示新增";
        string se = Main.Global.預設伺服器路徑;
        var PB1 = Main.Global.人員;
        string PB2 = "APP-9-10";
        var PB3 = a1.ToString();
        var PB4 = a2.ToString();
        var year = DateTime.Now.Year;
        var PB5 = year.ToString();
        int month = DateTime.Now.Month;
        string PB6 = "";
        if (month < 10)
        {
            PB6 = "0" + month.ToString();
        }
        else
        {
            PB6 = month.ToString();
        }
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", a, se, PB1, PB2, PB3, PB4, PB5, PB6);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            yield break;
        }
    }
    //說明顯示修改
    private IEnumerator 說明顯示修改(int a1, int a2)
    {
        string a = "說明顯示修改";
        string se = Main.Global.預設伺服器路徑;
        var PB1 = Main.Global.人員;
        string PB2 = "APP-9-10";
        var PB3 = a1.ToString();
        var PB4 = a2.ToString();
        var year = DateTime.Now.Year;
        var PB5 = year.ToString();
        int month = DateTime.Now.Month;
        string PB6 = "";
        if (month < 10)
        {
            PB6 = "0" + month.ToString();
        }
        else
        {
            PB6 = month.ToString();
        }
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", a, se, PB1, PB2, PB3, PB4, PB5, PB6);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            yield break;
        }
    }

    //關閉網頁面
    public void 網頁面板關閉()
    {
        // Hides both the panel and the web view, which is drawn separately from the canvas.
        網頁面板.SetActive(false);
        webView.Hide();
    }
    //開啟網頁面
    public void 網頁面板開啟()
    {
        // Shows both the panel and the web view again.
        網頁面板.SetActive(true);
        webView.Show();
    }

    //備註修改
    public void 備註修改()
    {
        StartCoroutine(控制表備註修改());
        畫面彈出.SetActive(true);
        if (Main.Global.系統語言 == "繁體中文")
        {
            彈出s.text = "備註修改成功";
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            彈出s.text = "备注修改成功";
        }
        else if (Main.Global.系統語言 == "English")
        {
            彈出s.text = "Remark modified successfully";
        }
        else
        {
            彈出s.text = "Keterangan berhasil diubah";
        }
    }
    //備註修改之sql
    private IEnumerator 控制表備註修改()
    {
        string a = "控制表備註修改";
        string se = Main.Global.預設伺服器路徑;
        var pa = 請購單號s.text;
        // The remark is free text, so it is URL-escaped.
        var PA3 = UnityWebRequest.EscapeURL(備註s.text);
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA={2}&PA3={3}", a, se, pa, PA3);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            彈出s.text = request1.error;
            yield break;
        }
    }

    //申請完成按鈕
    public void 申請完成按鈕()
    {
        if (Main.Global.有無清單)
        {
            畫面彈出.SetActive(true);
            if (Main.Global.系統語言 == "繁體中文")
            {
                彈出s.text = "確認數量修改/加入備註後是否儲存";
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                彈出s.text = "确认数量修改/添加备注后是否保存";
            }
            else if (Main.Global.系統語言 == "English")
            {
                彈出s.text = "Save after modifying/adding notes to the confirmed quantity";
            }
            else
            {
                彈出s.text = "Simpan setelah memodifikasi/menambah catatan ke kuantitas yang dikonfirmasi";
            }
            彈窗按鈕_Y.SetActive(true);
            彈窗按鈕_N.SetActive(true);
            彈窗按鈕_底圖1.SetActive(true);
            彈窗按鈕_底圖2.SetActive(true);
        }
        else
        {
            畫面彈出.SetActive(true);
            if (Main.Global.系統語言 == "繁體中文")
            {
                彈出s.text = "清單無任何物料";
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                彈出s.text = "清单中没有任何物品";
            }
            else if (Main.Global.系統語言 == "English")
            {
                彈出s.text = "No items in the list";
            }
            else
            {
                彈出s.text = "Tidak ada item dalam daftar";
            }
        }
    }
    //申請完成按鈕Y
    public void 申請完成按鈕Y()
    {
        StartCoroutine(倉儲修改());
    }

    //申請完成按鈕N
    public void 申請完成按鈕N()
    {
        畫面彈出.SetActive(false);
        彈窗按鈕_Y.SetActive(false);
        彈窗按鈕_N.SetActive(false);
        彈窗按鈕_底圖1.SetActive(false);
        彈窗按鈕_底圖2.SetActive(false);
        彈出s.text = "";
    }
    //倉庫資料更新
    private IEnumerator 倉儲修改()
    {
        string a = "倉儲修改";
        string se = Main.Global.預設伺服器路徑;
        var PA = 請購單號s.text;
        var PA2 = 倉儲[1];
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA1={2}&PA2={3}", a, se, PA2, PA);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            yield break;
        }
        yield return StartCoroutine(需求日期修改());
    }
    //需求日期修改
    private IEnumerator 需求日期修改()
    {
        string a = "需求日期修改";
        string se = Main.Global.預設伺服器路徑;
        var pa = 請購單號s.text;
        string b = 需求日期s.text;
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA27={2}&PA28={3}", a, se, b, pa);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            yield break;
        }
        if (Main.Global.登入位置)
        {
            yield return StartCoroutine(人員級別讀取());
        }
        else
        {
            change_Secen(3);
        }
    }
    //人員級別讀取
    private IEnumerator 人員級別讀取()
    {
        string a = "級別";
        string se = Main.Global.預設伺服器路徑;
        string q = 聲請人s.text;
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&姓名={2}", a, se, q);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            yield break;
        }
        int levelValue = int.Parse(request1.downloadHandler.text.ToString());
        yield return StartCoroutine(人員主管清單(levelValue));
    }

    //人員主管清單
    private IEnumerator 人員主管清單(int 級)
    {
        string a = "主管";
        string se = Main.Global.預設伺服器路徑;
        string q = 聲請人s.text;
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&姓名={2}&LE={3}", a, se, q, 級);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            //發生錯誤處理
            yield break;
        }
        var json = SimpleJSON.JSON.Parse(request1.downloadHandler.text);
        JSONArray allEntries = json["rows"].AsArray;
        // Both branches notify every returned row; a single row is handled the same way a loop of
        // one would be.
        if (allEntries.Count == 1)
        {
            string Name = allEntries[0][0].ToString().Trim('"');
            yield return StartCoroutine(LINE_搜尋符合通知對象("CC207", Name));

        }
        else if (allEntries.Count > 1)
        {
            for (int i = 0; i < allEntries.Count; i++)
            {

                string Name = allEntries[i][0].ToString().Trim('"');
                yield return StartCoroutine(LINE_搜尋符合通知對象("CC207", Name));
            }
        }
        yield return StartCoroutine(LINE_搜尋符合通知對象("CC207", "陳志明"));
        change_Secen(3);
    }

    //搜尋符合通知的對象
    private IEnumerator LINE_搜尋符合通知對象(string 代號, string 姓名)
    {
        string a = "LINE_搜尋符合通知對象";
        string se = Main.Global.預設伺服器路徑;
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA9={2}&PA10={3}", a, se, 代號, 姓名);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request1.error);
            yield break;
        }
        SimpleJSON.JSONNode json = SimpleJSON.JSON.Parse(request1.downloadHandler.text);
        if (json != null)
        {
            string token = json[1].ToString().Trim('"');
            string 語言 = json[2].ToString().Trim('"');
            string c = "LINE_通知內容";
            string url1 = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA9={2}", c, se, 代號);
            UnityWebRequest request = UnityWebRequest.Get(url1);
            yield return request.SendWebRequest();

            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                Debug.Log(request.error);
                yield break;
            }

            SimpleJSON.JSONNode json1 = SimpleJSON.JSON.Parse(request.downloadHandler.text);
            string 內容 = "";
            if (json1[1].ToString().Trim('"') == "A+X+B+Y+C")
            {
                var 申請者 = 聲請人s.text.ToString();
                var 有效日期 = "二日內";
                內容 = json1[2].ToString().Trim('"') + 申請者 + json1[3].ToString().Trim('"') + 有效日期 + json1[4].ToString().Trim('"');
            }
            if (json[6] == 1)
            {
                L = true;
            }
            else
            {
                L = false;
            }
            if (json[7] == 1)
            {
                W = true;
            }
            else
            {
                W = false;
            }
            if (json[8] == 1)
            {
                M = true;
            }
            else
            {
                M = false;
            }
            // The first flag sends once using the token. The second and third flags send to each
            // non-empty contact, and each send waits for the previous one.
            if (L)
            {
                yield return StartCoroutine(LINE_發送內容(內容, token, 語言, "Line"));
            }
            string q = json[3].ToString().Trim('"');
            string w = json[4].ToString().Trim('"');
            string e = json[5].ToString().Trim('"');
            if (W)
            {
                if (q != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, q, 語言, "WhatsApp"));
                }
                if (w != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, w, 語言, "WhatsApp"));
                }
                if (e != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, e, 語言, "WhatsApp"));
                }
            }
            if (M)
            {
                if (q != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, q, 語言, "Message"));
                }
                if (w != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, w, 語言, "Message"));
                }
                if (e != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, e, 語言, "Message"));
                }
            }
        }
    }

    //發送內容
    private IEnumerator LINE_發送內容(string a1, string a2, string a3, string a4)
    {
        var a5 = SQL_LINE_RandomCode();
        string a = "LINE_發送內容";
        string se = Main.Global.預設伺服器路徑;
        string url = Main.Global.阿帕契路徑 +
                     string.Format("comm={0}&se={1}&PA4={2}&PA5={3}&PA6={4}&PA7={5}&PA8={6}",
                     a, se, a2, a1, a5, a3, a4);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request1.error);
            yield break;
        }
    }
    //驗證碼
    public string SQL_LINE_RandomCode()
    {
        var Str_n = new System.Random();
        return DateTime.Now.Year.ToString().Trim().PadLeft(4, '0') +
        DateTime.Now.Month.ToString().Trim().PadLeft(2, '0') +
        DateTime.Now.Day.ToString().Trim().PadLeft(2, '0') +
        DateTime.Now.Hour.ToString().Trim().PadLeft(2, '0') +
        DateTime.Now.Minute.ToString().Trim().PadLeft(2, '0') +
        DateTime.Now.Second.ToString().Trim().PadLeft(2, '0') +
        Str_n.Next(1000).ToString().Trim().PadLeft(4, '0');
    }
    /// <summary>
    /// On quit, starts deleting the requisition and its lines; 刪除請購單 also deletes the lines itself.
    /// </summary>
    private void OnApplicationQuit()
    {
        var 單號 = 請購單號s.text;
        StartCoroutine(刪除請購單(單號));
        // 刪除請購單明細
        StartCoroutine(刪除請購單明細(單號));
    }


    /// <summary>
    /// Each language setter stores the language, relabels the UI, reorders the language buttons,
    /// closes the panel and loads that language's guide page. Both Chinese settings load one page,
    /// and English and Indonesian load another.
    /// </summary>
    public void setting_中()
    {
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/guide/app-9/");
    }
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/guide/app-9/");
    }
    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/guide/app-10/");
    }
    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/guide/app-10/");
    }

    //語言選擇的
    public void setting_click()
    {
        語言選擇面板.SetActive(true);
    }
    public void setting_exit()
    {
        語言選擇面板.SetActive(false);
    }

    //切換語言的
    public void 語言選擇按鈕()
    {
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
            // Clears the entries of whatever array bts currently holds, which after 明細表清單 is a
            // detail row's buttons. Those rows keep working because their listeners use their own
            // locals.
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

    //語言選擇
    private void 系統語言轉換()
    {
        var qwe = "H07";
        if (Main.Global.系統語言 == "繁體中文")
        {
            中.text = Main.Global.系統語言字典[qwe + "00CH"];
            英.text = Main.Global.系統語言字典[qwe + "01CH"];
            印.text = Main.Global.系統語言字典[qwe + "02CH"];
            簡.text = Main.Global.系統語言字典[qwe + "04CH"];
            選擇語言.text = Main.Global.系統語言字典[qwe + "03CH"];
            是否有合約號.text = Main.Global.系統語言字典[qwe + "05CH"];
            選擇甲方.text = Main.Global.系統語言字典[qwe + "06CH"];
            選擇合約.text = Main.Global.系統語言字典[qwe + "07CH"];
            輸入授權碼.text = Main.Global.系統語言字典[qwe + "09CH"];
            指定倉庫.text = Main.Global.系統語言字典[qwe + "10CH"];
            申請人.text = Main.Global.系統語言字典[qwe + "11CH"];
            請購單號.text = Main.Global.系統語言字典[qwe + "12CH"];
            合約號.text = Main.Global.系統語言字典[qwe + "13CH"];
            申請日期.text = Main.Global.系統語言字典[qwe + "14CH"];
            需求日期.text = Main.Global.系統語言字典[qwe + "15CH"];
            備註.text = Main.Global.系統語言字典[qwe + "16CH"];
            項次.text = Main.Global.系統語言字典[qwe + "17CH"];
            品名.text = Main.Global.系統語言字典[qwe + "18CH"];
            規格.text = Main.Global.系統語言字典[qwe + "19CH"];
            數量.text = Main.Global.系統語言字典[qwe + "20CH"];
            單位.text = Main.Global.系統語言字典[qwe + "21CH"];
            圖片.text = Main.Global.系統語言字典[qwe + "22CH"];
            修改.text = Main.Global.系統語言字典[qwe + "23CH"];
            刪除.text = Main.Global.系統語言字典[qwe + "24CH"];
            管材s.text = Main.Global.系統語言字典[qwe + "25CH"];
            電線s.text = Main.Global.系統語言字典[qwe + "26CH"];
            電料s.text = Main.Global.系統語言字典[qwe + "27CH"];
            槽架s.text = Main.Global.系統語言字典[qwe + "28CH"];
            建材s.text = Main.Global.系統語言字典[qwe + "29CH"];
            五金s.text = Main.Global.系統語言字典[qwe + "30CH"];
            設備s.text = Main.Global.系統語言字典[qwe + "31CH"];
            工具s.text = Main.Global.系統語言字典[qwe + "32CH"];
            日用s.text = Main.Global.系統語言字典[qwe + "33CH"];
            其他s.text = Main.Global.系統語言字典[qwe + "34CH"];
            選擇主項.text = Main.Global.系統語言字典[qwe + "35CH"];
            選擇物料.text = Main.Global.系統語言字典[qwe + "36CH"];
            選擇規格數量.text = Main.Global.系統語言字典[qwe + "37CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            中.text = Main.Global.系統語言字典[qwe + "00CS"];
            英.text = Main.Global.系統語言字典[qwe + "01CS"];
            印.text = Main.Global.系統語言字典[qwe + "02CS"];
            簡.text = Main.Global.系統語言字典[qwe + "04CS"];
            選擇語言.text = Main.Global.系統語言字典[qwe + "03CS"];
            是否有合約號.text = Main.Global.系統語言字典[qwe + "05CS"];
            選擇甲方.text = Main.Global.系統語言字典[qwe + "06CS"];
            選擇合約.text = Main.Global.系統語言字典[qwe + "07CS"];
            輸入授權碼.text = Main.Global.系統語言字典[qwe + "09CS"];
            指定倉庫.text = Main.Global.系統語言字典[qwe + "10CS"];
            申請人.text = Main.Global.系統語言字典[qwe + "11CS"];
            請購單號.text = Main.Global.系統語言字典[qwe + "12CS"];
            合約號.text = Main.Global.系統語言字典[qwe + "13CS"];
            申請日期.text = Main.Global.系統語言字典[qwe + "14CS"];
            需求日期.text = Main.Global.系統語言字典[qwe + "15CS"];
            備註.text = Main.Global.系統語言字典[qwe + "16CS"];
            項次.text = Main.Global.系統語言字典[qwe + "17CS"];
            品名.text = Main.Global.系統語言字典[qwe + "18CS"];
            規格.text = Main.Global.系統語言字典[qwe + "19CS"];
            數量.text = Main.Global.系統語言字典[qwe + "20CS"];
            單位.text = Main.Global.系統語言字典[qwe + "21CS"];
            圖片.text = Main.Global.系統語言字典[qwe + "22CS"];
            修改.text = Main.Global.系統語言字典[qwe + "23CS"];
            刪除.text = Main.Global.系統語言字典[qwe + "24CS"];
            管材s.text = Main.Global.系統語言字典[qwe + "25CS"];
            電線s.text = Main.Global.系統語言字典[qwe + "26CS"];
            電料s.text = Main.Global.系統語言字典[qwe + "27CS"];
            槽架s.text = Main.Global.系統語言字典[qwe + "28CS"];
            建材s.text = Main.Global.系統語言字典[qwe + "29CS"];
            五金s.text = Main.Global.系統語言字典[qwe + "30CS"];
            設備s.text = Main.Global.系統語言字典[qwe + "31CS"];
            工具s.text = Main.Global.系統語言字典[qwe + "32CS"];
            日用s.text = Main.Global.系統語言字典[qwe + "33CS"];
            其他s.text = Main.Global.系統語言字典[qwe + "34CS"];
            選擇主項.text = Main.Global.系統語言字典[qwe + "35CS"];
            選擇物料.text = Main.Global.系統語言字典[qwe + "36CS"];
            選擇規格數量.text = Main.Global.系統語言字典[qwe + "37CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            中.text = Main.Global.系統語言字典[qwe + "00EN"];
            英.text = Main.Global.系統語言字典[qwe + "01EN"];
            印.text = Main.Global.系統語言字典[qwe + "02EN"];
            簡.text = Main.Global.系統語言字典[qwe + "04EN"];
            選擇語言.text = Main.Global.系統語言字典[qwe + "03EN"];
            是否有合約號.text = Main.Global.系統語言字典[qwe + "05EN"];
            選擇甲方.text = Main.Global.系統語言字典[qwe + "06EN"];
            選擇合約.text = Main.Global.系統語言字典[qwe + "07EN"];
            輸入授權碼.text = Main.Global.系統語言字典[qwe + "09EN"];
            指定倉庫.text = Main.Global.系統語言字典[qwe + "10EN"];
            申請人.text = Main.Global.系統語言字典[qwe + "11EN"];
            請購單號.text = Main.Global.系統語言字典[qwe + "12EN"];
            合約號.text = Main.Global.系統語言字典[qwe + "13EN"];
            申請日期.text = Main.Global.系統語言字典[qwe + "14EN"];
            需求日期.text = Main.Global.系統語言字典[qwe + "15EN"];
            備註.text = Main.Global.系統語言字典[qwe + "16EN"];
            項次.text = Main.Global.系統語言字典[qwe + "17EN"];
            品名.text = Main.Global.系統語言字典[qwe + "18EN"];
            規格.text = Main.Global.系統語言字典[qwe + "19EN"];
            數量.text = Main.Global.系統語言字典[qwe + "20EN"];
            單位.text = Main.Global.系統語言字典[qwe + "21EN"];
            圖片.text = Main.Global.系統語言字典[qwe + "22EN"];
            修改.text = Main.Global.系統語言字典[qwe + "23EN"];
            刪除.text = Main.Global.系統語言字典[qwe + "24EN"];
            管材s.text = Main.Global.系統語言字典[qwe + "25EN"];
            電線s.text = Main.Global.系統語言字典[qwe + "26EN"];
            電料s.text = Main.Global.系統語言字典[qwe + "27EN"];
            槽架s.text = Main.Global.系統語言字典[qwe + "28EN"];
            建材s.text = Main.Global.系統語言字典[qwe + "29EN"];
            五金s.text = Main.Global.系統語言字典[qwe + "30EN"];
            設備s.text = Main.Global.系統語言字典[qwe + "31EN"];
            工具s.text = Main.Global.系統語言字典[qwe + "32EN"];
            日用s.text = Main.Global.系統語言字典[qwe + "33EN"];
            其他s.text = Main.Global.系統語言字典[qwe + "34EN"];
            選擇主項.text = Main.Global.系統語言字典[qwe + "35EN"];
            選擇物料.text = Main.Global.系統語言字典[qwe + "36EN"];
            選擇規格數量.text = Main.Global.系統語言字典[qwe + "37EN"];
        }
        else
        {
            中.text = Main.Global.系統語言字典[qwe + "00ID"];
            英.text = Main.Global.系統語言字典[qwe + "01ID"];
            印.text = Main.Global.系統語言字典[qwe + "02ID"];
            簡.text = Main.Global.系統語言字典[qwe + "04ID"];
            選擇語言.text = Main.Global.系統語言字典[qwe + "03ID"];
            是否有合約號.text = Main.Global.系統語言字典[qwe + "05ID"];
            選擇甲方.text = Main.Global.系統語言字典[qwe + "06ID"];
            選擇合約.text = Main.Global.系統語言字典[qwe + "07ID"];
            輸入授權碼.text = Main.Global.系統語言字典[qwe + "09ID"];
            指定倉庫.text = Main.Global.系統語言字典[qwe + "10ID"];
            申請人.text = Main.Global.系統語言字典[qwe + "11ID"];
            請購單號.text = Main.Global.系統語言字典[qwe + "12ID"];
            合約號.text = Main.Global.系統語言字典[qwe + "13ID"];
            申請日期.text = Main.Global.系統語言字典[qwe + "14ID"];
            需求日期.text = Main.Global.系統語言字典[qwe + "15ID"];
            備註.text = Main.Global.系統語言字典[qwe + "16ID"];
            項次.text = Main.Global.系統語言字典[qwe + "17ID"];
            品名.text = Main.Global.系統語言字典[qwe + "18ID"];
            規格.text = Main.Global.系統語言字典[qwe + "19ID"];
            數量.text = Main.Global.系統語言字典[qwe + "20ID"];
            單位.text = Main.Global.系統語言字典[qwe + "21ID"];
            圖片.text = Main.Global.系統語言字典[qwe + "22ID"];
            修改.text = Main.Global.系統語言字典[qwe + "23ID"];
            刪除.text = Main.Global.系統語言字典[qwe + "24ID"];
            管材s.text = Main.Global.系統語言字典[qwe + "25ID"];
            電線s.text = Main.Global.系統語言字典[qwe + "26ID"];
            電料s.text = Main.Global.系統語言字典[qwe + "27ID"];
            槽架s.text = Main.Global.系統語言字典[qwe + "28ID"];
            建材s.text = Main.Global.系統語言字典[qwe + "29ID"];
            五金s.text = Main.Global.系統語言字典[qwe + "30ID"];
            設備s.text = Main.Global.系統語言字典[qwe + "31ID"];
            工具s.text = Main.Global.系統語言字典[qwe + "32ID"];
            日用s.text = Main.Global.系統語言字典[qwe + "33ID"];
            其他s.text = Main.Global.系統語言字典[qwe + "34ID"];
            選擇主項.text = Main.Global.系統語言字典[qwe + "35ID"];
            選擇物料.text = Main.Global.系統語言字典[qwe + "36ID"];
            選擇規格數量.text = Main.Global.系統語言字典[qwe + "37ID"];
        }
    }
    //初始化多語言列表
    private void 初始化系統語言()
    {
        // Loads the Tran text resource and splits it into lines. Starting from the second line,
        // each key joins characters 0–2, 4–5 and 7–8, and the text from character 10 on is the
        // value. Lines that cannot be cut or added are skipped by the empty catch.
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            try
            {
                string key = Main.Global.系統語言資料[i].ToString().Substring(0, 3) + Main.Global.系統語言資料[i].ToString().Substring(4, 2) + Main.Global.系統語言資料[i].ToString().Substring(7, 2);
                Main.Global.系統語言字典.Add(key, Main.Global.系統語言資料[i].ToString().Substring(10));
            }
            catch
            {

            }
        }
    }
}
