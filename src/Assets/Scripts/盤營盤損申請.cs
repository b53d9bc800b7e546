/*
 * Runs a landscape Unity screen where a user opens a stock gain/loss request number and adds
 * material lines to it, using GET requests to one server whose comm parameter names the command.
 * Start sizes the canvas and the embedded help web view, localizes labels, starts the update poll
 * and loading animation, then loads warehouse names and then party buttons. The party→contract
 * path (OnClick) and the authorization-code path (驗證碼查詢→授權使用) both end in 流水號查詢, which claims a
 * daily request number. Category, material and spec lists then load stock figures, and 規格表格 posts
 * a loss or gain line.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using SimpleJSON;
using UnityEngine.SceneManagement;
using ZXing;
using System.IO;
using System;
using XCharts.Runtime;
public class 盤營盤損申請 : MonoBehaviour
{
    /// <summary>
    /// Prefab, parent and height holder for the contract rows built by 採購合約清單; the holder's height
    /// is set to the summed row offsets so the whole list fits its scroll area.
    /// </summary>
    public GameObject buttonPrefab;       // 按鈕 Prefab
    public Transform buttonParent;        // 按鈕的父節點
    public GameObject buttonceneter;      // 按鈕置中 
    /// <summary>
    /// Prefab and parent for the party buttons that 採購甲方讀取 lays out in a four-column grid; that
    /// grid has no height holder.
    /// </summary>
    public GameObject buttonPrefab1;      // 按鈕 Prefab
    public Transform buttonParent1;       // 按鈕的父節點
    /// <summary>
    /// Prefab, parent and height holder for the material category rows built by 物料群組, 350 units
    /// apart.
    /// </summary>
    public GameObject buttonPrefab2;      // 按鈕 Prefab
    public Transform buttonParent2;       // 按鈕的父節點
    public GameObject buttonceneter2;     // 按鈕置中 
    /// <summary>
    /// Prefab, parent and height holder for the material rows built by 物料清單, 150 units apart.
    /// </summary>
    public GameObject buttonPrefab3;      // 按鈕 Prefab
    public Transform buttonParent3;       // 按鈕的父節點
    public GameObject buttonceneter3;     // 按鈕置中 
    /// <summary>
    /// Prefab, parent and height holder for the spec rows built by 物料規格, 75 units apart.
    /// </summary>
    public GameObject buttonPrefab4;      // 按鈕 Prefab
    public Transform buttonParent4;       // 按鈕的父節點
    public GameObject buttonceneter4;     // 按鈕置中 
    /// <summary>
    /// Prefab, parent and height holder for the request detail rows built by 明細表清單, 100 units
    /// apart.
    /// </summary>
    public GameObject textPrefab;       // 按鈕 Prefab
    public Transform textParent;        // 按鈕的父節點
    public GameObject textceneter;      // 按鈕置中 
    /// <summary>
    /// Cell prefab and parent for the spec table header cells that 物料規格抬頭讀取 sizes to fit the column
    /// count.
    /// </summary>
    public GameObject imagePrefab; // Prefab
    public Transform paneltransform; // 父節點

    /// <summary>
    /// Reassigned for each contract row in 採購合約清單, so it holds the text components of the most
    /// recently built row.
    /// </summary>
    private TextMeshProUGUI[] texts;

    // 畫面文字
    [SerializeField] private TextMeshProUGUI 選擇主項;
    /// <summary>
    /// Static labels on the material and stock screens; 系統語言轉換 fills them from the language
    /// dictionary.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 選擇物料;
    [SerializeField] private TextMeshProUGUI 品名1;
    [SerializeField] private TextMeshProUGUI 單位1;
    [SerializeField] private TextMeshProUGUI 圖片1;
    [SerializeField] private TextMeshProUGUI 料號;
    [SerializeField] private TextMeshProUGUI 庫存量;
    [SerializeField] private TextMeshProUGUI 最大庫存量;
    [SerializeField] private TextMeshProUGUI 可盤損數;
    [SerializeField] private TextMeshProUGUI 可盤損;
    [SerializeField] private TextMeshProUGUI 可盤盈;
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

    /// <summary>
    /// Labels on the request header and detail list screens, also filled by 系統語言轉換.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 輸入授權碼;
    [SerializeField] private TextMeshProUGUI 指定倉庫;
    [SerializeField] private TextMeshProUGUI 請購單號;
    [SerializeField] private TextMeshProUGUI 合約號;
    [SerializeField] private TextMeshProUGUI 申請日期;
    [SerializeField] private TextMeshProUGUI 品名;
    [SerializeField] private TextMeshProUGUI 規格;
    [SerializeField] private TextMeshProUGUI 入庫;
    [SerializeField] private TextMeshProUGUI 出庫;
    [SerializeField] private TextMeshProUGUI 單位;
    [SerializeField] private TextMeshProUGUI 圖片;
    [SerializeField] private TextMeshProUGUI 備註;
    [SerializeField] private TextMeshProUGUI 修改;
    [SerializeField] private TextMeshProUGUI 刪除;

    // 語言畫面
    [SerializeField] private GameObject 語言選擇面板;
    /// <summary>
    /// Labels inside the language picker; each one shows a language name in the current language.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 選擇語言;
    [SerializeField] private TextMeshProUGUI 中;
    [SerializeField] private TextMeshProUGUI 英;
    [SerializeField] private TextMeshProUGUI 印;
    [SerializeField] private TextMeshProUGUI 簡;

    // 按鈕
    [SerializeField] private Button 中按鈕;
    /// <summary>
    /// Language buttons that 語言選擇按鈕 reorders and repositions whenever the language changes.
    /// </summary>
    [SerializeField] private Button 英按鈕;
    [SerializeField] private Button 印按鈕;
    [SerializeField] private Button 簡按鈕;
    /// <summary>
    /// Moved to the last sibling after header cells are spawned, so it is drawn after them and
    /// stays on top.
    /// </summary>
    [SerializeField] private Button 末項_按鈕;

    // 一般畫面
    [SerializeField] private GameObject 畫面一;
    /// <summary>
    /// Screen panels in flow order: 畫面一 asks whether there is a contract, 二 lists parties, 三 lists
    /// contracts, 四 shows the request header, 五 picks a category, 六 lists materials and spec rows,
    /// and 七 holds the stock count entry.
    /// </summary>
    [SerializeField] private GameObject 畫面四;
    [SerializeField] private GameObject 畫面二;
    [SerializeField] private GameObject 畫面三;
    [SerializeField] private GameObject 畫面五;
    [SerializeField] private GameObject 畫面六;
    [SerializeField] private GameObject 畫面七;
    [SerializeField] private GameObject 畫面驗證碼;
    /// <summary>
    /// 畫面彈出 is the general message popup whose text goes in 彈出s; 畫面彈出1 is the delete confirmation
    /// whose text goes in 彈出1s.
    /// </summary>
    [SerializeField] private GameObject 畫面彈出;
    [SerializeField] private GameObject 畫面彈出1;
    [SerializeField] private GameObject 有合約號返回;
    [SerializeField] private GameObject 購物按鈕;
    [SerializeField] private GameObject 申請按鈕;
    [SerializeField] private GameObject 備註寫入葉面;
    [SerializeField] private GameObject 回首頁按鈕;

    // 文字
    [SerializeField] private TextMeshProUGUI 彈出s;
    [SerializeField] private TextMeshProUGUI 彈出1s;
    [SerializeField] private TextMeshProUGUI 申請日期s;
    /// <summary>
    /// Dates, Nos, A方s and B方s are filled by splitting the contract name in OnClick and are sent
    /// with every line posted.
    /// </summary>
    [SerializeField] private TextMeshProUGUI Dates;
    [SerializeField] private TextMeshProUGUI Nos;
    [SerializeField] private TextMeshProUGUI A方s;
    [SerializeField] private TextMeshProUGUI B方s;
    /// <summary>
    /// Holds the claimed request number, which keys the detail list, the duplicate check, line
    /// posting and request deletion.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 請購單號s;
    /// <summary>
    /// Holds either the chosen contract name or the validated authorization code; it is sent as PA9
    /// with every posted line.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 合約號和驗證碼;
    [SerializeField] private TMP_InputField 驗證碼;
    [SerializeField] private TMP_InputField 備註ss;
    [SerializeField] private Button 備註導入;
    /// <summary>
    /// Option 0 is the blank entry that 倉名讀取 adds first, so a value of 0 means no warehouse is
    /// chosen, which 購物 rejects.
    /// </summary>
    [SerializeField] private TMP_Dropdown 倉名下拉;
    [SerializeField] private RawImage rowImage;
    [SerializeField] private TextMeshProUGUI 是否有合約號;
    [SerializeField] private TextMeshProUGUI 選擇甲方;
    [SerializeField] private TextMeshProUGUI 選擇合約;
    /// <summary>
    /// Filled by 物料狀況查詢; an empty 料號s means no spec row is selected, which 加11 and 規格表格 test for.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 料號s;
    [SerializeField] private TextMeshProUGUI 庫存量s;
    [SerializeField] private TextMeshProUGUI 最大庫存量s;
    [SerializeField] private TextMeshProUGUI 可盤損數s;
    /// <summary>
    /// Integer loss and gain counts as text; the buttons keep at most one of them above zero, and
    /// 規格表格 posts only when exactly one is positive.
    /// </summary>
    [SerializeField] private TMP_InputField 可盤損s;
    [SerializeField] private TMP_InputField 可盤盈s;
    /// <summary>
    /// Placeholder picture used wherever no cached image file exists.
    /// </summary>
    public Sprite 沒圖;

    // 其他
    private TextMeshProUGUI[] texts1;
    /// <summary>
    /// Like texts, each of these holds the text components of the latest row built by 物料清單, 物料規格
    /// and 明細表清單 respectively.
    /// </summary>
    private TextMeshProUGUI[] texts2;
    private TextMeshProUGUI[] texts3;
    /// <summary>
    /// Holds either the buttons of the most recent detail row or the four language buttons in
    /// display order, whichever was assigned last.
    /// </summary>
    private Button[] bts;
    /// <summary>
    /// Spawned objects per list: copy contract rows, copy1 category rows, copy2 material rows,
    /// copy3 spec header cells, copy4 spec rows, copy5 detail rows; each DeletetextCopy method
    /// destroys its objects and empties its list before the list is rebuilt.
    /// </summary>
    private List<GameObject> copy = new List<GameObject>();
    private List<GameObject> copy1 = new List<GameObject>();
    private List<GameObject> copy2 = new List<GameObject>();
    private List<GameObject> copy3 = new List<GameObject>();
    private List<GameObject> copy4 = new List<GameObject>();
    private List<GameObject> copy5 = new List<GameObject>();

    // 變數
    private string 合約號s;
    /// <summary>
    /// Set to true on the contract path and to false on the authorization-code path.
    /// </summary>
    private bool 有無合約號;
    /// <summary>
    /// Selection details of the chosen material: slots 0, 2 and 3 are filled by OnClick3 from the
    /// material row, and slot 1 is the spec table code from 物料規格讀取.
    /// </summary>
    private string[] strArray = new string[4];
    /// <summary>
    /// The two values 倉儲資料 returns for the chosen warehouse, sent as PA2 and PA3 with each line and
    /// cleared when the request is deleted.
    /// </summary>
    private string[] 倉儲 = new string[2];
    public CanvasScaler canvasScaler;

    // 出現方塊 收掉跳回首頁

    public float idleTime = 300f; // 五分鍾閒置時間
    private float timeSinceLastInteraction = 0f;             // 計時器，紀錄上次用戶操作的時間
    JSONNode jsonData;
    /// <summary>
    /// Update adds frame time to timer and restarts the update check each time it reaches interval,
    /// so the check runs about once a minute.
    /// </summary>
    float timer = 0f; // 計時器
    float interval = 60f; // 60秒
    /// <summary>
    /// Dots appended to the loading label; AnimateText cycles it through zero to three dots.
    /// </summary>
    private string loadingText = ""; // 用來存儲逐步變化的文字

    /// <summary>
    /// Loading overlay shown while list fetches run; each fetch hides it on completion or on a
    /// connection error.
    /// </summary>
    [SerializeField] private GameObject 讀取面板;
    [SerializeField] private TextMeshProUGUI 讀取;
    private int dotCount = 0;

    [SerializeField] private GameObject 網頁面板;

    /// <summary>
    /// Native web view showing the help guide over 網頁面板; it is created in 網頁 and shown, hidden or
    /// reloaded by the panel and language methods.
    /// </summary>
    private UniWebView webView;
    /// <summary>
    /// UI element whose anchored position and size give the canvas-space frame for the web view.
    /// </summary>
    public GameObject panel; // 假設您想要對應哪個 UI 元件
    /// <summary>
    /// scale converts the 1600x1000 canvas units to screen pixels, and xbar and ybar are the
    /// letterbox offsets; all three are set in Start before 網頁 uses them.
    /// </summary>
    private float scale;
    private float xbar;
    private float ybar;
    private RectTransform panelRectTransform;
    /// <summary>
    /// Header labels for one spec table, set by 規格庫抬頭讀取 and read by 明細表清單 right after it awaits
    /// that call for each row.
    /// </summary>
    private JSONNode js1;

    void Start()
    {
        // 開啟NFC
        Main.Global.qwe = true;
        // 鎖定螢幕為橫向方向
        Screen.autorotateToPortrait = false;
        // Portrait autorotation is turned off before forcing LandscapeLeft so the device cannot
        // rotate the screen back.
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        // Aspect ratio as floats; multiplying by 1f avoids integer division of width by height.
        float srhn = Screen.width * 1f;
        float srhn1 = Screen.height * 1f;
        float hh = srhn / srhn1;

        if (canvasScaler == null)
        {
            // 尋找當前腳本附加的物件上的 CanvasScaler 組件
            canvasScaler = GetComponent<CanvasScaler>();
        }
        // Wide screens match height and narrower ones match width; for example 2400x1080 gives
        // 2.22, so height is matched, while 1600x1200 gives 1.33, so width is matched.
        if (hh > 1.6)
        {
            canvasScaler.matchWidthOrHeight = 1f;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0f;
        }
        // Whichever axis is matched sets scale, and the other axis gets a centering bar; for
        // 2400x1080 with height matched, scale is 1.08 and xbar is (2400 − 1728) / 2 = 336.
        if (canvasScaler.matchWidthOrHeight == 0f)
        {
            scale = Screen.width / 1600f;
            xbar = 0f;
            ybar = (Screen.height - 1000f * scale) / 2f;
        }
        else
        {
            scale = Screen.height / 1000f;
            xbar = (Screen.width - 1600f * scale) / 2f;
            ybar = 0f;
        }

        // Must be read before 網頁 runs, because the web view frame is built from this
        // RectTransform.
        panelRectTransform = panel.GetComponent<RectTransform>();

        // 畫面
        畫面一.SetActive(true);
        畫面二.SetActive(false);
        畫面三.SetActive(false);
        // Cart and submit buttons stay hidden until OnClick or 無合約button shows them along with the
        // request header screen.
        購物按鈕.SetActive(false);
        申請按鈕.SetActive(false);

        // 系統語言
        系統語言轉換();
        // Runs after the labels are set, so the picker shows the current language last.
        語言選擇按鈕();
        // Checks for a system update right away; Update then repeats the check on each interval.
        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());
        // copy reset
        Main.Global.有無清單 = false;

        // Today's date is shown as yyyy/MM/dd on the request header.
        DateTime localDate = DateTime.Now;
        // 讀取現在時間
        申請日期s.text = localDate.ToString("yyyy/MM/dd");
        // 將讀取的時間進行運算
        DateTime oneMonthLater = DateTime.Today.AddDays(7);

        // Overlay stays up until 採購甲方讀取 finishes or one of the startup fetches hits a connection
        // error.
        讀取面板.SetActive(true);

        // Creates the help web view and begins the help view counter query.
        網頁(panelRectTransform, scale, xbar, ybar);

        // Loads warehouse names, then waits on the party list so both fill before the overlay
        // hides.
        StartCoroutine(倉名讀取());
    }
    IEnumerator AnimateText()
    {
        // The label's starting text is captured once, so only the dot suffix changes and dots
        // never pile up.
        string originalText = 讀取.text; // 保存原始文字

        while (true) // 無限循環
        {
            yield return new WaitForSeconds(0.5f); // 等待

            // Four-step cycle every 0.5 seconds: ".", "..", "...", then empty, so one full loop
            // takes two seconds.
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

            讀取.text = originalText + loadingText;
        }
    }
    void Update()
    {
        // 累計計時器的值
        timer += Time.deltaTime;

        // 檢查是否超過60秒
        if (timer >= interval)
        {
            // 執行您的程式碼
            StartCoroutine(判斷更新());

            // 重置計時器
            timer = 0f;
        }

        // The idle timeout applies only when quick login is off.
        if (Main.Global.快速登入 == false)
        {
            // Any key or mouse button press resets idle time; frames without one add their delta
            // time.
            if (Input.anyKeyDown)  // 檢查任何鍵是否被按下
            {
                timeSinceLastInteraction = 0f;  // 重置計時器
            }
            else
            {
                timeSinceLastInteraction += Time.deltaTime;  // 累加時間
            }

            // Once idle time passes idleTime, scene 1 is loaded.
            if (timeSinceLastInteraction > idleTime)
            {
                // 超過5分鐘沒有操作，執行您的代碼
                change_Secen(1);
            }
        }
    }
    #region 查詢
    IEnumerator 判斷更新()
    {
        // Asks the server for update status; an exact reply of 系統更新 sends the app back to scene 1.
        string comm = "更新";

        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}", comm);

        UnityWebRequest request = UnityWebRequest.Get(url);

        yield return request.SendWebRequest();

        // Only a connection error stops here; other failures still fall through, and their body is
        // compared with the update marker.
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        string a1 = request.downloadHandler.text.ToString();
        Debug.Log(a1);
        if(a1 == "系統更新")
        {
            change_Secen(1);
        }
    }
    // 合約清單
    IEnumerator 採購合約清單(string asd)
    {

        // Makes two requests in order: the contracts of party asd, then the ids of contracts that
        // already have warehouse materials; only after both return are rows built, so the toggles
        // can be set as each row is made.
        string comm = "合約清單倉儲用";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, asd);

        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode a = JSON.Parse(request1.downloadHandler.text);
        int sum = 0;
        Debug.Log(a);

        string comm1 = "合約倉儲物料";
        string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm1, se);

        UnityWebRequest request = UnityWebRequest.Get(url1);

        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode a1 = JSON.Parse(request.downloadHandler.text);
        Debug.Log(a1);

        // Each contract row sits 75 units below the previous one; column 0 is the id and the
        // label, and the second text comes from column 5 for Chinese or column 6 otherwise.
        for (int i = 0; i < a.Count; ++i)
        {
            GameObject buttonObj = Instantiate(buttonPrefab);
            buttonObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -sum);
            buttonObj.transform.SetParent(buttonParent, false);
            Button dd = buttonObj.GetComponentInChildren<Button>();
            Toggle tt = buttonObj.GetComponentInChildren<Toggle>();
            // The trimmed id is a new local each iteration, so each button's closure passes its
            // own row's id to OnClick.
            string idname = a[i][0].ToString();
            idname = idname.Trim('"');
            dd.onClick.AddListener(() => OnClick(idname));
            texts = buttonObj.GetComponentsInChildren<TextMeshProUGUI>();
            if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
            {
                texts[0].text = (string)a[i][0];
                texts[1].text = (string)a[i][5];
            }
            else
            {
                texts[0].text = (string)a[i][0];
                texts[1].text = (string)a[i][6];
            }
            // Scans every id in the second reply; the toggle turns on when any id equals this
            // row's id.
            for (int qq = 0; qq < a1.Count; ++qq)
            {
                string qwe = a[i][0].ToString().Trim('"');
                string asds = a1[qq].ToString().Trim('"');
                if(qwe == asds)
                {
                    tt.isOn = true;
                }
            }
            sum += 75;
            copy.Add(buttonObj);
        }
        // Holder height equals the total offset; for example four rows give 4 × 75 = 300.
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, sum);
        讀取面板.SetActive(false);
    }

    public void OnClick1(string asd)
    {
        讀取面板.SetActive(true);
        // The list holds the old contract rows, which are destroyed before the fetch refills it.
        if(copy != null)
        {
            DeletetextCopy();
        }
        // The fetch runs in the background while the panels switch at once, so 畫面三 appears before
        // its rows arrive.
        StartCoroutine(採購合約清單(asd));
        畫面一.SetActive(false);
        畫面二.SetActive(false);
        畫面三.SetActive(true);
        畫面四.SetActive(false);
    }
    IEnumerator 採購甲方讀取()
    {
        string comm = "採購甲方讀取";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(
            Main.Global.阿帕契路徑 + "comm={0}&se={1}",
            comm, se);

        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode a = JSON.Parse(request1.downloadHandler.text);
        for (int i = 0; i < a.Count; ++i)
        {

            GameObject buttonObj = Instantiate(buttonPrefab1);

            // Four-column grid 350 units wide and 150 tall; for example index 5 goes to column 1,
            // row 1, at (350, −150).
            float colSpacing = i % 4 * 350f;
            float rowSpacing = (i / 4) * -150;

            buttonObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(colSpacing, rowSpacing);


            buttonObj.transform.SetParent(buttonParent1, false);
            Button dd = buttonObj.GetComponentInChildren<Button>();
            // Each reply entry is a party name with quotes trimmed; it is both the label and the
            // argument for OnClick1.
            string idname = a[i].ToString();
            idname = idname.Trim('"');
            buttonObj.GetComponentInChildren<TextMeshProUGUI>().text = idname;
            dd.onClick.AddListener(() => OnClick1(idname));
        }
        讀取面板.SetActive(false);
    }
    IEnumerator 倉名讀取()
    {
        List<TMP_Dropdown.OptionData> options1 = new List<TMP_Dropdown.OptionData>();
        // Existing options are cleared so a repeated call does not duplicate warehouse names.
        倉名下拉.options.Clear(); // 先清除
        string comm = "倉名讀取";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(
            Main.Global.阿帕契路徑 + "comm={0}&se={1}",
            comm, se);

        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode a = JSON.Parse(request1.downloadHandler.text);
        // A blank first option comes before the names, so dropdown index 0 means no warehouse
        // chosen and names start at index 1.
        options1.Add(new TMP_Dropdown.OptionData(""));
        for (int i = 0; i < a.Count; ++i)
        {
            string idname = a[i].ToString();
            idname = idname.Trim('"');
            options1.Add(new TMP_Dropdown.OptionData( idname ));
        }
        倉名下拉.AddOptions(options1);

        // Party buttons load only after warehouse names succeed; a connection error above skips
        // them.
        yield return StartCoroutine(採購甲方讀取());
    }
    // copy reset
    public void DeletetextCopy()
    {
        // Destroy removes each spawned row from the scene, and Clear empties the list so the next
        // build starts from zero.
        foreach (GameObject copy in copy)
        {
            Destroy(copy);
        }
        copy.Clear();
    }
    public void DeletetextCopy1()
    {
        foreach (GameObject copy in copy1)
        {
            Destroy(copy);
        }
        copy1.Clear();
    }
    public void DeletetextCopy2()
    {
        foreach (GameObject copy in copy2)
        {
            Destroy(copy);
        }
        copy2.Clear();
    }
    public void DeletetextCopy5()
    {
        foreach (GameObject copy in copy5)
        {
            Destroy(copy);
        }
        copy5.Clear();
    }
    /// <summary>
    /// Destroys both the spec header cells and the spec rows, since the two are always rebuilt
    /// together for a new material.
    /// </summary>
    public void DeletetextCopy34()
    {
        foreach (GameObject copy in copy3)
        {
            Destroy(copy);
        }
        copy3.Clear();
        foreach (GameObject copy in copy4)
        {
            Destroy(copy);
        }
        copy4.Clear();
    }
    // 先讀倉名選項輸出派送明細
    public void 讀取倉儲()
    {
        // Fetches the two values for the warehouse currently chosen in the dropdown into 倉儲.
        StartCoroutine(倉儲資料());
    }
    IEnumerator 倉儲資料()
    {
        string comm = "倉儲資料";
        string se = Main.Global.預設伺服器路徑;
        // The chosen option's text is sent; with the blank option selected, PA22 is empty.
        string PA22 = 倉名下拉.options[倉名下拉.value].text;
        string url = string.Format(
            Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA22={2}",
            comm, se, PA22);

        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        JSONNode a = JSON.Parse(request1.downloadHandler.text);

        // The reply is read as an array, and its first two entries are stored for later line
        // posts.
        倉儲[0] = (string)a[0];
        倉儲[1] = (string)a[1];
    }
    public void OnClick(string name)
    {
        // The contract name is kept, shown in 合約號和驗證碼, and parsed into party and contract fields
        // below.
        合約號s = name;
        畫面一.SetActive(false);
        畫面二.SetActive(false);
        畫面三.SetActive(false);
        畫面四.SetActive(true);
        有合約號返回.SetActive(false);
        購物按鈕.SetActive(true);
        申請按鈕.SetActive(true);
        合約號和驗證碼.text = name;

        // Splits on spaces, then on hyphens, and keeps the two parts around each token's first
        // hyphen; for a name "P-Q R-S", sss is [P, Q, R, S], giving B方 P, A方 Q, Date R, No S. The
        // name needs at least two space-separated tokens, each with a hyphen.
        string[] str = name.Split(' ');
        string[] sss = new string[str.Length * 2];

        for (int i = 0; i < str.Length; ++i)
        {
            string[] s = str[i].Split('-');
            sss[i * 2] = s[0];
            sss[i * 2 + 1] = s[1];
        }
        B方s.text = sss[0];
        A方s.text = sss[1];
        Dates.text = sss[2];
        Nos.text = sss[3];
        if(copy5 != null)
        {
            // Leftover detail rows from an earlier request are removed before a new request number
            // is claimed.
            DeletetextCopy5();
        }
        // Claims today's first free request number and registers it on the server.
        StartCoroutine(流水號查詢());
    }
    public void 無合約button()
    {
        有無合約號 = false;
        畫面一.SetActive(false);
        畫面二.SetActive(false);
        畫面三.SetActive(false);
        畫面四.SetActive(true);
        購物按鈕.SetActive(true);
        申請按鈕.SetActive(true);
        // The authorization-code panel opens over the request header; a request number is claimed
        // only after 驗證碼查詢 accepts the code.
        畫面驗證碼.SetActive(true);
    }
    public void 有合約button()
    {
        有無合約號 = true;
        畫面一.SetActive(false);
        畫面二.SetActive(true);
        畫面三.SetActive(false);
        畫面四.SetActive(false);
        畫面驗證碼.SetActive(false);
    }
    public void 上一頁()
    {
        // 畫面二跳回畫面一
        if (畫面二.activeSelf == true)
        {
            畫面一.SetActive(true);
            畫面二.SetActive(false);
            畫面三.SetActive(false);
            畫面四.SetActive(false);
        }
        // 畫面三跳回二+摧毀本身
        if (畫面三.activeSelf == true)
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
        // 畫面五跳回四+摧毀本身
        if (畫面五.activeSelf == true)
        {
            畫面一.SetActive(false);
            畫面二.SetActive(false);
            畫面三.SetActive(false);
            購物按鈕.SetActive(true);
            申請按鈕.SetActive(true);
            有合約號返回.SetActive(false);
            畫面四.SetActive(true);
            回首頁按鈕.SetActive(true);
            畫面五.SetActive(false);
            畫面六.SetActive(false);
            if(copy5 != null)
            {
                DeletetextCopy5();
            }
            StartCoroutine(明細表清單());
        }
        // 畫面六 回 5
        if (畫面六.activeSelf == true)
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
        // Leaving the stock entry screen clears the stock figures, resets both counts to 0, blanks
        // the picture and destroys the spec header and rows.
        if (畫面七.activeSelf == true)
        {
            料號s.text = "";
            最大庫存量s.text = "";
            庫存量s.text = "";
            可盤損數s.text = "";
            可盤損s.text = "0";
            可盤盈s.text = "0";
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
    public void 購物()
    {
        // Acts only from the request header screen; it continues to categories only when a
        // warehouse other than the blank option is chosen.
        if (畫面四.activeSelf == true)
        {
            if (倉名下拉.value == 0) // 沒選擇倉名，彈出提醒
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
                // 畫面四按鈕消失
                購物按鈕.SetActive(false);
                申請按鈕.SetActive(false);
                畫面四.SetActive(false);
                // 有無合約按鈕出現
                有合約號返回.SetActive(true);
                回首頁按鈕.SetActive(false);
            }
        }
    }
    #endregion
    #region 關閉
    // 畫面驗證字串關閉，且返回上一頁
    public void 關閉畫面驗證碼()
    {
        畫面一.SetActive(true);
        畫面二.SetActive(false);
        畫面三.SetActive(false);
        畫面四.SetActive(false);
        畫面驗證碼.SetActive(false);
    }
    // 彈出面板關閉
    public void 關閉彈出視窗()
    {
        // Text is cleared along with hiding, so the next popup starts empty.
        畫面彈出.SetActive(false);
        彈出s.text = "";
    }
    #endregion
    #region 驗證

    public void 驗證授權碼()
    {
        // Reads the code typed by the user and starts server validation.
        string asd = 驗證碼.text;
        StartCoroutine(驗證碼查詢(asd));
    }
    IEnumerator 驗證碼查詢(string qwe)
    {
        Debug.Log(qwe);
        string comm = "授權碼驗證";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(
            Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA9={2}",
            comm, se, qwe);

        UnityWebRequest request = UnityWebRequest.Get(url);

        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        string a1 = request.downloadHandler.text;
        Debug.Log(a1);
        // An exact reply of 有 accepts the code: it becomes the request's PA9 value and
        // authorization proceeds; any other reply clears the field and returns to the first
        // screen.
        if (a1 == "有")
        {
            畫面驗證碼.SetActive(false);

            合約號和驗證碼.text = qwe;
            StartCoroutine(授權使用());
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
    IEnumerator 授權使用()
    {
        string PA = 合約號和驗證碼.text;
        string se = Main.Global.預設伺服器路徑;
        string comm = "授權使用";
        string url = string.Format(
            Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}",
            comm, se, PA);
        Debug.Log(url);
        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        // A failed call is only logged; the request number is still claimed afterward.
        if (request1.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(request1.error);
        }
        StartCoroutine(流水號查詢());
    }
    // 查詢有無當日流水號，若無則新增
    IEnumerator 流水號查詢()
    {
        // Tries WH-yyyyMMdd-001 through -999 in order; a reply of 有 means the number is taken, and
        // the first other reply stops the loop. For example, if -001 and -002 are taken, -003 is
        // claimed. If all 999 are taken, the loop ends with -999, which is then used.
        string dateString = DateTime.Now.ToString("yyyyMMdd");
        string aasd = "";
        for (int i = 1; i <= 999; i++)
        {
            // Pads to three digits: 7 gives -007, 42 gives -042, and 123 gives -123.
            if (i < 10) // 小於10，要在前面補上00
            {
                aasd = "WH-" + dateString + "-00" + i;
            }
            else if (i >= 10 && i < 100) // 小於100，要在前面補上0
            {
                aasd = "WH-" + dateString + "-0" + i;
            }
            else if (i > 99)
            {
                aasd = "WH-" + dateString + "-" + i;
            }
            string comm = "執行單號驗證";
            string se = Main.Global.預設伺服器路徑;
            string url = string.Format(
                   Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}",
                   comm, se, aasd);

            UnityWebRequest request = UnityWebRequest.Get(url);

            yield return request.SendWebRequest();

            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                // A connection error ends the search without claiming any number.
                yield break;
            }
            string htm = request.downloadHandler.text;
            if (htm != "有")
            {
                break;
            }
        }
        // The candidate is sent to the server as a new request and is shown at once, before the
        // server replies.
        StartCoroutine(新增請購單(aasd));
        請購單號s.text = aasd;
    }
    IEnumerator 新增請購單(string asd)
    {
        string comm = "倉儲明細執行單號新增";
        string PA = asd;
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(
            Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}",
            comm, se, PA);
        UnityWebRequest request = UnityWebRequest.Get(url);

        yield return request.SendWebRequest();

        // The success popup appears only for a Success result; any other result is logged without
        // a message.
        if (request.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(request.error);
        }
        else
        {
            畫面彈出.SetActive(true);
            if (Main.Global.系統語言 == "繁體中文")
            {
                彈出s.text = "單號 " + asd + " 新增成功";
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                彈出s.text = "单号 " + asd + " 新增成功";
            }
            else if (Main.Global.系統語言 == "English")
            {
                彈出s.text = "Document Number " + asd + " added successfully";
            }
            else
            {
                彈出s.text = "Nomor Dokumen " + asd + " berhasil ditambahkan";
            }
        }
    }
    #endregion 
    #region  系統更新
    public void exit_click()
    {
        // Loads scene index 3; change_Secen loads a scene by build index.
        change_Secen(3);
    }
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }
    #endregion
    /// <summary>
    /// Each category button clears the old category rows, loads its fixed group name, and moves
    /// from 畫面五 to 畫面六; the nine methods below do the same with their own names.
    /// </summary>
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

    // 物料群組
    IEnumerator 物料群組(string pa)
    {
        // Simplified Chinese is sent as 繁體中文, so the server returns Traditional Chinese text for
        // it; other languages are sent as they are.
        讀取面板.SetActive(true);
        string comm = "物料群組";
        string se = Main.Global.預設伺服器路徑;
        string qq = "";
        if (Main.Global.系統語言 == "簡體中文")
        {
            qq = "繁體中文";
        }
        else
        {
            qq = Main.Global.系統語言;
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA10={2}&PA11={3}", comm, se, pa, qq);

        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode a = JSON.Parse(request1.downloadHandler.text);
        int sum = 0;
        for (int i = 0; i < a.Count; ++i)
        {
            // Each category row is placed 350 units below the previous one; column 1 is the label,
            // column 2 is a base64 picture, and column 0 is the id passed to OnClick2.
            GameObject buttonObj = Instantiate(buttonPrefab2);
            buttonObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -sum);
            buttonObj.transform.SetParent(buttonParent2, false);
            string qw = a[i][1].ToString();
            qw = qw.Trim('"');
            buttonObj.GetComponentInChildren<TextMeshProUGUI>().text = qw;
            string a1 = a[i][2];
            byte[] bytes = Convert.FromBase64String(a1);
            // The 2x2 size is only a start; LoadImage resizes the texture to the decoded picture.
            Texture2D bb = new Texture2D(2, 2);
            bb.LoadImage(bytes);
            Button dd = buttonObj.GetComponentInChildren<Button>();
            string idname1 = a[i][0].ToString();
            idname1 = idname1.Trim('"');
            dd.onClick.AddListener(() => OnClick2(idname1));
            buttonObj.GetComponentInChildren<RawImage>().texture = bb;
            sum += 350;
            copy1.Add(buttonObj);
        }
        buttonceneter2.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter2.GetComponent<RectTransform>().sizeDelta.x, sum);
        讀取面板.SetActive(false);
    }
    public void OnClick2(string asd)
    {
        // The old material rows are destroyed before the new category's rows are fetched.
        if (copy2 != null)
        {
            DeletetextCopy2();
        }
        StartCoroutine(物料清單(asd));
    }
    // 物料清單
    IEnumerator 物料清單(string pa)
    {
        讀取面板.SetActive(true);
        string comm = "物料清單";
        string se = Main.Global.預設伺服器路徑;
        string qq = "";
        if (Main.Global.系統語言 == "簡體中文")
        {
            qq = "繁體中文";
        }
        else
        {
            qq = Main.Global.系統語言;
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA12={2}&PA13={3}", comm, se, pa, qq);


        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode a = JSON.Parse(request1.downloadHandler.text);
        // Starts at 2, so the first material row sits 2 units below the top and each next row 150
        // further.
        int sum = 2;
        for (int i = 0; i < a.Count; ++i)
        {
            GameObject buttonObj = Instantiate(buttonPrefab3);
            buttonObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -sum);
            buttonObj.transform.SetParent(buttonParent3, false);
            texts1 = buttonObj.GetComponentsInChildren<TextMeshProUGUI>();

            // The first column is a 1-based row number.
            texts1[0].text = (i + 1).ToString();

            string qq1 = a[i][2].ToString();
            qq1 = qq1.Trim('"');
            texts1[1].text = qq1;

            string qq2 = a[i][3].ToString();
            qq2 = qq2.Trim('"');
            texts1[2].text = qq2;
            string qq3 = a[i][4].ToString().Trim('"');
            string qq4 = a[i][5].ToString().Trim('"');
            // Pictures are read from a local cache named after columns 4 and 5, which 物料圖檔讀取
            // writes; a missing file shows the placeholder.
            string imagePath = Application.persistentDataPath + "/image/" + qq3 + "_" + qq4 + ".jpg";
            if (File.Exists(imagePath))
            {

                byte[] img = File.ReadAllBytes(imagePath);
                Texture2D qqq = new Texture2D(2, 2);
                qqq.LoadImage(img);
                buttonObj.GetComponentInChildren<RawImage>().texture = qqq;
            }
            else
            {
                buttonObj.GetComponentInChildren<RawImage>().texture = 沒圖.texture;
            }
            Button dd = buttonObj.GetComponentInChildren<Button>();
            string idname1 = a[i][1].ToString();
            idname1 = idname1.Trim('"');
            string idname = a[i][0].ToString();
            idname = idname.Trim('"');

            // Passes column 1, column 0 and the displayed name; OnClick3 stores them in strArray
            // and uses column 1 as the spec lookup key.
            dd.onClick.AddListener(() => OnClick3(idname1, idname, qq1));
            sum += 150;
            copy2.Add(buttonObj);
        }
        buttonceneter3.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter3.GetComponent<RectTransform>().sizeDelta.x, sum);
        讀取面板.SetActive(false);
    }
    public void OnClick3(string asd, string asd1, string asd2)
    {
        strArray[3] = asd;
        strArray[2] = asd1;
        strArray[0] = asd2;
        畫面六.SetActive(false);
        畫面七.SetActive(true);
        // The panel switches at once; the spec header, rows and picture fill in as their fetches
        // return.
        StartCoroutine(物料規格讀取(asd));
    }
    IEnumerator 物料規格讀取(string pa)
    {
        讀取面板.SetActive(true);
        string comm = "物料規格讀取";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA14={2}", comm, se, pa);

        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode a = JSON.Parse(request1.downloadHandler.text);

        // The reply gives the header key (index 4), two keys for rows and picture (indexes 2 and
        // 1), and the spec table code (index 3), which sets the column count.
        string qq = a[4].ToString();
        qq = qq.Trim('"');
        string qq1 = a[2].ToString();
        qq1 = qq1.Trim('"');
        string qq2 = a[1].ToString();
        qq2 = qq2.Trim('"');
        string qq3 = a[3].ToString();
        qq3 = qq3.Trim('"');
        strArray[1] = qq3;

        // Header and picture fetches run side by side; spec rows start only after the header,
        // because they need the column count.
        StartCoroutine(物料規格抬頭讀取(qq, qq3, qq1, qq2));
        StartCoroutine(物料圖檔讀取(qq1, qq2));
    }
    IEnumerator 物料規格抬頭讀取(string pa, string str3, string str1, string str2)
    {
        string comm = "物料規格抬頭讀取";
        string se = Main.Global.預設伺服器路徑;
        string qq = "";
        if (Main.Global.系統語言 == "簡體中文")
        {
            qq = "繁體中文";
        }
        else
        {
            qq = Main.Global.系統語言;
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA15={2}&PA16={3}", comm, se, pa, qq);
        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode a = JSON.Parse(request1.downloadHandler.text);

        float count = 0F;
        float qq3 = 2.0f;
        // Table codes SQLB03 to SQLB08 give 3 to 8 columns; any other code leaves count at 0, so
        // no header cells are made and spec rows show only their row number.
        if (str3 == "SQLB03")
        {
            count = 3.0f;
        }
        else if (str3 == "SQLB04")
        {
            count = 4.0f;
        }
        else if (str3 == "SQLB05")
        {
            count = 5.0f;
        }
        else if (str3 == "SQLB06")
        {
            count = 6.0f;
        }
        else if (str3 == "SQLB07")
        {
            count = 7.0f;
        }
        else if (str3 == "SQLB08")
        {
            count = 8.0f;
        }
        // Splits 1404 units among the columns with 2-unit gaps; for count 4, width is (1404 − 12)
        // / 4 = 348, and the cells sit at x 98, 448, 798 and 1148.
        float qq4 = (1404 - (count + 2) * qq3) / count;

        for (int i = 0; i < count; ++i)
        {
            GameObject buttonObj = Instantiate(imagePrefab, paneltransform);
            RectTransform rt = buttonObj.GetComponent<RectTransform>();
            rt.sizeDelta = new Vector2(qq4, 73);
            rt.anchoredPosition = new Vector2(98 + i * (qq4 + qq3), -2);
            // Header labels come from reply indexes 1 through count; index 0 is not shown.
            rt.GetComponentInChildren<TextMeshProUGUI>().text = a[i + 1];
            copy3.Add(buttonObj);
        }
        末項_按鈕.transform.SetAsLastSibling();
        StartCoroutine(物料規格(str1, str2, count));
    }
    IEnumerator 物料規格(string pa, string pa1, float count)
    {
        string comm = "物料規格";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA17={2}&PA18={3}", comm, se, pa, pa1);
        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode a = JSON.Parse(request1.downloadHandler.text);
        Debug.Log(a);
        int sum = 0;
        for (int i = 0; i < a.Count; ++i)
        {
            GameObject buttonObj = Instantiate(buttonPrefab4);
            buttonObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -sum);
            buttonObj.transform.SetParent(buttonParent4, false);
            Button dd = buttonObj.GetComponentInChildren<Button>();
            texts2 = buttonObj.GetComponentsInChildren<TextMeshProUGUI>();

            texts2[0].text = (i + 1).ToString();

            // Spec values come from reply columns 4 onward; with 3 columns, a row shows columns 4,
            // 5 and 6.
            for (int qq = 0; qq < count; ++qq)
            {
                texts2[qq + 1].text = a[i][qq + 4];
            }
            // The index is copied per iteration so each row's click reads its own column 15, which
            // keys the stock query.
            int index = i;
            dd.onClick.AddListener(() =>
            {
                string qqq = a[index][15].ToString().Trim('"');
                StartCoroutine(物料狀況查詢(qqq));
            });
            sum += 75;
            copy4.Add(buttonObj);
        }
        buttonceneter4.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter4.GetComponent<RectTransform>().sizeDelta.x, sum);
        讀取面板.SetActive(false);
    }
    IEnumerator 物料狀況查詢(string pa)
    {
        Debug.Log(pa);
        string comm = "物料狀況查詢";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA19={2}", comm, se, pa);
        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request1.error);
            yield break;
        }

        JSONNode a = JSON.Parse(request1.downloadHandler.text);
        Debug.Log(a);
        double qq = 0;
        double qq1 = 0;
        // Reply: index 0 part number, 1 maximum stock, 2 and 3 two quantities whose difference is
        // current stock; an empty or null value counts as 0.
        料號s.text = a[0].ToString().Trim('"');
        double qq3 = double.Parse((string)a[1]);
        最大庫存量s.text = qq3.ToString("N0");
        if(a[2] == null || a[2].Value == "")
        {
            qq = 0;
        }
        else
        {
            qq = double.Parse((string)a[2]);
        }
        if(a[3] == null || a[3].Value == "")
        {
            qq1 = 0;
        }
        else
        {
            qq1 = double.Parse((string)a[3]);
        }
        // Stock is the first quantity minus the second; for example 1500 − 300 shows as 1,200 with
        // N0's thousands separator, which also rounds fractions.
        double qq2 = qq - qq1;
        庫存量s.text = qq2.ToString("N0");
        // The loss limit equals current stock, and both counts restart at 0 for the newly chosen
        // item.
        可盤損數s.text = qq2.ToString("N0");
        可盤損s.text = "0";
        可盤盈s.text = "0";
    }

    public void 加11()
    {
        // Checks a typed loss count against the limit; NumberStyles.Number lets the formatted
        // limit such as 1,200 parse back to 1200.
        if (料號s.text.ToString() != "")
        {
            int qq = int.Parse(可盤損s.text.ToString());
            int qq1 = int.Parse(可盤損數s.text.ToString(), System.Globalization.NumberStyles.Number);
            // A count above the limit shows the no-stock message and resets to 0; otherwise the
            // count is rewritten in plain form and gain is zeroed so only one count is set.
            if (qq > qq1)
            {
                畫面彈出.SetActive(true);
                if (Main.Global.系統語言 == "繁體中文")
                {
                    彈出s.text = "沒有庫存無法盤損";
                }
                else if (Main.Global.系統語言 == "簡體中文")
                {
                    彈出s.text = "没有库存无法盘损";
                }
                else if (Main.Global.系統語言 == "English")
                {
                    彈出s.text = "WHSE has no inventory and cannot count the losses.";
                }
                else
                {
                    彈出s.text = "Gudang tidak memiliki persediaan dan tidak dapat menghitung kerugiannya";
                }
                可盤損s.text = "0";
            }
            else
            {
                可盤損s.text = qq.ToString();
                可盤盈s.text = "0";
            }
        }
    }
    public void 加1()
    {
        int qq = int.Parse(可盤損s.text.ToString());
        int qq1 = int.Parse(可盤損數s.text.ToString(), System.Globalization.NumberStyles.Number);
        // Adds one unless the count already meets the limit; with a limit of 3 and a count of 3,
        // the popup shows and the count stays 3.
        if (qq >= qq1)
        {
            畫面彈出.SetActive(true);
            if (Main.Global.系統語言 == "繁體中文")
            {
                彈出s.text = "沒有庫存無法盤損";
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                彈出s.text = "没有库存无法盘损";
            }
            else if (Main.Global.系統語言 == "English")
            {
                彈出s.text = "WHSE has no inventory and cannot count the losses.";
            }
            else
            {
                彈出s.text = "Gudang tidak memiliki persediaan dan tidak dapat menghitung kerugiannya";
            }
        }
        else
        {
            qq++;
            // Raising the loss zeroes the gain, keeping the two counts exclusive.
            可盤盈s.text = "0";
        }

        可盤損s.text = qq.ToString();
    }

    public void 加2()
    {
        // Gain has no upper bound; raising it zeroes the loss.
        int qq = int.Parse(可盤盈s.text.ToString());
        qq++;
        可盤損s.text = "0";
        可盤盈s.text = qq.ToString();
    }

    public void 減1()
    {
        int qq = int.Parse(可盤損s.text.ToString());
        // Counts never go below 0; decreasing at 0 leaves 0.
        if (qq > 0)
        {
            qq--;
        }
        可盤損s.text = qq.ToString();
    }
    public void 減2()
    {
        int qq = int.Parse(可盤盈s.text.ToString());
        if (qq > 0)
        {
            qq--;
        }
        可盤盈s.text = qq.ToString();
    }
    public void 規格表格()
    {
        // Posting requires a selected spec row, shown by a nonempty 料號s.
        if (料號s.text.ToString() == "")
        {
            畫面彈出.SetActive(true);
            if (Main.Global.系統語言 == "繁體中文")
            {
                彈出s.text = "未選擇料號!!";
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                彈出s.text = "未选择料号!!";
            }
            else if (Main.Global.系統語言 == "English")
            {
                彈出s.text = "No item selected!!";
            }
            else
            {
                彈出s.text = "Tidak ada item yang dipilih!!";
            }
        }
        else
        {
            StartCoroutine(倉儲明細表確認單據是否申請());
        }
    }
    IEnumerator 倉儲明細表確認單據是否申請()
    {
        // Makes two calls in order: whether this request already has this part (reply n means no),
        // then the last line id in the table (reply n means there are none yet).
        string comm = "倉儲明細表確認單據是否申請";
        string PA = 請購單號s.text;
        string PA1 = 料號s.text;
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(
                    Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}",
                    comm, se, PA, PA1);
        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request1.error);
            yield break;
        }

        string html1 = request1.downloadHandler.text;
        string comm1 = "倉儲明細表最後一筆資料";
        string url1 = string.Format(
                    Main.Global.阿帕契路徑 + "comm={0}&se={1}",
                    comm1, se);
        UnityWebRequest request = UnityWebRequest.Get(url1);

        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request.error);
            yield break;
        }

        string html = request.downloadHandler.text;
        // Any reply other than n means the part is already on this request, so a duplicate warning
        // is shown instead of posting.
        if (html1 != "n")
        {
            畫面彈出.SetActive(true);
            if (Main.Global.系統語言 == "繁體中文")
            {
                彈出s.text = "資料重複，如需修改，請刪除舊資料後重新新增";
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                彈出s.text = "资料重复，如需修改，请删除旧资料后重新新增";
            }
            else if (Main.Global.系統語言 == "English")
            {
                彈出s.text = "The data is duplicated. If you need to modify it, please delete the old data and add it again";
            }
            else
            {
                彈出s.text = "Data tersebut digandakan. Jika Anda perlu memodifikasinya, harap hapus data lama dan tambahkan lagi";
            }
        }
        else
        {
            string qqq = "";
            int gg = 0;
            // The next line id is the last id's number after its first two characters plus one,
            // padded to nine digits; for example WH000000041 becomes WH000000042, and no prior
            // line gives WH000000001.
            if (html == "n")
            {
                qqq = "WH000000001";
            }
            else
            {
                gg = int.Parse(html.Substring(2));
                gg++;
                if (gg < 10)
                {
                    qqq = "WH00000000" + gg;
                }
                else if (gg > 9 && gg < 100)
                {
                    qqq = "WH0000000" + gg;
                }
                else if (gg > 99 && gg < 1000)
                {
                    qqq = "WH000000" + gg;
                }
                else if (gg > 999 && gg < 10000)
                {
                    qqq = "WH00000" + gg;
                }
                else if (gg > 9999 && gg < 100000)
                {
                    qqq = "WH0000" + gg;
                }
                else if (gg > 99999 && gg < 1000000)
                {
                    qqq = "WH000" + gg;
                }
                else if (gg > 999999 && gg < 10000000)
                {
                    qqq = "WH00" + gg;
                }
                else if (gg > 9999999 && gg < 100000000)
                {
                    qqq = "WH0" + gg;
                }
                else if (gg > 99999999)
                {
                    qqq = "WH" + gg;
                }
            }

            int 盤損 = int.Parse(可盤損s.text.ToString());
            int 盤盈 = int.Parse(可盤盈s.text.ToString());
            Debug.Log(盤損);
            Debug.Log(盤盈);
            // Posts an outbound loss when only loss is positive, or an inbound gain when only gain
            // is positive; if both are 0 nothing is sent.
            if (盤盈 == 0 && 盤損 > 0)
            {
                StartCoroutine(倉儲明細表盤損出庫新增(qqq));
            }
            else if (盤盈 > 0 && 盤損 == 0)
            {
                StartCoroutine(倉儲明細表盤盈入庫新增(qqq));
            }
        }
    }
    IEnumerator 物料圖檔讀取(string pa, string pa1)
    {
        string comm = "物料圖檔讀取";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA17={2}&PA18={3}", comm, se, pa, pa1);
        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request1.error);
            yield break;
        }

        JSONNode a = JSON.Parse(request1.downloadHandler.text);

        // Reply indexes 0 and 1 name the cached file and index 2 carries the base64 picture used
        // when no file exists.
        string qq = a[0].ToString().Trim('"');
        string qq1 = a[1].ToString().Trim('"');

        string imagePath = Application.persistentDataPath + "/image/" + qq + "_" + qq1 + ".jpg";
        string directoryPath = Application.persistentDataPath + "/image/";
        if (File.Exists(imagePath))
        {
            byte[] bytes1 = File.ReadAllBytes(imagePath);
            Texture2D tex1 = new Texture2D(2, 2);
            tex1.LoadImage(bytes1);
            rowImage.texture = tex1;
        }
        else
        {
            // On a cache miss the placeholder is shown, every cached file whose name starts with
            // the first key is deleted, and the new picture is written; the written file is used
            // on later loads.
            rowImage.texture = 沒圖.texture;
            string a1 = a[2];
            byte[] bytes = Convert.FromBase64String(a1);
            // CreateDirectory does nothing when the folder exists, so it is safe to call before
            // listing files.
            Directory.CreateDirectory(directoryPath);
            string[] files = Directory.GetFiles(directoryPath, qq + "*");
            if (files.Length != 0)
            {
                foreach (string fi in files)
                {
                    File.Delete(fi);
                }
            }
            File.WriteAllBytes(imagePath, bytes);
        }

    }
    IEnumerator 倉儲明細表盤損出庫新增(string b)
    {
        string comm = "倉儲明細表盤損出庫新增";
        string se = Main.Global.預設伺服器路徑;
        // Sends the line id, request number, warehouse values, part number, loss count, user,
        // today's date and the contract fields; A方 goes both as PA8 and as PA11.
        string PA = b;
        string PA1 = 請購單號s.text;
        string PA2 = 倉儲[0];
        string PA3 = 倉儲[1];
        string PA4 = 料號s.text;
        string PA5 = 可盤損s.text;
        string PA6 = Main.Global.人員;
        string PA7 = DateTime.Now.ToString("yyyy/MM/dd");
        string PA8 = A方s.text;
        string PA9 = 合約號和驗證碼.text;
        string PA10 = B方s.text;
        string PA11 = A方s.text;
        string PA12 = Dates.text;
        string PA13 = Nos.text;
        string url = string.Format(
        Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}&PA2={4}&PA3={5}&PA4={6}&PA5={7}&PA6={8}&PA7={9}&PA8={10}&PA9={11}&PA10={12}&PA11={13}&PA12={14}&PA13={15}",
        comm, se, PA, PA1, PA2, PA3, PA4, PA5, PA6, PA7, PA8, PA9, PA10, PA11, PA12, PA13);
        UnityWebRequest request2 = UnityWebRequest.Get(url);

        yield return request2.SendWebRequest();

        if (request2.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        // Unless the connection fails, the entry screen is reset the same way 上一頁 resets it, and
        // the user returns to the material list to add another line.
        if (copy3 != null)
        {
            DeletetextCopy34();
        }
        料號s.text = "";
        最大庫存量s.text = "";
        庫存量s.text = "";
        可盤損數s.text = "";
        可盤損s.text = "0";
        可盤盈s.text = "0";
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
    IEnumerator 倉儲明細表盤盈入庫新增(string b)
    {
        string comm = "倉儲明細表盤盈入庫新增";
        string se = Main.Global.預設伺服器路徑;
        string PA = b;
        string PA1 = 請購單號s.text;
        string PA2 = 倉儲[0];
        string PA3 = 倉儲[1];
        string PA4 = 料號s.text;
        // Same parameters as the loss post, but PA5 carries the gain count.
        string PA5 = 可盤盈s.text;
        string PA6 = Main.Global.人員;
        string PA7 = DateTime.Now.ToString("yyyy/MM/dd");
        string PA8 = A方s.text;
        string PA9 = 合約號和驗證碼.text;
        string PA10 = B方s.text;
        string PA11 = A方s.text;
        string PA12 = Dates.text;
        string PA13 = Nos.text;
        string url = string.Format(
        Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}&PA2={4}&PA3={5}&PA4={6}&PA5={7}&PA6={8}&PA7={9}&PA8={10}&PA9={11}&PA10={12}&PA11={13}&PA12={14}&PA13={15}",
        comm, se, PA, PA1, PA2, PA3, PA4, PA5, PA6, PA7, PA8, PA9, PA10, PA11, PA12, PA13);
        UnityWebRequest request2 = UnityWebRequest.Get(url);

        yield return request2.SendWebRequest();

        if (request2.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        if (copy3 != null)
        {
            DeletetextCopy34();
        }
        料號s.text = "";
        最大庫存量s.text = "";
        庫存量s.text = "";
        可盤損數s.text = "";
        可盤損s.text = "0";
        可盤盈s.text = "0";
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
    IEnumerator 明細表清單()
    {
        讀取面板.SetActive(true);
        string comm = "盤盈盤損申請明細";
        string se = Main.Global.預設伺服器路徑;
        string PA = 請購單號s.text;
        string qq = "";
        if (Main.Global.系統語言 == "簡體中文")
        {
            // Simplified Chinese is sent as 繁體中文, as in the other list queries.
            qq = "繁體中文";
        }
        else
        {
            qq = Main.Global.系統語言;
        }
        string url = string.Format(
           Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}",
           comm, se, PA, qq);

        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode a = JSON.Parse(request1.downloadHandler.text);
        int sum = 0;
        for (int i = 0; i < a.Count; ++i)
        {
            GameObject buttonObj = Instantiate(textPrefab);
            buttonObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -sum);
            buttonObj.transform.SetParent(textParent, false);
            texts3 = buttonObj.GetComponentsInChildren<TextMeshProUGUI>();
            bts = buttonObj.GetComponentsInChildren<Button>();
            // Column 1 goes in the first text and column 4 in the fifth; the spec summary,
            // quantities and picture fill the others below.
            texts3[0].text = (a[i][1].ToString().Trim('"'));
            texts3[4].text = (a[i][4].ToString().Trim('"'));
            string dd = a[i][9].ToString().Trim('"');
            // Waits for this row's header labels, so js1 matches column 9's spec table before the
            // summary is built; rows load one after another.
            yield return StartCoroutine(規格庫抬頭讀取(dd));

            string asd = "";

            // Builds label=value pairs from columns 10–17 using headers js1[1]–js1[8], joined by 、
            // and skipping empty values; for example, values only in columns 10 and 12 give
            // "h1=A、h3=B".
            if (a[i][10].ToString().Trim('"') != "")
            {
                asd = js1[1].ToString().Trim('"') + "=" + a[i][10].ToString().Trim('"');
            }
            if (a[i][11].ToString().Trim('"') != "")
            {
                asd = asd + "、" + js1[2].ToString().Trim('"') + "=" + a[i][11].ToString().Trim('"');
            }
            if (a[i][12].ToString().Trim('"') != "")
            {
                asd = asd + "、" + js1[3].ToString().Trim('"') + "=" + a[i][12].ToString().Trim('"');
            }
            if (a[i][13].ToString().Trim('"') != "")
            {
                asd = asd + "、" + js1[4].ToString().Trim('"') + "=" + a[i][13].ToString().Trim('"');
            }
            if (a[i][14].ToString().Trim('"') != "")
            {
                asd = asd + "、" + js1[5].ToString().Trim('"') + "=" + a[i][14].ToString().Trim('"');
            }
            if (a[i][15].ToString().Trim('"') != "")
            {
                asd = asd + "、" + js1[6].ToString().Trim('"') + "=" + a[i][15].ToString().Trim('"');
            }
            if (a[i][16].ToString().Trim('"') != "")
            {
                asd = asd + "、" + js1[7].ToString().Trim('"') + "=" + a[i][16].ToString().Trim('"');
            }
            if (a[i][17].ToString().Trim('"') != "")
            {
                asd = asd + "、" + js1[8].ToString().Trim('"') + "=" + a[i][17].ToString().Trim('"');
            }
            texts3[1].text = asd;
            // Summaries over 30 characters drop to font size 14 to fit the cell.
            if (asd.Length > 30)
            {
                texts3[1].fontSize = 14;
            }
            // Columns 2 and 3 are numeric strings shown with N0 formatting.
            double qqq = double.Parse((string)a[i][2]);
            texts3[2].text = qqq.ToString("N0");
            double qqq1 = double.Parse((string)a[i][3]);
            texts3[3].text = qqq1.ToString("N0");
            // 按下備註方塊出現
            int index = i;
            // The remark button opens the editor prefilled with column 5; the save button's
            // listeners are replaced each time so it writes only into this row's data, in memory.
            bts[0].onClick.AddListener(() =>
            {
                備註寫入葉面.SetActive(true);
                畫面彈出.SetActive(true);
                備註ss.text = a[index][5].ToString().Trim('"');
                備註導入.onClick.RemoveAllListeners();
                備註導入.onClick.AddListener(() =>
                {
                    a[index][5] = 備註ss.text;
                    備註寫入葉面.SetActive(false);
                    畫面彈出.SetActive(false);
                });
            });


            // The modify button sends this row's id (column 0) and its current remark, including
            // any unsent edit, to the server.
            bts[1].onClick.AddListener(() =>
            {
                string PA2 = a[index][0].ToString().Trim('"');
                string PA18 = a[index][5].ToString().Trim('"');
                StartCoroutine(盤盈盤損申請明細單項備註修改(PA2, PA18));
            });
            bts[2].onClick.AddListener(() =>
            {
                string PA2 = a[index][0].ToString().Trim('"');
                StartCoroutine(盤盈盤損申請明細單項刪除(PA2));
            });

            // Columns 19 and 20 name the cached picture, the same scheme 物料清單 uses.
            string qq1 = a[i][19].ToString().Trim('"');
            string qq2 = a[i][20].ToString().Trim('"');
            string imagePath = Application.persistentDataPath + "/image/" + qq1 + "_" + qq2 + ".jpg";
            if (File.Exists(imagePath))
            {
                byte[] img = File.ReadAllBytes(imagePath);
                Texture2D qq3 = new Texture2D(2, 2);
                qq3.LoadImage(img);
                buttonObj.GetComponentInChildren<RawImage>().texture = qq3;
            }
            else
            {
                buttonObj.GetComponentInChildren<RawImage>().texture = 沒圖.texture;
            }
            sum += 100;
            copy5.Add(buttonObj);
        }
        textceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(textceneter.GetComponent<RectTransform>().sizeDelta.x, sum);
        讀取面板.SetActive(false);
    }
    IEnumerator 規格庫抬頭讀取(string pa)
    {
        string comm = "規格庫抬頭讀取";
        // Unlike the list queries, the language is sent unchanged here.
        string qq = Main.Global.系統語言;
        string se = Main.Global.預設伺服器路徑;

        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA2={2}&PA3={3}", comm, se, pa, qq);
        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            // A connection error leaves js1 holding the previous row's labels.
            yield break;
        }

        js1 = JSON.Parse(request1.downloadHandler.text);
        Debug.Log(js1);
    }

    IEnumerator 盤盈盤損申請明細單項刪除(string pa)
    {
        string comm = "盤盈盤損申請明細單項刪除";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(
           Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}",
           comm, se, pa);

        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        // After a successful delete, the rows are cleared and the list reloads so the removed line
        // disappears.
        if (copy5 != null)
        {
            DeletetextCopy5();
        }
        StartCoroutine(明細表清單());
        畫面彈出.SetActive(true);
        if (Main.Global.系統語言 == "繁體中文")
        {
            彈出s.text = "刪除成功";
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            彈出s.text = "删除成功";
        }
        else if (Main.Global.系統語言 == "English")
        {
            彈出s.text = "Deletion successful";
        }
        else
        {
            彈出s.text = "Berhasil dihapus";
        }
    }
    IEnumerator 盤盈盤損申請明細單項備註修改(string pa, string pa1)
    {
        string comm = "盤盈盤損申請明細單項備註修改";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(
           Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}",
           comm, se, pa, UnityWebRequest.EscapeURL(pa1));

        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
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
            彈出s.text = "Remarks modified successfully";
        }
        else
        {
            彈出s.text = "Berhasil mengubah catatan";
        }
    }
    // 網頁內嵌
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        GameObject uniWebViewObject = new GameObject("UniWebView");
        webView = uniWebViewObject.AddComponent<UniWebView>();
        // Converts the panel's canvas rect to screen pixels; y is negated because anchored y runs
        // downward as negative values. For example, with scale 1.08, xbar 336, and a panel at
        // (100, −50) sized 800x600, the frame is (444, 54, 864, 648).
        webView.Frame = new Rect(panelRectTransform.anchoredPosition.x * scale + xbar, -panelRectTransform.anchoredPosition.y * scale + ybar, panelRectTransform.sizeDelta.x * scale, panelRectTransform.sizeDelta.y * scale);

        // Chinese languages load one guide page and all others load the second.
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            webView.Load("https://help.example/guide/app-45/", false, null);
        }
        else
        {
            webView.Load("https://help.example/guide/app-46/", false, null);
        }
        StartCoroutine(說明顯示查詢());
    }
    IEnumerator 說明顯示查詢()
    {
        string comm = "說明顯示查詢";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-45-46";
        DateTime date = DateTime.Now;
        int year = date.Year;
        string PB5 = year.ToString();
        int month = date.Month;
        string PB6 = "";
        // Pads the month to two digits; for example 3 becomes 03.
        if(month < 10)
        {
            PB6 = "0" + month.ToString();
        }
        else
        {
            PB6 = month.ToString();
        }

        string url = string.Format(
           Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}",
           comm, se, PB1, PB2, PB5, PB6);
        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        JSONNode a = JSON.Parse(request1.downloadHandler.text);
        int count1 = 0;
        int count2 = 0;
        bool d = false;
        // With a record, the guide shows while its first count is below 3; the first count rises
        // on every query, and the second only when the guide shows. For example, (2,2) shows and
        // becomes (3,3), while (3,3) stays hidden and becomes (4,3).
        if(a.Count > 0)
        {
            count1 = Mathf.RoundToInt(float.Parse(a[2].ToString().Trim('"')));
            count2 = Mathf.RoundToInt(float.Parse(a[3].ToString().Trim('"')));
            if(count1 < 3)
            {
                // 顯示提示
                網頁面板.SetActive(true);
                webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, null);
                count1++;
                count2++;
            }
            else
            {   
                // 不顯示，且查詢時加1
                count1++;
            }
        }
        else
        {
            // 顯示提示
            網頁面板.SetActive(true);
            webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, null);
            count1 = 1;
            count2 = 1;
            d = true;
        }

        // New records go to the insert command and existing ones to the update command.
        if(d == true)
        {
            yield return StartCoroutine(說明顯示新增(count1, count2));
        }
        else
        {
            yield return StartCoroutine(說明顯示修改(count1, count2));
        }
    }
    IEnumerator 說明顯示新增(int a1, int a2)
    {
        string comm = "說明顯示新增";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-45-46";
        string PB3 = a1.ToString();
        string PB4 = a2.ToString();
        DateTime date = DateTime.Now;
        int year = date.Year;
        string PB5 = year.ToString();
        int month = date.Month;
        string PB6 = "";
        if(month < 10)
        {
            PB6 = "0" + month.ToString();
        }
        else
        {
            PB6 = month.ToString();
        }

        string url = string.Format(
           Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}",
           comm, se, PB1, PB2, PB3, PB4, PB5, PB6);
        UnityWebRequest request1 = UnityWebRequest.Get(url);

        // The reply is not read; this only records the counts.
        yield return request1.SendWebRequest();
    }
    IEnumerator 說明顯示修改(int a1, int a2)
    {
        string comm = "說明顯示修改";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-45-46";
        string PB3 = a1.ToString();
        string PB4 = a2.ToString();
        DateTime date = DateTime.Now;
        int year = date.Year;
        string PB5 = year.ToString();
        int month = date.Month;
        string PB6 = "";
        if(month < 10)
        {
            PB6 = "0" + month.ToString();
        }
        else
        {
            PB6 = month.ToString();
        }

        string url = string.Format(
           Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}",
           comm, se, PB1, PB2, PB3, PB4, PB5, PB6);
        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();
    }
    public void 網頁面板關閉()
    {
        網頁面板.SetActive(false);
        // The native web view draws over the UI, so it is hidden along with the panel.
        webView.Hide(false, UniWebViewTransitionEdge.None, 0.4f, null);
    }
    public void 網頁面板開啟()
    {
        網頁面板.SetActive(true);
        webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, null);
    }
    public void 作廢()
    {
        // Only asks for confirmation; 作廢Y does the delete.
        畫面彈出1.SetActive(true);
        if (Main.Global.系統語言 == "繁體中文")
        {
            彈出1s.text = "確定要刪除該筆資料?";
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            彈出1s.text = "确定要删除该笔资料?";
        }
        else if (Main.Global.系統語言 == "English")
        {
            彈出1s.text = "Are you sure you want to delete this data?";
        }
        else
        {
            彈出1s.text = "Anda yakin ingin menghapus data ini?";
        }
    }
    public void 作廢Y()
    {
        畫面彈出1.SetActive(false);
        // Closes the confirmation and starts deleting the whole request.
        StartCoroutine(倉儲明細執行單號刪除());
    }
    public void 作廢N()
    {
        畫面彈出1.SetActive(false);
    }
    IEnumerator 倉儲明細執行單號刪除()
    {
        string comm = "倉儲明細執行單號刪除";
        string se = Main.Global.預設伺服器路徑;
        // Deletes the request number record first; its detail lines are deleted after this call
        // returns without a connection error.
        string PA = 請購單號s.text;
        string url = string.Format(
            Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}",
            comm, se, PA);
        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        StartCoroutine(倉儲明細表刪除());
    }
    IEnumerator 倉儲明細表刪除()
    {
        string comm = "倉儲明細表刪除";
        string se = Main.Global.預設伺服器路徑;
        string PA = 請購單號s.text;
        string url = string.Format(
            Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}",
            comm, se, PA);
        UnityWebRequest request1 = UnityWebRequest.Get(url);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        畫面彈出.SetActive(true);
        if (Main.Global.系統語言 == "繁體中文")
        {
            彈出s.text = "刪除成功";
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            彈出s.text = "删除成功";
        }
        else if (Main.Global.系統語言 == "English")
        {
            彈出s.text = "Deletion successful";
        }
        else
        {
            彈出s.text = "Berhasil dihapus";
        }

        // After deleting, the request state is cleared: detail rows, request number, contract
        // fields, warehouse choice reset to the blank option, and both warehouse values, then the
        // first screen returns.
        if (copy5 != null)
        {
            DeletetextCopy5();
        }
        請購單號s.text = "";
        合約號和驗證碼.text = "";
        B方s.text = "";
        A方s.text = "";
        Dates.text = "";
        Nos.text = "";
        倉名下拉.value = 0;
        倉儲[0] = "";
        倉儲[1] = "";
        有合約號返回.SetActive(true);
        回首頁按鈕.SetActive(true);
        畫面一.SetActive(true);
        畫面二.SetActive(false);
        畫面三.SetActive(false);
        畫面四.SetActive(false);
    }
    // 系統語言
    #region
    public void setting_中()
    {
        // Each language setter reapplies labels, reorders the picker and reloads the matching
        // guide page.
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/guide/app-45/", false, null);
    }
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/guide/app-45/", false, null);
    }
    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/guide/app-46/", false, null);
    }
    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/guide/app-46/", false, null);
    }
    /// <summary>
    /// Shows the language picker; setting_exit closes it without changing the language.
    /// </summary>
    public void setting_click()
    {
        語言選擇面板.SetActive(true);
    }
    public void setting_exit()
    {
        語言選擇面板.SetActive(false);
    }
    public void 語言選擇按鈕()
    {
        // 系統語言選擇，繁體中文將其放到最後，其餘依序向前
        if (bts == null)
        {
            if (Main.Global.系統語言 == "繁體中文")
            {
                // The current language's button goes last, and the others keep the order 中, 簡, 英,
                // 印.
                bts = new Button[4] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                bts = new Button[4] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }
            else if (Main.Global.系統語言 == "English")
            {
                bts = new Button[4] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 };
            }
            else
            {
                bts = new Button[4] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 };
            }
        }
        else
        {
            // 賦值前將其歸零
            for (int i = 0; i < bts.Length; ++i)
            {
                bts[i] = null;
            }
            if (Main.Global.系統語言 == "繁體中文")
            {
                bts = new Button[4] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                bts = new Button[4] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }
            else if (Main.Global.系統語言 == "English")
            {
                bts = new Button[4] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 };
            }
            else
            {
                bts = new Button[4] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 };
            }
        }
        // The first three buttons sit at x 0, 300 and 600, and the current language's button is
        // moved to (1200, 1200); for English: 中 at 0, 簡 at 300, 印 at 600.
        for (int i = 0; i < bts.Length; ++i)
        {
            RectTransform rt = bts[i].GetComponent<RectTransform>();
            if (i == 3)
            {
                rt.anchoredPosition = new Vector2(1200, 1200);
            }
            else
            {
                rt.anchoredPosition = new Vector2(300 * i, 0);
            }
        }
    }

    private void 系統語言轉換()
    {
        // Keys are H07 plus a two-digit number plus CH, CS, EN or ID; any language other than the
        // three named uses the ID keys.
        string ss = "H07";
        if (Main.Global.系統語言 == "繁體中文")
        {
            中.text = Main.Global.系統語言字典[ss + "00CH"];
            英.text = Main.Global.系統語言字典[ss + "01CH"];
            印.text = Main.Global.系統語言字典[ss + "02CH"];
            簡.text = Main.Global.系統語言字典[ss + "04CH"];
            選擇語言.text = Main.Global.系統語言字典[ss + "03CH"];
            是否有合約號.text = Main.Global.系統語言字典[ss + "05CH"];
            選擇甲方.text = Main.Global.系統語言字典[ss + "06CH"];
            選擇合約.text = Main.Global.系統語言字典[ss + "07CH"];

            輸入授權碼.text = Main.Global.系統語言字典[ss + "09CH"];
            指定倉庫.text = Main.Global.系統語言字典[ss + "10CH"];
            請購單號.text = Main.Global.系統語言字典[ss + "12CH"];
            合約號.text = Main.Global.系統語言字典[ss + "13CH"];
            申請日期.text = Main.Global.系統語言字典[ss + "14CH"];

            品名.text = Main.Global.系統語言字典[ss + "18CH"];
            規格.text = Main.Global.系統語言字典[ss + "19CH"];
            // Keys 46 and 45 label inbound and outbound, and the same number keys serve both the
            // header labels and the material screen labels.
            入庫.text = Main.Global.系統語言字典[ss + "46CH"];
            出庫.text = Main.Global.系統語言字典[ss + "45CH"];
            單位.text = Main.Global.系統語言字典[ss + "21CH"];
            圖片.text = Main.Global.系統語言字典[ss + "22CH"];
            備註.text = Main.Global.系統語言字典[ss + "16CH"];
            修改.text = Main.Global.系統語言字典[ss + "23CH"];
            刪除.text = Main.Global.系統語言字典[ss + "24CH"];

            管材s.text = Main.Global.系統語言字典[ss + "25CH"];
            電線s.text = Main.Global.系統語言字典[ss + "26CH"];
            電料s.text = Main.Global.系統語言字典[ss + "27CH"];
            槽架s.text = Main.Global.系統語言字典[ss + "28CH"];
            建材s.text = Main.Global.系統語言字典[ss + "29CH"];
            五金s.text = Main.Global.系統語言字典[ss + "30CH"];
            設備s.text = Main.Global.系統語言字典[ss + "31CH"];
            工具s.text = Main.Global.系統語言字典[ss + "32CH"];
            日用s.text = Main.Global.系統語言字典[ss + "33CH"];
            其他s.text = Main.Global.系統語言字典[ss + "34CH"];

            選擇主項.text = Main.Global.系統語言字典[ss + "35CH"];
            選擇物料.text = Main.Global.系統語言字典[ss + "36CH"];
            品名1.text = Main.Global.系統語言字典[ss + "18CH"];
            單位1.text = Main.Global.系統語言字典[ss + "21CH"];
            圖片1.text = Main.Global.系統語言字典[ss + "22CH"];

            料號.text = Main.Global.系統語言字典[ss + "39CH"];
            庫存量.text = Main.Global.系統語言字典[ss + "40CH"];
            最大庫存量.text = Main.Global.系統語言字典[ss + "41CH"];
            可盤損數.text = Main.Global.系統語言字典[ss + "42CH"];
            可盤損.text = Main.Global.系統語言字典[ss + "43CH"];
            可盤盈.text = Main.Global.系統語言字典[ss + "44CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            中.text = Main.Global.系統語言字典[ss + "00CS"];
            英.text = Main.Global.系統語言字典[ss + "01CS"];
            印.text = Main.Global.系統語言字典[ss + "02CS"];
            簡.text = Main.Global.系統語言字典[ss + "04CS"];
            選擇語言.text = Main.Global.系統語言字典[ss + "03CS"];
            是否有合約號.text = Main.Global.系統語言字典[ss + "05CS"];
            選擇甲方.text = Main.Global.系統語言字典[ss + "06CS"];
            選擇合約.text = Main.Global.系統語言字典[ss + "07CS"];

            輸入授權碼.text = Main.Global.系統語言字典[ss + "09CS"];
            指定倉庫.text = Main.Global.系統語言字典[ss + "10CS"];
            請購單號.text = Main.Global.系統語言字典[ss + "12CS"];
            合約號.text = Main.Global.系統語言字典[ss + "13CS"];
            申請日期.text = Main.Global.系統語言字典[ss + "14CS"];

            品名.text = Main.Global.系統語言字典[ss + "18CS"];
            規格.text = Main.Global.系統語言字典[ss + "19CS"];
            入庫.text = Main.Global.系統語言字典[ss + "46CS"];
            出庫.text = Main.Global.系統語言字典[ss + "45CS"];
            單位.text = Main.Global.系統語言字典[ss + "21CS"];
            圖片.text = Main.Global.系統語言字典[ss + "22CS"];
            備註.text = Main.Global.系統語言字典[ss + "16CS"];
            修改.text = Main.Global.系統語言字典[ss + "23CS"];
            刪除.text = Main.Global.系統語言字典[ss + "24CS"];

            管材s.text = Main.Global.系統語言字典[ss + "25CS"];
            電線s.text = Main.Global.系統語言字典[ss + "26CS"];
            電料s.text = Main.Global.系統語言字典[ss + "27CS"];
            槽架s.text = Main.Global.系統語言字典[ss + "28CS"];
            建材s.text = Main.Global.系統語言字典[ss + "29CS"];
            五金s.text = Main.Global.系統語言字典[ss + "30CS"];
            設備s.text = Main.Global.系統語言字典[ss + "31CS"];
            工具s.text = Main.Global.系統語言字典[ss + "32CS"];
            日用s.text = Main.Global.系統語言字典[ss + "33CS"];
            其他s.text = Main.Global.系統語言字典[ss + "34CS"];

            選擇主項.text = Main.Global.系統語言字典[ss + "35CS"];
            選擇物料.text = Main.Global.系統語言字典[ss + "36CS"];
            品名1.text = Main.Global.系統語言字典[ss + "18CS"];
            單位1.text = Main.Global.系統語言字典[ss + "21CS"];
            圖片1.text = Main.Global.系統語言字典[ss + "22CS"];

            料號.text = Main.Global.系統語言字典[ss + "39CS"];
            庫存量.text = Main.Global.系統語言字典[ss + "40CS"];
            最大庫存量.text = Main.Global.系統語言字典[ss + "41CS"];
            可盤損數.text = Main.Global.系統語言字典[ss + "42CS"];
            可盤損.text = Main.Global.系統語言字典[ss + "43CS"];
            可盤盈.text = Main.Global.系統語言字典[ss + "44CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            中.text = Main.Global.系統語言字典[ss + "00EN"];
            英.text = Main.Global.系統語言字典[ss + "01EN"];
            印.text = Main.Global.系統語言字典[ss + "02EN"];
            簡.text = Main.Global.系統語言字典[ss + "04EN"];
            選擇語言.text = Main.Global.系統語言字典[ss + "03EN"];
            是否有合約號.text = Main.Global.系統語言字典[ss + "05EN"];
            選擇甲方.text = Main.Global.系統語言字典[ss + "06EN"];
            選擇合約.text = Main.Global.系統語言字典[ss + "07EN"];

            輸入授權碼.text = Main.Global.系統語言字典[ss + "09EN"];
            指定倉庫.text = Main.Global.系統語言字典[ss + "10EN"];
            請購單號.text = Main.Global.系統語言字典[ss + "12EN"];
            合約號.text = Main.Global.系統語言字典[ss + "13EN"];
            申請日期.text = Main.Global.系統語言字典[ss + "14EN"];

            品名.text = Main.Global.系統語言字典[ss + "18EN"];
            規格.text = Main.Global.系統語言字典[ss + "19EN"];
            入庫.text = Main.Global.系統語言字典[ss + "46EN"];
            出庫.text = Main.Global.系統語言字典[ss + "45EN"];
            單位.text = Main.Global.系統語言字典[ss + "21EN"];
            圖片.text = Main.Global.系統語言字典[ss + "22EN"];
            備註.text = Main.Global.系統語言字典[ss + "16EN"];
            修改.text = Main.Global.系統語言字典[ss + "23EN"];
            刪除.text = Main.Global.系統語言字典[ss + "24EN"];

            管材s.text = Main.Global.系統語言字典[ss + "25EN"];
            電線s.text = Main.Global.系統語言字典[ss + "26EN"];
            電料s.text = Main.Global.系統語言字典[ss + "27EN"];
            槽架s.text = Main.Global.系統語言字典[ss + "28EN"];
            建材s.text = Main.Global.系統語言字典[ss + "29EN"];
            五金s.text = Main.Global.系統語言字典[ss + "30EN"];
            設備s.text = Main.Global.系統語言字典[ss + "31EN"];
            工具s.text = Main.Global.系統語言字典[ss + "32EN"];
            日用s.text = Main.Global.系統語言字典[ss + "33EN"];
            其他s.text = Main.Global.系統語言字典[ss + "34EN"];

            選擇主項.text = Main.Global.系統語言字典[ss + "35EN"];
            選擇物料.text = Main.Global.系統語言字典[ss + "36EN"];
            品名1.text = Main.Global.系統語言字典[ss + "18EN"];
            單位1.text = Main.Global.系統語言字典[ss + "21EN"];
            圖片1.text = Main.Global.系統語言字典[ss + "22EN"];

            料號.text = Main.Global.系統語言字典[ss + "39EN"];
            庫存量.text = Main.Global.系統語言字典[ss + "40EN"];
            最大庫存量.text = Main.Global.系統語言字典[ss + "41EN"];
            可盤損數.text = Main.Global.系統語言字典[ss + "42EN"];
            可盤損.text = Main.Global.系統語言字典[ss + "43EN"];
            可盤盈.text = Main.Global.系統語言字典[ss + "44EN"];
        }
        else
        {
            中.text = Main.Global.系統語言字典[ss + "00ID"];
            英.text = Main.Global.系統語言字典[ss + "01ID"];
            印.text = Main.Global.系統語言字典[ss + "02ID"];
            簡.text = Main.Global.系統語言字典[ss + "04ID"];
            選擇語言.text = Main.Global.系統語言字典[ss + "03ID"];
            是否有合約號.text = Main.Global.系統語言字典[ss + "05ID"];
            選擇甲方.text = Main.Global.系統語言字典[ss + "06ID"];
            選擇合約.text = Main.Global.系統語言字典[ss + "07ID"];

            輸入授權碼.text = Main.Global.系統語言字典[ss + "09ID"];
            指定倉庫.text = Main.Global.系統語言字典[ss + "10ID"];
            請購單號.text = Main.Global.系統語言字典[ss + "12ID"];
            合約號.text = Main.Global.系統語言字典[ss + "13ID"];
            申請日期.text = Main.Global.系統語言字典[ss + "14ID"];

            品名.text = Main.Global.系統語言字典[ss + "18ID"];
            規格.text = Main.Global.系統語言字典[ss + "19ID"];
            入庫.text = Main.Global.系統語言字典[ss + "46ID"];
            出庫.text = Main.Global.系統語言字典[ss + "45ID"];
            單位.text = Main.Global.系統語言字典[ss + "21ID"];
            圖片.text = Main.Global.系統語言字典[ss + "22ID"];
            備註.text = Main.Global.系統語言字典[ss + "16ID"];
            修改.text = Main.Global.系統語言字典[ss + "23ID"];
            刪除.text = Main.Global.系統語言字典[ss + "24ID"];

            管材s.text = Main.Global.系統語言字典[ss + "25ID"];
            電線s.text = Main.Global.系統語言字典[ss + "26ID"];
            電料s.text = Main.Global.系統語言字典[ss + "27ID"];
            槽架s.text = Main.Global.系統語言字典[ss + "28ID"];
            建材s.text = Main.Global.系統語言字典[ss + "29ID"];
            五金s.text = Main.Global.系統語言字典[ss + "30ID"];
            設備s.text = Main.Global.系統語言字典[ss + "31ID"];
            工具s.text = Main.Global.系統語言字典[ss + "32ID"];
            日用s.text = Main.Global.系統語言字典[ss + "33ID"];
            其他s.text = Main.Global.系統語言字典[ss + "34ID"];

            選擇主項.text = Main.Global.系統語言字典[ss + "35ID"];
            選擇物料.text = Main.Global.系統語言字典[ss + "36ID"];
            品名1.text = Main.Global.系統語言字典[ss + "18ID"];
            單位1.text = Main.Global.系統語言字典[ss + "21ID"];
            圖片1.text = Main.Global.系統語言字典[ss + "22ID"];

            料號.text = Main.Global.系統語言字典[ss + "39ID"];
            庫存量.text = Main.Global.系統語言字典[ss + "40ID"];
            最大庫存量.text = Main.Global.系統語言字典[ss + "41ID"];
            可盤損數.text = Main.Global.系統語言字典[ss + "42ID"];
            可盤損.text = Main.Global.系統語言字典[ss + "43ID"];
            可盤盈.text = Main.Global.系統語言字典[ss + "44ID"];
        }
    }
    private void 初始化系統語言()
    {
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            try
            {
                // The key is characters 0–2, 4–5 and 7–8, skipping positions 3 and 6; for example
                // a line starting H07?05?CH yields H0705CH, and the text from index 10 on is the
                // value.
                string key1 = Main.Global.系統語言資料[i].ToString().Substring(0, 3) + Main.Global.系統語言資料[i].ToString().Substring(4, 2) + Main.Global.系統語言資料[i].ToString().Substring(7, 2);
                Main.Global.系統語言字典.Add(key1, Main.Global.系統語言資料[i].ToString().Substring(10));
            }
            catch { }
        }
    }
    #endregion
}
