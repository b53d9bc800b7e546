/*
 * Runs a landscape screen for first-level approval of purchase orders. It loads the pending order
 * list from the server and lets the user open one to see supplier details and line items priced
 * against a reference price, then approve or void it. Every server call is a GET to
 * Main.Global.阿帕契路徑 with a comm command and the se server path, run as a coroutine. Opening an
 * order stores its lines in jsond and its floored total in 單據總價, and 核准 compares that total with
 * the 基數 threshold fetched at start to pick the approval command. A successful approval updates
 * supplier item prices from jsond, may send notifications, and reloads the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.Networking;
using SimpleJSON;
using System.IO;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using XCharts.Runtime;
using System;
using System.Security.Cryptography;
using ZXing;
/// <summary>
/// MonoBehaviour attached to the approval canvas; the public methods are meant as UI button and
/// toggle callbacks, the coroutines do the server work.
/// </summary>
public class 採購一級核准 : MonoBehaviour
{
    /// <summary>
    /// Checked only while Main.Global.快速登入 is false; exceeding it sends the user to scene 1 from
    /// Update.
    /// </summary>
    public float idleTime = 300f; // 閒置時間設定為5分鐘
    [SerializeField] GameObject 畫面一;
    [SerializeField] GameObject 畫面二;
    [SerializeField] GameObject 彈出面板;
    [SerializeField] GameObject 彈出面板1;
    [SerializeField] TextMeshProUGUI 備註s;
    [SerializeField] GameObject 語言選擇面板;
    [SerializeField] GameObject 供應商資訊;
    [SerializeField] TextMeshProUGUI 選擇語言;
    [SerializeField] TextMeshProUGUI 中;
    [SerializeField] TextMeshProUGUI 英;
    [SerializeField] TextMeshProUGUI 印;
    [SerializeField] TextMeshProUGUI 簡;
    [SerializeField] Button 中按鈕;
    [SerializeField] Button 英按鈕;
    [SerializeField] Button 印按鈕;
    [SerializeField] Button 簡按鈕;
    [SerializeField] TextMeshProUGUI 選擇公司;
    [SerializeField] TextMeshProUGUI 採購單號;
    [SerializeField] TextMeshProUGUI 需求日期;
    [SerializeField] TextMeshProUGUI 使用地點;
    [SerializeField] TextMeshProUGUI 總金額;
    [SerializeField] TextMeshProUGUI 電話;
    [SerializeField] TextMeshProUGUI 傳真;
    [SerializeField] TextMeshProUGUI 郵件;
    [SerializeField] TextMeshProUGUI 地址;
    [SerializeField] TextMeshProUGUI 項次;
    [SerializeField] TextMeshProUGUI 合約號;
    [SerializeField] TextMeshProUGUI 品名;
    [SerializeField] TextMeshProUGUI 規格;
    [SerializeField] TextMeshProUGUI 數量;
    [SerializeField] TextMeshProUGUI 單價;
    [SerializeField] TextMeshProUGUI 金額;
    [SerializeField] TextMeshProUGUI 圖片;
    [SerializeField] TextMeshProUGUI 備註;
    [SerializeField] Text 平均單價;
    [SerializeField] Text 上一次購買日期;
    [SerializeField] TextMeshProUGUI 圖檔編號;
    [SerializeField] TMP_InputField 手動單號;
    [SerializeField] TextMeshProUGUI 選擇公司s;
    [SerializeField] TextMeshProUGUI 採購單號s;
    [SerializeField] TextMeshProUGUI 需求日期s;
    [SerializeField] TextMeshProUGUI 使用地點s;
    [SerializeField] TextMeshProUGUI 供應商s;
    [SerializeField] TextMeshProUGUI 折扣s;
    [SerializeField] TextMeshProUGUI 折扣ss;
    [SerializeField] TextMeshProUGUI PPNs;
    [SerializeField] TextMeshProUGUI PPNss;
    [SerializeField] TextMeshProUGUI 總金額s;
    [SerializeField] TextMeshProUGUI 電話s;
    [SerializeField] TextMeshProUGUI 傳真s;
    [SerializeField] TextMeshProUGUI 郵件s;
    [SerializeField] TextMeshProUGUI 地址s;
    [SerializeField] TextMeshProUGUI 簽名檔s;
    [SerializeField] RawImage rowImage;
    [SerializeField] Toggle toggleA;   //加權平均
    [SerializeField] Toggle toggleB;   //最近日期
    public GameObject buttonPrefab;
    public Transform buttonParent;
    public GameObject buttonceneter;
    public GameObject buttonPrefab1;
    public Transform buttonParent1;
    public GameObject buttonceneter1;
    public GameObject buttonPrefab2;
    public Transform buttonParent2;
    public GameObject buttonceneter2;
    /// <summary>
    /// Text components of the detail row being built; overwritten for each row, with indices 0–9
    /// holding item number, columns 2–5, quantity, prices, difference and remark as filled in
    /// 採購一級明細表.
    /// </summary>
    private TextMeshProUGUI[] texts1;
    public Sprite 沒圖;
    /// <summary>
    /// Pending-order buttons created by 採購一級核准清單; DeletetextCopy destroys them before each reload
    /// so the list is never duplicated.
    /// </summary>
    List<GameObject> copy = new List<GameObject>();
    /// <summary>
    /// Detail-row objects from 採購一級明細表; cleared by DeletetextCopy1 when leaving an order, switching
    /// price mode, or after approving or voiding.
    /// </summary>
    List<GameObject> copy1 = new List<GameObject>();
    /// <summary>
    /// Language buttons in display order, rebuilt by 語言選擇按鈕 so the current language is always the
    /// last entry.
    /// </summary>
    private Button[] bts;
    public CanvasScaler canvasScaler;
    /// <summary>
    /// Seconds since the last key or mouse press; Update compares it with idleTime.
    /// </summary>
    private float timeSinceLastInteraction;
    private float interval = 60f;              //設置檢查時間
    [SerializeField] GameObject bar;
    /// <summary>
    /// Accumulates frame time; each time it reaches interval, Update reruns 判斷更新 and sets it back
    /// to 0.
    /// </summary>
    private float timer;                    //系統
    [SerializeField] GameObject 讀取面板;
    [SerializeField] TextMeshProUGUI 讀取;
    /// <summary>
    /// Dot suffix of the loading animation; dotCount tracks its length from 0 to 3.
    /// </summary>
    private string loadingText = "";
    private int dotCount;
    /// <summary>
    /// Twelve pieces of the code built in 核准: slots 0–3 hold two-character groups, slots 4–11
    /// single characters split from them, some of which 轉換 turns into letters.
    /// </summary>
    private string[] QQW = new string[12];
    /// <summary>
    /// Line items of the open order from 採購一級明細表. Column 24 is overwritten with the reference
    /// price, and the approval coroutines still read columns 8 and 12 from it after the row objects
    /// are destroyed.
    /// </summary>
    private JSONNode jsond;
    /// <summary>
    /// Total-amount threshold from 系統預設值; orders whose floored total is at most this value are
    /// approved without a second level.
    /// </summary>
    private long 基數;
    /// <summary>
    /// Floored total (column 19) of the opened order; while it is 0, 核准 does nothing past the
    /// manual-number check.
    /// </summary>
    private long 單據總價;
    /// <summary>
    /// Supplier id (column 1) of the opened order, sent as PA10 by the supplier item query, update
    /// and insert calls.
    /// </summary>
    private string 供應商編號 = "";
    [SerializeField] GameObject 網頁面板;
    /// <summary>
    /// Help-page web view created in 網頁, shown and hidden together with 網頁面板.
    /// </summary>
    UniWebView webView;
    public GameObject panel;
    /// <summary>
    /// Canvas-to-screen scale and letterbox offsets computed in Start for a 1600×1000 reference
    /// layout; 網頁 uses them to place the web view over panel.
    /// </summary>
    float scale;
    float xbar;
    float ybar;
    RectTransform panelRectTransform;
    /// <summary>
    /// Channel flags set from the recipient record in LINE_搜尋符合通知對象; as shared fields, each lookup
    /// overwrites the values of the previous one.
    /// </summary>
    bool L = false;
    bool W = false;
    bool M = false;
    /// <summary>
    /// Locks landscape, picks the CanvasScaler match mode from the aspect ratio and derives scale
    /// and offsets. It then starts the update check, loading animation, labels, help page and the
    /// three initial server loads; those coroutines run concurrently, so their finish order is not
    /// fixed.
    /// </summary>
    void Start()
    {
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        float aspectRatio = screenWidth / screenHeight; // 直向則是相反
        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }
        // Screens wider than 16:10 match height, others width. For example 2400×1080 has a ratio
        // of about 2.22, so match becomes 1.
        if (aspectRatio > 1.6)
        {
            canvasScaler.matchWidthOrHeight = 1; // 變寬狀態
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0; // 變高狀態
        }
        if (canvasScaler.matchWidthOrHeight == 0)
        {
            // Matching width scales by width/1600 and centres vertically: 1600×1200 gives scale 1
            // and ybar (1200 − 1000)/2 = 100.
            scale = screenWidth / 1600;
            xbar = 0;
            ybar = (screenHeight - 1000 * scale) / 2;
        }
        else
        {
            // Matching height scales by height/1000 and centres horizontally: 2400×1080 gives
            // scale 1.08 and xbar (2400 − 1728)/2 = 336.
            scale = screenHeight / 1000;
            xbar = (screenWidth - 1600 * scale) / 2;
            ybar = 0;
        }
        // Must be set before 網頁 below, which reads the panel's position and size.
        panelRectTransform = panel.GetComponent<RectTransform>();
        StartCoroutine(判斷更新());  //檢查版號
        StartCoroutine(AnimateText());
        系統語言轉換();
        語言選擇按鈕();
        畫面一.SetActive(true);
        畫面二.SetActive(false);
        網頁(panelRectTransform, scale, xbar, ybar);
        StartCoroutine(簽名檔清單());
        StartCoroutine(採購一級核准清單());
        StartCoroutine(系統預設值());
    }
    /// <summary>
    /// Fetches the plain-text approval threshold into 基數. long.Parse throws if the body is not an
    /// integer, which ends the coroutine and leaves 基數 at 0; only connection errors are filtered
    /// out before parsing.
    /// </summary>
    private IEnumerator 系統預設值()
    {
        string comm = "系統預設值";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        var responseJson = request.downloadHandler.text;
        基數 = long.Parse(responseJson);
        Debug.Log(基數);
    }
    /// <summary>
    /// Appends a dot suffix to the loading label every half second: '.', '..', '...', then none,
    /// repeating. The base text is captured once, so later changes to the label are overwritten on
    /// the next tick.
    /// </summary>
    private IEnumerator AnimateText()
    {
        string currentText = 讀取.text.ToString();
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
            讀取.text = currentText + loadingText;
        }
    }
    /// <summary>
    /// Loads the signature list, where column 0 is the name and column 1 the value compared with
    /// the logged-in user. It picks the default signature, builds one button per entry that
    /// switches to that signature, and finally hides the loading panel.
    /// </summary>
    private IEnumerator 簽名檔清單()
    {
        string comm = "簽名檔清單";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        var responseJson = SimpleJSON.JSON.Parse(request.downloadHandler.text);
        // Level "00" takes the first entry as default. Other levels take the entry whose column 1
        // equals the user, with DEMOUSER compared in lower case. If several match, the last one's
        // name stays; if none match, the signature stays empty.
        if (Main.Global.級別 == "00")
        {
            // Blanks the image while the new signature picture loads.
            rowImage.texture = Texture2D.blackTexture;
            string 姓名 = responseJson[0][0].ToString().Trim('\"');
            簽名檔s.text = 姓名;
            StartCoroutine(簽名檔圖片(姓名));
        }
        else
        {
            for (int i = 0; i < responseJson.Count; i++)
            {
                string 電話 = responseJson[i][1].ToString().Trim('\"');
                string 人員 = Main.Global.人員;
                if (人員== "DEMOUSER")
                {
                    人員= "demouser";
                }
                    if (人員 == 電話)
                {
                    string 姓名 = responseJson[i][0].ToString().Trim('\"');
                    簽名檔s.text = 姓名;
                    StartCoroutine(簽名檔圖片(姓名));
                }
            }
        }
        // Buttons are spaced 40 units apart. Starting at −2 puts the first at y = 2, and the final
        // sum (−2 + 40 × count) becomes the scroll content height.
        int sum = -2;
        for (int i = 0; i < responseJson.Count; i++)
        {
            GameObject button = Instantiate(buttonPrefab2);
            button.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -sum);
            button.transform.SetParent(buttonParent2, false);
            Button bt = button.GetComponentInChildren<Button>();
            TextMeshProUGUI texts = button.GetComponentInChildren<TextMeshProUGUI>();
            string 姓名 = responseJson[i][0].ToString().Trim('\"');
            texts.text = 姓名;
            // Copies the loop index so each listener keeps its own entry rather than the last
            // value of i.
            int index = i;
            bt.onClick.AddListener(() =>
            {
                rowImage.texture = Texture2D.blackTexture;
                string 姓名 = responseJson[index][0].ToString().Trim('\"');
                簽名檔s.text = 姓名;
                StartCoroutine(簽名檔圖片(姓名));
                return;
            }
            );
            sum += 40;
        }
        buttonceneter2.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter2.GetComponent<RectTransform>().sizeDelta.x, sum);
        讀取面板.SetActive(false);
    }
    /// <summary>
    /// Fetches the named signature's picture as a Base64 string in element 0 and shows it in
    /// rowImage. LoadImage resizes the 2×2 placeholder to the decoded image size, and
    /// Convert.FromBase64String throws on malformed data.
    /// </summary>
    private IEnumerator 簽名檔圖片(string pa)
    {
        string comm = "簽名檔圖片";
        string se = Main.Global.預設伺服器路徑;
        string PA4 = pa;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}", comm, se, PA4);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        var responseJson = SimpleJSON.JSON.Parse(request.downloadHandler.text);
        string 圖片 = responseJson[0].ToString().Trim('\"');
        byte[] imageBytes = Convert.FromBase64String(圖片);
        Texture2D 材質 = new Texture2D(2, 2);
        材質.LoadImage(imageBytes);
        rowImage.texture = 材質;
    }
    /// <summary>
    /// Asks the server for its update state; only the exact reply 系統更新 sends the user to scene 1.
    /// Update also reruns this every interval seconds.
    /// </summary>
    private IEnumerator 判斷更新()
    {
        string comm = "更新";
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}", comm);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        string apkUrl = request.downloadHandler.text.ToString();
        if (apkUrl == "系統更新")
        {
            change_Secen(1);
        }
    }
    /// <summary>
    /// Rebuilds the pending-order list: old buttons are destroyed, one button per order is created,
    /// and a click opens that order on the second screen. When Main.Global.跳轉 is set, the order
    /// whose number equals Main.Global.跳轉1 is opened directly, then the flag is cleared so this
    /// happens once.
    /// </summary>
    private IEnumerator 採購一級核准清單()
    {
        讀取面板.SetActive(true);
        string comm = "採購一級核准清單";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        var responseJson = SimpleJSON.JSON.Parse(request.downloadHandler.text);
        Debug.Log(responseJson);
        if (copy!= null)
        {
            DeletetextCopy();
        }
        int sum = 3;
        for (int i = 0; i < responseJson.Count; i++)
        {
            GameObject button = Instantiate(buttonPrefab);
            button.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -sum);
            button.transform.SetParent(buttonParent, false);
            Button bt = button.GetComponentInChildren<Button>();
            TextMeshProUGUI texts = button.GetComponentInChildren<TextMeshProUGUI>();
            string 採購單號 = responseJson[i][0].ToString().Trim('\"');
            string 合約號 = responseJson[i][20].ToString().Trim('\"');
            // With a contract number the label is characters 8–13 of the order number plus '_' and
            // the contract. This needs an order number at least 14 characters long, else Substring
            // throws.
            if (合約號!="")
            {
                texts.text = 採購單號.Substring(8, 6)+ "_" + 合約號;
            }
            else
            {
                texts.text = 採購單號;
            }
            
            int index = i;
            bt.onClick.AddListener(() =>
            {

                // Column 19 is the order total. Flooring it gives 單據總價, for example 1234.9 becomes
                // 1234, which 核准 compares with 基數.
                double result = double.Parse(responseJson[index][19].ToString().Trim('\"'));
                單據總價 = (long)Math.Floor(result);
                Debug.Log(單據總價);
                採購單號s.text = (string)responseJson[index][0];
                需求日期s.text = (string)responseJson[index][2];
                使用地點s.text = (string)responseJson[index][3];
                折扣s.text = (string)responseJson[index][13];
                PPNs.text = (string)responseJson[index][15];
                string 公司 = responseJson[index][0].ToString().Trim('\"');
                // The first three characters of the order number choose between the two fixed
                // company names shown in the header.
                if (公司.Substring(0, 3) == "PGS")
                {
                    選擇公司s.text = "ALPHA SUPPLY COMPANY";
                }
                else
                {
                    選擇公司s.text = "BETA MANUFACTURING COMPANY";
                }
                string pa = responseJson[index][1].ToString().Trim('\"');
                供應商編號 = pa;
                // Supplier details and line items load in parallel, both keyed by this order; the
                // detail coroutine receives the full order number.
                StartCoroutine(供應商資料(pa));
                StartCoroutine(採購一級明細表(公司));
                畫面一.SetActive(false);
                畫面二.SetActive(true);
                讀取面板.SetActive(true);
                return;
            }
            );
            // Rows are 75 units apart starting at y = −3; the final sum is the content height.
            sum += 75;
            copy.Add(button);
        }
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, sum);
        // Repeats the click handler's steps for the order named by Main.Global.跳轉1; if none
        // matches, only the flag is cleared.
        if (Main.Global.跳轉)
        {
            for (int i = 0; i < responseJson.Count; i++)
            {
                if (responseJson[i][0].ToString().Trim('\"') == Main.Global.跳轉1)
                {
                    double result = double.Parse(responseJson[i][19].ToString().Trim('\"'));
                    單據總價 = (long)Math.Floor(result);
                    Debug.Log(單據總價);
                    採購單號s.text = (string)responseJson[i][0];
                    需求日期s.text = (string)responseJson[i][2];
                    使用地點s.text = (string)responseJson[i][3];
                    折扣s.text = (string)responseJson[i][13];
                    PPNs.text = (string)responseJson[i][15];
                    string 公司 = responseJson[i][0].ToString().Trim('\"');
                    if (公司.Substring(0, 3) == "PGS")
                    {
                        選擇公司s.text = "ALPHA SUPPLY COMPANY";
                    }
                    else
                    {
                        選擇公司s.text = "BETA MANUFACTURING COMPANY";
                    }
                    string pa = responseJson[i][1].ToString().Trim('\"');
                    供應商編號 = pa;
                    StartCoroutine(供應商資料(pa));
                    StartCoroutine(採購一級明細表(公司));
                    畫面一.SetActive(false);
                    畫面二.SetActive(true);
                    讀取面板.SetActive(true);
                }
            }
            Main.Global.跳轉 = false;
        }
        讀取面板.SetActive(false);
    }
    /// <summary>
    /// Fetches the latest-date reference price for one item number. It writes element 1 of the
    /// reply into column 24 of row i of jsond, which the row builder later parses as the comparison
    /// price.
    /// </summary>
    private IEnumerator 最近日期(string pa,int i)
    {
        string comm = "最近日期";
        string se = Main.Global.預設伺服器路徑;
        string PA3 = pa;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA3={2}", comm, se, PA3);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        var responseJson = SimpleJSON.JSON.Parse(request.downloadHandler.text);
        jsond[i][24] = responseJson[1];
        if (responseJson != null)
        {
            jsond[i][24] = responseJson[1];
        }
    }
    /// <summary>
    /// Like 最近日期 but for the weighted-average price; a reply that parses to null leaves column 24
    /// as the detail request returned it.
    /// </summary>
    private IEnumerator 加權平均(string pa, int i)
    {
        string comm = "加權平均";
        string se = Main.Global.預設伺服器路徑;
        string PA3 = pa;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA3={2}", comm, se, PA3);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        var responseJson = SimpleJSON.JSON.Parse(request.downloadHandler.text);
        if (responseJson != null)
        {
            jsond[i][24] = responseJson[1];
        }
    }
    /// <summary>
    /// Loads the open order's line items into jsond and replaces each item's column 24 with the
    /// reference price for the chosen mode. It then builds one row per item, colours each row by
    /// how far the unit price is from that reference, and computes discount, tax and total.
    /// Simplified Chinese requests the Traditional Chinese text.
    /// </summary>
    private IEnumerator 採購一級明細表(string pa)
    {
        讀取面板.SetActive(true);
        string comm = "採購一級明細表";
        string se = Main.Global.預設伺服器路徑;
        string PA1 = pa;
        string PA2 = "";
        if (Main.Global.系統語言 == "簡體中文")
        {
            PA2 = "繁體中文";
        }
        else
        {
            PA2 = Main.Global.系統語言;
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA2={3}", comm, se, PA1, PA2);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }        
        jsond = SimpleJSON.JSON.Parse(request.downloadHandler.text);
        int sum = 0;
        double total = 0;
        // Each price lookup is awaited in turn, so column 24 is filled for every item before any
        // row is built. If both toggles are on or both off, neither lookup runs.
        for (int i = 0; i < jsond.Count; i++)
        {
            var query = jsond[i][12].ToString().Trim('\"');
            if (!toggleB.isOn && toggleA.isOn)
            {
                yield return StartCoroutine(加權平均(query, i));
            }
            if (!toggleA.isOn && toggleB.isOn)
            {
                yield return StartCoroutine(最近日期(query, i));
            }
        }
        for (int i = 0; i < jsond.Count; i++)
        {
            GameObject button = Instantiate(buttonPrefab1);
            button.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -sum);
            button.transform.SetParent(buttonParent1, false);
            Button[] bt = button.GetComponentsInChildren<Button>();
            Image[] color = button.GetComponentsInChildren<Image>();
            texts1 = button.GetComponentsInChildren<TextMeshProUGUI>();
            // Item numbers are two digits below ten: row 0 shows 01, row 9 shows 10.
            if (i < 9)
            {
                texts1[0].text = "0" + (i + 1).ToString();
            }
            else
            {
                texts1[0].text = (i + 1).ToString();
            }
            texts1[1].text = (string)jsond[i][2];
            texts1[2].text = (string)jsond[i][3];
            texts1[3].text = (string)jsond[i][4];
            texts1[9].text = (string)jsond[i][5];
            // Quantity, unit price and amount are rounded to whole numbers for display only; the
            // total adds the unrounded amount c.
            int 數量 = (int)Math.Round(double.Parse((string)jsond[i][6]));
            texts1[4].text = 數量.ToString();
            double 單價 = double.Parse((string)jsond[i][8]);
            int 採購單價 = (int)Math.Round(單價);
            texts1[5].text = 採購單價.ToString("#,##0");
            double c = double.Parse((string)jsond[i][9]);
            int 金額 = (int)Math.Round(c);
            texts1[6].text = 金額.ToString("#,##0"); ;
            // Column 24 is the reference price; double.Parse throws if it is empty or not numeric.
            double a = double.Parse((string)jsond[i][24]);
            int qwq = (int)Math.Round(a);
            texts1[7].text = qwq.ToString("#,##0");
            if (採購單價 == 0)
            {
                texts1[8].text = "0 % →";
            }
            else
            {
                // Percent difference of the unit price against the reference, rounded away from
                // zero. Unit price 100 with reference 80 gives 20, shown as '20 % ↗'; reference
                // 120 gives −20 with '↘'. A unit price that rounds to 0 skips this and shows 0 %.
                int qqp = (int)Math.Round((單價 - a) / 單價 * 100, MidpointRounding.AwayFromZero);
                int qqq = Math.Abs(qqp);
                if (qqp > 0)
                {
                    texts1[8].text = qqp.ToString() + " % ↗";
                }
                else if (qqp < 0)
                {
                    texts1[8].text = qqp.ToString() + " % ↘";
                }
                else if (qqp == 0)
                {
                    texts1[8].text = "0 % →";
                }
                // Colour by absolute difference: under 5 keeps the prefab colour, 5–14 light
                // green, 15–29 blue, 30 or more light red. Only Images whose parent is the row
                // object are recoloured, so deeper images keep their own.
                if (qqq >= 5 && qqq < 15)
                {
                    foreach (Image img in color)
                    {
                        if (img.transform.parent == button.transform)
                        {
                            img.color = new Color32(160, 255, 160, 255);
                        }
                    }
                }
                else if (qqq >= 15 && qqq < 30)
                {
                    foreach (Image img in color)
                    {
                        if (img.transform.parent == button.transform)
                        {
                            img.color = new Color32(0, 200, 255, 255);
                        }
                    }
                }
                else if (qqq >= 30)
                {
                    foreach (Image img in color)
                    {
                        if (img.transform.parent == button.transform)
                        {
                            img.color = new Color32(255, 160, 160, 255);
                        }
                    }
                }
            }
            total += c;
            // Non-empty columns 14–20 are appended to the spec text, each after the 、 separator.
            for (int ii = 14; ii < 21; ii++)
            {
                if (!string.IsNullOrEmpty((string)jsond[i][ii]))
                {
                    string w = jsond[i][ii].ToString().Trim('\"');
                    texts1[3].text += "、" + w;
                }
            }
            // Drawing numbers in columns 27 and 28 name a cached file under
            // persistentDataPath/image as <27>_<28>.jpg. Without that file the 沒圖 sprite's texture
            // is shown.
            string 圖號1 = jsond[i][27].ToString().Trim('\"');
            string 圖號2 = jsond[i][28].ToString().Trim('\"');
            string filePath = Application.persistentDataPath + "/image/" + 圖號1 + "_" + 圖號2 + ".jpg";
            if (System.IO.File.Exists(filePath))
            {
                byte[] imageBytes = File.ReadAllBytes(filePath);
                Texture2D texture = new Texture2D(2, 2);
                texture.LoadImage(imageBytes);
                button.GetComponentInChildren<RawImage>().texture = texture;
            }
            else
            {
                button.GetComponentInChildren<RawImage>().texture = 沒圖.texture;
            }
            // Captured per row so the remark button shows its own row's column-5 text.
            TextMeshProUGUI nineText = texts1[9];
            int index = i;

            // The first button opens the price-history chart for this item number; the second
            // shows the remark in the popup.
            bt[0].onClick.AddListener(() =>
            {
                彈出面板1.SetActive(true);
                string 料號 = jsond[index][12].ToString().Trim('\"');
                StartCoroutine(料號比對價格(料號));
                return;
            }
            );
            bt[1].onClick.AddListener(() =>
            {
                彈出面板.SetActive(true);
                備註s.text = nineText.text;
                return;
            }
            );
            sum += 100;
            copy1.Add(button);
        }        
        // 折扣s holds a factor applied directly to the line total, and PPNs a percentage. Total 1000
        // with discount 0.1 and PPN 11 gives discount 100, tax (1000 − 100) × 11 / 100 = 99, and
        // total 1000 − 100 + 99 = 999. With discount "0" the tax is on the full total; with PPN
        // "0" it is 0. Both texts must parse as numbers.
        double a1 = double.Parse(折扣s.text);
        double zk = double.Parse(PPNs.text);
        double zk1 = a1 * total;
        double zk2 = 0;
        折扣ss.text = zk1.ToString("#,##0");
        if (PPNs.text!= "0")
        {
            if (折扣s.text == "0")
            {
                zk2 = total * zk / 100;
                PPNss.text = zk2.ToString("#,##0");
            }
            else
            {
                zk2 = (total - zk1) * zk / 100;                
                PPNss.text = zk2.ToString("#,##0");
            }
        }
        else
        {
            PPNss.text = "0";
        }
        total = total - zk1 + zk2;
        總金額s.text = total.ToString("#,##0");
        buttonceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter1.GetComponent<RectTransform>().sizeDelta.x, sum);
          讀取面板.SetActive(false);
    }
    /// <summary>
    /// Fills the bar chart with the item's price history. Column 0 of each reply row becomes an
    /// x-axis label and column 3 a value in series 0. Earlier data and the title are cleared first
    /// so the previous item's bars do not remain.
    /// </summary>
    private IEnumerator 料號比對價格(string pa)
    {
        string comm = "料號比對價格";
        string se = Main.Global.預設伺服器路徑;
        string PA5 = pa;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA5={2}", comm, se, PA5);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        var 查詢 = SimpleJSON.JSON.Parse(request.downloadHandler.text);
        BarChart chart = bar.GetComponent<BarChart>();
        chart.ClearData();
        var title = chart.EnsureChartComponent<XCharts.Runtime.Title>();
        title.text = "";
        List<string> names = new List<string>();
        List<float> values = new List<float>();
        for (int i = 0; i < 查詢.Count; i++)
        {
            names.Add(查詢[i][0].ToString().Trim('\"'));
            string va = 查詢[i][3].ToString().Trim('\"');
            values.Add(float.Parse(va));
        }
        foreach (string name in names)
        {
            chart.AddXAxisData(name);
        }
        foreach (float value in values)
        {
            chart.AddData(0, value); //0 = series 列表中的第一個數組
        }
    }
    /// <summary>
    /// Fills the supplier panel from a five-element reply: name, address, phone, fax and mail, in
    /// that order.
    /// </summary>
    private IEnumerator 供應商資料(string pa)
    {
        string comm = "供應商資料";
        string se = Main.Global.預設伺服器路徑;
        string PA = pa;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, PA);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        var responseJson = SimpleJSON.JSON.Parse(request.downloadHandler.text);
        供應商s.text = (string)responseJson[0];
        地址s.text = (string)responseJson[1];
        電話s.text = (string)responseJson[2];
        傳真s.text = (string)responseJson[3];
        郵件s.text = (string)responseJson[4];
    }
    /// <summary>
    /// Clears the order header, forgets the supplier and total, destroys the detail rows and
    /// returns to the list screen. With 單據總價 back at 0, 核准 does nothing until another order is
    /// opened.
    /// </summary>
    public void 上一頁()
    {
        選擇公司s.text = "";
        需求日期s.text = "";
        採購單號s.text = "";
        使用地點s.text = "";
        折扣s.text = "";
        折扣ss.text = "";
        PPNs.text = "";
        PPNss.text = "";
        總金額s.text = "";
        供應商s.text = "";
        電話s.text = "";
        傳真s.text = "";
        郵件s.text = "";
        地址s.text = "";
        供應商編號 = "";
        單據總價 = 0;
        手動單號.text = "";
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
        if (畫面二.activeSelf)
        {
            畫面一.SetActive(true);
            畫面二.SetActive(false);
        }
    }
    /// <summary>
    /// Keeps the two price-mode toggles exclusive. If both end up off, A is turned back on. If both
    /// are on, B is turned off and the detail rows are rebuilt with weighted-average prices for the
    /// open order. One-on states are left alone.
    /// </summary>
    public void toggleA_click()
    {
        if (toggleB.isOn == false && toggleA.isOn == false)
        {
            toggleA.isOn = true;
            toggleB.isOn = false;
        }
        else
        {
            if (toggleB.isOn == true && toggleA.isOn == true)
            {
                toggleA.isOn = true;
                toggleB.isOn = false;
                if (copy1 != null)
                {
                    DeletetextCopy1();
                }
                string pa = 採購單號s.text;
                StartCoroutine(採購一級明細表(pa));
            }
        }
    }
    /// <summary>
    /// Mirror of toggleA_click for latest-date mode: both off turns B on, both on turns A off and
    /// rebuilds the rows.
    /// </summary>
    public void toggleB_click()
    {
        if (toggleB.isOn == false && toggleA.isOn == false)
        {
            toggleA.isOn = false;
            toggleB.isOn = true;
        }
        else
        {
            if (toggleB.isOn == true && toggleA.isOn == true)
            {
                toggleA.isOn = false;
                toggleB.isOn = true;
                if (copy1 != null)
                {
                    DeletetextCopy1();
                }
                string pa = 採購單號s.text;
                StartCoroutine(採購一級明細表(pa));
            }
        }
    }
    /// <summary>
    /// Destroy removes the objects at the end of the frame; clearing the list right away keeps it
    /// from holding destroyed references.
    /// </summary>
    public void DeletetextCopy()
    {
        foreach (GameObject copy在 in copy)
        {
            Destroy(copy在);
        }
        copy.Clear();
    }
    public void DeletetextCopy1()
    {
        foreach (GameObject copy在 in copy1)
        {
            Destroy(copy在);
        }
        copy1.Clear();
    }
    /// <summary>
    /// Reruns the update check every interval seconds. Unless quick login is on, it sends the user
    /// to scene 1 after idleTime seconds without a key press; Input.anyKeyDown also counts mouse
    /// buttons, so a click resets the idle time.
    /// </summary>
    private void Update()
    {
        timer += Time.deltaTime;           //系統檢查計時
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0f;
        }
        if (Main.Global.快速登入 == false)
        {
            if (Input.anyKeyDown)           //系統檢查閒置
            {
                timeSinceLastInteraction = 0f;
            }
            else
            {
                timeSinceLastInteraction += Time.deltaTime;

                if (timeSinceLastInteraction > idleTime)
                {
                    change_Secen(1);
                }
            }
        }
    }
    /// <summary>
    /// Approves the open order. It requires a manual order number and does nothing when no order
    /// total is set. It then builds a code from the signature name and the current date and starts
    /// the one-level or two-level approval. The success message is shown before the server replies,
    /// and a failed request later replaces it with the error text.
    /// </summary>
    public void 核准()
    {        
        if (手動單號.text !="")
        {
            string qqq = 簽名檔s.text;
            Debug.Log(qqq);
            Debug.Log(單據總價);
            if (單據總價!=0)
            {
                if (qqq !="")
                {
                    // Fills QQW from the last two characters of the signature name, which needs at
                    // least two, plus the last and first two digits of the year and month + 9.
                    // Month + 9 always has two digits (March gives 12). Slots 4–11 take the
                    // characters of each pair in reverse, so March gives QQW[10] = 2 and QQW[11] =
                    // 1.
                    string RSA = System.DateTime.Now.Year.ToString();
                    int RSA1 = System.DateTime.Now.Month;
                    QQW[0] = qqq.Substring(qqq.Length - 2);
                    QQW[1] = RSA.Substring(RSA.Length - 2);
                    QQW[2] = RSA.Substring(0, 2);
                    QQW[3] = (RSA1 + 9).ToString();
                    QQW[4] = QQW[0].Substring(1, 1);
                    QQW[5] = QQW[0].Substring(0, 1);
                    QQW[6] = QQW[1].Substring(1, 1);
                    QQW[7] = QQW[1].Substring(0, 1);
                    QQW[8] = QQW[2].Substring(1, 1);
                    QQW[9] = QQW[2].Substring(0, 1);
                    QQW[10] = QQW[3].Substring(1, 1);
                    QQW[11] = QQW[3].Substring(0, 1);
                }
                // For each single-character slot, draws a number from 1–4095 and subtracts 9 while
                // it is above 9, leaving 1–9 (for example 20 → 11 → 2). A result of 1, 2, 4, 6, 8
                // or 9 makes 轉換 replace the slot's digit with a letter.
                for (int i = 4; i < 12; i++)
                {
                    int ss = new System.Random(System.DateTime.Now.Millisecond).Next(1, 4096);
                    for (int i111 = 0; i111 <= 4096; i111++)
                    {
                        if (ss > 9)
                        {
                            ss -= 9;
                        }
                        else if (ss < 9)
                        {
                            i111 = 4096;
                        }
                    }
                    if (ss == 1 || ss == 2 || ss == 4 || ss == 6 || ss == 8 || ss == 9)
                    {
                        轉換(i);
                    }
                }
                // Draws another number from 1–4095 and subtracts 49 while it is above 99, so it
                // ends between 1 and 99 (for example 150 → 101 → 52). It is appended to the end of
                // the code.
                int ss1 = new System.Random(System.DateTime.Now.Millisecond).Next(1, 4096);
                for (int i111 = 0; i111 <= 4096; i111++)
                {
                    if (ss1 > 99)
                    {
                        ss1 -= 49;
                    }
                    else if (ss1 < 99)
                    {
                        i111 = 4096;
                    }
                }
                // Interleaves slots 4–11 in a fixed order with the fixed digits 2, 7, 0, 1, 3 and
                // 9, then appends the number from above.
                string qqw = QQW[11] + "2" + QQW[9] + "7" + QQW[7] + "0" + QQW[5] + QQW[4] + "1" + QQW[6] + "3" + QQW[8] + "9" + QQW[10] + ss1;
                Debug.Log(qqw);
                // Totals up to and including 基數 use the one-level command, which sends the code.
                // Larger totals go to the two-level command, which does not send it.
                if (單據總價 <= 基數)
                {
                    彈出面板.SetActive(true);
                    if (Main.Global.系統語言 == "繁體中文")
                    {
                        備註s.text = "核准成功";
                    }
                    else if (Main.Global.系統語言 == "簡體中文")
                    {
                        備註s.text = "核准成功";
                    }
                    else if (Main.Global.系統語言 == "English")
                    {
                        備註s.text = "Approval Successful";
                    }
                    else
                    {
                        備註s.text = "Persetujuan Berhasil";
                    }
                    StartCoroutine(採購單一級核准不需二級(qqw));
                }
                else
                {
                    if (Main.Global.系統語言 == "繁體中文")
                    {
                        備註s.text = "核准成功";
                    }
                    else if (Main.Global.系統語言 == "簡體中文")
                    {
                        備註s.text = "核准成功";
                    }
                    else if (Main.Global.系統語言 == "English")
                    {
                        備註s.text = "Approval Successful";
                    }
                    else
                    {
                        備註s.text = "Persetujuan Berhasil";
                    }
                    彈出面板.SetActive(true);
                    StartCoroutine(採購單一級核准需二級());
                }
            }
        }
        else
        {
            彈出面板.SetActive(true);
            if (Main.Global.系統語言 == "繁體中文")
            {
                備註s.text = "請輸入手工單號";
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                備註s.text = "请输入手工单号";
            }
            else if (Main.Global.系統語言 == "English")
            {
                備註s.text = "Please enter the manual order number";
            }
            else
            {
                備註s.text = "Silakan masukkan nomor pesanan manual";
            }
        }
    }
    /// <summary>
    /// Asks whether the current supplier already has this item. The reply "n" means it does not, so
    /// the item is inserted; any other reply updates it. Either way it uses row i's column-8 unit
    /// price from jsond, which still holds the order lines after the row objects are gone.
    /// </summary>
    private IEnumerator 供應商商品查詢(string pa1, int i)
    {
        string comm = "供應商商品查詢";
        string se = Main.Global.預設伺服器路徑;
        string PA10 = 供應商編號;
        string PA11 = pa1;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA10={2}&PA11={3}", comm, se, PA10, PA11);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        畫面一.SetActive(true);
        畫面二.SetActive(false);
        var responseJson = request.downloadHandler.text;
        string PA12 = jsond[i][8].ToString().Trim('\"');
        if (responseJson != "n")
        {
            StartCoroutine(供應商商品修改(pa1, PA12));
        }
        else
        {
            StartCoroutine(供應商商品新增(pa1, PA12));
        }
    }
    /// <summary>
    /// Updates the supplier's price for an item. PA13 is characters 6–13 of the order number, which
    /// needs at least 14 characters.
    /// </summary>
    private IEnumerator 供應商商品修改(string pa1, string pa2)
    {
        string comm = "供應商商品修改";
        string se = Main.Global.預設伺服器路徑;
        string PA10 = 供應商編號;
        string PA11 = pa1;
        string PA12 = pa2;
        string url = 採購單號s.text;
        string PA13 = url.Substring(6, 8);
        string _url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA10={2}&PA11={3}&PA12={4}&PA13={5}", comm, se, PA10, PA11, PA12, PA13);
        UnityWebRequest request = UnityWebRequest.Get(_url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }
    /// <summary>
    /// Inserts the item for the supplier with the same parameters as 供應商商品修改.
    /// </summary>
    private IEnumerator 供應商商品新增(string pa1, string pa2)
    {
        string comm = "供應商商品新增";
        string se = Main.Global.預設伺服器路徑;
        string PA10 = 供應商編號;
        string PA11 = pa1;
        string PA12 = pa2;
        string url = 採購單號s.text;
        string PA13 = url.Substring(6, 8);
        string _url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA10={2}&PA11={3}&PA12={4}&PA13={5}", comm, se, PA10, PA11, PA12, PA13);
        Debug.Log(_url);
        UnityWebRequest request = UnityWebRequest.Get(_url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }
    /// <summary>
    /// Sends the approval that still needs a second level, with order number, user, date as
    /// yyyy/MM/dd, signature name and manual number. On success it returns to the list and records
    /// the supplier price of each line with a unit price above 0, one after another. It then
    /// notifies two fixed recipients under code CC204 when Main.Global.登入位置 is set, and reloads the
    /// pending list. A connection error only shows the error text.
    /// </summary>
    private IEnumerator 採購單一級核准需二級()
    {
        string comm = "採購單一級核准需二級";
        string se = Main.Global.預設伺服器路徑;
        string PA1 = 採購單號s.text;
        string PA7 = Main.Global.人員;
        string PA8 = System.DateTime.Now.ToString("yyyy/MM/dd");
        string PA9 = 簽名檔s.text;
        string PA10 = 手動單號.text;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA7={3}&PA8={4}&PA9={5}&PA10={6}", comm, se, PA1,PA7, PA8,PA9, PA10);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            備註s.text = request.error;
            yield break;
        }
        畫面一.SetActive(true);
        畫面二.SetActive(false);
        DeletetextCopy1();
        手動單號.text = "";
        for (int i = 0; i < jsond.Count; i++)
        {
            // Lines with a unit price of 0 or less are not recorded for the supplier.
            if (double.Parse((string)jsond[i][8]) > 0)
            {
                string query = jsond[i][12].ToString().Trim('\"');
                yield return StartCoroutine(供應商商品查詢(query, i));
            }
        }
        if (Main.Global.登入位置)
        {         
            yield return StartCoroutine(LINE_搜尋符合通知對象("CC204", "王小明"));
            yield return StartCoroutine(LINE_搜尋符合通知對象("CC204", "JOHN DOE"));
        }
        yield return StartCoroutine(採購一級核准清單());
    }
    /// <summary>
    /// Same flow as the two-level approval, without notifications, but it also sends the code from
    /// 核准. In the query the code fills PA10 and the manual number fills PA11.
    /// </summary>
    private IEnumerator 採購單一級核准不需二級(string pa4)
    {
        string comm = "採購單一級核准不需二級";
        string se = Main.Global.預設伺服器路徑;
        string PA1 = 採購單號s.text;
        string PA7 = Main.Global.人員;
        string PA8 = System.DateTime.Now.ToString("yyyy/MM/dd");
        string PA9 = 簽名檔s.text;
        string PA10 = 手動單號.text;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA7={3}&PA8={4}&PA9={5}&PA10={6}&PA11={7}", comm, se, PA1,PA7, PA8,PA9, pa4,PA10);
        Debug.Log(url);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request.error);
            備註s.text = request.error;
            yield break;
        }
        畫面一.SetActive(true);
        畫面二.SetActive(false);
        DeletetextCopy1();
        手動單號.text = "";
        for (int i = 0; i < jsond.Count; i++)
        {
            if (double.Parse((string)jsond[i][8]) > 0)
            {
                string query = jsond[i][12].ToString().Trim('\"');
                yield return StartCoroutine(供應商商品查詢(query, i));
            }
        }
        yield return StartCoroutine(採購一級核准清單());
    }
    /// <summary>
    /// Builds an 18-character id from the current local time as yyyyMMddHHmmss plus a random number
    /// from 0 to 999 padded to four digits, so 42 becomes 0042.
    /// </summary>
    public string SQL_LINE_RandomCode()
    {
        System.Random RandomNumber = new System.Random();
        return (DateTime.Now.Year.ToString().Trim().PadLeft(4, '0') + DateTime.Now.Month.ToString().Trim().PadLeft(2, '0') + DateTime.Now.Day.ToString().Trim().PadLeft(2, '0')) +
        (DateTime.Now.Hour.ToString().Trim().PadLeft(2, '0') + DateTime.Now.Minute.ToString().Trim().PadLeft(2, '0') + DateTime.Now.Second.ToString().Trim().PadLeft(2, '0')) +
            RandomNumber.Next(1000).ToString().Trim().PadLeft(4, '0');
    }
    /// <summary>
    /// Looks up a notification recipient by code and name, fetches the message template for the
    /// code, and sends it on each channel whose flag is set. In the reply, element 1 is the
    /// recipient id for the first channel, 2 the language, 3–5 up to three further contacts, and
    /// 6–8 the three channel flags.
    /// </summary>
    private IEnumerator LINE_搜尋符合通知對象(string 代號, string 姓名)
    {
        string comm = "LINE_搜尋符合通知對象";
        string se = Main.Global.預設伺服器路徑;
        string PA9 = 代號;
        string PA10 = 姓名;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA9={2}&PA10={3}", comm, se, PA9,PA10);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request.error);
            yield break;
        }
        var h = SimpleJSON.JSON.Parse(request.downloadHandler.text);
        if (h!=null)
        {
            var pa = h[1].ToString().Trim('\"');
            var 語言 = h[2].ToString().Trim('\"');
            string comm1 = "LINE_通知內容";
            string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA9={2}", comm1, se, PA9);
            UnityWebRequest request1 = UnityWebRequest.Get(url1);
            yield return request1.SendWebRequest();
            if (request1.result == UnityWebRequest.Result.ConnectionError)
            {
                Debug.Log(request1.error);
                yield break;
            }
            var v = SimpleJSON.JSON.Parse(request1.downloadHandler.text);
            string 內容 = "";
            // Only the A+X+B template type builds text: element 2, then the order number, then
            // element 3. Any other type sends an empty message.
            if (v[1].ToString().Trim('\"') == "A+X+B")
            {
                var k = 採購單號s.text.ToString();
                內容=v[2].ToString().Trim('\"') + k + v[3].ToString().Trim('\"');
            }
            // A flag counts as set only when its element equals 1.
            if (h[6]==1)
            {
                L = true;
            }
            else
            {
                L = false;
            }
            if (h[7] == 1)
            {
                W = true;
            }
            else
            {
                W = false;
            }
            if (h[8] == 1)
            {
                M = true;
            }
            else
            {
                M = false;
            }
            // The first channel goes to the recipient id; the other two go to each non-empty
            // contact in elements 3–5. Every send is awaited before the next starts.
            if (L)
            {
                yield return StartCoroutine(LINE_發送內容(內容, pa, 語言,"Line"));
            }
            string q = h[3].ToString().Trim('\"');
            string w = h[4].ToString().Trim('\"');
            string e = h[5].ToString().Trim('\"');
            if (W)
            {
                if (q != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, q, 語言,"WhatsApp"));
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
    /// <summary>
    /// Sends one message: a2 is the target (PA4), a1 the text (PA5), a fresh id from
    /// SQL_LINE_RandomCode (PA6), a3 the language (PA7) and a4 the channel (PA8).
    /// </summary>
    private IEnumerator LINE_發送內容(string a1, string a2, string a3,string a4)
    {
        var a = SQL_LINE_RandomCode();
        string comm = "LINE_發送內容";
        string se = Main.Global.預設伺服器路徑;
        string PA4 = a2;
        string PA5 = a1;
        string PA6 = a.ToString();
        string PA7 = a3;
        string PA8 = a4;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}&PA5={3}&PA6={4}&PA7={5}&PA8={6}", comm, se, PA4, PA5, PA6, PA7, PA8);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request.error);
            yield break;
        }
    }
    private void 轉換(int II)
    {
        if (QQW[II] == "1")
        {
            QQW[II] = "A";
        }
        else if (QQW[II] == "2")
        {
            QQW[II] = "B";
        }
        else if (QQW[II] == "3")
        {
            QQW[II] = "C";
        }
        else if (QQW[II] == "4")
        {
            QQW[II] = "D";
        }
        else if (QQW[II] == "5")
        {
            QQW[II] = "E";
        }
        else if (QQW[II] == "6")
        {
            QQW[II] = "F";
        }
        else if (QQW[II] == "7")
        {
            QQW[II] = "G";
        }
        else if (QQW[II] == "8")
        {
            QQW[II] = "H";
        }
        else if (QQW[II] == "9")
        {
            QQW[II] = "I";
        }
        else if (QQW[II] == "0")
        {
            QQW[II] = "J";
        }
    }
    /// <summary>
    /// Shows the void success message at once, then starts the void request; a connection error
    /// replaces the message with the error text.
    /// </summary>
    public void 作廢()
    {
        if (Main.Global.系統語言 == "繁體中文")
        {
            備註s.text = "作廢成功";
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            備註s.text = "作废成功";
        }
        else if (Main.Global.系統語言 == "English")
        {
            備註s.text = "Cancellation Successful";
        }
        else
        {
            備註s.text = "Pembatalan Berhasil";
        }
        彈出面板.SetActive(true);
        StartCoroutine(採購單控制表作廢());
    }
    /// <summary>
    /// Voids the open order using its number and the user. It then returns to the list, destroys
    /// the detail rows and reloads the pending orders.
    /// </summary>
    private IEnumerator 採購單控制表作廢()
    {
        string comm = "採購單控制表作廢";
        string se = Main.Global.預設伺服器路徑;
        string PA1 = 採購單號s.text;
        string PA6 = Main.Global.人員;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA6={3}", comm, se, PA1,PA6);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            備註s.text = request.error;
            yield break;
        }
        畫面一.SetActive(true);
        畫面二.SetActive(false);
        DeletetextCopy1();
        yield return StartCoroutine(採購一級核准清單());
    }
    /// <summary>
    /// Creates the help web view over panel by converting its canvas rectangle into screen pixels;
    /// y is negated because the frame is measured from the top. Panel at (100, −50) sized 800×600,
    /// with scale 1.08 and xbar 336, gives x 444, y 54, size 864×648. Both Chinese settings load
    /// one help page and other languages the other, then the visit count is checked.
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        GameObject go = new GameObject("UniWebView");
        webView = go.AddComponent<UniWebView>();
        webView.Frame = new UnityEngine.Rect(panelRectTransform.anchoredPosition.x * scale + xbar,
            -panelRectTransform.anchoredPosition.y * scale + ybar,
            panelRectTransform.sizeDelta.x * scale,
            panelRectTransform.sizeDelta.y * scale);
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            webView.Load("https://help.example/2023/06/14/erp-app-15/");
        }
        else
        {
            webView.Load("https://help.example/2023/06/14/erp-app-16/");
        }
        StartCoroutine(說明顯示查詢());
    }
    /// <summary>
    /// Decides whether to show the help page on its own, from a per-user record keyed by module
    /// APP-15-16, year and two-digit month. With no record it shows the page and inserts count 1.
    /// With a record it shows the page while the count (element 2) is below 3, then stores the
    /// incremented count. So a month's record shows the page on the first three visits, not the
    /// fourth.
    /// </summary>
    private IEnumerator 說明顯示查詢()
    {
        string comm = "說明顯示查詢";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-15-16";
        string PB5 = System.DateTime.Now.Year.ToString();
        string PB6 = "";
        int month = System.DateTime.Now.Month;
        if (month < 10)
        {
            PB6 = "0" + month.ToString();
        }
        else
        {
            PB6 = month.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}", comm, se, PB1, PB2, PB5, PB6);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        var responseJson = SimpleJSON.JSON.Parse(request.downloadHandler.text);
        int visitCount;
        int year;
        bool 判斷 = false;
        if (responseJson.Count > 0)
        {
            // Element 3, held in year, is incremented only when the page is shown; element 2 on
            // every visit.
            visitCount = Mathf.RoundToInt(float.Parse(responseJson[2].ToString().Trim('\"')));
            year = Mathf.RoundToInt(float.Parse(responseJson[3].ToString().Trim('\"')));
            if (visitCount < 3)
            {
                網頁面板.SetActive(true);
                webView.Show();
                visitCount += 1;
                year += 1;
            }
            else
            {
                visitCount += 1;
            }
        }
        else
        {
            網頁面板.SetActive(true);
            webView.Show();
            visitCount = 1;
            year = 1;
            判斷 = true;
        }
        if (判斷 == true)
        {
            yield return StartCoroutine(說明顯示新增(visitCount, year));
        }
        else
        {
            yield return StartCoroutine(說明顯示修改(visitCount, year));
        }
    }
    /// <summary>
    /// Inserts the visit record with count a1 and second value a2 for this user, module and month.
    /// </summary>
    private IEnumerator 說明顯示新增(int a1, int a2)
    {
        string comm = "說明顯示新增";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-15-16";
        string PB3 = a1.ToString();
        string PB4 = a2.ToString();
        string PB5 = System.DateTime.Now.Year.ToString();
        string PB6 = "";
        int month = System.DateTime.Now.Month;
        if (month < 10)
        {
            PB6 = "0" + month.ToString();
        }
        else
        {
            PB6 = month.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PB1, PB2, PB3, PB4, PB5, PB6);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }
    /// <summary>
    /// Same parameters as 說明顯示新增, but updates the existing record.
    /// </summary>
    private IEnumerator 說明顯示修改(int a1, int a2)
    {
        string comm = "說明顯示修改";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-15-16";
        string PB3 = a1.ToString();
        string PB4 = a2.ToString();
        string PB5 = System.DateTime.Now.Year.ToString();
        string PB6 = "";
        int month = System.DateTime.Now.Month;
        if (month < 10)
        {
            PB6 = "0" + month.ToString();
        }
        else
        {
            PB6 = month.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PB1, PB2, PB3, PB4, PB5, PB6);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }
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
    /// Loads a scene by build index; 1 is used for the update and idle exits, 3 for going home.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }
    public void 彈出面板關閉()
    {
        // Clears the message so the next popup does not show stale text.
        備註s.text = "";
        彈出面板.SetActive(false);
    }
    public void 彈出面板關閉1()
    {
        彈出面板1.SetActive(false);
    }
    public void 回首頁()
    {
        change_Secen(3);
    }
    public void 供應商資訊按鈕()
    {
        供應商資訊.SetActive(!供應商資訊.activeSelf);
    }
    /// <summary>
    /// Each language setter stores the language globally, relabels the screen, reorders the
    /// language buttons, closes the picker and reloads the matching help page. Detail rows already
    /// built keep the text fetched earlier.
    /// </summary>
    public void setting_中()
    {
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/06/14/erp-app-15/");
    }
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/06/14/erp-app-15/");
    }
    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/06/14/erp-app-16/");
    }
    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/06/14/erp-app-16/");
    }
    public void setting_click()
    {
        語言選擇面板.SetActive(true);
    }
    public void setting_exit()
    {
        語言選擇面板.SetActive(false);
    }
    public void exit_click()
    {
        change_Secen(3);
    }
    /// <summary>
    /// Lists the four language buttons with the current language last. The first three are placed
    /// 300 units apart from x = 0, and the last is moved to (1200, 1200), off the row. English puts
    /// 中 at 0, 簡 at 300 and 印 at 600; any language other than the three named ones is treated as
    /// Indonesian.
    /// </summary>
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
            for (int q = 0; q < bts.Length; q++)
            {
                bts[q] = null;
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
            RectTransform ssr = bts[i].GetComponent<RectTransform>();
            if (i == 3)
            {
                ssr.anchoredPosition = new Vector2(1200, 1200);
            }
            else
            {
                ssr.anchoredPosition = new Vector2(300 * i, 0);
            }
        }
    }
    /// <summary>
    /// Sets every label from the shared dictionary. Keys join H08, a two-digit label number and a
    /// suffix: CH for Traditional, CS for Simplified, EN for English, and ID for any other
    /// language.
    /// </summary>
    private void 系統語言轉換()
    {
        var string1 = "H08";
        if (Main.Global.系統語言 == "繁體中文")
        {
            中.text = Main.Global.系統語言字典[string1 + "00CH"];
            英.text = Main.Global.系統語言字典[string1 + "01CH"];
            印.text = Main.Global.系統語言字典[string1 + "02CH"];
            簡.text = Main.Global.系統語言字典[string1 + "04CH"];
            選擇語言.text = Main.Global.系統語言字典[string1 + "03CH"];
            採購單號.text = Main.Global.系統語言字典[string1 + "06CH"];
            選擇公司.text = Main.Global.系統語言字典[string1 + "07CH"];
            需求日期.text = Main.Global.系統語言字典[string1 + "08CH"];
            使用地點.text = Main.Global.系統語言字典[string1 + "10CH"];
            總金額.text = Main.Global.系統語言字典[string1 + "11CH"];
            電話.text = Main.Global.系統語言字典[string1 + "12CH"];
            傳真.text = Main.Global.系統語言字典[string1 + "13CH"];
            郵件.text = Main.Global.系統語言字典[string1 + "14CH"];
            地址.text = Main.Global.系統語言字典[string1 + "15CH"];
            項次.text = Main.Global.系統語言字典[string1 + "17CH"];
            合約號.text = Main.Global.系統語言字典[string1 + "23CH"];
            品名.text = Main.Global.系統語言字典[string1 + "18CH"];
            規格.text = Main.Global.系統語言字典[string1 + "19CH"];
            數量.text = Main.Global.系統語言字典[string1 + "20CH"];
            單價.text = Main.Global.系統語言字典[string1 + "21CH"];
            圖片.text = Main.Global.系統語言字典[string1 + "22CH"];
            備註.text = Main.Global.系統語言字典[string1 + "16CH"];
            金額.text = Main.Global.系統語言字典[string1 + "24CH"];
            平均單價.text = Main.Global.系統語言字典[string1 + "25CH"];
            上一次購買日期.text = Main.Global.系統語言字典[string1 + "26CH"];
            圖檔編號.text = Main.Global.系統語言字典[string1 + "27CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            中.text = Main.Global.系統語言字典[string1 + "00CS"];
            英.text = Main.Global.系統語言字典[string1 + "01CS"];
            印.text = Main.Global.系統語言字典[string1 + "02CS"];
            簡.text = Main.Global.系統語言字典[string1 + "04CS"];
            選擇語言.text = Main.Global.系統語言字典[string1 + "03CS"];
            採購單號.text = Main.Global.系統語言字典[string1 + "06CS"];
            選擇公司.text = Main.Global.系統語言字典[string1 + "07CS"];
            需求日期.text = Main.Global.系統語言字典[string1 + "08CS"];
            使用地點.text = Main.Global.系統語言字典[string1 + "10CS"];
            總金額.text = Main.Global.系統語言字典[string1 + "11CS"];
            電話.text = Main.Global.系統語言字典[string1 + "12CS"];
            傳真.text = Main.Global.系統語言字典[string1 + "13CS"];
            郵件.text = Main.Global.系統語言字典[string1 + "14CS"];
            地址.text = Main.Global.系統語言字典[string1 + "15CS"];
            項次.text = Main.Global.系統語言字典[string1 + "17CS"];
            合約號.text = Main.Global.系統語言字典[string1 + "23CS"];
            品名.text = Main.Global.系統語言字典[string1 + "18CS"];
            規格.text = Main.Global.系統語言字典[string1 + "19CS"];
            數量.text = Main.Global.系統語言字典[string1 + "20CS"];
            單價.text = Main.Global.系統語言字典[string1 + "21CS"];
            圖片.text = Main.Global.系統語言字典[string1 + "22CS"];
            備註.text = Main.Global.系統語言字典[string1 + "16CS"];
            金額.text = Main.Global.系統語言字典[string1 + "24CS"];
            平均單價.text = Main.Global.系統語言字典[string1 + "25CS"];
            上一次購買日期.text = Main.Global.系統語言字典[string1 + "26CS"];
            圖檔編號.text = Main.Global.系統語言字典[string1 + "27CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            中.text = Main.Global.系統語言字典[string1 + "00EN"];
            英.text = Main.Global.系統語言字典[string1 + "01EN"];
            印.text = Main.Global.系統語言字典[string1 + "02EN"];
            簡.text = Main.Global.系統語言字典[string1 + "04EN"];
            選擇語言.text = Main.Global.系統語言字典[string1 + "03EN"];
            採購單號.text = Main.Global.系統語言字典[string1 + "06EN"];
            選擇公司.text = Main.Global.系統語言字典[string1 + "07EN"];
            需求日期.text = Main.Global.系統語言字典[string1 + "08EN"];
            使用地點.text = Main.Global.系統語言字典[string1 + "10EN"];
            總金額.text = Main.Global.系統語言字典[string1 + "11EN"];
            電話.text = Main.Global.系統語言字典[string1 + "12EN"];
            傳真.text = Main.Global.系統語言字典[string1 + "13EN"];
            郵件.text = Main.Global.系統語言字典[string1 + "14EN"];
            地址.text = Main.Global.系統語言字典[string1 + "15EN"];
            項次.text = Main.Global.系統語言字典[string1 + "17EN"];
            合約號.text = Main.Global.系統語言字典[string1 + "23EN"];
            品名.text = Main.Global.系統語言字典[string1 + "18EN"];
            規格.text = Main.Global.系統語言字典[string1 + "19EN"];
            數量.text = Main.Global.系統語言字典[string1 + "20EN"];
            單價.text = Main.Global.系統語言字典[string1 + "21EN"];
            圖片.text = Main.Global.系統語言字典[string1 + "22EN"];
            備註.text = Main.Global.系統語言字典[string1 + "16EN"];
            金額.text = Main.Global.系統語言字典[string1 + "24EN"];
            平均單價.text = Main.Global.系統語言字典[string1 + "25EN"];
            上一次購買日期.text = Main.Global.系統語言字典[string1 + "26EN"];
            圖檔編號.text = Main.Global.系統語言字典[string1 + "27EN"];
        }
        else
        {
            中.text = Main.Global.系統語言字典[string1 + "00ID"];
            英.text = Main.Global.系統語言字典[string1 + "01ID"];
            印.text = Main.Global.系統語言字典[string1 + "02ID"];
            簡.text = Main.Global.系統語言字典[string1 + "04ID"];
            選擇語言.text = Main.Global.系統語言字典[string1 + "03ID"];
            採購單號.text = Main.Global.系統語言字典[string1 + "06ID"];
            選擇公司.text = Main.Global.系統語言字典[string1 + "07ID"];
            需求日期.text = Main.Global.系統語言字典[string1 + "08ID"];
            使用地點.text = Main.Global.系統語言字典[string1 + "10ID"];
            總金額.text = Main.Global.系統語言字典[string1 + "11ID"];
            電話.text = Main.Global.系統語言字典[string1 + "12ID"];
            傳真.text = Main.Global.系統語言字典[string1 + "13ID"];
            郵件.text = Main.Global.系統語言字典[string1 + "14ID"];
            地址.text = Main.Global.系統語言字典[string1 + "15ID"];
            項次.text = Main.Global.系統語言字典[string1 + "17ID"];
            合約號.text = Main.Global.系統語言字典[string1 + "23ID"];
            品名.text = Main.Global.系統語言字典[string1 + "18ID"];
            規格.text = Main.Global.系統語言字典[string1 + "19ID"];
            數量.text = Main.Global.系統語言字典[string1 + "20ID"];
            單價.text = Main.Global.系統語言字典[string1 + "21ID"];
            圖片.text = Main.Global.系統語言字典[string1 + "22ID"];
            備註.text = Main.Global.系統語言字典[string1 + "16ID"];
            金額.text = Main.Global.系統語言字典[string1 + "24ID"];
            平均單價.text = Main.Global.系統語言字典[string1 + "25ID"];
            上一次購買日期.text = Main.Global.系統語言字典[string1 + "26ID"];
            圖檔編號.text = Main.Global.系統語言字典[string1 + "27ID"];
        }
    }
    /// <summary>
    /// Fills the shared dictionary from the Tran text resource, one entry per row from the second
    /// row on. The key joins characters 0–2, 4–5 and 7–8, and the value is everything from
    /// character 10, so a row whose groups are H08, 00 and CH yields key H0800CH, the form 系統語言轉換
    /// looks up. Short rows, and any row whose parsing or Add throws, are skipped by the empty
    /// catch.
    /// </summary>
    void 初始化系統語言()
    {
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            try
            {
                string name = ((string)Main.Global.系統語言資料[i]).ToString().Substring(0, 3) + ((string)Main.Global.系統語言資料[i]).ToString().Substring(4, 2) + ((string)Main.Global.系統語言資料[i]).ToString().Substring(7, 2);
                Main.Global.系統語言字典.Add(name, ((string)Main.Global.系統語言資料[i]).ToString().Substring(10));
            }
            catch
            {
            }
        }
    }
}
