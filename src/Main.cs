/*
 * Drives the main menu scene of a client that talks to a PHP endpoint over HTTP GET, using the
 * SimpleJSON library for responses. Start locks landscape, derives the scale from the 1600×1000
 * reference layout to the screen, rewrites a login endpoint to its tab endpoint, and starts three
 * coroutines: an update check, the pending-approval fetch (審核清單), and either the permission load
 * (讀取CC) or a demo path driven by Global.show flags. Permissions hide buttons and collect the
 * category images that 排版 places in a two-row grid. The fetched JSON feeds the pending labels and
 * the row lists that the 未核准 handlers build. Clicking a row writes Global.跳轉 fields and loads a
 * scene by build index; every 60 seconds Update repeats the update check, and it also runs an idle
 * timeout.
 */
using SimpleJSON;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// One component owns all menu widgets. Cross-scene values travel through the nested static Global
/// class rather than through instance fields.
/// </summary>
public class Main : MonoBehaviour
{
    #region 托盤
    /// <summary>
    /// 主業 and 副業 are two alternative panels; Start shows 主業 and hides 副業, and 代辦紐 flips both, so
    /// exactly one stays visible.
    /// </summary>
    [SerializeField] private GameObject 主業, 副業;
    /// <summary>
    /// Pending-count badges. 讀取CC hides those the user lacks permission for and stacks the rest
    /// through the dim list.
    /// </summary>
    [SerializeField] private Image 代1, 代2, 代3, 代4, 代5, 代6;
    /// <summary>
    /// Receives the localized "pending" lines with record counts written by 審核清單.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 代辦1, 代辦2, 代辦3, 代辦4, 代辦5, 代辦6;
    /// <summary>
    /// 二格, 三格 and 四格 are header rows whose text children get the JSON field names. Each pairs with
    /// the prefab of the same digit: 二格 with buttonPrefab2 and 四格 with buttonPrefab4, while 三格
    /// serves every list built from buttonPrefab3.
    /// </summary>
    public GameObject 二格, 三格, 四格, buttonPrefab2, buttonPrefab3, buttonPrefab4;
    /// <summary>
    /// Every generated row is parented here with worldPositionStays false, so the anchoredPosition
    /// set on the row is kept.
    /// </summary>
    public Transform buttonParent;
    /// <summary>
    /// Scroll content whose height is set to 73 units per generated row after a list is built.
    /// </summary>
    public GameObject buttonceneter;
    #endregion
    #region 公告
    [SerializeField] private TMP_InputField 輸入;
    [SerializeField] private TextMeshProUGUI 輸出, 文字;
    #endregion
    #region 文字
    /// <summary>
    /// Labels that 系統語言轉換 fills from Global.系統語言字典 according to Global.系統語言.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 業務, 採購, 工程, 財務, 人事, 資料庫, 倉儲, 簡易功能, 合約報價單審核, 考勤打卡, 公司組織結構, 考勤明細, 圖片讀取, 請購單申請s, 圖片下載s, 請購單審核s, 採購單查詢s, 合約報價單查詢, 採購單一級核准s, 採購單二級核准s, 特支費申請s,
        主管指定沖銷s, 收款狀態報表s, 合約執行進度s, 合約請款控制表s, 收款確認表s, 採購單付款確認s, 採購單付款狀態報表s, 合約結案控制表s, 合約驗收控制表s, 工程_合約結案控制表s, 工程_合約驗收控制表s, 工程材料表s, 倉儲領料審核s, 倉儲領料出庫s,
        倉儲單據狀態看板s, 盤盈盤損申請s, 特支費審核s, 部門聯絡函申請s, 門禁s, 投訴s, 財務單最高主管審核s, 供應商管理銀行修改審核s;
    #endregion
    #region 按鈕
    /// <summary>
    /// Category buttons. Each is deactivated when its permission slot (or, in demo mode, its show
    /// flag) is off.
    /// </summary>
    [SerializeField] private GameObject 業務_cb, 採購_cb, 工程_cb, 倉儲_cb, 財務_cb, 人事_cb, 資料庫_cb, 功能_cb;
    /// <summary>
    /// 選單 is the overlay behind the sub-menus. The click handlers open it together with one
    /// sub-menu, and 選單_關閉 hides them all.
    /// </summary>
    [SerializeField] private GameObject 主畫面, 讀取畫面, 選單, 業務按鈕, 採購按鈕, 工程按鈕, 倉儲按鈕, 財務按鈕, 人事按鈕, 資料庫按鈕, 功能按鈕, 選擇阿帕契, 讀取;
    /// <summary>
    /// Individual function buttons, hidden one by one in 讀取CC whenever their permission slot reads
    /// "0".
    /// </summary>
    [SerializeField] private GameObject 合約報價單審核_cb, 合約報價單查詢_cb, 請購單申請_cb, 請購單核准_cb, 採購單查詢_cb, 採購單一級核准_cb, 採購單二級核准_cb, 特支費申請_cb, 主管指定沖銷_cb, 考勤打卡_cb, 公司組織結構_cb, 考勤明細表_cb,
        收款狀態報表_cb, 合約請款控制表_cb, 收款確認表_cb, 採購單付款確認_cb, 採購單付款狀態報表_cb, 合約結案控制表_cb, 合約驗收控制表_cb, 工程_合約結案控制表_cb, 工程_合約驗收控制表_cb, 倉儲領料審核_cb, 倉儲領料出庫_cb, 倉儲單據狀態看板_cb,
        盤盈盤損申請_cb, 特支費審核_cb, 部門聯絡函申請_cb, 門禁_cb, 投訴_cb, 財務單最高主管審核_cb, 供應商管理銀行修改審核_cb;
    #endregion
    #region 圖
    /// <summary>
    /// Only one of 伺服器圖1 and 伺服器圖2 is active at a time: 2 for the "tw" server tag and 1 for any
    /// other tag.
    /// </summary>
    [SerializeField] private GameObject 伺服器圖1, 伺服器圖2, 網頁面板1;
    [SerializeField] private Image 業務圖片, 採購圖片, 工程圖片, 倉儲圖片, 財務圖片, 人事圖片, 資料庫圖片, 功能圖片;
    [SerializeField] private TextMeshProUGUI 測試;
    [SerializeField] private GameObject 讀取失敗畫面, 網頁面板;
    public GameObject ceneter;
    /// <summary>
    /// Grid step for 排版: consecutive columns are 500 units apart, and the second row sits 400 units
    /// below the first.
    /// </summary>
    public Vector2 offset = new Vector2(500, -400);
    /// <summary>
    /// Snapshot of images taken after all permission checks. 排版 reads only this array, so it must
    /// be rebuilt before each layout.
    /// </summary>
    public Image[] image;
    /// <summary>
    /// Insertion order decides grid position: index 0 lands at the top-left, index 1 below it,
    /// index 2 in the next column.
    /// </summary>
    private List<Image> images = new List<Image>();
    /// <summary>
    /// Pending badges that remain visible, in the order their permission checks ran. That order
    /// sets their vertical stacking.
    /// </summary>
    private List<Image> dim = new List<Image>();
    private string str;
    /// <summary>
    /// Rows made by the list handlers. DeleteCopies destroys them before any new list is built, so
    /// two lists never overlap.
    /// </summary>
    private List<GameObject> copy = new List<GameObject>();
    /// <summary>
    /// If left unassigned in the inspector, Start takes the CanvasScaler on this GameObject.
    /// </summary>
    public UnityEngine.UI.CanvasScaler canvasScaler;
    #endregion

    //全域時間
    private float timeSinceLastInteraction;
    /// <summary>
    /// Seconds without key input (300 = five minutes) before Update returns to scene 1. This only
    /// applies when Global.快速登入 is false.
    /// </summary>
    public float idleTime = 300f;

    private string 路徑 = "";
    private string 路徑1 = "";

    #region 編碼轉換
    /// <summary>
    /// Static fields survive SceneManager.LoadScene. Values written before this scene loads stay
    /// readable here, and the 跳轉 values written here are still set when the next scene starts.
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// 跳轉1 to 跳轉3 carry key fields of the clicked pending record into the scene a row opens.
        /// 阿帕契路徑 is the base URL that every request in this class prefixes, and 預設伺服器路徑 is sent as
        /// the se parameter.
        /// </summary>
        public static string 跳轉1, 跳轉2, 跳轉3, 登入人IP, 年, 日期, 部門, 資料來源, 系統語言, 使用者名稱, 密碼, 進入, 離開, 資料庫版本號, 執行檔版本號, 版本號比對, 預設伺服器路徑, 版本號, 選擇組別, 阿帕契路徑, 阿帕契, CC判別, 合約內容, 合約編號, 級別, ID, 查詢日期, 人員, 連動客戶;

        /// <summary>
        /// show1 to show8 decide category visibility only on the demo-login path. 快速登入 turns off
        /// the idle timeout.
        /// </summary>
        public static bool 跳轉, 判斷是否連線, 啟動完畢, 系統分區控制, 登入位置, 鏡頭啟動, 有無清單, 讀取完畢, 首次登入, 讀取年份, 快速登入, show1, show2, show3, show4, show5, show6, show7, show8, 展示帳號登入, qwe, 印尼內網;
        public static int 部門編號, camfps;
        /// <summary>
        /// Start compares rate with 1.6 to choose whether the canvas matches width or height.
        /// </summary>
        public static float rate, rate_;
        /// <summary>
        /// 讀取CC sends PA and PB, URL-escaped, as the 帳號 and 密碼 query parameters.
        /// </summary>
        public static string PA, PB, PC, PD, PE, PF, PG, PH, PI, PJ, PK, PA1, PA2, PA3, PA4, PA5, PA6, PA9, PA20;
        public static string[] 系統語言資料;
        /// <summary>
        /// Keys are "H02" followed by a two-digit item number and a language tag, for example H02 +
        /// "05" + "EN" gives "H0205EN".
        /// </summary>
        public static Dictionary<string, string> 系統語言字典 = new Dictionary<string, string>();
    }
    #endregion
    /// <summary>
    /// scale, xbar and ybar convert canvas units in the 1600×1000 reference layout into screen
    /// pixels plus a centering margin. Start computes them, and 網頁 uses them to place the native
    /// web view.
    /// </summary>
    private float scale;
    private float xbar;
    private float ybar;
    /// <summary>
    /// RectTransform of panel, taken in Start. Its position and size define where the web view is
    /// drawn.
    /// </summary>
    private RectTransform panelRectTransform;

    // Start is called before the first frame update
    private void Start()
    {
        // Turning off portrait autorotation and forcing LandscapeLeft keeps the width/height
        // values read next in landscape order.
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        // The screen size is read only once here, so the scale values below are not recomputed
        // later.
        screenWidth = Screen.width;
        screenHeight = Screen.height;

        timeSinceLastInteraction = 0f;

        // Requires a CanvasScaler either assigned or attached; the next lines dereference it
        // unconditionally.
        if (canvasScaler == null)
        {
            // 如果没有手动指定CanvasScaler，尝试自动获取
            canvasScaler = GetComponent<CanvasScaler>();
        }
        // A rate above 1.6 makes the canvas match height (1); 1.6 or below makes it match width
        // (0). For example, rate 1.78 selects height.
        if (Global.rate > 1.6)
            canvasScaler.matchWidthOrHeight = 1;      
        else
            canvasScaler.matchWidthOrHeight = 0;

        // With width matched, the layout fills the width and is centered vertically: 1600×1200
        // gives scale 1 and ybar (1200−1000)/2 = 100. With height matched, 2160×1080 gives scale
        // 1.08 and xbar (2160−1728)/2 = 216.
        if (canvasScaler.matchWidthOrHeight == 0)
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

        // Clears any record selection left from an earlier visit. The row click handlers set these
        // again right before they load a scene.
        Global.跳轉1 = "";
        Global.跳轉2 = "";
        Global.跳轉3 = "";

        // Mirrors the server choice made by 台灣阿帕契 and 印尼阿帕契: the tag "tw" shows image 2, and every
        // other tag shows image 1.
        if (Global.預設伺服器路徑 == "tw")
        {
            伺服器圖1.SetActive(false);
            伺服器圖2.SetActive(true);
        }
        else
        {
            伺服器圖1.SetActive(true);
            伺服器圖2.SetActive(false);
        }

        // panel must be assigned in the inspector, because its RectTransform is needed before any
        // web view is created.
        panelRectTransform = panel.GetComponent<RectTransform>();

        // When the stored base URL is one of three known login endpoints, it is swapped for the
        // tab endpoint on the same host. All requests here append query strings to it, and any
        // other value is left as it is.
        if (Global.阿帕契路徑 == "http://203.0.113.10/erpweb/wp-content/themes/twentytwentyone/login.php?")
        {
            Global.阿帕契路徑 = "http://203.0.113.10/erpweb/wp-content/themes/twentytwentyone/tab.php?";
        }
        else if (Global.阿帕契路徑 == "http://192.168.1.6/erpweb/wp-content/themes/twentytwentyone/login.php?")
        {
            Global.阿帕契路徑 = "http://192.168.1.6/erpweb/wp-content/themes/twentytwentyone/tab.php?";
        }
        else if (Global.阿帕契路徑 == "http://203.0.113.20:8080/wp-content/themes/event-star/login.php?")
        {
            Global.阿帕契路徑 = "http://203.0.113.20:8080/wp-content/themes/event-star/tab.php?";
        }

        // First update check runs at once; Update repeats it every 60 seconds.
        StartCoroutine(判斷更新());

        Global.首次登入 = false;

        主業.SetActive(true);
        副業.SetActive(false);

        // Runs alongside 讀取CC as a separate coroutine, so the pending badges may fill in before or
        // after the main screen appears.
        StartCoroutine(審核清單());

        // Normal login keeps the loading screen up until 讀取CC finishes. Demo login skips the
        // server permission call and shows the main screen at once.
        if (!Global.展示帳號登入)
        {
            讀取畫面.SetActive(true);
            主畫面.SetActive(false);
            讀取失敗畫面.SetActive(false);

            StartCoroutine(讀取CC());        
        }
        else
        {
            // Demo mode uses a fixed display name and sets 快速登入, which also turns off the idle
            // timeout in Update.
            Global.人員 = "陳示範";
            讀取畫面.SetActive(false);
            主畫面.SetActive(true);
            讀取失敗畫面.SetActive(false);
            Global.快速登入 = true;

            // Here 功能圖片 is added first only when show8 is set, so the grid order follows the
            // sequence of the checks below.
            images.Clear();

            if (!Global.show8)
                功能_cb.SetActive(false);
            else
                images.Add(功能圖片);

            if (!Global.show1)
                業務_cb.SetActive(false);
            else
                images.Add(業務圖片);

            if (!Global.show2)
                採購_cb.SetActive(false);
            else
                images.Add(採購圖片);

            if (!Global.show3)
                工程_cb.SetActive(false);
            else
                images.Add(工程圖片);

            if (!Global.show4)
                倉儲_cb.SetActive(false);
            else
                images.Add(倉儲圖片);

            if (!Global.show5)
                財務_cb.SetActive(false);
            else
                images.Add(財務圖片);
           
            if (!Global.show6)
                人事_cb.SetActive(false);
            else
                images.Add(人事圖片);
            
            if (!Global.show7)
                資料庫_cb.SetActive(false);
            else
                images.Add(資料庫圖片);           
            
            // image must be rebuilt from images before 排版, because 排版 reads the array and not the
            // list.
            image = images.ToArray();

            排版();
            Debug.Log(Global.部門編號);
        }

        // Runs on both paths. Every key it builds must be in Global.系統語言字典; a missing key throws
        // KeyNotFoundException, and the labels after it keep their previous text.
        系統語言轉換();

    }

    float screenWidth;
    float screenHeight;

    /// <summary>
    /// The six result sets cached by 審核清單. Each stays null until its request has completed, and the
    /// list handlers read these fields.
    /// </summary>
    JSONNode 供應商;
    JSONNode 報價單;
    JSONNode 請購單;
    JSONNode 採購單一;
    JSONNode 採購單二;
    JSONNode 支付單;

    /// <summary>
    /// Six GET requests run one after another, each differing only in the comm value. After all six
    /// succeed, nulls are blanked and the six pending labels are written.
    /// </summary>
    IEnumerator 審核清單()
    {

        // copy is created with the field, so this always runs and clears rows from the previous
        // list. That matters when a server switch starts this coroutine again.
        if (copy != null)
        {
            DeleteCopies(copy);
        }

        string se = Global.預設伺服器路徑;

        // 發送請求並等待回應
        string comm = "主頁供應商修改未核准";
        // The base URL already ends in "?", so only "comm=...&se=..." is appended. comm is
        // inserted without URL escaping.
        string url12 = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);
        UnityWebRequest request1 = UnityWebRequest.Get(url12);
        yield return request1.SendWebRequest();

        // Only a ConnectionError stops the coroutine. Other failures, such as an HTTP error
        // status, still have their body parsed. A stop here leaves this and the later result sets
        // unchanged and the labels not updated.
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        供應商 = JSON.Parse(request1.downloadHandler.text);

        // 發送請求並等待回應
        string comm1 = "主頁報價單未核准";
        string url2 = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}", comm1, se);
        UnityWebRequest request2 = UnityWebRequest.Get(url2);
        yield return request2.SendWebRequest();

        if (request2.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        報價單 = JSON.Parse(request2.downloadHandler.text);

        // 發送請求並等待回應
        string comm2 = "主頁請購單未核准";
        string url3 = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}", comm2, se);
        UnityWebRequest request3 = UnityWebRequest.Get(url3);
        yield return request3.SendWebRequest();

        if (request3.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        請購單 = JSON.Parse(request3.downloadHandler.text);

        // 發送請求並等待回應
        string comm3 = "主頁採購單一未核准";
        string url4 = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}", comm3, se);
        UnityWebRequest request4 = UnityWebRequest.Get(url4);
        yield return request4.SendWebRequest();

        if (request4.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        採購單一 = JSON.Parse(request4.downloadHandler.text);

        // 發送請求並等待回應
        string comm4 = "主頁採購單二未核准";
        string url5 = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}", comm4, se);
        UnityWebRequest request5 = UnityWebRequest.Get(url5);
        yield return request5.SendWebRequest();

        if (request5.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        採購單二 = JSON.Parse(request5.downloadHandler.text);

        // 發送請求並等待回應
        string comm5 = "主頁支付單未核准";
        string url6 = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}", comm5, se);
        UnityWebRequest request6 = UnityWebRequest.Get(url6);
        yield return request6.SendWebRequest();

        if (request6.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        支付單 = JSON.Parse(request6.downloadHandler.text);

        // Runs only after all six responses have parsed, so the labels below never mix blanked and
        // raw values.
        ReplaceNullValues(供應商);
        ReplaceNullValues(報價單);
        ReplaceNullValues(請購單);
        ReplaceNullValues(採購單一);
        ReplaceNullValues(採購單二);
        ReplaceNullValues(支付單);

        // The labels use record counts: each result set's Count is its number of rows. Any
        // language other than the three named ones gets the Indonesian text.
        if(Global.系統語言 == "繁體中文")
        {
            代辦1.text = "供應商銀行資料修改 - 未審核: " + 供應商.Count;
            代辦2.text = "合約報價單未核准: " + 報價單.Count;
            代辦3.text = "請購單未審核數量: " + 請購單.Count;
            代辦4.text = "採購單未進行一級審核: " + 採購單一.Count;
            代辦5.text = "採購單未進行二級審核: " + 採購單二.Count;
            代辦6.text = "財物支付單未核准: " + 支付單.Count;

        }
        else if(Global.系統語言 == "簡體中文")
        {
            代辦1.text = "供应商银行资料修改 - 未审核: " + 供應商.Count;
            代辦2.text = "合同报价单未核准: " + 報價單.Count;
            代辦3.text = "请购单未审核数量: " + 請購單.Count;
            代辦4.text = "采购单未进行一级审核: " + 採購單一.Count;
            代辦5.text = "采购单尚未进行二级审核: " + 採購單二.Count;
            代辦6.text = "财物支付单未核准: " + 支付單.Count;
        }
        else if (Global.系統語言 == "English")
        {
            代辦1.text = "Supplier Bank Data Modification - Pending Approval: " + 供應商.Count;
            代辦2.text = "Contract Quotation Unapproved: " + 報價單.Count;
            代辦3.text = "Purchase Requisition Unapproved Quantity: " + 請購單.Count;
            代辦4.text = "Purchase Order Not Yet Subjected to First-Level Approval: " + 採購單一.Count;
            代辦5.text = "Purchase Order Not Yet Subjected to Second-Level Approval: " + 採購單二.Count;
            代辦6.text = "Material Payment Voucher Not Approved: " + 支付單.Count;
        }
        else
        {
            代辦1.text = "Modifikasi Data Bank Pemasok - Menunggu Persetujuan: " + 供應商.Count;
            代辦2.text = "Penawaran Kontrak Belum Disetujui: " + 報價單.Count;
            代辦3.text = "Jumlah Permintaan Pembelian Belum Disetujui: " + 請購單.Count;
            代辦4.text = "Pesanan Pembelian Belum Disetujui Tingkat Pertama: " + 採購單一.Count;
            代辦5.text = "Pesanan Pembelian Belum Disetujui Tingkat Kedua: " + 採購單二.Count;
            代辦6.text = "Voucher Pembayaran Material Belum Disetujui: " + 支付單.Count;
        }

    }

    /// <summary>
    /// Replaces null cells with empty strings, so later ToString().Trim('"') shows an empty cell
    /// instead of the word null. The column count comes from the first row, and an empty result
    /// skips the loop entirely.
    /// </summary>
    private void ReplaceNullValues(JSONNode json)
    {
        for (int i = 0; i < json.Count; i++)
        {
            for (int j = 0; j < json[0].Count; j++)
            {
                if (json[i][j] == null) // 如果值为 null
                {
                    json[i][j] = "";
                }
            }
        }
    }
    /// <summary>
    /// Builds the list from 供應商 under the 二格 header. The header needs at least as many text
    /// children as the first record has fields, and each row needs that many text children too.
    /// </summary>
    public void 供應商修改未核准()
    {
        if (copy != null)
        {
            DeleteCopies(copy);
        }

        二格.SetActive(true);
        三格.SetActive(false);
        四格.SetActive(false);

        // Header texts are filled in the key order of the first record, so the server's field
        // order decides the column titles.
        TextMeshProUGUI[] textComponents = 二格.GetComponentsInChildren<TextMeshProUGUI>();

        int index = 0;
        foreach (var item in 供應商[0])
        {
            string fieldName = item.Key;
            textComponents[index].text = fieldName; // 设置文本内容为字段名
            index++;
        }
        // Each row sits 73 units below the previous one: three rows land at y 0, −73 and −146, and
        // the content height becomes 219.
        float y = 0;
        for (int h = 0; h < 供應商.Count; h++)
        {
            GameObject buttonObject = Instantiate(buttonPrefab2);
            // The position is set before SetParent(…, false). Passing false keeps these anchored
            // values instead of converting from world space.
            buttonObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(3, -y);
            // 将实例化的按钮添加到动态生成的父对象下
            buttonObject.transform.SetParent(buttonParent, false);
            TextMeshProUGUI[] textComponents1 = buttonObject.GetComponentsInChildren<TextMeshProUGUI>();
            for (int i = 0; i < 供應商[0].Count; i++)
            {
                // SimpleJSON's ToString wraps strings in quotes, which Trim('"') removes before
                // display.
                textComponents1[i].text = 供應商[h][i].ToString().Trim('"');
            }

            Button buttonComponent = buttonObject.GetComponentInChildren<Button>();
            // A for-loop variable is shared by every closure made in the loop. Without this copy,
            // every row would read the final value of h.
            int index1 = h;
            buttonComponent.onClick.AddListener(() =>
            {
                // Marks the scene load as coming from a record and passes the record's first two
                // fields. 供應商修改 opens the same scene with 跳轉 false.
                Global.跳轉 = true;
                Global.跳轉1 = 供應商[index1][0];
                Global.跳轉2 = 供應商[index1][1];
                Global.跳轉3 = "";
                change_Secen(39);
            });

            y += 73;
            copy.Add(buttonObject);
        }

        // Only the height changes, so the scroll range exactly covers the rows just made; zero
        // rows give height 0.
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, y);
    }

    public void 報價單未核准()
    {
        if (copy != null)
        {
            DeleteCopies(copy);
        }

        二格.SetActive(false);
        三格.SetActive(true);
        四格.SetActive(false);

        TextMeshProUGUI[] textComponents = 三格.GetComponentsInChildren<TextMeshProUGUI>();

        int index1 = 0;
        int index = 0;
        int p = 0;
        // For both Chinese variants, column 3 of each record is left out of the header and the
        // rows; for any other language, column 2 is left out. The lists for 請購單 use 4 and 3 in the
        // same way.
        if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
        {
            p = 3;
        }
        else
        {
            p = 2;
        }
      
        // index1 counts every field while index counts only the shown ones. With p = 3 and five
        // fields, fields 0, 1, 2 and 4 fill header texts 0 to 3.
        foreach (var item in 報價單[0])
        {
            if (index1 != p)
            {
                string fieldName = item.Key;
                textComponents[index].text = fieldName; // 设置文本内容为字段名
                index++;
            }
            index1++;
        }
        float y = 0;
        for (int h = 0; h < 報價單.Count; h++)
        {
            GameObject buttonObject = Instantiate(buttonPrefab3);
            buttonObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(3, -y);
            // 将实例化的按钮添加到动态生成的父对象下
            buttonObject.transform.SetParent(buttonParent, false);
            TextMeshProUGUI[] textComponents1 = buttonObject.GetComponentsInChildren<TextMeshProUGUI>();
            int c = 0;
            // c advances only for shown columns, so the row's text children stay packed from index
            // 0 with no gap where column p was skipped.
            for (int i = 0; i < 報價單[0].Count; i++)
            {
                if (i != p)
                {
                    textComponents1[c].text = 報價單[h][i].ToString().Trim('"');
                    c++;
                }
            }

            Button buttonComponent = buttonObject.GetComponentInChildren<Button>();
            int index11 = h;
            buttonComponent.onClick.AddListener(() =>
            {
                Global.跳轉 = true;
                // Only the record's first field is passed on; 跳轉2 and 跳轉3 are cleared so that
                // nothing from an earlier selection carries over.
                Global.跳轉1 = 報價單[index11][0];
                Global.跳轉2 = "";
                Global.跳轉3 = "";
                change_Secen(5);
            });

            y += 73;
            copy.Add(buttonObject);
        }

        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, y);
    }

    /// <summary>
    /// Same skipping scheme as the 報價單 list, using the wider 四格 header, buttonPrefab4 and a skipped
    /// column one position further right.
    /// </summary>
    public void 請購單未核准()
    {
        if (copy != null)
        {
            DeleteCopies(copy);
        }

        二格.SetActive(false);
        三格.SetActive(false);
        四格.SetActive(true);

        TextMeshProUGUI[] textComponents = 四格.GetComponentsInChildren<TextMeshProUGUI>();

        int index1 = 0;
        int index = 0;
        int p = 0;
        if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
        {
            p = 4;
        }
        else
        {
            p = 3;
        }

        foreach (var item in 請購單[0])
        {
            if (index1 != p)
            {
                string fieldName = item.Key;
                textComponents[index].text = fieldName; // 设置文本内容为字段名
                index++;
            }
            index1++;
        }
        float y = 0;
        for (int h = 0; h < 請購單.Count; h++)
        {
            GameObject buttonObject = Instantiate(buttonPrefab4);
            buttonObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(3, -y);
            // 将实例化的按钮添加到动态生成的父对象下
            buttonObject.transform.SetParent(buttonParent, false);
            TextMeshProUGUI[] textComponents1 = buttonObject.GetComponentsInChildren<TextMeshProUGUI>();
            int c = 0;
            for (int i = 0; i < 請購單[0].Count; i++)
            {
                if (i != p)
                {
                    textComponents1[c].text = 請購單[h][i].ToString().Trim('"');
                    c++;
                }
            }

            Button buttonComponent = buttonObject.GetComponentInChildren<Button>();
            int index11 = h;
            buttonComponent.onClick.AddListener(() =>
            {
                Global.跳轉 = true;
                Global.跳轉1 = 請購單[index11][0];
                Global.跳轉2 = "";
                Global.跳轉3 = "";
                change_Secen(12);
            });

            y += 73;
            copy.Add(buttonObject);
        }
     
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, y);
    }

    /// <summary>
    /// Shows every column of 採購單一 under the 三格 header with buttonPrefab3. Clicking passes the first
    /// field and loads scene 17, which 採購一級核准 also opens, there with 跳轉 false.
    /// </summary>
    public void 採購單一未核准()
    {
        if (copy != null)
        {
            DeleteCopies(copy);
        }

        二格.SetActive(false);
        三格.SetActive(true);
        四格.SetActive(false);

        TextMeshProUGUI[] textComponents = 三格.GetComponentsInChildren<TextMeshProUGUI>();

        int index = 0;
        foreach (var item in 採購單一[0])
        {
            string fieldName = item.Key;
            textComponents[index].text = fieldName; // 设置文本内容为字段名
            index++;
        }
        float y = 0;
        for (int h = 0; h < 採購單一.Count; h++)
        {
            GameObject buttonObject = Instantiate(buttonPrefab3);
            buttonObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(3, -y);
            // 将实例化的按钮添加到动态生成的父对象下
            buttonObject.transform.SetParent(buttonParent, false);
            TextMeshProUGUI[] textComponents1 = buttonObject.GetComponentsInChildren<TextMeshProUGUI>();
            for (int i = 0; i < 採購單一[0].Count; i++)
            {
                textComponents1[i].text = 採購單一[h][i].ToString().Trim('"');
            }

            Button buttonComponent = buttonObject.GetComponentInChildren<Button>();
            int index1 = h;
            buttonComponent.onClick.AddListener(() =>
            {
                Global.跳轉 = true;
                Global.跳轉1 = 採購單一[index1][0];
                Global.跳轉2 = "";
                Global.跳轉3 = "";
                change_Secen(17);
            });

            y += 73;
            copy.Add(buttonObject);
        }

        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, y);
    }

    /// <summary>
    /// Identical to the 採購單一 list except for its data source and target scene 18.
    /// </summary>
    public void 採購單二未核准()
    {
        if (copy != null)
        {
            DeleteCopies(copy);
        }

        二格.SetActive(false);
        三格.SetActive(true);
        四格.SetActive(false);

        TextMeshProUGUI[] textComponents = 三格.GetComponentsInChildren<TextMeshProUGUI>();

        int index = 0;
        foreach (var item in 採購單二[0])
        {
            string fieldName = item.Key;
            textComponents[index].text = fieldName; // 设置文本内容为字段名
            index++;
        }
        float y = 0;
        for (int h = 0; h < 採購單二.Count; h++)
        {
            GameObject buttonObject = Instantiate(buttonPrefab3);
            buttonObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(3, -y);
            // 将实例化的按钮添加到动态生成的父对象下
            buttonObject.transform.SetParent(buttonParent, false);
            TextMeshProUGUI[] textComponents1 = buttonObject.GetComponentsInChildren<TextMeshProUGUI>();
            for (int i = 0; i < 採購單二[0].Count; i++)
            {
                textComponents1[i].text = 採購單二[h][i].ToString().Trim('"');
            }

            Button buttonComponent = buttonObject.GetComponentInChildren<Button>();
            int index1 = h;
            buttonComponent.onClick.AddListener(() =>
            {
                Global.跳轉 = true;
                Global.跳轉1 = 採購單二[index1][0];
                Global.跳轉2 = "";
                Global.跳轉3 = "";
                change_Secen(18);
            });

            y += 73;
            copy.Add(buttonObject);
        }

        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, y);
    }

    /// <summary>
    /// Rows of 支付單 pass their first three fields to scene 38. The response therefore needs at least
    /// three fields per record for the click to fill all three 跳轉 values.
    /// </summary>
    public void 支付單未核准()
    {
        if (copy != null)
        {
            DeleteCopies(copy);
        }

        二格.SetActive(false);
        三格.SetActive(true);
        四格.SetActive(false);

        TextMeshProUGUI[] textComponents = 三格.GetComponentsInChildren<TextMeshProUGUI>();

        int index = 0;
        foreach (var item in 支付單[0])
        {
            string fieldName = item.Key;
            textComponents[index].text = fieldName; // 设置文本内容为字段名
            index++;
        }
        float y = 0;
        for (int h = 0; h < 支付單.Count; h++)
        {
            GameObject buttonObject = Instantiate(buttonPrefab3);
            buttonObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(3, -y);
            // 将实例化的按钮添加到动态生成的父对象下
            buttonObject.transform.SetParent(buttonParent, false);
            TextMeshProUGUI[] textComponents1 = buttonObject.GetComponentsInChildren<TextMeshProUGUI>();
            for (int i = 0; i < 支付單[0].Count; i++)
            {
                textComponents1[i].text = 支付單[h][i].ToString().Trim('"');
            }

            Button buttonComponent = buttonObject.GetComponentInChildren<Button>();
            int index1 = h;
            buttonComponent.onClick.AddListener(() =>
            {
                Global.跳轉 = true;
                Global.跳轉1 = 支付單[index1][0];
                Global.跳轉2 = 支付單[index1][1];
                Global.跳轉3 = 支付單[index1][2];
                change_Secen(38);
            });

            y += 73;
            copy.Add(buttonObject);
        }

        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, y);
    }


    /// <summary>
    /// Settings and state of the gesture that opens the web panel: 5 counts required, each press no
    /// more than 0.2 seconds after the previous one.
    /// </summary>
    public float maxButtonPressInterval1 = 0.2f;
    public int requiredButtonPressCount1 = 5;
    private int buttonPressCount1 = 0;
    private float lastButtonPressTime1 = 0f;

    /// <summary>
    /// Second, independent gesture counter, used by OnButtonPress to open the server chooser.
    /// </summary>
    public float maxButtonPressInterval = 0.2f;
    public int requiredButtonPressCount = 5;
    private int buttonPressCount = 0;
    private float lastButtonPressTime = 0f;

    public void OnButtonPress1()
    {
        // The first press after a pause resets the count to 0, and each quick follow-up adds 1.
        // Reaching 5 therefore takes six presses, each within 0.2 seconds of the one before.
        if (Time.time - lastButtonPressTime1 > maxButtonPressInterval1)
        {
            buttonPressCount1 = 0;
        }
        else
        {
            buttonPressCount1++;
        }

        lastButtonPressTime1 = Time.time;

        if (buttonPressCount1 >= requiredButtonPressCount1)
        {
            buttonPressCount1 = 0;          
            網頁面板.SetActive(true);

            // The web view is created only on first use; later gestures show the existing one
            // again.
            if (webView == null)
                網頁(panelRectTransform, scale, xbar, ybar);
            webView.Show();
        }
    }

    public void OnButtonPress()
    {
        if (Time.time - lastButtonPressTime > maxButtonPressInterval)
        {
            buttonPressCount = 0;
        }
        else
        {
            buttonPressCount++;
        }

        lastButtonPressTime = Time.time;

        // Uses the same counting as OnButtonPress1. Reaching the count opens the overlay with the
        // server-choice buttons, which lead to 台灣阿帕契 or 印尼阿帕契.
        if (buttonPressCount >= requiredButtonPressCount)
        {
            buttonPressCount = 0;
            選單.SetActive(true);
            選擇阿帕契.SetActive(true);
        }
    }

    /// <summary>
    /// Loads the user's permission row. It then hides the buttons and badges the user may not use,
    /// lays out the visible categories, shows the main screen, and may open the web panel once per
    /// version.
    /// </summary>
    IEnumerator 讀取CC()
    {

        string comm1 = "讀取";
        string password1 = Global.PA;
        string password2 = Global.PB;
        string se = Global.預設伺服器路徑;

        // 建立 URL
        string url = string.Format(Global.阿帕契路徑 + "comm={0}&帳號={1}&密碼={2}&se={3}", comm1, UnityWebRequest.EscapeURL(password1), UnityWebRequest.EscapeURL(password2), se);

        // 发送请求并等待回应
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        // Unlike 審核清單, any result other than Success counts as failure: the failure screen stays
        // up for 3 seconds, then scene 1 loads.
        if (request.result != UnityWebRequest.Result.Success)
        {
            Debug.Log(request.error);
            讀取失敗畫面.SetActive(true);
            yield return new WaitForSeconds(3);
            change_Secen(1);
            yield break;
        }

        // 解析JSON資料
        JSONNode data = JSON.Parse(request.downloadHandler.text);
        Debug.Log(data.Count);       

        // The response is read by position: slot 0 becomes Global.人員, 129 becomes Global.級別 and
        // 130 becomes Global.部門, each with its quotes trimmed.
        string jb = data[129].ToString();

        jb = jb.Trim('"');

        string gx = data[130].ToString().Trim('"');

        Global.部門 = gx;

        // Only the first character of the 部門 value becomes 部門編號, so "3…" yields 3. That character
        // must be a digit, or Convert.ToInt32 throws and the coroutine ends before the main screen
        // appears.
        char gxInNumeric = gx[0];

        Global.人員 = data[0].ToString().Trim('"');

        Debug.Log(gxInNumeric.ToString());

        Global.部門編號 = System.Convert.ToInt32(gxInNumeric.ToString());

        Global.級別 = jb;

        Debug.Log(Global.級別);
        Debug.Log(Global.部門編號);

        // On this path 功能圖片 is always the first grid cell, whatever the permissions say.
        images.Clear();

        images.Add(功能圖片);

        // Each check compares the untrimmed ToString() of a slot with "0", unlike slots 0, 129 and
        // 130, which are trimmed before use.
        if (data[100].ToString() == "0")
            門禁_cb.SetActive(false);

        if (data[5].ToString() == "0")
            業務_cb.SetActive(false);
        else
            images.Add(業務圖片);

        // A kept badge is appended to dim in the order the checks run: 代2, then 代1, 代3, 代4, 代5,
        // 代6. With all six kept, 代2 is stacked above 代1.
        if (data[107].ToString() == "0")
        {
            合約報價單審核_cb.SetActive(false); 
            代2.gameObject.SetActive(false); 
        }
        else
            dim.Add(代2); 

        if (data[116].ToString() == "0")
            合約報價單查詢_cb.SetActive(false);

        if (data[123].ToString() == "0")
            合約請款控制表_cb.SetActive(false);

        if (data[128].ToString() == "0")
            合約結案控制表_cb.SetActive(false);

        if (data[125].ToString() == "0")
            合約驗收控制表_cb.SetActive(false);

        if (data[6].ToString() == "0")
            採購_cb.SetActive(false);
        else
            images.Add(採購圖片);

        // 代1 depends on the level, not a permission slot. A level that parses above 2 hides it, so
        // "3" hides it, while "2" or any non-numeric level keeps it.
        if (int.TryParse(Global.級別, out int result) && result > 2)
        {
            供應商管理銀行修改審核_cb.SetActive(false);
            代1.gameObject.SetActive(false); 
        }
        else
            dim.Add(代1);

        if (data[33].ToString() == "0")
            請購單申請_cb.SetActive(false);

        if (data[34].ToString() == "0")
        {
            請購單核准_cb.SetActive(false);
            代3.gameObject.SetActive(false);
        }
        else
            dim.Add(代3);

        if (data[38].ToString() == "0")
            採購單查詢_cb.SetActive(false);

        if (data[73].ToString() == "0")
        {
            採購單一級核准_cb.SetActive(false);
            代4.gameObject.SetActive(false);
        }
        else
            dim.Add(代4); 

        if (data[37].ToString() == "0")
        {
            採購單二級核准_cb.SetActive(false);
            代5.gameObject.SetActive(false);
        }
        else
            dim.Add(代5);

        if (data[8].ToString() == "0")
            工程_cb.SetActive(false);
        else
            images.Add(工程圖片);

        if (data[109].ToString() == "0")
            工程_合約結案控制表_cb.SetActive(false);

        if (data[108].ToString() == "0")
            工程_合約驗收控制表_cb.SetActive(false);

        if (data[9].ToString() == "0")
            倉儲_cb.SetActive(false);
        else
            images.Add(倉儲圖片);

        if (data[57].ToString() == "0")
            倉儲領料審核_cb.SetActive(false);

        if (data[58].ToString() == "0")
            倉儲領料出庫_cb.SetActive(false);

        if (data[69].ToString() == "0")
            倉儲單據狀態看板_cb.SetActive(false);

        if (data[85].ToString() == "0")
            盤盈盤損申請_cb.SetActive(false);


        if (data[7].ToString() == "0")
            財務_cb.SetActive(false);
        else
            images.Add(財務圖片);

        if (data[64].ToString() == "0")
            特支費申請_cb.SetActive(false);

        // A single slot governs two buttons: a 0 there hides both.
        if (data[18].ToString() == "0")
        {
            主管指定沖銷_cb.SetActive(false);
            特支費審核_cb.SetActive(false);
        }

        if (data[90].ToString() == "0")
            收款狀態報表_cb.SetActive(false);

        if (data[66].ToString() == "0")
            收款確認表_cb.SetActive(false);

        if (data[78].ToString() == "0")
            採購單付款確認_cb.SetActive(false);

        if (data[79].ToString() == "0")
            採購單付款狀態報表_cb.SetActive(false);

        if (data[68].ToString() == "0")
        {
            財務單最高主管審核_cb.SetActive(false);
            代6.gameObject.SetActive(false);
        }
        else
            dim.Add(代6);

        if (data[22].ToString() == "0")
            人事_cb.SetActive(false);
        else
            images.Add(人事圖片);

        if (data[16].ToString() == "0")
            考勤明細表_cb.SetActive(false);

        if (data[80].ToString() == "0")
            考勤打卡_cb.SetActive(false);

        if (data[1].ToString() == "0")
            資料庫_cb.SetActive(false);
        else
            images.Add(資料庫圖片);

        // Badges stack down the left edge: index 0 at (50, −50), index 1 at (50, −150), each
        // following one 100 units lower.
        for (int i = 0; i < dim.Count; i++)
        {     
            dim[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(50, -50 - i * 100);
        }

        image = images.ToArray();

        Debug.Log(image.Length);

        排版();

        // The loading screen stays up for 2 more seconds after layout. 人事按鈕 is switched off before
        // the main screen appears.
        yield return new WaitForSeconds(2);

        人事按鈕.SetActive(false);
        主畫面.SetActive(true);
        讀取畫面.SetActive(false);

        // The web panel opens automatically on first run, or when the stored version string
        // differs from Global.版本號. Saving the current version afterwards limits it to once per
        // version.
        if (PlayerPrefs.HasKey("版本號字串"))
        {
            if (PlayerPrefs.GetString("版本號字串") != Global.版本號)
            {
                網頁面板.SetActive(true);

                網頁(panelRectTransform, scale, xbar, ybar);

                PlayerPrefs.SetString("版本號字串", Global.版本號);
            }
        }
        else
        {
            網頁面板.SetActive(true);

            網頁(panelRectTransform, scale, xbar, ybar);

            PlayerPrefs.SetString("版本號字串", Global.版本號);
        }
    }
    // UniWebView 的引用
    private UniWebView webView;

    /// <summary>
    /// Creates a new GameObject with a UniWebView each time it is called and stores it in webView.
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        // 创建一个专门用于容纳 UniWebView 的 GameObject
        GameObject webViewGameObject = new GameObject("UniWebView");

        // 获取或添加 UniWebView 组件
        webView = webViewGameObject.AddComponent<UniWebView>();

        // Converts the panel's canvas rect to screen pixels. Anchored y is negative downward on
        // the canvas, so it is negated for the frame's top-left origin. A panel at (100, −50)
        // sized 800×600, with scale 1.08, xbar 216 and ybar 0, gives the frame (324, 54, 864,
        // 648).
        webView.Frame = new Rect(panelRectTransform.anchoredPosition.x * scale + xbar, -panelRectTransform.anchoredPosition.y * scale + ybar, panelRectTransform.sizeDelta.x * scale, panelRectTransform.sizeDelta.y * scale);

        // Both Chinese variants load one page; every other language loads the other.
        if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
        {
            webView.Load("https://vendor.example/2023/05/30/erp-app/");
        }
        else
        {
            webView.Load("https://vendor.example/2023/05/30/erp-app-i/");
        }

        // 显示 UniWebView
        webView.Show();
    }

    public GameObject panel;
    /// <summary>
    /// Hides the panel and the web view without destroying the web view, so the next gesture in
    /// OnButtonPress1 can show it again.
    /// </summary>
    public void 網頁面板關閉()
    {
        網頁面板.SetActive(false);
        webView.Hide();
    }

    /// <summary>
    /// Lays out image column by column in two rows. For i = 3 the position is (floor(3/2)·500 + 50,
    /// 1·−400) = (550, −400). Up to six images fill three columns. More than six turn on horizontal
    /// scrolling and widen the content to 2000.
    /// </summary>
    public void 排版()
    {
        if (image.Length > 6)
        {
            scrollRect.horizontal = true;

            ceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(2000, ceneter.GetComponent<RectTransform>().sizeDelta.y);
        }

        for (int i = 0; i < image.Length; i++)
        {
            float offsetX = Mathf.Floor(i / 2f) * offset.x;
            float offsetY = (i % 2) * offset.y;

            image[i].rectTransform.anchoredPosition = new Vector2(offsetX + 50, offsetY);
        }
    }

    /// <summary>
    /// Loads scene 1, the same scene the idle timeout, a failed load and the update check return
    /// to.
    /// </summary>
    public void click()
    {
        change_Secen(1);
    }
    /// <summary>
    /// Each click handler opens the overlay with one sub-menu. 選單_關閉 hides every sub-menu, so only
    /// one is ever left open.
    /// </summary>
    public void click1()
    {
        選單.SetActive(true);
        業務按鈕.SetActive(true);
    }
    public void click2()
    {
        選單.SetActive(true);
        採購按鈕.SetActive(true);
    }
    public void click3()
    {
        選單.SetActive(true);
        工程按鈕.SetActive(true);
    }
    public void click4()
    {
        選單.SetActive(true);
        倉儲按鈕.SetActive(true);
    }
    public void click5()
    {
        選單.SetActive(true);
        財務按鈕.SetActive(true);
    }
    public void click6()
    {
        選單.SetActive(true);
        人事按鈕.SetActive(true);
    }
    public void click7()
    {
        選單.SetActive(true);
        資料庫按鈕.SetActive(true);
    }
    public void click8()
    {
        選單.SetActive(true);
        功能按鈕.SetActive(true);
    }

    public ScrollRect scrollRect;//拖曳用

    private float timer = 0f;
    /// <summary>
    /// Seconds between update checks. timer is reset to 0 rather than reduced, so small frame
    /// overshoots are dropped.
    /// </summary>
    private float interval = 60f; // 每分钟执行一次

    /// <summary>
    /// Runs two timers: a periodic update check that always runs, and an idle timeout that runs
    /// only when 快速登入 is false.
    /// </summary>
    private void Update()
    {
        timer += Time.deltaTime;

        if (timer >= interval)
        {
            // 检查系统是否需要更新
            StartCoroutine(判斷更新());

            timer = 0f; // 重置计时器
        }

        // 检查用户是否有输入操作
        if (!Global.快速登入)
        {
            // Any key or mouse press restarts the idle count. Without one for idleTime seconds,
            // scene 1 loads.
            if (Input.anyKeyDown)
            {
                timeSinceLastInteraction = 0f;
            }
            else
            {
                timeSinceLastInteraction += Time.deltaTime;

                // 如果闲置时间超过设定时间，返回登入画面
                if (timeSinceLastInteraction > idleTime)
                {
                    change_Secen(1);
                }
            }
        }
    }

    /// <summary>
    /// Asks the server whether an update is pending. Only the exact body "系統更新" sends the user back
    /// to scene 1; any other body and any connection error leave the scene as it is.
    /// </summary>
    IEnumerator 判斷更新()
    {
        string comm1 = "更新";

        // 建立 URL
        string url = string.Format(Global.阿帕契路徑 + "comm={0}", comm1);

        // 发送请求并等待回应
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        string data = request.downloadHandler.text.ToString();

        Debug.Log(data);

        if(data == "系統更新")
        {
            change_Secen(1);
        }
    }

    /// <summary>
    /// Shows a progress message, closes the database sub-menu and shows 讀取 before starting the
    /// download. 選單_關閉 hides 讀取 again.
    /// </summary>
    public void 圖下載()
    {
        圖片讀取.text = "圖片下載中，請勿關閉程式";

        資料庫按鈕.SetActive(false);

        讀取.SetActive(true);

        StartCoroutine(圖片下載());
    }

    /// <summary>
    /// Downloads every image record and writes it under persistentDataPath/image/. The label only
    /// reports the count if the whole loop finishes.
    /// </summary>
    IEnumerator 圖片下載()
    {
        string comm = "圖片下載";
        string se = Global.預設伺服器路徑;

        // 建立 URL
        string url1 = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);

        // 发送请求并等待回应
        UnityWebRequest request1 = UnityWebRequest.Get(url1);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        // 解析JSON資料
        JSONNode datas = JSON.Parse(request1.downloadHandler.text);

        string imageDirectory = Application.persistentDataPath + "/image/";
        // Creates the folder on first use; File.WriteAllBytes would fail if the folder did not
        // exist.
        if (!Directory.Exists(imageDirectory))
        {
            Directory.CreateDirectory(imageDirectory);
        }

        // Each record supplies two name parts in fields 0 and 1 and Base64 data in field 2. Parts
        // "A" and "7" produce the file A_7.jpg, and an existing file with that name is
        // overwritten. Data that is not valid Base64 throws FormatException and stops the loop.
        for (int i = 0; i < datas.Count; i++)
        {
            string img1Data = datas[i][0].ToString().Trim('"');
            string img2Data = datas[i][1].ToString().Trim('"');

            byte[] imageBytes = System.Convert.FromBase64String(datas[i][2]);
            string imageName = img1Data + "_" + img2Data + ".jpg";

            File.WriteAllBytes(imageDirectory + imageName, imageBytes);
        }

        圖片讀取.text = "下載完成，總共下載" + datas.Count + "張圖片!!";
    }

    /// <summary>
    /// Switches every request to the "tw" server, swaps the server image, closes all menus and
    /// fetches the pending lists again from the new server.
    /// </summary>
    public void 台灣阿帕契()
    {
        Global.阿帕契路徑 = "http://203.0.113.20:8080/wp-content/themes/event-star/tab.php?";
        Global.預設伺服器路徑 = "tw";
        Global.登入位置 = false;
        伺服器圖1.SetActive(false);
        伺服器圖2.SetActive(true);
        選單.SetActive(false);
        業務按鈕.SetActive(false);
        工程按鈕.SetActive(false);
        採購按鈕.SetActive(false);
        倉儲按鈕.SetActive(false);
        財務按鈕.SetActive(false);
        人事按鈕.SetActive(false);
        資料庫按鈕.SetActive(false);
        選擇阿帕契.SetActive(false);
        功能按鈕.SetActive(false);
        Debug.Log(Global.阿帕契路徑);
        Debug.Log(Global.預設伺服器路徑);

        StartCoroutine(審核清單());

    }
    /// <summary>
    /// Global.印尼內網 chooses between two hosts for the "id" server. The rest matches 台灣阿帕契, except
    /// that 登入位置 is set to true.
    /// </summary>
    public void 印尼阿帕契()
    {
        if (Global.印尼內網)
            Global.阿帕契路徑 = "http://192.168.1.6/erpweb/wp-content/themes/twentytwentyone/tab.php?";
        else
            Global.阿帕契路徑 = "http://203.0.113.10/erpweb/wp-content/themes/twentytwentyone/tab.php?";

        Global.預設伺服器路徑 = "id";
        Global.登入位置 = true;
        伺服器圖1.SetActive(true);
        伺服器圖2.SetActive(false);
        選單.SetActive(false);
        業務按鈕.SetActive(false);
        工程按鈕.SetActive(false);
        採購按鈕.SetActive(false);
        倉儲按鈕.SetActive(false);
        財務按鈕.SetActive(false);
        人事按鈕.SetActive(false);
        資料庫按鈕.SetActive(false);
        選擇阿帕契.SetActive(false);
        功能按鈕.SetActive(false);
        Debug.Log(Global.阿帕契路徑);
        Debug.Log(Global.預設伺服器路徑);

        StartCoroutine(審核清單());

    }

    /// <summary>
    /// Setting 跳轉 false tells the target scene that no record was chosen; the row handler for this
    /// scene sets it true along with 跳轉1.
    /// </summary>
    public void 業務_合約報價單審核()
    {
        Global.跳轉 = false;
        change_Secen(5);
    }
    public void 業務_合約報價單查詢()
    {
        change_Secen(14);
    }
    /// <summary>
    /// 系統分區控制 is true for the 業務 versions of these reports and false for the 工程 versions, each of
    /// which loads its own scene index.
    /// </summary>
    public void 業務_合約結案控制表()
    {
        Global.系統分區控制 = true;
        change_Secen(25);
    }
    public void 業務_合約驗收控制表()
    {
        Global.系統分區控制 = true;
        change_Secen(26);
    }
    public void 工程_合約結案控制表()
    {
        Global.系統分區控制 = false;
        change_Secen(27);
    }
    public void 工程_合約驗收控制表()
    {
        Global.系統分區控制 = false;
        change_Secen(28);
    }
    public void 工程_工程材料表()
    {
        change_Secen(29);
    }
    public void 人事_打卡()
    {
        change_Secen(6);
    }
    public void 請購單申請()
    {
        change_Secen(11);
    }
    public void 請購單審核()
    {
        Global.跳轉 = false;
        change_Secen(12);
    }
    public void 採購單查詢()
    {
        change_Secen(13);
    }
    public void 特支費申請()
    {
        change_Secen(15);
    }
    public void 採購一級核准()
    {
        Global.跳轉 = false;
        change_Secen(17);
    }
    public void 採購二級核准()
    {
        Global.跳轉 = false;
        change_Secen(18);
    }
    public void 主管指定沖銷()
    {
        change_Secen(16);
    }
    public void 收款狀態報表()
    {
        change_Secen(19);
    }
    /// <summary>
    /// Clears 連動客戶 before loading, so the target scene does not see a value left from earlier.
    /// </summary>
    public void 合約進度查詢()
    {
        Global.連動客戶 = "";
        change_Secen(20);
    }
    public void 收款確認表()
    {
        Global.連動客戶 = "";
        Global.系統分區控制 = false;
        change_Secen(22);
    }
    public void 採購單付款確認()
    {
        change_Secen(23);
    }
    public void 採購單付款狀態報表()
    {
        change_Secen(24);
    }
    public void 合約請款控制表()
    {
        Global.系統分區控制 = true;
        change_Secen(21);
    }
    public void 人事_考情明細()
    {
        Global.ID = "";
        change_Secen(10);
    }
    public void 倉儲領料審核()
    {
        change_Secen(30);
    }
    public void 倉儲領料出庫()
    {
        change_Secen(31);
    }
    public void 倉儲單據狀態看板()
    {
        change_Secen(32);
    }
    public void 盤盈盤損申請()
    {
        change_Secen(33);
    }
    public void 特支費審核()
    {
        change_Secen(34);
    }
    public void 部門聯絡函申請()
    {
        change_Secen(35);
    }
    public void 門禁()
    {
        change_Secen(36);
    }
    public void 投訴信()
    {
        change_Secen(37);
    }
    public void 財務最高主管審()
    {
        Global.跳轉 = false;
        change_Secen(38);
    }
    public void 供應商修改()
    {
        Global.跳轉 = false;
        change_Secen(39);
    }
    public void 選單_關閉()
    {
        選單.SetActive(false);
        業務按鈕.SetActive(false);
        工程按鈕.SetActive(false);
        採購按鈕.SetActive(false);
        倉儲按鈕.SetActive(false);
        財務按鈕.SetActive(false);
        人事按鈕.SetActive(false);
        資料庫按鈕.SetActive(false);
        選擇阿帕契.SetActive(false);
        功能按鈕.SetActive(false);
        讀取.SetActive(false);
    }
    public void 人事_結構n()
    {
        change_Secen(4);
    }

    /// <summary>
    /// Each panel is flipped separately, so they only stay opposite because Start sets them to
    /// opposite states.
    /// </summary>
    public void 代辦紐()
    {
        主業.SetActive(!主業.activeSelf);
        副業.SetActive(!副業.activeSelf);
    }

    /// <summary>
    /// Loads by build index, replacing this scene. This component's coroutines and Update stop,
    /// while Global keeps its values.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }

    /// <summary>
    /// The file name carries the local time to the second (yyyyMMdd_HHmmss), so two captures in the
    /// same second share a name.
    /// </summary>
    public void 截圖()
    {
        ScreenCapture.CaptureScreenshot(string.Format("{0}/screenshot_{1}.png", 
             Application.persistentDataPath, System.DateTime.Now.ToString("yyyyMMdd_HHmmss")));
    }

    /// <summary>
    /// Keys combine "H02", a two-digit item number and a tag: CH, CS, EN, or ID for any other
    /// language. Items 28 and 29 are reused for both the 業務 and 工程 control-table labels, and 簡易功能
    /// uses item 36.
    /// </summary>
    private void 系統語言轉換()
    {
        string fun = "H02";
        if (Global.系統語言 == "繁體中文")
        {
            業務.text = Global.系統語言字典[fun + "01" + "CH"];
            this.採購.text = Global.系統語言字典[fun + "02" + "CH"];
            工程.text = Global.系統語言字典[fun + "03" + "CH"];
            倉儲.text = Global.系統語言字典[fun + "04" + "CH"];
            財務.text = Global.系統語言字典[fun + "05" + "CH"];
            人事.text = Global.系統語言字典[fun + "06" + "CH"];
            資料庫.text = Global.系統語言字典[fun + "07" + "CH"];
            簡易功能.text = Global.系統語言字典[fun + "36" + "CH"];
            合約報價單審核.text = Global.系統語言字典[fun + "09" + "CH"];
            考勤打卡.text = Global.系統語言字典[fun + "10" + "CH"];
            公司組織結構.text = Global.系統語言字典[fun + "11" + "CH"];
            考勤明細.text = Global.系統語言字典[fun + "12" + "CH"];
            請購單申請s.text = Global.系統語言字典[fun + "13" + "CH"];
            圖片下載s.text = Global.系統語言字典[fun + "14" + "CH"];
            請購單審核s.text = Global.系統語言字典[fun + "15" + "CH"];
            採購單查詢s.text = Global.系統語言字典[fun + "16" + "CH"];
            合約報價單查詢.text = Global.系統語言字典[fun + "17" + "CH"];
            採購單一級核准s.text = Global.系統語言字典[fun + "18" + "CH"];
            採購單二級核准s.text = Global.系統語言字典[fun + "19" + "CH"];
            特支費申請s.text = Global.系統語言字典[fun + "20" + "CH"];
            主管指定沖銷s.text = Global.系統語言字典[fun + "21" + "CH"];
            收款狀態報表s.text = Global.系統語言字典[fun + "22" + "CH"];
            合約執行進度s.text = Global.系統語言字典[fun + "23" + "CH"];
            合約請款控制表s.text = Global.系統語言字典[fun + "24" + "CH"];
            收款確認表s.text = Global.系統語言字典[fun + "25" + "CH"];
            採購單付款確認s.text = Global.系統語言字典[fun + "26" + "CH"];
            採購單付款狀態報表s.text = Global.系統語言字典[fun + "27" + "CH"];
            合約結案控制表s.text = Global.系統語言字典[fun + "28" + "CH"];
            合約驗收控制表s.text = Global.系統語言字典[fun + "29" + "CH"];
            工程_合約結案控制表s.text = Global.系統語言字典[fun + "28" + "CH"];
            工程_合約驗收控制表s.text = Global.系統語言字典[fun + "29" + "CH"];
            工程材料表s.text = Global.系統語言字典[fun + "30" + "CH"];
            倉儲領料審核s.text = Global.系統語言字典[fun + "31" + "CH"];
            倉儲領料出庫s.text = Global.系統語言字典[fun + "32" + "CH"];
            倉儲單據狀態看板s.text = Global.系統語言字典[fun + "33" + "CH"];
            盤盈盤損申請s.text = Global.系統語言字典[fun + "34" + "CH"];
            特支費審核s.text = Global.系統語言字典[fun + "35" + "CH"];
            部門聯絡函申請s.text = Global.系統語言字典[fun + "37" + "CH"];
            門禁s.text = Global.系統語言字典[fun + "38" + "CH"];
            投訴s.text = Global.系統語言字典[fun + "39" + "CH"];
            財務單最高主管審核s.text = Global.系統語言字典[fun + "40" + "CH"];
            供應商管理銀行修改審核s.text = Global.系統語言字典[fun + "41" + "CH"];
        }
        else if (Global.系統語言 == "簡體中文")
        {
            業務.text = Global.系統語言字典[fun + "01" + "CS"];
            this.採購.text = Global.系統語言字典[fun + "02" + "CS"];
            工程.text = Global.系統語言字典[fun + "03" + "CS"];
            倉儲.text = Global.系統語言字典[fun + "04" + "CS"];
            財務.text = Global.系統語言字典[fun + "05" + "CS"];
            人事.text = Global.系統語言字典[fun + "06" + "CS"];
            資料庫.text = Global.系統語言字典[fun + "07" + "CS"];
            簡易功能.text = Global.系統語言字典[fun + "36" + "CS"];
            合約報價單審核.text = Global.系統語言字典[fun + "09" + "CS"];
            考勤打卡.text = Global.系統語言字典[fun + "10" + "CS"];
            公司組織結構.text = Global.系統語言字典[fun + "11" + "CS"];
            考勤明細.text = Global.系統語言字典[fun + "12" + "CS"];
            請購單申請s.text = Global.系統語言字典[fun + "13" + "CS"];
            圖片下載s.text = Global.系統語言字典[fun + "14" + "CS"];
            請購單審核s.text = Global.系統語言字典[fun + "15" + "CS"];
            採購單查詢s.text = Global.系統語言字典[fun + "16" + "CS"];
            合約報價單查詢.text = Global.系統語言字典[fun + "17" + "CS"];
            採購單一級核准s.text = Global.系統語言字典[fun + "18" + "CS"];
            採購單二級核准s.text = Global.系統語言字典[fun + "19" + "CS"];
            特支費申請s.text = Global.系統語言字典[fun + "20" + "CS"];
            主管指定沖銷s.text = Global.系統語言字典[fun + "21" + "CS"];
            收款狀態報表s.text = Global.系統語言字典[fun + "22" + "CS"];
            合約執行進度s.text = Global.系統語言字典[fun + "23" + "CS"];
            合約請款控制表s.text = Global.系統語言字典[fun + "24" + "CS"];
            收款確認表s.text = Global.系統語言字典[fun + "25" + "CS"];
            採購單付款確認s.text = Global.系統語言字典[fun + "26" + "CS"];
            採購單付款狀態報表s.text = Global.系統語言字典[fun + "27" + "CS"];
            合約結案控制表s.text = Global.系統語言字典[fun + "28" + "CS"];
            合約驗收控制表s.text = Global.系統語言字典[fun + "29" + "CS"];
            工程_合約結案控制表s.text = Global.系統語言字典[fun + "28" + "CS"];
            工程_合約驗收控制表s.text = Global.系統語言字典[fun + "29" + "CS"];
            工程材料表s.text = Global.系統語言字典[fun + "30" + "CS"];
            倉儲領料審核s.text = Global.系統語言字典[fun + "31" + "CS"];
            倉儲領料出庫s.text = Global.系統語言字典[fun + "32" + "CS"];
            倉儲單據狀態看板s.text = Global.系統語言字典[fun + "33" + "CS"];
            盤盈盤損申請s.text = Global.系統語言字典[fun + "34" + "CS"];
            特支費審核s.text = Global.系統語言字典[fun + "35" + "CS"];
            部門聯絡函申請s.text = Global.系統語言字典[fun + "37" + "CS"];
            門禁s.text = Global.系統語言字典[fun + "38" + "CS"];
            投訴s.text = Global.系統語言字典[fun + "39" + "CS"];
            財務單最高主管審核s.text = Global.系統語言字典[fun + "40" + "CS"];
            供應商管理銀行修改審核s.text = Global.系統語言字典[fun + "41" + "CS"];
        }
        else if (Global.系統語言 == "English")
        {
            業務.text = Global.系統語言字典[fun + "01" + "EN"];
            this.採購.text = Global.系統語言字典[fun + "02" + "EN"];
            工程.text = Global.系統語言字典[fun + "03" + "EN"];
            倉儲.text = Global.系統語言字典[fun + "04" + "EN"];
            財務.text = Global.系統語言字典[fun + "05" + "EN"];
            人事.text = Global.系統語言字典[fun + "06" + "EN"];
            資料庫.text = Global.系統語言字典[fun + "07" + "EN"];
            簡易功能.text = Global.系統語言字典[fun + "36" + "EN"];
            合約報價單審核.text = Global.系統語言字典[fun + "09" + "EN"];
            考勤打卡.text = Global.系統語言字典[fun + "10" + "EN"];
            公司組織結構.text = Global.系統語言字典[fun + "11" + "EN"];
            考勤明細.text = Global.系統語言字典[fun + "12" + "EN"];
            請購單申請s.text = Global.系統語言字典[fun + "13" + "EN"];
            圖片下載s.text = Global.系統語言字典[fun + "14" + "EN"];
            請購單審核s.text = Global.系統語言字典[fun + "15" + "EN"];
            採購單查詢s.text = Global.系統語言字典[fun + "16" + "EN"];
            合約報價單查詢.text = Global.系統語言字典[fun + "17" + "EN"];
            採購單一級核准s.text = Global.系統語言字典[fun + "18" + "EN"];
            採購單二級核准s.text = Global.系統語言字典[fun + "19" + "EN"];
            特支費申請s.text = Global.系統語言字典[fun + "20" + "EN"];
            主管指定沖銷s.text = Global.系統語言字典[fun + "21" + "EN"];
            收款狀態報表s.text = Global.系統語言字典[fun + "22" + "EN"];
            合約執行進度s.text = Global.系統語言字典[fun + "23" + "EN"];
            合約請款控制表s.text = Global.系統語言字典[fun + "24" + "EN"];
            收款確認表s.text = Global.系統語言字典[fun + "25" + "EN"];
            採購單付款確認s.text = Global.系統語言字典[fun + "26" + "EN"];
            採購單付款狀態報表s.text = Global.系統語言字典[fun + "27" + "EN"];
            合約結案控制表s.text = Global.系統語言字典[fun + "28" + "EN"];
            合約驗收控制表s.text = Global.系統語言字典[fun + "29" + "EN"];
            工程_合約結案控制表s.text = Global.系統語言字典[fun + "28" + "EN"];
            工程_合約驗收控制表s.text = Global.系統語言字典[fun + "29" + "EN"];
            工程材料表s.text = Global.系統語言字典[fun + "30" + "EN"];
            倉儲領料審核s.text = Global.系統語言字典[fun + "31" + "EN"];
            倉儲領料出庫s.text = Global.系統語言字典[fun + "32" + "EN"];
            倉儲單據狀態看板s.text = Global.系統語言字典[fun + "33" + "EN"];
            盤盈盤損申請s.text = Global.系統語言字典[fun + "34" + "EN"];
            特支費審核s.text = Global.系統語言字典[fun + "35" + "EN"];
            部門聯絡函申請s.text = Global.系統語言字典[fun + "37" + "EN"];
            門禁s.text = Global.系統語言字典[fun + "38" + "EN"];
            投訴s.text = Global.系統語言字典[fun + "39" + "EN"];
            財務單最高主管審核s.text = Global.系統語言字典[fun + "40" + "EN"];
            供應商管理銀行修改審核s.text = Global.系統語言字典[fun + "41" + "EN"];
        }
        else
        {
            業務.text = Global.系統語言字典[fun + "01" + "ID"];
            this.採購.text = Global.系統語言字典[fun + "02" + "ID"];
            工程.text = Global.系統語言字典[fun + "03" + "ID"];
            倉儲.text = Global.系統語言字典[fun + "04" + "ID"];
            財務.text = Global.系統語言字典[fun + "05" + "ID"];
            人事.text = Global.系統語言字典[fun + "06" + "ID"];
            資料庫.text = Global.系統語言字典[fun + "07" + "ID"];
            簡易功能.text = Global.系統語言字典[fun + "36" + "ID"];
            合約報價單審核.text = Global.系統語言字典[fun + "09" + "ID"];
            考勤打卡.text = Global.系統語言字典[fun + "10" + "ID"];
            公司組織結構.text = Global.系統語言字典[fun + "11" + "ID"];
            考勤明細.text = Global.系統語言字典[fun + "12" + "ID"];
            請購單申請s.text = Global.系統語言字典[fun + "13" + "ID"];
            圖片下載s.text = Global.系統語言字典[fun + "14" + "ID"];
            請購單審核s.text = Global.系統語言字典[fun + "15" + "ID"];
            採購單查詢s.text = Global.系統語言字典[fun + "16" + "ID"];
            合約報價單查詢.text = Global.系統語言字典[fun + "17" + "ID"];
            採購單一級核准s.text = Global.系統語言字典[fun + "18" + "ID"];
            採購單二級核准s.text = Global.系統語言字典[fun + "19" + "ID"];
            特支費申請s.text = Global.系統語言字典[fun + "20" + "ID"];
            主管指定沖銷s.text = Global.系統語言字典[fun + "21" + "ID"];
            收款狀態報表s.text = Global.系統語言字典[fun + "22" + "ID"];
            合約執行進度s.text = Global.系統語言字典[fun + "23" + "ID"];
            合約請款控制表s.text = Global.系統語言字典[fun + "24" + "ID"];
            收款確認表s.text = Global.系統語言字典[fun + "25" + "ID"];
            採購單付款確認s.text = Global.系統語言字典[fun + "26" + "ID"];
            採購單付款狀態報表s.text = Global.系統語言字典[fun + "27" + "ID"];
            合約結案控制表s.text = Global.系統語言字典[fun + "28" + "ID"];
            合約驗收控制表s.text = Global.系統語言字典[fun + "29" + "ID"];
            工程_合約結案控制表s.text = Global.系統語言字典[fun + "28" + "ID"];
            工程_合約驗收控制表s.text = Global.系統語言字典[fun + "29" + "ID"];
            工程材料表s.text = Global.系統語言字典[fun + "30" + "ID"];
            倉儲領料審核s.text = Global.系統語言字典[fun + "31" + "ID"];
            倉儲領料出庫s.text = Global.系統語言字典[fun + "32" + "ID"];
            倉儲單據狀態看板s.text = Global.系統語言字典[fun + "33" + "ID"];
            盤盈盤損申請s.text = Global.系統語言字典[fun + "34" + "ID"];
            特支費審核s.text = Global.系統語言字典[fun + "35" + "ID"];
            部門聯絡函申請s.text = Global.系統語言字典[fun + "37" + "ID"];
            門禁s.text = Global.系統語言字典[fun + "38" + "ID"];
            投訴s.text = Global.系統語言字典[fun + "39" + "ID"];
            財務單最高主管審核s.text = Global.系統語言字典[fun + "40" + "ID"];
            供應商管理銀行修改審核s.text = Global.系統語言字典[fun + "41" + "ID"];
        }


    }

    private void 初始化系統語言()
    {
        int counts;

        Global.系統語言資料 = ((TextAsset)Resources.Load("Tran")).text.Split('\n');
        for (counts = 1; counts <= Global.系統語言資料.Length; counts++)

            try
            {
                // Each line is read at fixed positions, with one separator character between
                // parts. In "H02|05|EN|text" the key is "H02" + "05" + "EN" = "H0205EN" and the
                // value is everything from position 10. Exceptions from short lines, or from a
                // duplicate key rejected by Dictionary.Add, are swallowed by the empty catch.
                string keystring = ((string)Global.系統語言資料[counts]).Substring(0, 3) + ((string)Global.系統語言資料[counts]).Substring(4, 2) + ((string) Global.系統語言資料[counts]).Substring(7, 2);
                Global.系統語言字典.Add(keystring, ((string)Global.系統語言資料[counts]).Substring(10));

            }
            catch { }

    }

    /// <summary>
    /// Destroys every row recorded in the list and then empties it. Destroy takes effect at the end
    /// of the frame, so old rows stay visible until then.
    /// </summary>
    void DeleteCopies(List<GameObject> copyList)
    {
        foreach (GameObject copy in copyList)
        {
            Destroy(copy);
        }

        copyList.Clear();
    }
}
