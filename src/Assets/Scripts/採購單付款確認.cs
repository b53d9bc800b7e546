/*
 * Runs a purchase-order payment screen. On start it fetches the unpaid order list and then the
 * paid one from a server over HTTP GET, and builds one prefab row per order. Each row can open a
 * line-item detail view or switch the order's payment status. Switching status calls the server,
 * rebuilds both lists, and then either creates finance records (control row, serial number, detail
 * row) or deletes existing ones, through a chain of coroutines where each starts the next. Spawned
 * rows are kept in lists that must be destroyed before any rebuild. The same object also sets
 * localized labels, shows a help web view whose display count is stored on the server, logs out
 * after idle time, and polls for a system update that reloads a scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using SimpleJSON;
using UnityEngine.Networking;
using System.IO;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.EventSystems;

/// <summary>
/// All work, including every network call, runs as coroutines on this MonoBehaviour, so loading
/// another scene destroys it and stops any request chain that is still pending.
/// </summary>
public class 採購單付款確認 : MonoBehaviour
{
    /// <summary>
    /// The attribute applies to 未付款 below the region marker. This first group holds the header
    /// labels of the unpaid list; 系統語言轉換 fills them from dictionary indices 05 to 16.
    /// </summary>
    [SerializeField]
    #region 上半部
    private Text 未付款;
    [SerializeField]
    private Text 已付款;
    [SerializeField]
    private TextMeshProUGUI 供應商類別;
    [SerializeField]
    private TextMeshProUGUI 公司名稱;
    [SerializeField]
    private TextMeshProUGUI 採購單號;
    [SerializeField]
    private TextMeshProUGUI 總價;
    [SerializeField]
    private TextMeshProUGUI 折扣金額;
    [SerializeField]
    private TextMeshProUGUI 稅金;
    [SerializeField]
    private TextMeshProUGUI 需求日期;
    [SerializeField]
    private TextMeshProUGUI 核准日期;
    [SerializeField]
    private TextMeshProUGUI 使用地點;
    [SerializeField]
    private TextMeshProUGUI 付款;
    #endregion
    #region 下半部
    /// <summary>
    /// A second header set for the paid list. It reuses the same dictionary indices, 07 to 16, as
    /// the top set, so both lists carry identical column titles.
    /// </summary>
    [SerializeField]
    private TextMeshProUGUI 供應商類別1;
    [SerializeField]
    private TextMeshProUGUI 公司名稱1;
    [SerializeField]
    private TextMeshProUGUI 採購單號1;
    [SerializeField]
    private TextMeshProUGUI 總價1;
    [SerializeField]
    private TextMeshProUGUI 折扣金額1;
    [SerializeField]
    private TextMeshProUGUI 稅金1;
    [SerializeField]
    private TextMeshProUGUI 需求日期1;
    [SerializeField]
    private TextMeshProUGUI 核准日期1;
    [SerializeField]
    private TextMeshProUGUI 使用地點1;
    [SerializeField]
    private TextMeshProUGUI 付款1;
    #endregion
    #region 畫面2上方標題
    /// <summary>
    /// Column headers of the detail screen (畫面2), filled from dictionary indices 17 to 25.
    /// </summary>
    [SerializeField]
    private TextMeshProUGUI 項次;
    [SerializeField]
    private TextMeshProUGUI 合約號;
    [SerializeField]
    private TextMeshProUGUI 品名;
    [SerializeField]
    private TextMeshProUGUI 規格;
    [SerializeField]
    private TextMeshProUGUI 數量;
    [SerializeField]
    private TextMeshProUGUI 單價;
    [SerializeField]
    private TextMeshProUGUI 總價2;
    [SerializeField]
    private TextMeshProUGUI 圖片;
    [SerializeField]
    private TextMeshProUGUI 備註;
    #endregion
    /// <summary>
    /// Rows spawned for the unpaid list. DeletetextCopy destroys these together with copy1, and
    /// every list rebuild must come after that, or old rows stay stacked under the new ones.
    /// </summary>
    private List<GameObject> copy = new List<GameObject>();
    /// <summary>
    /// Rows spawned for the paid list, cleared together with copy by DeletetextCopy.
    /// </summary>
    private List<GameObject> copy1 = new List<GameObject>();
    /// <summary>
    /// Rows spawned for the detail screen, cleared by DeletetextCopy1 when the user goes back.
    /// </summary>
    private List<GameObject> copy2 = new List<GameObject>();
    [SerializeField]
    private TextMeshProUGUI 採購清單;
    /// <summary>
    /// Prefab, parent and content object for unpaid rows. The content object's height is set to the
    /// summed row offsets so the scroll area fits every row.
    /// </summary>
    public GameObject buttonPrefab;
    public Transform buttonParent;
    public GameObject buttonceneter;
    /// <summary>
    /// Overwritten for each new row. The indices used later depend on the prefab's child order as
    /// returned by GetComponentsInChildren, so reordering the prefab's text children shifts which
    /// column lands where.
    /// </summary>
    private TextMeshProUGUI[] texts;
    public GameObject buttonPrefab1;
    public Transform buttonParent1;
    public GameObject buttonceneter1;
    private TextMeshProUGUI[] texts1;
    public GameObject buttonPrefab2;
    public Transform buttonParent2;
    public GameObject buttonceneter2;
    private TextMeshProUGUI[] texts2;
    /// <summary>
    /// Detail rows of the opened order. 加權平均 and 最近日期 write into column 24 of these rows in place,
    /// before the rows are drawn.
    /// </summary>
    private JSONNode jsond;
    [SerializeField]
    private GameObject 彈出面板;
    [SerializeField]
    private TextMeshProUGUI 備註s;
    [SerializeField]
    private GameObject 畫面1;
    [SerializeField]
    private GameObject 畫面2;
    [SerializeField]
    private GameObject p1;
    [SerializeField]
    private GameObject p2;
    [SerializeField]
    private Toggle t1;
    [SerializeField]
    private Toggle t2;
    /// <summary>
    /// V marks rows in the unpaid list and X marks rows in the paid list. 沒圖 is shown when no local
    /// image file exists for a detail item.
    /// </summary>
    public Sprite V;
    public Sprite X;
    public Sprite 沒圖;
    [SerializeField]
    private GameObject 語言選擇面板;
    [SerializeField]
    private TextMeshProUGUI 選擇語言;
    [SerializeField]
    private TextMeshProUGUI 中;
    [SerializeField]
    private TextMeshProUGUI 英;
    [SerializeField]
    private TextMeshProUGUI 印;
    [SerializeField]
    private TextMeshProUGUI 簡;
    [SerializeField]
    private Button 中按鈕;
    [SerializeField]
    private Button 英按鈕;
    [SerializeField]
    private Button 印按鈕;
    [SerializeField]
    private Button 簡按鈕;
    public CanvasScaler canvasScaler;
    #region 閒置登出用
    /// <summary>
    /// Seconds without a key or mouse press before the app returns to scene 1. Quick-login sessions
    /// skip this check.
    /// </summary>
    public float idleTime = 300f;
    private float timeSinceLastInteraction = 0f;
    /// <summary>
    /// Seconds between repeated update checks in Update.
    /// </summary>
    private float interval = 60f;
    private float timer = 0f;
    #endregion
    #region 讀取狀態顯示
    [SerializeField]
    private GameObject 讀取面板;
    [SerializeField]
    private TextMeshProUGUI 讀取;
    /// <summary>
    /// Dots appended to the loading label, cycling through counts 0 to 3.
    /// </summary>
    private string loadingText = "";
    private int dotCount = 0;
    #endregion
    /// <summary>
    /// Language buttons, ordered so that the current language's button is last; 語言選擇按鈕 moves that
    /// button out of view.
    /// </summary>
    Button[] bts;
    [SerializeField]
    private GameObject 網頁面板;
    private UniWebView webView;
    #region  網頁初始設定用
    /// <summary>
    /// Used to place the web view. scale, xbar and ybar map a 1600 x 1000 canvas reference space to
    /// screen pixels, with bars that centre the canvas.
    /// </summary>
    public GameObject panel; // Drag your panel here in the inspector
    private float scale;
    private float xbar;
    private float ybar;
    private RectTransform panelRectTransform;
    #endregion
    /// <summary>
    /// Sets up orientation and the canvas scaler, computes the web-view mapping, sets labels,
    /// starts the update check and the dot animation, shows the list screen and help page, and then
    /// starts the list chain.
    /// </summary>
    void Start()
    {
        #region 網頁
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        float ratio = screenWidth / screenHeight;
        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }
        // Screens wider than 16:10 match height, narrower ones match width. For example, 2400 x
        // 1080 gives a ratio of about 2.22, so the scaler matches height.
        if (ratio > 1.6)
        {
            canvasScaler.matchWidthOrHeight = 1f;    // Fit to height
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0f;    // Fit to width
        }
        // With width matching, the canvas fills the width and any spare height becomes top and
        // bottom bars. For example, 2048 x 1536 gives a scale of 1.28 and ybar = (1536 - 1280) / 2
        // = 128.
        if (canvasScaler.matchWidthOrHeight == 0f)
        {
            scale = screenWidth / 1600f;
            xbar = 0f;
            ybar = (screenHeight - 1000f * scale) / 2f;
        }
        else
        {
            // With height matching, the spare width becomes side bars. For example, 2400 x 1080
            // gives a scale of 1.08 and xbar = (2400 - 1728) / 2 = 336.
            scale = screenHeight / 1000f;
            xbar = (screenWidth - 1600f * scale) / 2f;
            ybar = 0f;
        }
        panelRectTransform = panel.GetComponent<RectTransform>();
        #endregion
        // Labels are set before any list is built, and the language buttons are laid out for the
        // current language.
        系統語言轉換();
        語言選擇按鈕();
        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());
        // The loading panel stays up until the paid list finishes or a list request hits a
        // connection error.
        讀取面板.SetActive(true);
        畫面1.SetActive(true);
        畫面2.SetActive(false);
        // The web view is created here, before the lists load, so the help page can appear while
        // the data arrives.
        網頁(panelRectTransform, scale, xbar, ybar);
        StartCoroutine(採購未付款清單());
    }
    #region 讀取狀態顯示
    /// <summary>
    /// Keeps the label's starting text and appends 0, 1, 2 or 3 dots every half second for as long
    /// as this object lives.
    /// </summary>
    private IEnumerator AnimateText()
    {
        // Captured once, so the dots are always appended to the text the label had at start rather
        // than piling onto each other.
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
    #endregion
    /// <summary>
    /// Asks the server whether an update is pending and loads scene 1 when the reply is exactly
    /// "系統更新".
    /// </summary>
    private IEnumerator 判斷更新()
    {
        string comm = "更新";
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}", comm);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        // Only a connection error stops here. Other failures, such as HTTP errors, fall through,
        // and the response text is compared anyway.
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        else
        {
            string 判斷 = request.downloadHandler.text.ToString();
            if (判斷 == "系統更新")
            {
                change_Secen(1);
            }
        }
    }
    /// <summary>
    /// Runs the update-check timer every frame and, outside quick login, the idle logout counter.
    /// </summary>
    private void Update()
    {
        #region 登出倒數
        timer += Time.deltaTime;
        // Every 60 seconds a new update check starts and the timer resets to zero.
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0f;
        }
        if (!Main.Global.快速登入)
        {
            if (Input.anyKeyDown)
            {
                // Reset the timer when any key is pressed
                timeSinceLastInteraction = 0f;
            }
            else
            {
                // Time builds up only on frames with no new press. Once it passes idleTime, scene
                // 1 loads.
                timeSinceLastInteraction += Time.deltaTime;

                if (timeSinceLastInteraction > idleTime)
                {
                    change_Secen(1);
                }
            }
        }
        #endregion
    }
    /// <summary>
    /// Keeps at least one toggle on. If both are off, t1 is switched back on; otherwise, with t1
    /// on, t2 is forced off and p1 replaces p2.
    /// </summary>
    public void t1_click()
    {
        if (!t1.isOn && !t2.isOn)
        {
            t1.isOn = true;
            t2.isOn = false;
            return;
        }
        if (t1.isOn && (bool)t2)
        {
            t1.isOn = true;
            t2.isOn = false;
            p1.SetActive(true);
            p2.SetActive(false);
        }
    }
    /// <summary>
    /// Mirror of t1_click. Turning t2 off while t1 is off switches t2 back on; turning t2 on while
    /// t1 is on turns t1 off and shows p2.
    /// </summary>
    public void t2_click()
    {
        if (!t1.isOn && !t2.isOn)
        {
            t1.isOn = false;
            t2.isOn = true;
            return;
        }
        if (t1.isOn && t2.isOn)
        {
            t1.isOn = false;
            t2.isOn = true;
            p1.SetActive(false);
            p2.SetActive(true);
        }
    }
    /// <summary>
    /// Fetches unpaid orders, builds one row each, and then chains into the paid list, which hides
    /// the loading panel when it ends.
    /// </summary>
    private IEnumerator 採購未付款清單()
    {
        讀取面板.SetActive(true);
        string comm = "採購未付款清單";
        string se = Main.Global.預設伺服器路徑;
        string pw = "";
        // Simplified Chinese is sent to the server as Traditional Chinese; every other language is
        // passed through unchanged.
        if (Main.Global.系統語言 == "簡體中文")
        {
            pw = "繁體中文";
        }
        else
        {
            pw = Main.Global.系統語言;
        }
        string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, pw);
        UnityWebRequest request1 = UnityWebRequest.Get(url1);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        else
        {
            JSONNode json = JSON.Parse(request1.downloadHandler.text);
            Debug.Log(json);
            // Rows start 3 units down and step 75 units. For example, three rows sit at y = -3,
            // -78 and -153, and the content height becomes 228.
            int num = 3;
            for (int i = 0; i < json.Count; i++)
            {
                GameObject newButton = Instantiate(buttonPrefab);
                RectTransform buttonRect = newButton.GetComponent<RectTransform>();
                buttonRect.anchoredPosition = new Vector2(2f, -num);
                newButton.transform.SetParent(buttonParent, false);
                texts = newButton.GetComponentsInChildren<TextMeshProUGUI>();
                RawImage rawImage = newButton.GetComponentInChildren<RawImage>();
                Button[] allButtons = newButton.GetComponentsInChildren<Button>();
                // Each closure captures its own copy of the index. Capturing the loop variable i
                // directly would make every button read the final value, json.Count.
                int temp = i;
                allButtons[0].onClick.AddListener(() =>
                {
                    畫面1.SetActive(false);
                    畫面2.SetActive(true);
                    // Column 4 holds the order number. ToString on a JSON string includes the
                    // quotes, which Trim removes before the value is sent.
                    string pa = json[temp][4].ToString().Trim('"');
                    Debug.Log(pa);
                    StartCoroutine(採購一級明細表(pa));
                });
                // Computes the payout as total minus a discount percentage plus a tax percentage
                // on the discounted amount. For example, a total of 10000 with discount 10 and tax
                // 5 gives 1000 off, tax (9000 / 100) * 5 = 450, and a payout of 9450. Rows from
                // this list send flag 1.
                allButtons[1].onClick.AddListener(() =>
                {
                    double 總價 = double.Parse((string)json[temp][5]);
                    double 折扣 = double.Parse((string)json[temp][2]);
                    double 稅 = double.Parse((string)json[temp][3]);
                    double 金額1 = (折扣 / 100.0) * 總價;
                    double 金額2 = ((總價 - 金額1) / 100.0) * 稅;
                    double 支出 = 總價 - 金額1 + 金額2;
                    string temp1 = 支出.ToString();
                    string pa = json[temp][4].ToString().Trim('"');
                    Debug.Log(pa);
                    StartCoroutine(採購單控制表出納(1, pa, temp1));
                });
                // Columns 2 and 3 are shown here as their raw percentage values; texts[6] and
                // texts[7] below show the computed amounts.
                texts[0].text = (string)json[i][0];         //供應商類別
                texts[1].text = (string)json[i][1];         //公司名稱
                texts[2].text = (string)json[i][2];         //折扣金額
                texts[3].text = (string)json[i][3];         //稅金
                texts[4].text = (string)json[i][4];         //採購單號
                texts[8].text = (string)json[i][8];         //需求日期
                texts[9].text = (string)json[i][9];         //核准日期
                texts[10].text = (string)json[i][10];       //採使用地點
                // double.Parse throws on a non-numeric value, which ends this coroutine partway
                // and leaves the loading panel visible.
                double price = double.Parse((string)json[i][5]);
                double discount = double.Parse((string)json[i][2]);
                double tax = double.Parse((string)json[i][3]);
                // "N0" adds group separators and no decimals. For example, 9450.6 shows as
                // "9,451".
                texts[5].text = price.ToString("N0");       //總價
                double amount1 = (discount / 100.0) * price;
                double amount2 = ((price - amount1) / 100.0) * tax;
                texts[6].text = amount1.ToString("N0");     //折扣金額計算
                texts[7].text = amount2.ToString("N0");     //稅金計算
                rawImage.texture = V.texture;
                num += 75;
                copy.Add(newButton);
            }
            // Resizes the scroll content to the total offset of all rows, so the scroll area
            // covers the whole list.
            buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, num);
            // Waiting here means callers that yield on this coroutine resume only after both lists
            // are built.
            yield return StartCoroutine(採購已付款清單());
        }
    }
    /// <summary>
    /// Same layout and handlers as the unpaid list, using the second prefab set, the X marker and
    /// flag 0 on the pay button. This coroutine does not show the loading panel itself and relies
    /// on its caller having done so.
    /// </summary>
    private IEnumerator 採購已付款清單()
    {
        string comm = "採購已付款清單";
        string se = Main.Global.預設伺服器路徑;
        string pw = "";
        if (Main.Global.系統語言 == "簡體中文")
        {
            pw = "繁體中文";
        }
        else
        {
            pw = Main.Global.系統語言;
        }
        string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, pw);
        UnityWebRequest request1 = UnityWebRequest.Get(url1);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        else
        {
            JSONNode json = JSON.Parse(request1.downloadHandler.text);
            Debug.Log(json);
            int num = 3;
            for (int i = 0; i < json.Count; i++)
            {
                GameObject newButton = Instantiate(buttonPrefab1);
                RectTransform buttonRect = newButton.GetComponent<RectTransform>();
                buttonRect.anchoredPosition = new Vector2(2f, -num);
                newButton.transform.SetParent(buttonParent1, false);
                texts1 = newButton.GetComponentsInChildren<TextMeshProUGUI>();
                RawImage rawImage = newButton.GetComponentInChildren<RawImage>();
                Button[] allButtons = newButton.GetComponentsInChildren<Button>();
                int temp = i;
                allButtons[0].onClick.AddListener(() =>
                {
                    畫面1.SetActive(false);
                    畫面2.SetActive(true);
                    string pa = json[temp][4].ToString().Trim('"');
                    Debug.Log(pa);
                    StartCoroutine(採購一級明細表(pa));
                });
                allButtons[1].onClick.AddListener(() =>
                {
                    double 總價 = double.Parse((string)json[temp][5]);
                    double 折扣 = double.Parse((string)json[temp][2]);
                    double 稅 = double.Parse((string)json[temp][3]);
                    double 金額1 = (折扣 / 100.0) * 總價;
                    double 金額2 = ((總價 - 金額1) / 100.0) * 稅;
                    double 支出 = 總價 - 金額1 + 金額2;
                    string temp1 = 支出.ToString();
                    string pa = json[temp][4].ToString().Trim('"');
                    Debug.Log(pa);
                    StartCoroutine(採購單控制表出納(0, pa, temp1));
                });
                texts1[0].text = (string)json[i][0];
                texts1[1].text = (string)json[i][1];
                texts1[2].text = (string)json[i][2];
                texts1[3].text = (string)json[i][3];
                texts1[4].text = (string)json[i][4];
                texts1[8].text = (string)json[i][8];
                texts1[9].text = (string)json[i][9];
                texts1[10].text = (string)json[i][10];
                double price = double.Parse((string)json[i][5]);
                double discount = double.Parse((string)json[i][2]);
                double tax = double.Parse((string)json[i][3]);
                texts1[5].text = price.ToString("N0");
                double amount1 = (discount / 100.0) * price;
                double amount2 = ((price - amount1) / 100.0) * tax;
                texts1[6].text = amount1.ToString("N0");
                texts1[7].text = amount2.ToString("N0");
                rawImage.texture = X.texture;
                num += 75;
                copy1.Add(newButton);
            }
            buttonceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter1.GetComponent<RectTransform>().sizeDelta.x, num);
            // Hiding the panel here ends the loading state that 採購未付款清單 began.
            讀取面板.SetActive(false);
        }
    }
    /// <summary>
    /// Loads the line items of one order (PA1 = order number, PA2 = language), fills in an average
    /// for each item, and then draws the rows with price-change markers and images.
    /// </summary>
    private IEnumerator 採購一級明細表(string pa)
    {
        讀取面板.SetActive(true);
        string comm = "採購一級明細表";
        string se = Main.Global.預設伺服器路徑;
        string pw = "";
        if (Main.Global.系統語言 == "簡體中文")
        {
            pw = "繁體中文";
        }
        else
        {
            pw = Main.Global.系統語言;
        }
        string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA2={3}", comm, se, pa, pw);
        UnityWebRequest request1 = UnityWebRequest.Get(url1);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        else
        {
            jsond = JSON.Parse(request1.downloadHandler.text);
            int num2 = 0;
            // Runs one request per item, in sequence, and waits for each. Column 24 of every row
            // is therefore replaced before any row is drawn, at the cost of N round trips for N
            // items.
            for (int j = 0; j < jsond.Count; j++)
            {
                string pa1 = jsond[j][12].ToString().Trim('"');
                yield return StartCoroutine(加權平均(pa1, j));
            }
            for (int i = 0; i < jsond.Count; i++)
            {
                GameObject newButton = Instantiate(buttonPrefab2);
                RectTransform buttonRect = newButton.GetComponent<RectTransform>();
                // Detail rows step 100 units, starting at y = 0.
                buttonRect.anchoredPosition = new Vector2(0f, -num2);
                newButton.transform.SetParent(buttonParent2, false);
                Button[] allButtons = newButton.GetComponentsInChildren<Button>();
                Image[] allImages = newButton.GetComponentsInChildren<Image>();
                texts2 = newButton.GetComponentsInChildren<TextMeshProUGUI>();
                // Pads item numbers to two digits: rows 0 to 8 show "01" to "09", row 9 shows
                // "10", and later rows show their plain number.
                if (i < 9)
                {
                    texts2[0].text = "0" + (i + 1).ToString();
                }
                else
                {
                    texts2[0].text = (i + 1).ToString();
                }
                texts2[1].text = (string)jsond[i][2];
                texts2[2].text = (string)jsond[i][3];
                texts2[3].text = (string)jsond[i][4];
                #region 描述
                if (!string.IsNullOrEmpty((string)jsond[i][14]))
                {
                    string 描述 = jsond[i][14].ToString().Trim('"');
                    texts2[3].text += "、" + 描述;
                }
                if (!string.IsNullOrEmpty((string)jsond[i][15]))
                {
                    string 描述 = jsond[i][15].ToString().Trim('"');
                    texts2[3].text += "、" + 描述;
                }
                if (!string.IsNullOrEmpty((string)jsond[i][16]))
                {
                    string 描述 = jsond[i][16].ToString().Trim('"');
                    texts2[3].text += "、" + 描述;
                }
                if (!string.IsNullOrEmpty((string)jsond[i][17]))
                {
                    string 描述 = jsond[i][17].ToString().Trim('"');
                    texts2[3].text += "、" + 描述;
                }
                if (!string.IsNullOrEmpty((string)jsond[i][18]))
                {
                    string 描述 = jsond[i][18].ToString().Trim('"');
                    texts2[3].text += "、" + 描述;
                }
                if (!string.IsNullOrEmpty((string)jsond[i][19]))
                {
                    string 描述 = jsond[i][19].ToString().Trim('"');
                    texts2[3].text += "、" + 描述;
                }
                if (!string.IsNullOrEmpty((string)jsond[i][20]))
                {
                    string 描述 = jsond[i][20].ToString().Trim('"');
                    texts2[3].text += "、" + 描述;
                }
                #endregion
                // Column 5 goes to the hidden remark field, which the remark button reads later.
                texts2[9].text = (string)jsond[i][5];
                // Quantity, unit price (column 8), total (column 9) and average (column 24) are
                // each rounded to whole numbers. "#,##0" adds group separators.
                int temp = (int)Math.Round(double.Parse((string)jsond[i][6]));
                texts2[4].text = temp.ToString();
                double temp2 = double.Parse((string)jsond[i][8]);
                int temp3 = (int)Math.Round(temp2);
                texts2[5].text = temp3.ToString("#,##0");
                int temp5 = (int)Math.Round(double.Parse((string)jsond[i][9]));
                texts2[6].text = temp5.ToString("#,##0");
                double temp6 = double.Parse((string)jsond[i][24]);
                int temp7 = (int)Math.Round(temp6);
                texts2[7].text = temp7.ToString("#,##0");
                // A unit price that rounds to zero shows "0 % →" and skips tinting, which avoids
                // dividing by zero. Because the check uses the rounded value, a price of 0.4 also
                // lands here.
                if (temp3 == 0)
                {
                    texts2[8].text = "0 % →";
                }
                else
                {
                    // Percentage by which the unit price exceeds the average, rounded away from
                    // zero. For example, price 120 and average 100 give 16.67, shown as "17 % ↗",
                    // while price 100 and average 110 give -10, shown as "-10 % ↘".
                    int temp4 = (int)Math.Round(((temp2 - temp6) / temp2) * 100.0, MidpointRounding.AwayFromZero);
                    int temp8 = Math.Abs(temp4);
                    if (temp4 > 0)
                    {
                        texts2[8].text = temp4.ToString() + " % ↗";
                    }
                    else if (temp4 < 0)
                    {
                        texts2[8].text = temp4.ToString() + " % ↘";
                    }
                    else if (temp4 == 0)
                    {
                        texts2[8].text = "0 % →";
                    }
                    // Tint bands by absolute change: 5 to 14 green, 15 to 29 blue, 30 and up red,
                    // and below 5 no tint. For example, 17 % falls in the blue band. Only Images
                    // that are direct children of the row root are recoloured.
                    if (temp8 >= 5 && temp8 < 15)
                    {
                        foreach (Image image in allImages)
                        {
                            if (image.transform.parent == newButton.transform)
                            {
                                image.color = new Color32(160, 255, 160, 255);
                            }
                        }
                    }
                    else if (temp8 >= 15 && temp8 < 30)
                    {
                        foreach (Image image in allImages)
                        {
                            if (image.transform.parent == newButton.transform)
                            {
                                image.color = new Color32(0, 200, 255, 255);
                            }
                        }
                    }
                    else if (temp8 >= 30)
                    {
                        foreach (Image image in allImages)
                        {
                            if (image.transform.parent == newButton.transform)
                            {
                                image.color = new Color32(255, 160, 160, 255);
                            }
                        }
                    }
                }
                // Item images are read from local storage as "<column 27>_<column 28>.jpg" under
                // persistentDataPath/image.
                string Get_剩尾差_Data = jsond[i][27].ToString().Trim('"');
                string Get_品號_Data = jsond[i][28].ToString().Trim('"');
                string imagePath = Application.persistentDataPath + "/image/" + Get_剩尾差_Data + "_" + Get_品號_Data + ".jpg";
                if (File.Exists(imagePath))
                {
                    byte[] filedata = File.ReadAllBytes(imagePath);
                    // The 2 x 2 size is only a starting size, because LoadImage resizes the
                    // texture to the decoded JPEG.
                    Texture2D texture2 = new Texture2D(2, 2);
                    texture2.LoadImage(filedata);
                    newButton.GetComponentInChildren<RawImage>().texture = texture2;
                }
                else
                {
                    newButton.GetComponentInChildren<RawImage>().texture = 沒圖.texture;
                }
                // Copies the text reference into a local, because texts2 is a field overwritten by
                // the next row; the closure must keep this row's remark.
                TextMeshProUGUI nineText = texts2[9];
                allButtons[1].onClick.AddListener(() =>
                {
                    彈出面板.SetActive(true);
                    備註s.text = nineText.text;
                });
                num2 += 100;
                copy2.Add(newButton);
            }
            // Sizes the scroll content to the row count times 100.
            buttonceneter2.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter2.GetComponent<RectTransform>().sizeDelta.x, num2);
            讀取面板.SetActive(false);
        }
    }
    /// <summary>
    /// Asks the server for a value for one item and writes element 1 of the reply into column 24 of
    /// detail row i. jsond must already hold that row.
    /// </summary>
    private IEnumerator 最近日期(string pa, int i)
    {
        string comm = "最近日期";
        string se = Main.Global.預設伺服器路徑;
        string url2 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA3={2}", comm, se, pa);
        UnityWebRequest request1 = UnityWebRequest.Get(url2);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        else
        {
            JSONNode json1 = JSON.Parse(request1.downloadHandler.text);
            jsond[i][24] = json1[1];
        }
    }
    /// <summary>
    /// Same shape as 最近日期 but with a different command. The result replaces column 24, which
    /// 採購一級明細表 then reads as the average price. On a connection error, the server's original column
    /// 24 stays.
    /// </summary>
    private IEnumerator 加權平均(string pa, int i)
    {
        string comm = "加權平均";
        string se = Main.Global.預設伺服器路徑;
        string url2 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA3={2}", comm, se, pa);
        UnityWebRequest request1 = UnityWebRequest.Get(url2);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        else
        {
            JSONNode json1 = JSON.Parse(request1.downloadHandler.text);
            jsond[i][24] = json1[1];
        }
    }
    /// <summary>
    /// Sends the status flag (1 from the unpaid list, 0 from the paid list) and the order number.
    /// It then rebuilds both lists and only afterwards moves on to the finance records, passing the
    /// payout along.
    /// </summary>
    private IEnumerator 採購單控制表出納(int a1, string a2, string 支出)
    {
        string comm = "採購單控制表出納";
        string se = Main.Global.預設伺服器路徑;
        string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA2={3}", comm, se, a1, a2);
        UnityWebRequest request1 = UnityWebRequest.Get(url1);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        else
        {
            // Both lists are field initialisers, so this test passes and the rows are always
            // destroyed before the rebuild below.
            if (copy != null || copy1 != null)
            {
                DeletetextCopy();
            }
            yield return StartCoroutine(採購未付款清單());
            yield return StartCoroutine(請款轉財務驗證(a2, 支出));
        }
    }
    /// <summary>
    /// Looks for an existing finance entry for this order. The reply "n" means none exists and
    /// records are created; any other reply is taken as the payment number of records to delete.
    /// </summary>
    private IEnumerator 請款轉財務驗證(string 明細,string 支出)
    {
        // The order number with this suffix is the detail key used to find, and later to write,
        // the finance entry.
        明細 = 明細 + "--貨款支出";
        string comm = "請款轉財務驗證";
        string se = Main.Global.預設伺服器路徑;
        string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA11={2}", comm, se, 明細);
        UnityWebRequest request = UnityWebRequest.Get(url1);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            // 網路錯誤或其他失敗情況
            yield break;
        }
        else
        {
            string Get_支付單號_Data = request.downloadHandler.text.ToString();
            if (Get_支付單號_Data == "n")
            {
                yield return StartCoroutine(轉財務收支(明細, 支出));
            }
            else
            {
                yield return StartCoroutine(刪除財務收支控制表(Get_支付單號_Data));
            }
        }
    }
    /// <summary>
    /// Searches for the first payment number not yet used today, formatted as
    /// "OE-&lt;yyyyMMdd&gt;-NNN" with NNN from 001 to 999. For example, i = 7 gives "-007" and i =
    /// 42 gives "-042".
    /// </summary>
    private IEnumerator 轉財務收支(string 明細, string 支出)
    {
        string dateString = DateTime.Now.ToString("yyyyMMdd");
        string 支付單號 = "";
        int i = 1;
        while (i <= 999)
        {
            if (i < 10)
            {
                支付單號 = "OE-" + dateString +  "-00" + i.ToString();
            }
            else if (i >= 10 && i < 100)
            {
                支付單號 = "OE-" + dateString + "-0" + i.ToString();
            }
            else if (i > 99)
            {
                支付單號 = "OE-" + dateString + "-" + i.ToString();
            }
            string comm = "查詢財務收支控制表支付單號";
            string se = Main.Global.預設伺服器路徑;
            string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}", comm, se, 支付單號);
            UnityWebRequest request = UnityWebRequest.Get(url1);
            yield return request.SendWebRequest();
            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }
            else
            {
                // A reply of "有" means the number is taken. Any other reply ends the search. If
                // all 999 are taken, the loop exits still holding the "-999" number.
                if(request.downloadHandler.text == "有")
                {
                    i++;
                    continue;
                }
                else
                {
                    break;
                }
            }
        }
        // Started without yield, so 請款轉財務驗證 finishes as soon as the number is found, not when the
        // records are written.
        StartCoroutine(新增財務收支控制表(支付單號, 明細, 支出));
    }
    /// <summary>
    /// Writes the finance control row with the payment number, the current person, today's date and
    /// an empty PA7. A failure is only logged, and the chain still continues to the serial lookup.
    /// </summary>
    private IEnumerator 新增財務收支控制表(string 支付單號,string 明細,string 支出)
    {
        string comm = "新增財務收支控制表";
        string PA5 = Main.Global.人員;
        DateTime currentDate = DateTime.Now;
        // The "/" in a custom date format is the culture's date separator, so this string follows
        // the device culture.
        string PA6 = currentDate.ToString("yyyy/MM/dd");
        string PA7 = "";
        string se = Main.Global.預設伺服器路徑;
        string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}&PA5={3}&PA6={4}&PA7={5}", comm, se, 支付單號, PA5, PA6, PA7);
        UnityWebRequest request = UnityWebRequest.Get(url1);
        yield return request.SendWebRequest();
        if (request.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(request.error);
        }
        StartCoroutine(流水號查詢(支付單號, 明細,支出));
    }
    /// <summary>
    /// Finds the first unused serial "B" + two-digit year + month + day + a two-digit counter from
    /// 00 to 99. For example, counter 3 gives "...03". If all 100 are taken, the loop keeps the
    /// "99" serial.
    /// </summary>
    private IEnumerator 流水號查詢(string 支付單號,string 明細,string 支出)
    {
        DateTime time = DateTime.Now;
        int get_mon = time.Month;
        int get_day = time.Day;
        string mon;
        string day;
        int temp = time.Year % 100;
        string yr = temp.ToString();
        mon = "";
        day = "";
        string 流水號 = "";
        int i = 0;
        while (i <= 99)
        {
            if (get_mon < 10)
            {
                mon = "0" + get_mon.ToString();
            }
            else
            {
                mon = get_mon.ToString();
            }
            if (get_day < 10)
            {
                day = "0" + get_day.ToString();
            }
            else
            {
                day = get_day.ToString();
            }
            if (i < 10)
            {
                流水號 = "B" + yr + mon + day + "0" + i.ToString();
            }
            else
            {
                流水號 = "B" + yr + mon + day + i.ToString();
            }
            string comm = "查詢流水號";
            string se = Main.Global.預設伺服器路徑;
            string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA8={2}", comm, se, 流水號);
            UnityWebRequest request = UnityWebRequest.Get(url1);
            yield return request.SendWebRequest();
            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }
            else
            {
                if (request.downloadHandler.text == "有")
                {
                    i++;
                    continue;
                }
                else
                {
                    break;
                }
            }
        }
        // Passes the serial and payment number on, to pick the next item number for the detail
        // row.
        StartCoroutine(查詢財務收支明細表項次(流水號, 支付單號, 明細, 支出));
    }
    /// <summary>
    /// Asks for the highest item number under this payment number. "n" gives "01"; otherwise the
    /// reply is parsed and incremented, so "7" becomes "08" and "12" becomes "13".
    /// </summary>
    private IEnumerator 查詢財務收支明細表項次(string 流水號, string 支付單號, string 明細, string 支出)
    {
        string comm = "查詢財務收支明細表項次";
        string se = Main.Global.預設伺服器路徑;
        string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}", comm, se, 支付單號);
        UnityWebRequest request = UnityWebRequest.Get(url1);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        else
        {
            string check = request.downloadHandler.text.ToString();
            string 項次 = "";
            if (check == "n")
            {
                項次 = "01";
            }
            else
            {
                // int.Parse throws on any reply that is neither "n" nor an integer. An incremented
                // value of 100 or more matches no branch, so 項次 stays empty.
                int temp = int.Parse(check);
                temp++;
                if (temp < 10)
                {
                    項次 = "0" + temp.ToString();
                }
                else if(temp > 9 && temp < 100)
                {
                    項次 = temp.ToString();
                }
            }
            StartCoroutine(新增財務收支明細表(項次, 流水號, 支付單號, 明細, 支出));
        }
    }
    /// <summary>
    /// Writes the finance detail row with payment number, date, serial, a fixed code, a fixed "0",
    /// the order detail key, the person, the item number and the payout. It then clears and
    /// rebuilds both lists a second time.
    /// </summary>
    private IEnumerator 新增財務收支明細表(string 項次 ,string 流水號, string 支付單號, string 明細,string 支出)
    {
        string comm = "新增財務收支明細表";
        DateTime currentDate = DateTime.Now;
        string PA6 = currentDate.ToString("yyyy/MM/dd");
        string PA9 = "B-02-01-02";
        string PA14 = "0";
        string PA1 = Main.Global.人員;
        string se = Main.Global.預設伺服器路徑;
        string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}&PA5={3}&PA8={4}&PA9={5}&PA10={6}&PA11={7}&PA12={8}&PA13={9}&PA15={10}", comm, se, 支付單號, PA6, 流水號, PA9, PA14, 明細, PA1, 項次, 支出);
        UnityWebRequest request = UnityWebRequest.Get(url1);
        yield return request.SendWebRequest();
        if (request.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(request.error);
        }
        DeletetextCopy();
        yield return StartCoroutine(採購未付款清單());
    }
    /// <summary>
    /// Deletes the control row for this payment number, then its detail rows, and finally rebuilds
    /// the lists.
    /// </summary>
    private IEnumerator 刪除財務收支控制表(string 支付單號)
    {
        string comm = "刪除財務收支控制表";
        string se = Main.Global.預設伺服器路徑;
        string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}", comm, se, 支付單號);
        UnityWebRequest request = UnityWebRequest.Get(url1);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            // 網路錯誤或其他失敗情況
            yield break;
        }
        else
        {
            StartCoroutine(刪除財務收支明細表(支付單號));
        }
    }
    private IEnumerator 刪除財務收支明細表(string 支付單號)
    {
        string comm = "刪除財務收支明細表";
        string se = Main.Global.預設伺服器路徑;
        string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}", comm, se, 支付單號);
        UnityWebRequest request = UnityWebRequest.Get(url1);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            // 網路錯誤或其他失敗情況
            yield break;
        }
        else
        {
            DeletetextCopy();
            yield return StartCoroutine(採購未付款清單());
        }
    }
    #region 網頁
    /// <summary>
    /// Creates the web view and maps the panel's canvas rectangle to screen pixels. The y value is
    /// negated because anchoredPosition grows upward while the frame grows downward. For example, a
    /// panel at (100, -50) sized 1400 x 900 with scale 1.08 and xbar 336 gives a frame at x = 444,
    /// y = 54, with size 1512 x 972.
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        GameObject uniWebViewObject = new GameObject("UniWebView");
        webView = uniWebViewObject.AddComponent<UniWebView>();
        webView.Frame = new Rect(panelRectTransform.anchoredPosition.x * scale + xbar,
        -panelRectTransform.anchoredPosition.y * scale + ybar,
        panelRectTransform.sizeDelta.x * scale,
        panelRectTransform.sizeDelta.y * scale);
        // Both Chinese languages load one help page; English, Indonesian and anything else load
        // the other.
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            webView.Load("https://help.example/2023/07/12/erp-app-27/");
        }
        else
        {
            webView.Load("https://help.example/2023/07/12/erp-app-28/");
        }
        // Loading does not show the view; the display-count query below decides whether it
        // appears.
        StartCoroutine(說明顯示查詢());
    }
    /// <summary>
    /// Reads this user's help-display counts for the current year and month, with the month padded
    /// to two digits.
    /// </summary>
    private IEnumerator 說明顯示查詢()
    {
        string comm = "說明顯示查詢";
        string se = Main.Global.預設伺服器路徑;
        string PA1 = Main.Global.人員;
        string PA2 = "APP-27-28";
        DateTime time = DateTime.Now;
        int temp1 = time.Year;
        string PA5 = temp1.ToString();
        int get_mon = time.Month;
        string PA6 = "";
        if (get_mon < 10)
        {
            PA6 = "0" + get_mon.ToString();
        }
        else
        {
            PA6 = get_mon.ToString();
        }
        string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}", comm, se, PA1, PA2, PA5, PA6);
        UnityWebRequest request = UnityWebRequest.Get(url1);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        else
        {
            JSONNode json = JSON.Parse(request.downloadHandler.text);
            int 累計顯示;
            int 次數加總;
            bool 新增 = false;
            // When a record exists, the page opens automatically only while its display count is
            // under 3, and both counts are incremented. Otherwise only the display count grows.
            // For example, a stored 2 shows the page and saves 3; the next visit reads 3, stays
            // hidden and saves 4.
            if (json.Count > 0)
            {
                //網頁資料庫存在
                累計顯示 = Mathf.RoundToInt(float.Parse(json[2].ToString().Trim('"')));
                次數加總 = Mathf.RoundToInt(float.Parse(json[3].ToString().Trim('"')));
                if (累計顯示 < 3)
                {
                    網頁面板.SetActive(true);
                    webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, () => { });
                    累計顯示++;
                    次數加總++;
                }
                else
                {
                    累計顯示++;
                }
            }
            else
            {
                //網頁沒資料 新增
                網頁面板.SetActive(true);
                webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, () => { });
                累計顯示 = 1;
                次數加總 = 1;
                新增 = true;
            }
            if (新增)
            {
                yield return StartCoroutine(說明顯示新增(累計顯示, 次數加總));
            }
            else
            {
                yield return StartCoroutine(說明顯示修改(累計顯示, 次數加總));
            }
        }
    }
    /// <summary>
    /// Inserts the first count record for this user, page code, year and month. The reply is
    /// ignored.
    /// </summary>
    private IEnumerator 說明顯示新增(int a1, int a2)
    {
        string comm = "說明顯示新增";
        string se = Main.Global.預設伺服器路徑;
        string PA1 = Main.Global.人員;
        string PA2 = "APP-27-28";
        string PA3 = a1.ToString();
        string PA4 = a2.ToString();
        DateTime time = DateTime.Now;
        int temp1 = time.Year;
        string PA5 = temp1.ToString();
        int get_mon = time.Month;
        string PA6 = "";
        if (get_mon < 10)
        {
            PA6 = "0" + get_mon.ToString();
        }
        else
        {
            PA6 = get_mon.ToString();
        }
        string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PA1, PA2, PA3, PA4, PA5, PA6);
        UnityWebRequest request = UnityWebRequest.Get(url1);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        else
        {
        }
    }
    /// <summary>
    /// Updates the existing count record with the new values. The reply is ignored.
    /// </summary>
    private IEnumerator 說明顯示修改(int a1, int a2)
    {
        string comm = "說明顯示修改";
        string se = Main.Global.預設伺服器路徑;
        string PA1 = Main.Global.人員;
        string PA2 = "APP-27-28";
        string PA3 = a1.ToString();
        string PA4 = a2.ToString();
        DateTime time = DateTime.Now;
        int temp1 = time.Year;
        string PA5 = temp1.ToString();
        int get_mon = time.Month;
        string PA6 = "";
        if (get_mon < 10)
        {
            PA6 = "0" + get_mon.ToString();
        }
        else
        {
            PA6 = get_mon.ToString();
        }
        string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PA1, PA2, PA3, PA4, PA5, PA6);
        UnityWebRequest request = UnityWebRequest.Get(url1);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        else
        {
        }
    }
    #endregion
    /// <summary>
    /// Returns to the list screen and destroys the detail rows, so the next order opens on an empty
    /// view.
    /// </summary>
    public void 上一頁()
    {
        畫面1.SetActive(true);
        畫面2.SetActive(false);
        if (copy2 != null)
        {
            DeletetextCopy1();
        }
    }
    /// <summary>
    /// Destroy takes effect at the end of the frame. Clearing the list drops the references, so the
    /// rows are not destroyed a second time later.
    /// </summary>
    public void DeletetextCopy1()
    {
        foreach (GameObject textObj in copy2)
        {
            Destroy(textObj);
        }
        // 清空列表
        copy2.Clear();
    }
    /// <summary>
    /// Destroys the rows of both order lists. Call it before rebuilding them, or the new rows will
    /// sit over the old ones.
    /// </summary>
    public void DeletetextCopy()
    {
        foreach (GameObject textObj in copy1)
        {
            Destroy(textObj);
        }
        // 清空列表
        copy1.Clear();
        foreach (GameObject textObj in copy)
        {
            Destroy(textObj);
        }
        // 清空列表
        copy.Clear();
    }
    /// <summary>
    /// Clears the remark text so the next opening of the pop-up shows no stale content.
    /// </summary>
    public void 彈出面板關閉()
    {
        備註s.text = "";
        彈出面板.SetActive(false);
    }
    /// <summary>
    /// The panel and the web view are hidden together so they stay in step.
    /// </summary>
    public void 網頁面板關閉()
    {
        網頁面板.SetActive(false);
        webView.Hide(false, UniWebViewTransitionEdge.None, 0.4f, () => { });
    }
    /// <summary>
    /// Reopens the help view by hand, whatever the display counters say.
    /// </summary>
    public void 網頁面板開啟()
    {
        網頁面板.SetActive(true);
        webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, () => { });
    }
    #region 語言選擇
    /// <summary>
    /// Each language setter stores the language globally, relabels the screen, reorders the
    /// buttons, closes the picker, and rebuilds the lists so that server text comes back in the new
    /// language. It also reloads the matching help page. Simplified Chinese reloads the same page
    /// as Traditional.
    /// </summary>
    public void setting_中()
    {
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        if (copy != null || copy1 != null)
        {
            DeletetextCopy();
        }
        StartCoroutine(採購未付款清單());
        webView.Load("https://help.example/2023/07/12/erp-app-27/");
    }
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        if (copy != null || copy1 != null)
        {
            DeletetextCopy();
        }
        StartCoroutine(採購未付款清單());
        webView.Load("https://help.example/2023/07/12/erp-app-27/");
    }
    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        if (copy != null || copy1 != null)
        {
            DeletetextCopy();
        }
        StartCoroutine(採購未付款清單());
        webView.Load("https://help.example/2023/07/12/erp-app-28/");
    }
    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        if (copy != null || copy1 != null)
        {
            DeletetextCopy();
        }
        StartCoroutine(採購未付款清單());
        webView.Load("https://help.example/2023/07/12/erp-app-28/");
    }
    public void setting_click()
    {
        語言選擇面板.SetActive(true);
    }
    public void setting_exit()
    {
        語言選擇面板.SetActive(false);
    }
    #endregion
    /// <summary>
    /// Leaves this screen for scene build index 3.
    /// </summary>
    public void exit_click()
    {
        change_Secen(3);
    }
    /// <summary>
    /// Loads a scene by build index. Indices 1 and 3 are the ones this screen loads.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }
    /// <summary>
    /// Builds the button array with the current language last. The first three go to x = 0, 300 and
    /// 600, and the last is moved to (1200, 1200), away from the row. For example, in English 中, 簡
    /// and 印 fill the row and 英 is moved away.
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
            // The old array's slots are cleared before a new array replaces it; the buttons
            // themselves are untouched.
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
            RectTransform btRect;
            btRect = bts[i].GetComponent<RectTransform>();
            if (i == 3)
            {
                btRect.anchoredPosition = new Vector2(1200, 1200);
            }
            else
            {
                btRect.anchoredPosition = new Vector2(300 * i, 0);
            }
        }
    }
    /// <summary>
    /// Sets every static label from the global dictionary. Each key is "H12" plus a two-digit index
    /// plus a language code, so index 05 in English is "H1205EN". Any language other than the three
    /// named ones uses the "ID" entries.
    /// </summary>
    private void 系統語言轉換()
    {
        string temp = "H12";
        if (Main.Global.系統語言 == "繁體中文")
        {
            中.text = Main.Global.系統語言字典[temp + "00" + "CH"];
            英.text = Main.Global.系統語言字典[temp + "01" + "CH"];
            印.text = Main.Global.系統語言字典[temp + "02" + "CH"];
            簡.text = Main.Global.系統語言字典[temp + "04" + "CH"];
            選擇語言.text = Main.Global.系統語言字典[temp + "03" + "CH"];
            未付款.text = Main.Global.系統語言字典[temp + "05" + "CH"];
            已付款.text = Main.Global.系統語言字典[temp + "06" + "CH"];
            供應商類別.text = Main.Global.系統語言字典[temp + "07" + "CH"];
            公司名稱.text = Main.Global.系統語言字典[temp + "08" + "CH"];
            採購單號.text = Main.Global.系統語言字典[temp + "09" + "CH"];
            總價.text = Main.Global.系統語言字典[temp + "10" + "CH"];
            折扣金額.text = Main.Global.系統語言字典[temp + "11" + "CH"];
            稅金.text = Main.Global.系統語言字典[temp + "12" + "CH"];
            需求日期.text = Main.Global.系統語言字典[temp + "13" + "CH"];
            核准日期.text = Main.Global.系統語言字典[temp + "14" + "CH"];
            使用地點.text = Main.Global.系統語言字典[temp + "15" + "CH"];
            付款.text = Main.Global.系統語言字典[temp + "16" + "CH"];
            供應商類別1.text = Main.Global.系統語言字典[temp + "07" + "CH"];
            公司名稱1.text = Main.Global.系統語言字典[temp + "08" + "CH"];
            採購單號1.text = Main.Global.系統語言字典[temp + "09" + "CH"];
            總價1.text = Main.Global.系統語言字典[temp + "10" + "CH"];
            折扣金額1.text = Main.Global.系統語言字典[temp + "11" + "CH"];
            稅金1.text = Main.Global.系統語言字典[temp + "12" + "CH"];
            需求日期1.text = Main.Global.系統語言字典[temp + "13" + "CH"];
            核准日期1.text = Main.Global.系統語言字典[temp + "14" + "CH"];
            使用地點1.text = Main.Global.系統語言字典[temp + "15" + "CH"];
            付款1.text = Main.Global.系統語言字典[temp + "16" + "CH"];
            項次.text = Main.Global.系統語言字典[temp + "17" + "CH"];
            合約號.text = Main.Global.系統語言字典[temp + "18" + "CH"];
            品名.text = Main.Global.系統語言字典[temp + "19" + "CH"];
            規格.text = Main.Global.系統語言字典[temp + "20" + "CH"];
            數量.text = Main.Global.系統語言字典[temp + "21" + "CH"];
            單價.text = Main.Global.系統語言字典[temp + "22" + "CH"];
            總價2.text = Main.Global.系統語言字典[temp + "23" + "CH"];
            圖片.text = Main.Global.系統語言字典[temp + "24" + "CH"];
            備註.text = Main.Global.系統語言字典[temp + "25" + "CH"];
            採購清單.text = Main.Global.系統語言字典[temp + "26" + "CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            中.text = Main.Global.系統語言字典[temp + "00" + "CS"];
            英.text = Main.Global.系統語言字典[temp + "01" + "CS"];
            印.text = Main.Global.系統語言字典[temp + "02" + "CS"];
            簡.text = Main.Global.系統語言字典[temp + "04" + "CS"];
            選擇語言.text = Main.Global.系統語言字典[temp + "03" + "CS"];
            未付款.text = Main.Global.系統語言字典[temp + "05" + "CS"];
            已付款.text = Main.Global.系統語言字典[temp + "06" + "CS"];
            供應商類別.text = Main.Global.系統語言字典[temp + "07" + "CS"];
            公司名稱.text = Main.Global.系統語言字典[temp + "08" + "CS"];
            採購單號.text = Main.Global.系統語言字典[temp + "09" + "CS"];
            總價.text = Main.Global.系統語言字典[temp + "10" + "CS"];
            折扣金額.text = Main.Global.系統語言字典[temp + "11" + "CS"];
            稅金.text = Main.Global.系統語言字典[temp + "12" + "CS"];
            需求日期.text = Main.Global.系統語言字典[temp + "13" + "CS"];
            核准日期.text = Main.Global.系統語言字典[temp + "14" + "CS"];
            使用地點.text = Main.Global.系統語言字典[temp + "15" + "CS"];
            付款.text = Main.Global.系統語言字典[temp + "16" + "CS"];
            供應商類別1.text = Main.Global.系統語言字典[temp + "07" + "CS"];
            公司名稱1.text = Main.Global.系統語言字典[temp + "08" + "CS"];
            採購單號1.text = Main.Global.系統語言字典[temp + "09" + "CS"];
            總價1.text = Main.Global.系統語言字典[temp + "10" + "CS"];
            折扣金額1.text = Main.Global.系統語言字典[temp + "11" + "CS"];
            稅金1.text = Main.Global.系統語言字典[temp + "12" + "CS"];
            需求日期1.text = Main.Global.系統語言字典[temp + "13" + "CS"];
            核准日期1.text = Main.Global.系統語言字典[temp + "14" + "CS"];
            使用地點1.text = Main.Global.系統語言字典[temp + "15" + "CS"];
            付款1.text = Main.Global.系統語言字典[temp + "16" + "CS"];
            項次.text = Main.Global.系統語言字典[temp + "17" + "CS"];
            合約號.text = Main.Global.系統語言字典[temp + "18" + "CS"];
            品名.text = Main.Global.系統語言字典[temp + "19" + "CS"];
            規格.text = Main.Global.系統語言字典[temp + "20" + "CS"];
            數量.text = Main.Global.系統語言字典[temp + "21" + "CS"];
            單價.text = Main.Global.系統語言字典[temp + "22" + "CS"];
            總價2.text = Main.Global.系統語言字典[temp + "23" + "CS"];
            圖片.text = Main.Global.系統語言字典[temp + "24" + "CS"];
            備註.text = Main.Global.系統語言字典[temp + "25" + "CS"];
            採購清單.text = Main.Global.系統語言字典[temp + "26" + "CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            中.text = Main.Global.系統語言字典[temp + "00" + "EN"];
            英.text = Main.Global.系統語言字典[temp + "01" + "EN"];
            印.text = Main.Global.系統語言字典[temp + "02" + "EN"];
            簡.text = Main.Global.系統語言字典[temp + "04" + "EN"];
            選擇語言.text = Main.Global.系統語言字典[temp + "03" + "EN"];
            未付款.text = Main.Global.系統語言字典[temp + "05" + "EN"];
            已付款.text = Main.Global.系統語言字典[temp + "06" + "EN"];
            供應商類別.text = Main.Global.系統語言字典[temp + "07" + "EN"];
            公司名稱.text = Main.Global.系統語言字典[temp + "08" + "EN"];
            採購單號.text = Main.Global.系統語言字典[temp + "09" + "EN"];
            總價.text = Main.Global.系統語言字典[temp + "10" + "EN"];
            折扣金額.text = Main.Global.系統語言字典[temp + "11" + "EN"];
            稅金.text = Main.Global.系統語言字典[temp + "12" + "EN"];
            需求日期.text = Main.Global.系統語言字典[temp + "13" + "EN"];
            核准日期.text = Main.Global.系統語言字典[temp + "14" + "EN"];
            使用地點.text = Main.Global.系統語言字典[temp + "15" + "EN"];
            付款.text = Main.Global.系統語言字典[temp + "16" + "EN"];
            供應商類別1.text = Main.Global.系統語言字典[temp + "07" + "EN"];
            公司名稱1.text = Main.Global.系統語言字典[temp + "08" + "EN"];
            採購單號1.text = Main.Global.系統語言字典[temp + "09" + "EN"];
            總價1.text = Main.Global.系統語言字典[temp + "10" + "EN"];
            折扣金額1.text = Main.Global.系統語言字典[temp + "11" + "EN"];
            稅金1.text = Main.Global.系統語言字典[temp + "12" + "EN"];
            需求日期1.text = Main.Global.系統語言字典[temp + "13" + "EN"];
            核准日期1.text = Main.Global.系統語言字典[temp + "14" + "EN"];
            使用地點1.text = Main.Global.系統語言字典[temp + "15" + "EN"];
            付款1.text = Main.Global.系統語言字典[temp + "16" + "EN"];
            項次.text = Main.Global.系統語言字典[temp + "17" + "EN"];
            合約號.text = Main.Global.系統語言字典[temp + "18" + "EN"];
            品名.text = Main.Global.系統語言字典[temp + "19" + "EN"];
            規格.text = Main.Global.系統語言字典[temp + "20" + "EN"];
            數量.text = Main.Global.系統語言字典[temp + "21" + "EN"];
            單價.text = Main.Global.系統語言字典[temp + "22" + "EN"];
            總價2.text = Main.Global.系統語言字典[temp + "23" + "EN"];
            圖片.text = Main.Global.系統語言字典[temp + "24" + "EN"];
            備註.text = Main.Global.系統語言字典[temp + "25" + "EN"];
            採購清單.text = Main.Global.系統語言字典[temp + "26" + "EN"];
        }
        else
        {
            中.text = Main.Global.系統語言字典[temp + "00" + "ID"];
            英.text = Main.Global.系統語言字典[temp + "01" + "ID"];
            印.text = Main.Global.系統語言字典[temp + "02" + "ID"];
            簡.text = Main.Global.系統語言字典[temp + "04" + "ID"];
            選擇語言.text = Main.Global.系統語言字典[temp + "03" + "ID"];
            未付款.text = Main.Global.系統語言字典[temp + "05" + "ID"];
            已付款.text = Main.Global.系統語言字典[temp + "06" + "ID"];
            供應商類別.text = Main.Global.系統語言字典[temp + "07" + "ID"];
            公司名稱.text = Main.Global.系統語言字典[temp + "08" + "ID"];
            採購單號.text = Main.Global.系統語言字典[temp + "09" + "ID"];
            總價.text = Main.Global.系統語言字典[temp + "10" + "ID"];
            折扣金額.text = Main.Global.系統語言字典[temp + "11" + "ID"];
            稅金.text = Main.Global.系統語言字典[temp + "12" + "ID"];
            需求日期.text = Main.Global.系統語言字典[temp + "13" + "ID"];
            核准日期.text = Main.Global.系統語言字典[temp + "14" + "ID"];
            使用地點.text = Main.Global.系統語言字典[temp + "15" + "ID"];
            付款.text = Main.Global.系統語言字典[temp + "16" + "ID"];
            供應商類別1.text = Main.Global.系統語言字典[temp + "07" + "ID"];
            公司名稱1.text = Main.Global.系統語言字典[temp + "08" + "ID"];
            採購單號1.text = Main.Global.系統語言字典[temp + "09" + "ID"];
            總價1.text = Main.Global.系統語言字典[temp + "10" + "ID"];
            折扣金額1.text = Main.Global.系統語言字典[temp + "11" + "ID"];
            稅金1.text = Main.Global.系統語言字典[temp + "12" + "ID"];
            需求日期1.text = Main.Global.系統語言字典[temp + "13" + "ID"];
            核准日期1.text = Main.Global.系統語言字典[temp + "14" + "ID"];
            使用地點1.text = Main.Global.系統語言字典[temp + "15" + "ID"];
            付款1.text = Main.Global.系統語言字典[temp + "16" + "ID"];
            項次.text = Main.Global.系統語言字典[temp + "17" + "ID"];
            合約號.text = Main.Global.系統語言字典[temp + "18" + "ID"];
            品名.text = Main.Global.系統語言字典[temp + "19" + "ID"];
            規格.text = Main.Global.系統語言字典[temp + "20" + "ID"];
            數量.text = Main.Global.系統語言字典[temp + "21" + "ID"];
            單價.text = Main.Global.系統語言字典[temp + "22" + "ID"];
            總價2.text = Main.Global.系統語言字典[temp + "23" + "ID"];
            圖片.text = Main.Global.系統語言字典[temp + "24" + "ID"];
            備註.text = Main.Global.系統語言字典[temp + "25" + "ID"];
            採購清單.text = Main.Global.系統語言字典[temp + "26" + "ID"];
        }
    }
    private void 初始化系統語言()
    {
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            // A line that throws, for example because it is too short or its key is already
            // present, is skipped with no message.
            try
            {
                string temp = Main.Global.系統語言資料[i].ToString().Substring(0, 3) + Main.Global.系統語言資料[i].ToString().Substring(4, 2) + Main.Global.系統語言資料[i].ToString().Substring(7, 2);
                Main.Global.系統語言字典.Add(temp, Main.Global.系統語言資料[i].ToString().Substring(10));
            }
            catch
            { }
        }
    }
}
