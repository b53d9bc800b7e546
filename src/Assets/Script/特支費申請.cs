/*
 * Runs a Unity expense-request screen whose every server call is a GET to Main.Global.阿帕契路徑, with
 * a comm command and PA/PB parameters. Start loads the party list, which chains into the item
 * list, then a free serial number, then the control-record insert. From then on 流水號s.text is the
 * key for every detail call. Picking a party on the first screen and then an item on the second
 * adds a detail row. The table is rebuilt from the server after each change. Before a change,
 * every row's edited amount and remark is pushed back from jsonData. Exiting either saves,
 * notifies and loads scene 3, or deletes the control record and its details first.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using SimpleJSON;

public class 特支費申請 : MonoBehaviour
{
    /// <summary>
    /// Heading labels; 系統語言轉換 rewrites all of them from the language dictionary whenever the
    /// language changes.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 選擇甲方, 選擇用途, 申請人, 流水號, 總金額;
    /// <summary>
    /// Column headers of the detail table, also rewritten by 系統語言轉換.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 項次s, 客戶s, 用途s, 金額s, 備註s, 新增s, 刪除s;

    /// <summary>
    /// Three screens shown one at a time: Start shows 畫面一, OnClick2 switches to 畫面二 and OnClick1
    /// switches to 畫面三.
    /// </summary>
    [SerializeField] private GameObject 畫面一, 畫面二, 畫面三;
    /// <summary>
    /// Row template for the detail table; 特支費明細表 clones it once per row, places the clone under
    /// textParent and resizes textceneter to fit.
    /// </summary>
    public GameObject textPrefab;
    public Transform textParent;
    public GameObject textceneter;
    /// <summary>
    /// These three arrays are reassigned for every row built in 特支費明細表. The listeners use only the
    /// row-local copies taken from them, so later rows do not overwrite earlier rows' bindings.
    /// </summary>
    private TextMeshProUGUI[] texts;
    private TMP_InputField[] inputField;
    private Button[] bts1;

    /// <summary>
    /// Yes, no and close buttons of the popup; exit_click shows all three and the save or discard
    /// handlers hide them again.
    /// </summary>
    [SerializeField] private GameObject 是, 否, 叉;
    /// <summary>
    /// Detail-row clones currently on screen, so DeletetextCopy can destroy them before the table
    /// is rebuilt.
    /// </summary>
    private List<GameObject> copy = new List<GameObject>(); 
    [SerializeField] private GameObject 選擇甲方面板, 選擇用途面板;
    [SerializeField] private GameObject 彈跳面板;

    [SerializeField] private GameObject 語言選擇面板;
    [SerializeField] private TextMeshProUGUI 選擇語言, 中, 英, 印, 簡;
    [SerializeField] private Button 中按鈕, 英按鈕, 印按鈕, 簡按鈕;
    [SerializeField] private TextMeshProUGUI 彈跳面板字;
    [SerializeField] private TextMeshProUGUI 申請人s, 流水號s, 總金額s;
    public Sprite 沒圖;
    
    /// <summary>
    /// Seconds without a key or touch press before Update reloads scene 1. This does not apply when
    /// Main.Global.快速登入 is set.
    /// </summary>
    public float idleTime = 300f;
    public CanvasScaler canvasScaler;
    private float timeSinceLastInteraction;
    private Button[] bts;
    private JSONNode json;
    /// <summary>
    /// Time since the last update check; Update re-runs 判斷更新 each time this reaches interval (60 s)
    /// and then resets it.
    /// </summary>
    private float timer;
    private float interval = 60f;
    [SerializeField] private GameObject 讀取面板;
    [SerializeField] private TextMeshProUGUI 讀取;
    /// <summary>
    /// Dot suffix and dot count for AnimateText's cycling loading text.
    /// </summary>
    private string loadingText = "";
    private int dotCount = 0;
    /// <summary>
    /// Prefab and parent pairs: 1 is the party grid, the unnumbered pair is the item grid, 2 is the
    /// party re-pick list and 3 is the item re-pick list.
    /// </summary>
    public GameObject buttonPrefab1;
    public Transform buttonParent1;
    public GameObject buttonceneter1;
    public GameObject buttonPrefab;
    public Transform buttonParent;
    public GameObject buttonPrefab2;
    public Transform buttonParent2;
    public GameObject buttonPrefab3;
    public Transform buttonParent3;
    /// <summary>
    /// Last parsed detail table. Column [1] is the item number, [5] the amount and [6] the remark.
    /// The input listeners write into [5] and [6] in place, and the save loops send these values
    /// back to the server.
    /// </summary>
    private JSONNode jsonData;
    /// <summary>
    /// Sent as PA4 with every new control record in 特支費控制表新增.
    /// </summary>
    private string 指定會科 = "B-02-04-29";
    /// <summary>
    /// Item re-pick buttons, kept so 特支費品項1 can destroy and rebuild them with labels in a new
    /// language.
    /// </summary>
    private List<GameObject> copy1 = new List<GameObject>(); 
    private List<GameObject> copy2 = new List<GameObject>(); 
    /// <summary>
    /// Current selection shared by button callbacks and coroutines. 客戶 and 用途 go into new detail
    /// rows. 項次 names the row whose customer or usage the pickers change.
    /// </summary>
    private string 客戶 = "";
    private string 用途 = "";
    private string 項次 = "";
    [SerializeField] private GameObject 網頁面板;
    private UniWebView webView;
    public GameObject panel;
    /// <summary>
    /// Scale and letterbox offsets from design space (1600x1000) to screen pixels, set in Start and
    /// used to place the web view.
    /// </summary>
    private float scale;
    private float xbar;
    private float ybar;
    private RectTransform panelRectTransform;

    /// <summary>
    /// Forces landscape, then picks the canvas match mode and the matching pixel mapping. It sets
    /// up labels, timers and the help web view. Last, it starts the load chain that ends with a new
    /// control record.
    /// </summary>
    private void Start()
    {
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        float width = Screen.width;
        float height  = Screen.height;
        float aspectRatio = width / height;
        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }
        // A screen wider than 1.6:1 (1600x1000) matches height and letterboxes left and right; a
        // narrower screen matches width and letterboxes top and bottom.
        if (aspectRatio > 1.6)
        {
            canvasScaler.matchWidthOrHeight = 1;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0;       
        }        
        // Example for 2400x1080 (ratio 2.22, match 1): scale = 1080/1000 = 1.08 and xbar = (2400 -
        // 1728)/2 = 336. For 1600x1200 (match 0): scale = 1 and ybar = (1200 - 1000)/2 = 100.
        if (canvasScaler.matchWidthOrHeight == 0)
        {
            scale = width / 1600;
            xbar = 0;
            ybar = (float)(height - (1000 * scale))/2;
        }   
        else
        {
            scale = height / 1000;
            xbar = (float)(width - (1600 * scale))/2;
            ybar = 0;
        }       
        // Must be read before 網頁 below, which turns this rect into the web view's pixel frame.
        panelRectTransform = panel.GetComponent<RectTransform>();
        系統語言轉換();
        語言選擇按鈕();
        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());
        畫面一.SetActive(true);
        畫面二.SetActive(false);
        畫面三.SetActive(false);
        客戶 = "";
        用途 = "";
        項次 = "";
        申請人s.text = Main.Global.人員;
        網頁(panelRectTransform, scale, xbar, ybar);
        // Starts the chain party list → item list → serial number search → control-record insert;
        // each step begins only after the one before succeeds.
        StartCoroutine(特支費甲方讀取());
    }
    /// <summary>
    /// Keeps the label text as it was at start and, every half second, appends "", ".", "..", "..."
    /// in turn. The loop never ends, so it runs for the life of this object.
    /// </summary>
    IEnumerator AnimateText()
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
    /// <summary>
    /// Asks the server whether an update is pending; only a reply of exactly "系統更新" loads scene 1.
    /// Connection errors are ignored, and other failed results still have their body compared.
    /// </summary>
    IEnumerator 判斷更新()
    {
        string aaa = "更新";
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}", aaa);
        UnityWebRequest request = UnityWebRequest.Get(uri);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        else
        {
            string data2s2 = request.downloadHandler.text.ToString();
            Debug.Log(data2s2);
            if(data2s2 == "系統更新"){
                change_Secen(1);
            }
        }
    }
    /// <summary>
    /// Runs the update check once per interval and, unless quick login is on, tracks idle time. A
    /// key press resets the idle count and returns early, so that frame adds no idle time.
    /// </summary>
    private void Update()
    {
        timer += Time.deltaTime;

        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0f;
        }
        if (!Main.Global.快速登入) {
            if (Input.anyKeyDown)
            {
                timeSinceLastInteraction = 0f;
                return;
            }
            timeSinceLastInteraction += Time.deltaTime;
            if (timeSinceLastInteraction > idleTime)
            {
                change_Secen(1);
            }
        }
    }
    /// <summary>
    /// Fetches the purchasable items. Simplified Chinese asks for Traditional Chinese data. Each
    /// item gets a grid button that opens screen three and a re-pick button that changes the usage
    /// of row 項次. Only after all buttons exist does it go on to the serial number search.
    /// </summary>
    IEnumerator 特支費品項()
    {        
        string aaa = "特支費品項";
        string bbb = Main.Global.預設伺服器路徑;
        string ccc = "";
        if (Main.Global.系統語言 == "簡體中文")
        {
            ccc = "繁體中文";
        }
        else
        {
            ccc = Main.Global.系統語言;
        }
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA5={2}", aaa, bbb, ccc);
        UnityWebRequest request1 = UnityWebRequest.Get(uri);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        else
        {
            JSONNode data3s = JSON.Parse(request1.downloadHandler.text);
            for (int i = 0; i < data3s.Count; i++)
            {
                GameObject copy2 = Instantiate(buttonPrefab);
                // Two-column grid 600 apart with rows 150 apart: i = 3 gives (i%2)*600 + 100 = 700
                // and (i/2)*-150 = -150.
                float ss = (float)((i % 2) * 600);
                float dd = (float)((i / 2) * -150);
                copy2.GetComponent<RectTransform>().anchoredPosition = new Vector2((ss + 100), dd);
            	copy2.transform.SetParent(buttonParent, false);
                Button bt = copy2.GetComponentInChildren<Button>();
                // Column [0] is the label shown; column [1] is the value stored as 用途 and sent to
                // the server.
                string strClone = data3s[i][0].ToString().Trim('"');
                copy2.GetComponentInChildren<TextMeshProUGUI>().text = strClone;
                string idname1 = data3s[i][1].ToString().Trim('"');
                bt.onClick.AddListener(() => OnClick1(idname1));
                GameObject copy3 = Instantiate(buttonPrefab3);
                // Re-pick list is a single column starting at y = -250 with 48 between entries: i
                // = 2 sits at y = -346.
                copy3.GetComponent<RectTransform>().anchoredPosition = new Vector2(500,(float)(-250-48*(i)));
            	copy3.transform.SetParent(buttonParent3, false);
                Button bt1 = copy3.GetComponentInChildren<Button>();
                copy3.GetComponentInChildren<TextMeshProUGUI>().text = strClone;
                bt1.onClick.AddListener(() => {
                    用途 = idname1;
                    StartCoroutine(特支費明細表用途更換());
                });
                copy1.Add(copy3);
            }
            yield return StartCoroutine(流水號查詢());
        }
    }

    /// <summary>
    /// Rebuilds only the item re-pick list after a language change, destroying the old buttons
    /// first. The grid buttons made by 特支費品項 keep their earlier labels, and this call does not
    /// chain into the serial search.
    /// </summary>
    IEnumerator 特支費品項1()
    {
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
        string aaa = "特支費品項";
        string bbb = Main.Global.預設伺服器路徑;
        string ccc = "";
        if (Main.Global.系統語言 == "簡體中文")
        {
            ccc = "繁體中文";
        }
        else
        {
            ccc = Main.Global.系統語言;
        }
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA5={2}", aaa, bbb, ccc);
        UnityWebRequest request1 = UnityWebRequest.Get(uri);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        else
        {
            JSONNode data3s = JSON.Parse(request1.downloadHandler.text);
            for (int i = 0; i < data3s.Count; i++)
            {
                string strClone = data3s[i][0].ToString().Trim('"');
                string idname1 = data3s[i][1].ToString().Trim('"');

                GameObject copy3 = Instantiate(buttonPrefab3);             
                copy3.GetComponent<RectTransform>().anchoredPosition = new Vector2(500,(float)(-250-48*(i)));
            	copy3.transform.SetParent(buttonParent3, false);
                Button bt1 = copy3.GetComponentInChildren<Button>();
                copy3.GetComponentInChildren<TextMeshProUGUI>().text = strClone;
                bt1.onClick.AddListener(() => {
                    用途 = idname1;
                    StartCoroutine(特支費明細表用途更換());
                });
                copy1.Add(copy3);
            }
        }
    }
    /// <summary>
    /// Shows the loading panel and fetches party names as a flat array. Each name gets a grid
    /// button that goes to screen two and a re-pick button that changes row 項次's customer. It then
    /// sizes the grid's content and continues with the item list.
    /// </summary>
    IEnumerator 特支費甲方讀取()
    {
        讀取面板.SetActive(true);
        string aaa = "特支費甲方讀取";
        string bbb = Main.Global.預設伺服器路徑;
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", aaa, bbb);
        UnityWebRequest request1 = UnityWebRequest.Get(uri);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        else
        {
            JSONNode data3s = JSON.Parse(request1.downloadHandler.text);
            float ff = 0f;
            for (int i = 0; i < data3s.Count; i++)
            {
                GameObject copy2 = Instantiate(buttonPrefab1);
                // Four-column grid 350 apart with rows 150 apart: i = 5 sits at (100 + 350, -150).
                float ss = (float)((i % 4) * 350);
                float dd = (float)((i / 4) * -150);
                copy2.GetComponent<RectTransform>().anchoredPosition = new Vector2(100 + ss, dd);
                copy2.transform.SetParent(buttonParent1, false);
                Button bt = copy2.GetComponentInChildren<Button>();
                string idname = data3s[i].ToString().Trim('"');
                copy2.GetComponentInChildren<TextMeshProUGUI>().text = idname;
                bt.onClick.AddListener(() => OnClick2(idname));

                GameObject copy3 = Instantiate(buttonPrefab2);
                // Re-pick list has two columns 298 apart and rows 48 apart, starting at y = -250:
                // i = 3 sits at (798, -298).
                float hh = (float)((i % 2) * 298);
                float gg = (float)((i / 2) * -48);
                copy3.GetComponent<RectTransform>().anchoredPosition = new Vector2(500 + hh, gg - 250);
                copy3.transform.SetParent(buttonParent2, false);
                Button bt1 = copy3.GetComponentInChildren<Button>();

                copy3.GetComponentInChildren<TextMeshProUGUI>().text = idname;
                bt1.onClick.AddListener(() => {
                    客戶 = idname;
                    StartCoroutine(特支費明細表客戶更換());
                });
                // Holds the last row's y minus one row height, so -ff is the total grid height.
                // For 5 names the last i = 4 gives dd = -150 and ff = -300, so the height is 300;
                // an empty reply leaves the height at 0.
                ff = dd - 150;
            }
            buttonceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter1.GetComponent<RectTransform>().sizeDelta.x, -ff);
            yield return StartCoroutine(特支費品項());
        }
    }
    /// <summary>
    /// Probes PC-yyyyMMdd-001 upward, one request at a time, until the server answers something
    /// other than "有". That number becomes the serial and the control record is created for it. A
    /// connection error stops here with no serial set.
    /// </summary>
    IEnumerator 流水號查詢()
    {
        string dateString = System.DateTime.Now.ToString("yyyyMMdd");
        string qwe = "";
        for(int i=1;i<=999;i++){
            // Pads the counter to three digits: 7 gives "-007", 42 gives "-042", 123 gives "-123".
            if(i < 10){ 
                qwe = "PC-"+dateString+"-00"+i.ToString();
            }else if((i>=10)&&(i<100)){
                qwe = "PC-"+dateString+"-0"+i.ToString();
            }else if(i>99){
                qwe = "PC-"+dateString+"-"+i.ToString();
            }
            string aaa = "特支費流水號查詢";
            string bbb = Main.Global.預設伺服器路徑;
            string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", aaa, bbb, qwe);
            UnityWebRequest request = UnityWebRequest.Get(uri);
            yield return request.SendWebRequest();
            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                讀取面板.SetActive(false);
                yield break;
            }
            else
            {
                if (request.downloadHandler.text == "有")
                {
                }
                else
                {
                    // Setting i to 999 ends the loop after its increment while qwe keeps the free
                    // number. If all 999 are taken the loop runs out and qwe stays at -999.
                    i = 999;
                }
            }
        }
        流水號s.text = qwe;
        StartCoroutine(特支費控制表新增(qwe));
    }

    /// <summary>
    /// Creates the control record with the serial, the user, a yyyy/MM/dd-HH:mm:ss timestamp and
    /// 指定會科. Any non-success result only logs and hides the loading panel. Success also shows a
    /// localized popup, with the same text for both Chinese settings.
    /// </summary>
    IEnumerator 特支費控制表新增(string asd)
    {
        string aaa = "特支費控制表新增";
        string bbb = Main.Global.人員;
        System.DateTime now = System.DateTime.Now;
        string ccc = now.ToString("yyyy/MM/dd-HH:mm:ss");
        string ddd = 指定會科;
        string fff = Main.Global.預設伺服器路徑;
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA2={3}&PA3={4}&PA4={5}", aaa, fff, asd, bbb, ccc, ddd);
        UnityWebRequest request = UnityWebRequest.Get(uri);
        yield return request.SendWebRequest();
        if (request.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(request.error);
            讀取面板.SetActive(false);
        }
        else
        {
            讀取面板.SetActive(false);
            彈跳面板.SetActive(true);
            if(Main.Global.系統語言 == "繁體中文")
            {
                彈跳面板字.text = asd + " 新增成功";
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                彈跳面板字.text = asd + " 新增成功";
            }
            else if (Main.Global.系統語言 == "English")
            {
                彈跳面板字.text = asd + " added successfully";
            }
            else 
            {
                彈跳面板字.text = asd + " berhasil ditambahkan";
            }
        }
    }
    /// <summary>
    /// Reads the highest item number used under the current serial and adds a row numbered one
    /// above it. When rows exist, every row's edited amount and remark is saved first, because the
    /// rebuild after the insert reloads the table from the server.
    /// </summary>
    IEnumerator 特支費明細項次讀取()
    {
        讀取面板.SetActive(true);
        string aaa = "特支費明細項次讀取";
        string bbb = Main.Global.預設伺服器路徑;
        string ccc = 流水號s.text;
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA10={2}", aaa, bbb, ccc);
        UnityWebRequest request = UnityWebRequest.Get(uri);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        else
        {
            string data2s2 = request.downloadHandler.text.ToString();
            Debug.Log(data2s2);
            // Local that hides the 項次 field, so adding a row never changes which row the pickers
            // target.
            string 項次 = "";
            // "n" means no rows yet, so the first row is "01"; otherwise a reply of "07" becomes 8
            // and is padded to "08".
            if (data2s2 == "n")
            {
                項次 = "01";
            }
            else
            {
                int a1 = Int32.Parse(data2s2);
                a1 += 1;
                // Only 1 to 99 are handled; at 100 or more neither branch matches and the row is
                // sent with an empty item number.
                if(a1 < 10){
                    項次 = "0" + a1.ToString();
                }else if((a1 > 9) && (a1 < 100)){
                    項次 = a1.ToString();
                }
                for(int i=0; i<jsonData.Count; i++)
                {
                    string a2 = jsonData[i][1].ToString().Trim('"');
                    string a3 = jsonData[i][5].ToString().Trim('"');
                    string a4 = jsonData[i][6].ToString().Trim('"');
                    Debug.Log(a2);
                    Debug.Log(a3);
                    Debug.Log(a4);
                    yield return StartCoroutine(特支費明細表金額備註更換(a2,a3,a4));
                }
            }
            yield return StartCoroutine(特支費明細新增(項次));
        }
    }
    /// <summary>
    /// Inserts a detail row for the current serial with the current 用途 and 客戶 under item number
    /// str. It reloads the table unless the connection fails.
    /// </summary>
    IEnumerator 特支費明細新增(string str)
    {
        string aaa = "特支費明細新增";
        string bbb = Main.Global.預設伺服器路徑;
        string ccc = 流水號s.text;
        string ddd = 用途;
        string fff = str;
        string ggg = 客戶;
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA6={2}&PA7={3}&PA8={4}&PA9={5}", aaa, bbb, ccc, ddd, fff, ggg);
        UnityWebRequest request2 = UnityWebRequest.Get(uri);
        yield return request2.SendWebRequest();
        if (request2.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        else
        {
            yield return StartCoroutine(特支費明細表());
        }
    }
    /// <summary>
    /// Clears the on-screen rows and reloads the detail table for the current serial (Simplified
    /// Chinese again requests Traditional). It stores the result in jsonData, builds one row per
    /// record 98 units apart and wires each row's fields and buttons. It finishes by updating the
    /// total and content height.
    /// </summary>
    IEnumerator 特支費明細表()
    {
        if (copy != null)
        {
            DeletetextCopy();
        }
        string aaa = "特支費明細表";
        string bbb = Main.Global.預設伺服器路徑;
        string ccc = 流水號s.text;
        string ddd = "";
        if (Main.Global.系統語言 == "簡體中文")
        {
            ddd = "繁體中文";
        }
        else
        {
            ddd = Main.Global.系統語言;
        }
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA11={2}&PA12={3}", aaa, bbb, ccc, ddd);
        UnityWebRequest request1 = UnityWebRequest.Get(uri);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        else
        { 
            jsonData = JSON.Parse(request1.downloadHandler.text);
            // Separate parse used for display and for the row count captured by the delete button.
            // It is not the one that edits modify, so edits go only into jsonData.
            JSONNode data3s = JSON.Parse(request1.downloadHandler.text);
            float sum = 0;
            Debug.Log(data3s);
            for (int value = 0; value < data3s.Count; value++)
            {
                GameObject clone = Instantiate(textPrefab);
                clone.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -sum);
                clone.transform.SetParent(textParent, false);
                texts = clone.GetComponentsInChildren<TextMeshProUGUI>();
                // Buttons and inputs are taken in hierarchy order, so the prefab must keep
                // item-picker, usage-picker, copy and delete buttons in that order, and amount
                // before remark.
                bts1 = clone.GetComponentsInChildren<Button>();
                inputField = clone.GetComponentsInChildren<TMP_InputField>();
                texts[0].text = (string)data3s[value][1];
                texts[1].text = (string)data3s[value][2];
                texts[2].text = (string)data3s[value][3];
                texts[3].text = (string)data3s[value][4];
                // The amount is shown rounded to a whole number: "1234.6" shows as 1235.
                int num = Mathf.RoundToInt(float.Parse((string)data3s[value][5].ToString().Trim('"')
                ));
                inputField[0].text = num.ToString();
                inputField[1].text = (string)data3s[value][6];
                Button surrender = bts1[0];
                Button surrender1 = bts1[1];
                Button surrender2 = bts1[2];
                Button surrender3 = bts1[3];
                TextMeshProUGUI zeroText = texts[0];
                TextMeshProUGUI oneText = texts[1];
                TextMeshProUGUI threeText = texts[3];
                // Copies the loop counter so each row's listeners write to their own jsonData
                // record and not to the final counter value.
                int index = value;
                TMP_InputField i0 = inputField[0];
                TMP_InputField i1 = inputField[1];
                i0.onValueChanged.AddListener((string _) =>
                {
                    // An emptied amount box becomes "0" so total() always has a number to parse.
                    if(i0.text == ""){
                        i0.text = "0";
                    }
                    jsonData[index][5] = i0.text;
                    Debug.Log(jsonData);
                    total();
                });
                i1.onValueChanged.AddListener((string _) =>
                {
                    jsonData[index][6] = i1.text;
                });
                // Points 項次 at this row and opens the party picker, whose buttons then change this
                // row's customer.
                surrender.onClick.AddListener(() =>
                {
                    項次 = zeroText.text.ToString();
                    選擇甲方面板.SetActive(true);
                });
                surrender1.onClick.AddListener(() =>
                {
                    項次 = zeroText.text.ToString();
                    選擇用途面板.SetActive(true);
                });
                // Adds a new row reusing this row's column 1 and column 3 text as 客戶 and 用途.
                surrender2.onClick.AddListener(() =>
                {
                    用途 = threeText.text.ToString();
                    客戶 = oneText.text.ToString();
                    StartCoroutine(特支費明細項次讀取());
                });

                // Deletes this row, passing the number of rows at build time so later rows can be
                // renumbered.
                surrender3.onClick.AddListener(() =>
                {
                    string abc = zeroText.text.ToString();
                    金額備註儲存(abc, data3s.Count);
                });
                
                // Each row takes 98 units, so after N rows the content height is 98*N.
                sum += 98;
                copy.Add(clone);
            }
            total();
            textceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(textceneter.GetComponent<RectTransform>().sizeDelta.x, sum);
            讀取面板.SetActive(false);
        }
    }
    
    /// <summary>
    /// Button handler that adds one more row with the current 客戶 and 用途.
    /// </summary>
    public void 按鈕()
    {
        StartCoroutine(特支費明細項次讀取());
    }

    /// <summary>
    /// Shows the loading panel and saves every row's amount and remark before deleting row a1.
    /// </summary>
    private void 金額備註儲存(string a1, int a)
    {
        讀取面板.SetActive(true);
        StartCoroutine(ExecuteCoroutines(a1, a));
    }
    /// <summary>
    /// Waits on each request in turn, so all edits reach the server before the delete and its
    /// renumbering change item numbers.
    /// </summary>
    IEnumerator ExecuteCoroutines(string a1, int a)
    {
        for(int i=0; i<jsonData.Count; i++)
        {
            string a2 = jsonData[i][1].ToString().Trim('"');
            string a3 = jsonData[i][5].ToString().Trim('"');
            string a4 = jsonData[i][6].ToString().Trim('"');
            Debug.Log(a2);
            Debug.Log(a3);
            Debug.Log(a4);
            yield return StartCoroutine(特支費明細表金額備註更換(a2,a3,a4));
        }
        yield return StartCoroutine(特支費明細表單項刪除(a1, a));
    }

    /// <summary>
    /// Writes one row's amount (PA20) and remark (PA21) under serial PA14 and item number PA15.
    /// Only the amount and remark are URL-escaped, and errors are only logged.
    /// </summary>
    IEnumerator 特支費明細表金額備註更換(string a1, string a2, string a3)
    {
        string aaa = "特支費明細表金額備註更換";
        string bbb = Main.Global.預設伺服器路徑;
        string ccc = 流水號s.text;
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA20={2}&PA21={3}&PA14={4}&PA15={5}", aaa, bbb, UnityWebRequest.EscapeURL(a2), UnityWebRequest.EscapeURL(a3), ccc, a1);
        Debug.Log(uri);
        UnityWebRequest request1 = UnityWebRequest.Get(uri);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request1.error);
            yield break;
        }
        else
        {
            yield break;
        }
    }
    /// <summary>
    /// Sums every row's amount rounded to an integer and shows it with thousands separators: 1234.6
    /// and 500 give 1235 + 500 = "1,735". Math.Round rounds halves to even, so 2.5 counts as 2.
    /// </summary>
    private void total(){
        int sum = 0;
        for (int i = 0; i < jsonData.Count; i++)
        {
            int a3 = (int)System.Math.Round(double.Parse((string)jsonData[i][5]));
                
            sum += a3;
        }
        總金額s.text = sum.ToString("#,##0");
    }

    /// <summary>
    /// Deletes row a1 and shows a localized popup. If rows come after it, each later row is moved
    /// down one number and the table is rebuilt. Deleting the last row only rebuilds the table.
    /// </summary>
    IEnumerator 特支費明細表單項刪除(string a1, int a)
    {
        string aaa = "特支費明細表單項刪除";
        string bbb = Main.Global.預設伺服器路徑;
        string ccc = 流水號s.text;
        string ddd = a1;
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA16={2}&PA17={3}", aaa, bbb, ccc, ddd);
        UnityWebRequest request1 = UnityWebRequest.Get(uri);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        else
        {
            彈跳面板.SetActive(true);
            if(Main.Global.系統語言 == "繁體中文"){
                彈跳面板字.text = "項次" + a1 + "刪除成功";
            }else if(Main.Global.系統語言 == "簡體中文"){
                彈跳面板字.text = "项次" + a1 + "删除成功";
            }else if(Main.Global.系統語言 == "English"){
                彈跳面板字.text = "No" + a1 + " deleted successfully.";
            }else{
                彈跳面板字.text = "No" + a1 + " berhasil dihapus.";
            }
            // Example with 5 rows and a1 = "02": a2 = 2 and i runs 2 to 4, moving 03→02, 04→03 and
            // 05→04.
            int a2 = Int32.Parse(a1);
            if (a > a2)
            {
                for (int i = a2; i < a; i++)
                {
                    string iii = "";
                    string ss = "";
                    int t = 0;
                    t = i + 1;
                    // Pads both numbers to two digits; numbers of 100 or more stay empty.
                    if(t < 10){
                        iii = "0" + t.ToString();
                    }else if((t > 9) && (t < 100)){
                        iii = t.ToString();
                    }
                    if(i < 10){
                        ss = "0" + i.ToString();
                    }else if((i > 9) && (i < 100)){
                        ss = i.ToString();
                    }
                    yield return StartCoroutine(特支費明細表項次更換(iii,ss));
                }
                yield return StartCoroutine(特支費明細表());
            }
            else
            {
                if (copy != null)
                {
                    DeletetextCopy();
                }
                yield return StartCoroutine(特支費明細表());
            }
        }
    }

    /// <summary>
    /// Renumbers one row of the current serial: a1 is the current number (PA15) and a2 the new one
    /// (PA13). A failure is silent.
    /// </summary>
    IEnumerator 特支費明細表項次更換(string a1, string a2)
    {
        string aaa = "特支費明細表項次更換";
        string bbb = Main.Global.預設伺服器路徑;
        string ccc = 流水號s.text;
        string ddd = a1;
        string fff = a2;
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA13={2}&PA14={3}&PA15={4}", aaa, bbb, fff, ccc, ddd);
        UnityWebRequest request1 = UnityWebRequest.Get(uri);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }

    /// <summary>
    /// Saves all row edits, then sets row 項次's customer to 客戶. Only on a non-connection-error reply
    /// does it close the party picker and rebuild the table.
    /// </summary>
    IEnumerator 特支費明細表客戶更換()
    {
        for(int i=0; i<jsonData.Count; i++)
        {
            string a2 = jsonData[i][1].ToString().Trim('"');
            string a3 = jsonData[i][5].ToString().Trim('"');
            string a4 = jsonData[i][6].ToString().Trim('"');
            yield return StartCoroutine(特支費明細表金額備註更換(a2,a3,a4));
        }
        string aaa = "特支費明細表客戶更換";
        string bbb = Main.Global.預設伺服器路徑;
        string ccc = 流水號s.text;
        string ddd = 項次;
        string fff = 客戶;
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA18={2}&PA14={3}&PA15={4}", aaa, bbb, fff, ccc, ddd);
        UnityWebRequest request1 = UnityWebRequest.Get(uri);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        else
        {
            選擇甲方面板.SetActive(false);
            yield return StartCoroutine(特支費明細表());
        }
    }

    /// <summary>
    /// Saves all row edits, then sets row 項次's usage to 用途. Only on a non-connection-error reply
    /// does it close the usage picker and rebuild the table.
    /// </summary>
    IEnumerator 特支費明細表用途更換()
    {
        for(int i=0; i<jsonData.Count; i++)
        {
            string a2 = jsonData[i][1].ToString().Trim('"');
            string a3 = jsonData[i][5].ToString().Trim('"');
            string a4 = jsonData[i][6].ToString().Trim('"');
            yield return StartCoroutine(特支費明細表金額備註更換(a2,a3,a4));
        }
        string aaa = "特支費明細表用途更換";
        string bbb = Main.Global.預設伺服器路徑;
        string ccc = 流水號s.text;
        string ddd = 項次;
        string fff = 用途;
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA19={2}&PA14={3}&PA15={4}", aaa, bbb, fff, ccc, ddd);
        UnityWebRequest request1 = UnityWebRequest.Get(uri);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        else
        {
            選擇用途面板.SetActive(false);
            yield return StartCoroutine(特支費明細表());
        }
    }

    

    /// <summary>
    /// Creates the help web view and loads the help page for the current language group. It then
    /// asks the server whether to show the view this time.
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        GameObject webViewObject = new GameObject("UniWebView");
        webView = webViewObject.AddComponent<UniWebView>();
        // Converts the panel's design-space rect to screen pixels. The y position is negated
        // because the anchored y grows upward. Panel at (100, -50) sized 800x600 with scale 1.08
        // and xbar 336 gives a frame at (444, 54) sized 864x648.
        webView.Frame = new Rect(panelRectTransform.anchoredPosition.x * scale + xbar, -panelRectTransform.anchoredPosition.y * scale + ybar, panelRectTransform.sizeDelta.x * scale, panelRectTransform.sizeDelta.y * scale);
        if(Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文"){
            webView.Load("https://docs.example/help/app-3/");
        }else{
            webView.Load("https://docs.example/help/app-4/");
        }
        StartCoroutine(說明顯示查詢());
    }
    /// <summary>
    /// Reads how often this user has seen this help page for the current year and month, and
    /// decides whether to show it. An empty reply means no record, so it shows the page and inserts
    /// a count of 1. Otherwise it shows the page while the stored count [2] is below 3 and writes
    /// back the new counts.
    /// </summary>
    IEnumerator 說明顯示查詢()
    {
        string aaa = "說明顯示查詢";
        string bbb = Main.Global.預設伺服器路徑;
        string ccc = Main.Global.人員;
        string ddd = "APP-3-4";
        System.DateTime now1 = System.DateTime.Now;
        int hhh = now1.Year;
        string iii = hhh.ToString();
        int jjj = now1.Month;
        string kkk = "";
        if(jjj < 10){
            kkk = "0" + jjj.ToString();
        }else{
            kkk = jjj.ToString();
        }

        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}", aaa, bbb, ccc, ddd, iii, kkk);
        UnityWebRequest request1 = UnityWebRequest.Get(uri);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        else
        {
            JSONNode data3s = JSON.Parse(request1.downloadHandler.text);
            int qq, ww;
            bool dd = false;
            if(data3s.Count > 0){
                // Counts come back as strings such as "2" and are rounded to ints. With qq read as
                // 0, 1 or 2 the view shows and both counts rise; from 3 on only qq rises.
                qq = Mathf.RoundToInt(float.Parse(data3s[2].ToString().Trim('"')));
                ww = Mathf.RoundToInt(float.Parse(data3s[3].ToString().Trim('"')));
                if(qq < 3){
                    網頁面板.SetActive(true);
                    webView.Show();
                    qq++;
                    ww++;
                }else{
                    qq++;
                }
            }else{
                網頁面板.SetActive(true);
                webView.Show();
                qq = 1;
                ww = 1;
                dd = true;
            }
            if(dd){
                yield return StartCoroutine(說明顯示新增(qq,ww));
            }else{
                yield return StartCoroutine(說明顯示修改(qq,ww));
            }
        }
    }

    /// <summary>
    /// Inserts the first view-count record for this user, page code, year and two-digit month (3
    /// becomes "03").
    /// </summary>
    IEnumerator 說明顯示新增(int qq, int ww)
    {
        string aaa = "說明顯示新增";
        string bbb = Main.Global.預設伺服器路徑;
        string ccc = Main.Global.人員;
        string ddd = "APP-3-4";
        string fff = qq.ToString();
        string ggg = ww.ToString();
        System.DateTime now1 = System.DateTime.Now;
        int hhh = now1.Year;
        string iii = hhh.ToString();
        int jjj = now1.Month;
        string kkk = "";
        if(jjj < 10){
            kkk = "0" + jjj.ToString();
        }else{
            kkk = jjj.ToString();
        }

        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", aaa, bbb, ccc, ddd, fff, ggg, iii, kkk);
        UnityWebRequest request1 = UnityWebRequest.Get(uri);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }
    /// <summary>
    /// Updates the view counts for this user, page code, year and two-digit month, with the same
    /// parameters as the insert.
    /// </summary>
    IEnumerator 說明顯示修改(int qq, int ww)
    {
        string aaa = "說明顯示修改";
        string bbb = Main.Global.預設伺服器路徑;
        string ccc = Main.Global.人員;
        string ddd = "APP-3-4";
        string fff = qq.ToString();
        string ggg = ww.ToString();
        System.DateTime now1 = System.DateTime.Now;
        int hhh = now1.Year;
        string iii = hhh.ToString();
        int jjj = now1.Month;
        string kkk = "";
        if(jjj < 10){
            kkk = "0" + jjj.ToString();
        }else{
            kkk = jjj.ToString();
        }
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", aaa, bbb, ccc, ddd, fff, ggg, iii, kkk);
        UnityWebRequest request1 = UnityWebRequest.Get(uri);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }

    /// <summary>
    /// Hides the help panel and the web view together so they stay in step.
    /// </summary>
    public void 網頁面板關閉(){
        網頁面板.SetActive(false);
        webView.Hide();
    }
    public void 網頁面板開啟(){
        網頁面板.SetActive(true);
        webView.Show();
    }
    /// <summary>
    /// Save-and-exit. The success text appears before the saving coroutine has run, and the close
    /// button is hidden so the popup stays up until the scene changes.
    /// </summary>
    public void 存檔退出()
    {
        彈跳面板.SetActive(true);
        叉.SetActive(false);
        if(Main.Global.系統語言 == "繁體中文"){
            彈跳面板字.text = "儲存成功";
        }else if(Main.Global.系統語言 == "簡體中文"){
            彈跳面板字.text = "保存成功";
        }else if(Main.Global.系統語言 == "English"){
            彈跳面板字.text = "Save successful";
        }else{
            彈跳面板字.text = "Simpan berhasil";
        }
        StartCoroutine(退出());
    }

    /// <summary>
    /// Writes every row's amount and remark. When 登入位置 is set, it notifies two fixed recipients in
    /// turn, then loads scene 3. A null jsonData skips the save loop.
    /// </summary>
    IEnumerator 退出()
    {
        for(int i=0; jsonData != null && i<jsonData.Count; i++)
        {
            string a2 = jsonData[i][1].ToString().Trim('"');
            string a3 = jsonData[i][5].ToString().Trim('"');
            string a4 = jsonData[i][6].ToString().Trim('"');
            Debug.Log(a2);
            Debug.Log(a3);
            Debug.Log(a4);
            yield return StartCoroutine(特支費明細表金額備註更換(a2,a3,a4));
        }
        if(Main.Global.登入位置){
            yield return StartCoroutine(LINE_搜尋符合通知對象("CC206", "王大明"));
            yield return StartCoroutine(LINE_搜尋符合通知對象("CC206", "CHEN TA WEI"));  
        } 
        change_Secen(3);
    }
    /// <summary>
    /// Looks up one recipient by code and name: [1] token, [2] language, [3]-[5] addresses and
    /// [6]-[8] per-channel flags, where 1 means on. It then fetches the message template for the
    /// code and sends to each enabled channel in turn.
    /// </summary>
    IEnumerator LINE_搜尋符合通知對象(string 代號, string 姓名)
    {
        string aaa = "LINE_搜尋符合通知對象";
        string bbb = Main.Global.預設伺服器路徑;
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA9={2}&PA10={3}", aaa, bbb, 代號, 姓名);
        UnityWebRequest request1 = UnityWebRequest.Get(uri);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request1.error);
            yield break;
        }
        else
        {
            JSONNode qq = JSON.Parse(request1.downloadHandler.text);
            if(qq != null){
                string token = qq[1].ToString().Trim('"');
                string 語言 = qq[2].ToString().Trim('"');
                string aaa1 = "LINE_通知內容";
                string uri1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA9={2}", aaa1, bbb, 代號);
                UnityWebRequest request = UnityWebRequest.Get(uri1);
                yield return request.SendWebRequest();
                if (request.result == UnityWebRequest.Result.ConnectionError)
                {
                    Debug.Log(request.error);
                    yield break;
                }
                else
                {
                    JSONNode data3s = JSON.Parse(request.downloadHandler.text);
                    string 內容 = "";
                    // Only this template layout is filled in: piece [2] + applicant + piece [3] +
                    // serial + piece [4]. Any other layout leaves the message empty, but it is
                    // still sent.
                    if(data3s[1].ToString().Trim('"') == "A+X+B+Y+C"){
                        string 申請人 = 申請人s.text.ToString();
                        string 流水號 = 流水號s.text.ToString();
                        內容 = data3s[2].ToString().Trim('"') + 申請人 + data3s[3].ToString().Trim('"') + 流水號 + data3s[4].ToString().Trim('"');
                    }
                    bool 判斷1, 判斷2, 判斷3;
                    if(qq[6] == 1)
                    {
                        判斷1 = true;
                    }
                    else
                    {
                        判斷1 = false;
                    }
                    if(qq[7] == 1)
                    {
                        判斷2 = true;
                    }
                    else
                    {
                        判斷2 = false;
                    }
                    if(qq[8] == 1)
                    {
                        判斷3 = true;
                    }
                    else
                    {
                        判斷3 = false;
                    }
                    
                    if(判斷1){
                        yield return StartCoroutine(LINE_發送內容(內容 ,token, 語言, "Line"));
                    }
                    // Each non-empty address gets one send on every enabled channel, so one
                    // address can be sent both a WhatsApp and a Message send.
                    string email1 = qq[3].ToString().Trim('"');
                    string email2 = qq[4].ToString().Trim('"');
                    string email3 = qq[5].ToString().Trim('"');
                    if(判斷2){
                        if(email1 != ""){
                            yield return StartCoroutine(LINE_發送內容(內容 ,email1, 語言, "WhatsApp"));
                        }
                        if(email2 != ""){
                            yield return StartCoroutine(LINE_發送內容(內容 ,email2, 語言, "WhatsApp"));
                        }
                        if(email3 != ""){
                            yield return StartCoroutine(LINE_發送內容(內容 ,email3, 語言, "WhatsApp"));
                        }
                    }
                    if(判斷3){
                        if(email1 != ""){
                            yield return StartCoroutine(LINE_發送內容(內容 ,email1, 語言, "Message"));
                        }
                        if(email2 != ""){
                            yield return StartCoroutine(LINE_發送內容(內容 ,email2, 語言, "Message"));
                        }
                        if(email3 != ""){
                            yield return StartCoroutine(LINE_發送內容(內容 ,email3, 語言, "Message"));
                        }
                    }
                }  
            }
        }
    }
    /// <summary>
    /// Sends one message: recipient a2 as PA4, text a1 as PA5, a fresh code as PA6, language a3 as
    /// PA7 and channel name a4 as PA8. Only connection errors are logged.
    /// </summary>
    IEnumerator LINE_發送內容(string a1, string a2, string a3, string a4)
    {
        string data1 = SQL_LINE_RandomCode();
        string aaa = "LINE_發送內容";
        string bbb = Main.Global.預設伺服器路徑;
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}&PA5={3}&PA6={4}&PA7={5}&PA8={6}", aaa, bbb, a2, a1, data1, a3, a4);
        UnityWebRequest request1 = UnityWebRequest.Get(uri);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request1.error);
            yield break;
        }
    }
    /// <summary>
    /// Builds a code from the current time as yyyyMMddHHmmss followed by a four-digit random part
    /// from 0000 to 0999. A time of 09:05:03 gives "090503" in the middle, and a random value of 42
    /// ends the code with "0042".
    /// </summary>
    public string SQL_LINE_RandomCode()
    {
        System.Random random1 = new System.Random();
        string data1 = System.DateTime.Now.Year.ToString().Trim().PadLeft(4, '0') + System.DateTime.Now.Month.ToString().Trim().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().Trim().PadLeft(2, '0') + System.DateTime.Now.Hour.ToString().Trim().PadLeft(2, '0') + System.DateTime.Now.Minute.ToString().Trim().PadLeft(2, '0') + System.DateTime.Now.Second.ToString().Trim().PadLeft(2, '0') + random1.Next(1000).ToString().Trim().PadLeft(4, '0');
        return data1;
    }
    /// <summary>
    /// Destroy takes effect at the end of the frame, but the list is emptied at once, so the next
    /// rebuild starts tracking from zero.
    /// </summary>
    public void DeletetextCopy()
    {
        foreach (GameObject items in copy)
        {
            Destroy(items);
        }
        copy.Clear();
    }
    /// <summary>
    /// Same as DeletetextCopy, for the item re-pick buttons.
    /// </summary>
    public void DeletetextCopy1()
    {
        foreach (GameObject items in copy1)
        {
            Destroy(items);
        }
        copy1.Clear();
    }
    /// <summary>
    /// Item grid click: stores the item as 用途, shows screen three and adds the first detail row
    /// with the party chosen on screen one.
    /// </summary>
    public void OnClick1(string asd) {
        畫面一.SetActive(false);
        畫面二.SetActive(false);
        畫面三.SetActive(true);
        用途 = asd;
        StartCoroutine(特支費明細項次讀取());
    }
    /// <summary>
    /// Party grid click: stores the party as 客戶 for the next row and moves on to item selection.
    /// </summary>
    public void OnClick2(string asd) {
        畫面一.SetActive(false);
        畫面二.SetActive(true);
        畫面三.SetActive(false);
        客戶 = asd;
    }
    /// <summary>
    /// Closes the popup and clears its text so old messages do not show again.
    /// </summary>
    public void 關閉彈出視窗()
    {
        彈跳面板.SetActive(false);
        彈跳面板字.text = "";
    }
    /// <summary>
    /// Opens the save prompt with yes, no and close choices in the current language.
    /// </summary>
    public void exit_click(){
        彈跳面板.SetActive(true);
        是.SetActive(true);
        否.SetActive(true);
        叉.SetActive(true);
        if(Main.Global.系統語言 == "繁體中文"){
            彈跳面板字.text = "是否儲存?";
        }else if(Main.Global.系統語言 == "簡體中文"){
            彈跳面板字.text = "是否保存?";
        }else if(Main.Global.系統語言 == "English"){
            彈跳面板字.text = "Save changes?";
        }else{
            彈跳面板字.text = "Simpan perubahan?";
        }
    }
    /// <summary>
    /// Yes choice: shows the success text, then saves and leaves through 退出, like 存檔退出.
    /// </summary>
    public void 按鈕是(){
        是.SetActive(false);
        否.SetActive(false);
        叉.SetActive(false);
        if(Main.Global.系統語言 == "繁體中文"){
            彈跳面板字.text = "儲存成功";
        }else if(Main.Global.系統語言 == "簡體中文"){
            彈跳面板字.text = "保存成功";
        }else if(Main.Global.系統語言 == "English"){
            彈跳面板字.text = "Save successful";
        }else{
            彈跳面板字.text = "Simpan berhasil";
        }
        StartCoroutine(退出());
    }
    /// <summary>
    /// No choice: shows the deleted text at once, then deletes the control record and its details
    /// before leaving.
    /// </summary>
    public void 按鈕否(){
        是.SetActive(false);
        否.SetActive(false);
        叉.SetActive(false);
        if(Main.Global.系統語言 == "繁體中文"){
            彈跳面板字.text = "刪除成功";
        }else if(Main.Global.系統語言 == "簡體中文"){
            彈跳面板字.text = "刪除成功";
        }else if(Main.Global.系統語言 == "English"){
            彈跳面板字.text = "deleted successfully";
        }else{
            彈跳面板字.text = "Berhasil dihapus";
        }
        StartCoroutine(特支費刪除());
    }

    /// <summary>
    /// Starts the same deletion chain as the no choice when the application quits.
    /// </summary>
    void OnApplicationQuit()
    {
        StartCoroutine(特支費刪除());
    }

    /// <summary>
    /// Deletes the control record for the current serial. It continues to the details only if the
    /// connection works; otherwise the error text goes into the popup and the scene stays.
    /// </summary>
    IEnumerator 特支費刪除()
    {
        string aaa = "特支費刪除";
        string bbb = Main.Global.預設伺服器路徑;
        string ccc = 流水號s.text;
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA14={2}", aaa, bbb, ccc);
        UnityWebRequest request1 = UnityWebRequest.Get(uri);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            彈跳面板字.text = request1.error;
            yield break;
        }
        else
        {
            yield return StartCoroutine(特支費明細刪除());
        }
    }
    
    /// <summary>
    /// Deletes all detail rows for the current serial, then loads scene 3. A connection error shows
    /// the error in the popup and stays.
    /// </summary>
    IEnumerator 特支費明細刪除()
    {
        string aaa = "特支費明細刪除";
        string bbb = Main.Global.預設伺服器路徑;
        string ccc = 流水號s.text;
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA14={2}", aaa, bbb, ccc);
        UnityWebRequest request1 = UnityWebRequest.Get(uri);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            彈跳面板字.text = request1.error;
            yield break;
        }
        else
        {
            change_Secen(3);
        }
    }

    /// <summary>
    /// Each language handler sets the global language, relabels and reorders the language buttons,
    /// and closes the panel. It then rebuilds the item re-pick labels and loads the help page for
    /// that language group.
    /// </summary>
    public void setting_中(){
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        StartCoroutine(特支費品項1());
        webView.Load("https://docs.example/help/app-3/");
    }
    public void setting_簡(){
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        StartCoroutine(特支費品項1());
        webView.Load("https://docs.example/help/app-3/");
    }
    public void setting_英(){
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        StartCoroutine(特支費品項1());
        webView.Load("https://docs.example/help/app-4/");
    }
    public void setting_印(){
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        StartCoroutine(特支費品項1());
        webView.Load("https://docs.example/help/app-4/");
    }

    public void setting_click(){
        語言選擇面板.SetActive(true);
    }
    public void setting_exit(){
        語言選擇面板.SetActive(false);
    }

    /// <summary>
    /// The current language's button goes last and is parked at (1200, 1200), out of the row; the
    /// other three sit at x = 0, 300 and 600. For English, 中 is at 0, 簡 at 300, 印 at 600, and 英 is
    /// parked.
    /// </summary>
    public void 語言選擇按鈕()
    {
        //按照指定的順序排列按鈕
        if(bts == null){
            if(Main.Global.系統語言 == "繁體中文"){
                bts = new Button[] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }else if(Main.Global.系統語言 == "簡體中文"){
                bts = new Button[] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }else if(Main.Global.系統語言 == "English"){
                bts = new Button[] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 };
            }else{
                bts = new Button[] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 };
            }
        }else{
            // Clearing the old entries only empties the old array; a new array is built from the
            // same four buttons.
            for (int i = 0; i < bts.Length; i++)
            {
                bts[i] = null;
            }
            if(Main.Global.系統語言 == "繁體中文"){
                bts = new Button[] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }else if(Main.Global.系統語言 == "簡體中文"){
                bts = new Button[] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }else if(Main.Global.系統語言 == "English"){
                bts = new Button[] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 };
            }else{
                bts = new Button[] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 };
            }
        }
        for (int i = 0; i < bts.Length; i++)
        {
            RectTransform rect = bts[i].GetComponent<RectTransform>();
            if(i == 3){
                rect.anchoredPosition = new Vector2(1200, 1200);
            }else{
            rect.anchoredPosition = new Vector2(300 * i, 0);
            }
        }
    }

    /// <summary>
    /// Builds each dictionary key as "H09" + a two-digit index + a language suffix: CH, CS, EN, or
    /// ID for any other language. Index 04 labels the 簡 button and 03 the language title.
    /// </summary>
    private void 系統語言轉換()
    {
        string aaa = "H09";
        if (Main.Global.系統語言 == "繁體中文")
        {
            中.text = Main.Global.系統語言字典[aaa + "00CH"];
            英.text = Main.Global.系統語言字典[aaa + "01CH"];
            印.text = Main.Global.系統語言字典[aaa + "02CH"];
            簡.text = Main.Global.系統語言字典[aaa + "04CH"];
            選擇語言.text = Main.Global.系統語言字典[aaa + "03CH"];
            選擇甲方.text = Main.Global.系統語言字典[aaa + "05CH"];
            選擇用途.text = Main.Global.系統語言字典[aaa + "06CH"];
            申請人.text = Main.Global.系統語言字典[aaa + "07CH"];
            流水號.text = Main.Global.系統語言字典[aaa + "08CH"];
            總金額.text = Main.Global.系統語言字典[aaa + "09CH"];
            項次s.text = Main.Global.系統語言字典[aaa + "10CH"];
            客戶s.text = Main.Global.系統語言字典[aaa + "11CH"];
            用途s.text = Main.Global.系統語言字典[aaa + "12CH"];
            金額s.text = Main.Global.系統語言字典[aaa + "13CH"];
            備註s.text = Main.Global.系統語言字典[aaa + "14CH"];
            新增s.text = Main.Global.系統語言字典[aaa + "15CH"];
            刪除s.text = Main.Global.系統語言字典[aaa + "16CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            中.text = Main.Global.系統語言字典[aaa + "00CS"];
            英.text = Main.Global.系統語言字典[aaa + "01CS"];
            印.text = Main.Global.系統語言字典[aaa + "02CS"];
            簡.text = Main.Global.系統語言字典[aaa + "04CS"];
            選擇語言.text = Main.Global.系統語言字典[aaa + "03CS"];
            選擇甲方.text = Main.Global.系統語言字典[aaa + "05CS"];
            選擇用途.text = Main.Global.系統語言字典[aaa + "06CS"];
            申請人.text = Main.Global.系統語言字典[aaa + "07CS"];
            流水號.text = Main.Global.系統語言字典[aaa + "08CS"];
            總金額.text = Main.Global.系統語言字典[aaa + "09CS"];
            項次s.text = Main.Global.系統語言字典[aaa + "10CS"];
            客戶s.text = Main.Global.系統語言字典[aaa + "11CS"];
            用途s.text = Main.Global.系統語言字典[aaa + "12CS"];
            金額s.text = Main.Global.系統語言字典[aaa + "13CS"];
            備註s.text = Main.Global.系統語言字典[aaa + "14CS"];
            新增s.text = Main.Global.系統語言字典[aaa + "15CS"];
            刪除s.text = Main.Global.系統語言字典[aaa + "16CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            中.text = Main.Global.系統語言字典[aaa + "00EN"];
            英.text = Main.Global.系統語言字典[aaa + "01EN"];
            印.text = Main.Global.系統語言字典[aaa + "02EN"];
            簡.text = Main.Global.系統語言字典[aaa + "04EN"];
            選擇語言.text = Main.Global.系統語言字典[aaa + "03EN"];
            選擇甲方.text = Main.Global.系統語言字典[aaa + "05EN"];
            選擇用途.text = Main.Global.系統語言字典[aaa + "06EN"];
            申請人.text = Main.Global.系統語言字典[aaa + "07EN"];
            流水號.text = Main.Global.系統語言字典[aaa + "08EN"];
            總金額.text = Main.Global.系統語言字典[aaa + "09EN"];
            項次s.text = Main.Global.系統語言字典[aaa + "10EN"];
            客戶s.text = Main.Global.系統語言字典[aaa + "11EN"];
            用途s.text = Main.Global.系統語言字典[aaa + "12EN"];
            金額s.text = Main.Global.系統語言字典[aaa + "13EN"];
            備註s.text = Main.Global.系統語言字典[aaa + "14EN"];
            新增s.text = Main.Global.系統語言字典[aaa + "15EN"];
            刪除s.text = Main.Global.系統語言字典[aaa + "16EN"];
        }
        else
        {
            中.text = Main.Global.系統語言字典[aaa + "00ID"];
            英.text = Main.Global.系統語言字典[aaa + "01ID"];
            印.text = Main.Global.系統語言字典[aaa + "02ID"];
            簡.text = Main.Global.系統語言字典[aaa + "04ID"];
            選擇語言.text = Main.Global.系統語言字典[aaa + "03ID"];
            選擇甲方.text = Main.Global.系統語言字典[aaa + "05ID"];
            選擇用途.text = Main.Global.系統語言字典[aaa + "06ID"];
            申請人.text = Main.Global.系統語言字典[aaa + "07ID"];
            流水號.text = Main.Global.系統語言字典[aaa + "08ID"];
            總金額.text = Main.Global.系統語言字典[aaa + "09ID"];
            項次s.text = Main.Global.系統語言字典[aaa + "10ID"];
            客戶s.text = Main.Global.系統語言字典[aaa + "11ID"];
            用途s.text = Main.Global.系統語言字典[aaa + "12ID"];
            金額s.text = Main.Global.系統語言字典[aaa + "13ID"];
            備註s.text = Main.Global.系統語言字典[aaa + "14ID"];
            新增s.text = Main.Global.系統語言字典[aaa + "15ID"];
            刪除s.text = Main.Global.系統語言字典[aaa + "16ID"];
        }
    }
    /// <summary>
    /// Fills the language dictionary from the Tran text resource, one line per entry, starting at
    /// line index 1. A line laid out as "H09 00 CH value" gives the key "H0900CH" (characters 0-2,
    /// 4-5, 7-8) and the value from character 10. Any line that throws while being read or added is
    /// skipped.
    /// </summary>
    private void 初始化系統語言()
    {
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int ii = 1; ii <= Main.Global.系統語言資料.Length; ii++)
        {
            try
            {
                string aa = Main.Global.系統語言資料[ii].ToString().Substring(0, 3) + Main.Global.系統語言資料[ii].ToString().Substring(4, 2) + Main.Global.系統語言資料[ii].ToString().Substring(7, 2);
                Main.Global.系統語言字典.Add(aa, Main.Global.系統語言資料[ii].ToString().Substring(10));
            }
            catch
            {
            }
        }
    }  
    /// <summary>
    /// Loads a scene by build index: 1 after an update notice or idle timeout, 3 after saving or
    /// deleting.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }
}
