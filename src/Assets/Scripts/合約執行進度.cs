/*
 * Lists the parties returned by a server, then shows one row of colored status lights per contract
 * for the chosen party. Start locks landscape, works out a scale and bar offsets against a
 * 1600x1000 layout, sets the localized labels, and starts the update poll, the dot animation and
 * the party fetch. It also places a web view over a panel. A party button hides 畫面1, shows 畫面2 and
 * runs 合約清單查詢, which fixes each JSON row in place before building rows; 上一頁 destroys them. A
 * request chain reads a per-person, per-month counter, decides whether to show the web view, and
 * writes the counter back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Networking;
using SimpleJSON;
using UnityEngine.Profiling;
using static Main;
using System;
using System.Globalization;

public class 合約執行進度 : MonoBehaviour
{
    /// <summary>
    /// Prefab cloned once per party by 甲方讀取; the clones go under buttonParent, and buttonceneter is
    /// resized to fit them.
    /// </summary>
    public GameObject buttonPrefab;
    public Transform buttonParent;
    public GameObject buttonceneter;
    /// <summary>
    /// Row prefab for 合約清單查詢; rows go under buttonParent1, and buttonceneter1 is resized to fit
    /// them.
    /// </summary>
    public GameObject buttonPrefab1;
    public Transform buttonParent1;
    public GameObject buttonceneter1;
    /// <summary>
    /// Text components of the row built last, in the prefab's child order.
    /// </summary>
    private TextMeshProUGUI[] texts1;
    [SerializeField] private GameObject 畫面1;
    [SerializeField] private GameObject 畫面2;
    [SerializeField] private TextMeshProUGUI 選擇甲方;
    [SerializeField] private TextMeshProUGUI 未執行;
    [SerializeField] private TextMeshProUGUI 執行中;
    [SerializeField] private TextMeshProUGUI 已完成;
    [SerializeField] private TextMeshProUGUI 邏輯異常;
    [SerializeField] private TextMeshProUGUI 合約號;
    [SerializeField] private TextMeshProUGUI 工程名稱;
    [SerializeField] private TextMeshProUGUI 保固到期;
    [SerializeField] private TextMeshProUGUI 工程主管;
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
    /// Sprites whose textures are copied into each row's RawImage lights.
    /// </summary>
    public Sprite 紅燈, 黃燈, 綠燈, 藍燈;
    /// <summary>
    /// Rows built by 合約清單查詢, kept so DeletetextCopy1 can destroy them.
    /// </summary>
    private List<GameObject> copy1 = new List<GameObject>();
    /// <summary>
    /// Localized texts set by 系統語言轉換. They are written into column 3 of a contract row, and 對話2 is
    /// matched again later to force lights red.
    /// </summary>
    private string 對話1 = "";
    private string 對話2 = "";
    public CanvasScaler canvasScaler;
    public float idleTime = 300f; // 5 minutes in seconds
    /// <summary>
    /// Seconds with no key press, reset by Update.
    /// </summary>
    private float timeSinceLastInteraction = 0f;
    /// <summary>
    /// Seconds since the last update check.
    /// </summary>
    private float timer = 0f;
    private float interval = 60f; // 60 seconds
    [SerializeField] private GameObject 讀取面板;
    [SerializeField] private TextMeshProUGUI 讀取;
    /// <summary>
    /// Dots added after the loading text; dotCount runs 0 to 3.
    /// </summary>
    private string loadingText = "";
    private int dotCount;
    /// <summary>
    /// Language buttons in layout order; the last one is the current language.
    /// </summary>
    private UnityEngine.UI.Button[] bts;
    [SerializeField] private GameObject 網頁面板;
    private UniWebView webView;
    public GameObject panel;
    /// <summary>
    /// Pixel scale and bar offsets set in Start and passed to 網頁 to place the web view.
    /// </summary>
    float scale;
    float xbar;
    float ybar;
    RectTransform panelRectTransform;

    void Start()
    {
        // 鎖定螢幕方向為橫向模式
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        float screenRatio = screenWidth / screenHeight;
    
        // 自動計算 matchWidthOrHeight
        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }
    
        // Screens wider than 16:10 match the canvas to height (1) and put bars at the sides.
        // Narrower screens match to width (0) and put bars at top and bottom.
        if (screenRatio > 1.6f) // 寬螢幕
        {
            canvasScaler.matchWidthOrHeight = 1f; // 以寬為主
        }
        else // 標準螢幕
        {
            canvasScaler.matchWidthOrHeight = 0f; // 以高為主
        }
        
        // At 1920x1080 the ratio is 1.78, so scale = 1080/1000 = 1.08 and xbar = (1920-1728)/2 =
        // 96. At 1024x768 the ratio is 1.33, so scale = 0.64 and ybar = (768-640)/2 = 64.
        if (canvasScaler.matchWidthOrHeight == 0)
        {
            scale = screenWidth / 1600;
            xbar = 0;
            ybar = (screenHeight - (1000*scale))/2;
        }
        else
        {
            scale = screenHeight / 1000;
            xbar = (screenWidth - (1600*scale))/2;
            ybar = 0;
        }

        panelRectTransform = panel.GetComponent<RectTransform>();

        // Sets 對話1 and 對話2 before any contract query can use them.
        系統語言轉換();
        語言選擇按鈕();
        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());

        // 甲方讀取 hides this panel after building the party buttons, or on a connection error.
        讀取面板.SetActive(true);
        畫面1.SetActive(true);
        畫面2.SetActive(false);

        StartCoroutine(甲方讀取());
        // Built now but not shown; 說明顯示查詢 decides whether it opens.
        網頁(panelRectTransform, scale, xbar, ybar);

    }

    /// <summary>
    /// Adds one dot every 0.5 s. After "..." it goes back to none, so one cycle of four steps takes
    /// 2 s. baseText is read once, so later writes to 讀取.text outside this loop are replaced.
    /// </summary>
    private IEnumerator AnimateText()
    {
        string baseText = 讀取.text.ToString();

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
            讀取.text = baseText + loadingText;
        }
    }

    /// <summary>
    /// Asks the server with comm=更新. Only a connection error stops early. A body equal to "系統更新"
    /// loads build index 1.
    /// </summary>
    IEnumerator 判斷更新()
    {
        string comm = "更新";
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}", comm);

        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
            yield break;

        string getStr = request.downloadHandler.text.ToString();
        Debug.Log(getStr);

        if (getStr == "系統更新")
        {
            change_Secen(1);
        }
    }

    void Update()
    {
        // 更新判斷
        timer += Time.deltaTime;

        // Starts a new check every 60 s; checks run as separate coroutines and may overlap.
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0f; // 重置計時器
        }

        // 5分鐘無操作回主畫面
        if (!Global.快速登入)
        {
            // Only Input.anyKeyDown resets the counter. After more than idleTime seconds without
            // it, build index 1 is loaded.
            if (Input.anyKeyDown)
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
    /// Turns each element of the JSON reply into one button, labeled with its text minus the
    /// quotes.
    /// </summary>
    private IEnumerator 甲方讀取()
    {
        string comm = "甲方";
        string SE = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm, SE);

        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode getStr1 = JSON.Parse(request1.downloadHandler.text.ToString());
        
        float maxY = 0;

        for (int i = 0; i < getStr1.Count; i++)
        {
            GameObject newButton = Instantiate(buttonPrefab);

            // Four per row, 350 apart, each row 150 lower. For i = 5 this gives (i % 4) * 350 =
            // 350 and (i / 4) * -150 = -150, so the button sits at (450, -150).
            float offsetX = (i % 4) * 350; // 每行四個按鈕，計算水平偏移
            float offsetY = (i / 4) * -150; // 每行四個按鈕，計算垂直偏移

            newButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(100F + offsetX, offsetY);
            newButton.transform.SetParent(buttonParent, false);

            Button buttonComponent = newButton.GetComponentInChildren<Button>();
            // idname is declared inside the loop, so each listener captures its own party name.
            string idname = getStr1[i].ToString();
            idname = idname.Trim('\"');
            newButton.GetComponentInChildren<TextMeshProUGUI>().text = idname;

            buttonComponent.onClick.AddListener(() => {
                畫面1.SetActive(false);
                畫面2.SetActive(true);
                讀取面板.SetActive(true);
                StartCoroutine(合約清單查詢(idname));
            });

            // Ends as one row below the last button. With 5 items the last offsetY is -150, so
            // maxY is -300 and the content height is 300; with none it stays 0.
            maxY = offsetY - 150;
        }
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, -maxY);
        讀取面板.SetActive(false);
    }

    /// <summary>
    /// Fetches the contracts of party PA1, escaped for the URL. It rewrites the cells of each row
    /// in place, then builds one row object with eight lights per contract.
    /// </summary>
    private IEnumerator 合約清單查詢(string PA1)
    {
        string comm = "合約清單查詢";
        string SE = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, SE, UnityWebRequest.EscapeURL(PA1));

        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode getStr1 = JSON.Parse(request1.downloadHandler.text.ToString());

        // Null cells become "", so the later comparisons with "" and the reads of values hold. The
        // inner bound is taken from row 0.
        for (int i = 0; i < getStr1.Count; i++)
        {
            for (int j = 0; j < getStr1[0].Count; j++)
            {
                if (getStr1[i][j] == null)
                {
                    getStr1[i][j] = "";
                }
            }
        }

        for (int i = 0; i < getStr1.Count; i++)
        {
            // Column 3 is derived in three ways. An empty column 1 gives 對話1, and an empty column
            // 31 gives 對話2. Otherwise it is the column 31 date plus the column 32 months.
            if (getStr1[i][1] == "")
            {
                getStr1[i][3] = 對話1;
            }
            else if (getStr1[i][31] == "")          // p32為空
            {
                getStr1[i][3] = 對話2;
            }
            else
            {
                // 取出 p32轉成日期格式, p33轉成數值
                string startDateStr = getStr1[i][31].ToString().Trim('\"');
                // Math.Round rounds 11.6 to 12 and 2.5 to 2. An empty value adds no months.
                int monthsToAdd = getStr1[i][32] == "" ? 0 : (int)Math.Round(double.Parse(getStr1[i][32]));

                // 將起始日期解析為 DateTime 格式
                DateTime startDate = DateTime.ParseExact(startDateStr, "yyyy/MM/dd", CultureInfo.InvariantCulture);

                // 從起始日期開始加上 monthsToAdd 個月
                DateTime resultDate = startDate.AddMonths(monthsToAdd);

                // 轉換結果日期為 "yyyy/MM/dd" 格式
                string formattedDate = resultDate.ToString("yyyy/MM/dd");
                getStr1[i][3] = formattedDate;
            }

            // An empty column 0 is filled from the first non-empty of columns 18, 33 and 34.
            // Column 18 also copies columns 19 to 21 into 15 to 17.
            if (getStr1[i][0] == "")
            {
                if (getStr1[i][18] != "")
                {
                    getStr1[i][0] = getStr1[i][18].ToString().Trim('\"');
                    getStr1[i][15] = getStr1[i][19].ToString().Trim('\"');
                    getStr1[i][16] = getStr1[i][20].ToString().Trim('\"');
                    getStr1[i][17] = getStr1[i][21].ToString().Trim('\"');
                }
                else if (getStr1[i][33] != "")
                {
                    getStr1[i][0] = getStr1[i][33].ToString().Trim('\"');
                }
                else if (getStr1[i][34] != "")
                {
                    getStr1[i][0] = getStr1[i][34].ToString().Trim('\"');
                }
            }

            // Column 14 gets one of two fixed labels, chosen by the prefix of column 0.
            if (getStr1[i][0].ToString().Trim('\"').StartsWith("MIVETRO"))
            {
                getStr1[i][14] = "MIVETRO";
            }
            else
            {
                getStr1[i][14] = "VALMELOR";
            }

            // Columns 4 to 13 default to "0", so the double.Parse calls below never get empty
            // text.
            if (getStr1[i][4] == "")
            {
                getStr1[i][4] = "0";
            }
            if (getStr1[i][5] == "")
            {
                getStr1[i][5] = "0";
            }
            if (getStr1[i][6] == "")
            {
                getStr1[i][6] = "0";
            }
            if (getStr1[i][7] == "")
            {
                getStr1[i][7] = "0";
            }
            if (getStr1[i][8] == "")
            {
                getStr1[i][8] = "0";
            }
            if (getStr1[i][9] == "")
            {
                getStr1[i][9] = "0";
            }
            if (getStr1[i][10] == "")
            {
                getStr1[i][10] = "0";
            }
            if (getStr1[i][11] == "")
            {
                getStr1[i][11] = "0";
            }
            if (getStr1[i][12] == "")
            {
                getStr1[i][12] = "0";
            }
            if (getStr1[i][13] == "")
            {
                getStr1[i][13] = "0";
            }
        }


        // Rows stack 75 apart from y = -3. Four rows sit at -3, -78, -153 and -228, and Y ends at
        // 303, which becomes the content height.
        int Y = 3;

        for (int i = 0; i < getStr1.Count; i++)
        {
            GameObject newtext = Instantiate(buttonPrefab1);

            newtext.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -Y);
            newtext.transform.SetParent(buttonParent1, false);

            // This depends on the prefab's child order. Texts 0 to 3 show column 0, the name,
            // column 3 and column 35, and images 0 to 7 are the lights.
            texts1 = newtext.GetComponentsInChildren<TextMeshProUGUI>();
            RawImage[] images = newtext.GetComponentsInChildren<RawImage>();

            if (getStr1[i][0] == "")
            {
                texts1[0].text = "";
            }
            else
            {
                texts1[0].text = getStr1[i][0].ToString().Trim('\"');
            }
            
            if (getStr1[i][1] == "")
            {
                texts1[1].text = "";
            }
            else
            {
                // Chinese settings show column 1 and shrink fonts past 20 characters. Other
                // settings show column 2 and shrink past 60. Column 2 is only read when column 1
                // is non-empty.
                if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
                {

                    string co = getStr1[i][1].ToString().Trim('\"');
                    texts1[1].text = co;
                    if (co.Length > 20)
                    {
                        texts1[1].fontSize = 14;
                    }
                }
                else
                {
                    string co = getStr1[i][2].ToString().Trim('\"');
                    texts1[1].text = co;
                    if (co.Length > 60)
                    {
                        texts1[1].fontSize = 14;
                    }
                }
            }

            texts1[2].text = getStr1[i][3].ToString().Trim('\"');

            if (getStr1[i][35] == "")
            {
                texts1[3].text = "";
            }
            else
            {
                texts1[3].text = getStr1[i][35].ToString().Trim('\"');
            }

            // Lights 0 and 1 follow columns 22 and 1. With both empty all eight turn red, but the
            // checks below can still repaint lights 2 to 7.
            if (getStr1[i][22] == "" && getStr1[i][1] == "")
            {
                images[0].texture = 紅燈.texture;
                images[1].texture = 紅燈.texture;
                images[2].texture = 紅燈.texture;
                images[3].texture = 紅燈.texture;
                images[4].texture = 紅燈.texture;
                images[5].texture = 紅燈.texture;
                images[6].texture = 紅燈.texture;
                images[7].texture = 紅燈.texture;
            }
            else if (getStr1[i][22] != "" && getStr1[i][1] == "")
            {
                images[0].texture = 綠燈.texture;
                images[1].texture = 黃燈.texture;
            }
            else if (getStr1[i][22] == "" && getStr1[i][1] != "")
            {
                images[0].texture = 綠燈.texture;
                images[1].texture = 黃燈.texture;
            }
            else if (getStr1[i][22] != "" && getStr1[i][1] != "")
            {
                images[0].texture = 綠燈.texture;
                images[1].texture = 綠燈.texture;
            }

            // Lights 2 to 6 each pair column 4+n with column 9+n. When column 2 is non-empty: both
            // non-zero gives yellow, f only gives green, and neither gives red. f zero with k
            // non-zero gives blue whatever column 2 holds. Example: f1 = 5, k1 = 0 gives green.
            // Any other case leaves the light as it was.
            double f1 = double.Parse(getStr1[i][4]);
            double k1 = double.Parse(getStr1[i][9]);
            if (f1 != 0 && k1 != 0 && getStr1[i][2] != "")
            {
                images[2].texture = 黃燈.texture;
            }
            else if (f1 != 0 && k1 == 0 && getStr1[i][2] != "")
            {
                images[2].texture = 綠燈.texture;
            }
            else if (f1 == 0 && k1 == 0 && getStr1[i][2] != "")
            {
                images[2].texture = 紅燈.texture;
            }
            else if (f1 == 0 && k1 != 0)
            {
                images[2].texture = 藍燈.texture;
            }

            double f2 = double.Parse(getStr1[i][5]);
            double k2 = double.Parse(getStr1[i][10]);
            if (f2 != 0 && k2 != 0 && getStr1[i][2] != "")
            {
                images[3].texture = 黃燈.texture;
            }
            else if (f2 != 0 && k2 == 0 && getStr1[i][2] != "")
            {
                images[3].texture = 綠燈.texture;
            }
            else if (f2 == 0 && k2 == 0 && getStr1[i][2] != "")
            {
                images[3].texture = 紅燈.texture;
            }
            else if (f2 == 0 && k2 != 0)
            {
                images[3].texture = 藍燈.texture;
            }

            double f3 = double.Parse(getStr1[i][6]);
            double k3 = double.Parse(getStr1[i][11]);
            if (f3 != 0 && k3 != 0 && getStr1[i][2] != "")
            {
                images[4].texture = 黃燈.texture;
            }
            else if (f3 != 0 && k3 == 0 && getStr1[i][2] != "")
            {
                images[4].texture = 綠燈.texture;
            }
            else if (f3 == 0 && k3 == 0 && getStr1[i][2] != "")
            {
                images[4].texture = 紅燈.texture;
            }
            else if (f3 == 0 && k3 != 0)
            {
                images[4].texture = 藍燈.texture;
            }

            double f4 = double.Parse(getStr1[i][7]);
            double k4 = double.Parse(getStr1[i][12]);
            // Lights 5, 6 and 7 are forced red when column 3 holds 對話2, that is, when column 31
            // was empty.
            if (getStr1[i][3].ToString().Trim('\"') == 對話2)
            {
                images[5].texture = 紅燈.texture;
            }
            else if (f4 != 0 && k4 != 0 && getStr1[i][2] != "")
            {
                images[5].texture = 黃燈.texture;
            }
            else if (f4 != 0 && k4 == 0 && getStr1[i][2] != "")
            {
                images[5].texture = 綠燈.texture;
            }
            else if (f4 == 0 && k4 == 0 && getStr1[i][2] != "")
            {
                images[5].texture = 紅燈.texture;
            }
            else if (f4 == 0 && k4 != 0)
            {
                images[5].texture = 藍燈.texture;
            }

            double f5 = double.Parse(getStr1[i][8]);
            double k5 = double.Parse(getStr1[i][13]);
            if (getStr1[i][3].ToString().Trim('\"') == 對話2)
            {
                images[6].texture = 紅燈.texture;
            }
            else if (f5 != 0 && k5 != 0 && getStr1[i][2] != "")
            {
                images[6].texture = 黃燈.texture;
            }
            else if (f5 != 0 && k5 == 0 && getStr1[i][2] != "")
            {
                images[6].texture = 綠燈.texture;
            }
            else if (f5 == 0 && k5 == 0 && getStr1[i][2] != "")
            {
                images[6].texture = 紅燈.texture;
            }
            else if (f5 == 0 && k5 != 0)
            {
                images[6].texture = 藍燈.texture;
            }

            // The summary light needs a non-empty column 2. All five k values zero gives green,
            // and any non-zero gives yellow. Otherwise it stays as the prefab set it.
            if (getStr1[i][3].ToString().Trim('\"') == 對話2)
            {
                images[7].texture = 紅燈.texture;
            }
            else if (k1 == 0 && k2 == 0 && k3 == 0 && k4 == 0 && k5 == 0 && getStr1[i][2] != "")
            {
                images[7].texture = 綠燈.texture;
            }
            else if (k1 != 0 || k2 != 0 || k3 != 0 || k4 != 0 || k5 != 0)
            {
                if (getStr1[i][2] != "")
                {
                    images[7].texture = 黃燈.texture;
                }
            }

            Y = Y + 75;

            // Kept so 上一頁 can remove this row before another party is chosen.
            copy1.Add(newtext);

        }
        buttonceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter1.GetComponent<RectTransform>().sizeDelta.x, Y);

        讀取面板.SetActive(false);

    }

    /// <summary>
    /// Goes back to the party list and destroys the rows, so the next query starts with an empty
    /// list.
    /// </summary>
    public void 上一頁()
    {
        畫面1.SetActive(true);
        畫面2.SetActive(false);
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
    }
    //列表功能
    public void DeletetextCopy1()
    {
        // Destroys every row, then empties the list so no destroyed object is reached again.
        foreach (GameObject o in copy1)
        {
            Destroy(o);
        }
        copy1.Clear();
    }
    
    /// <summary>
    /// Maps the panel's anchored position and size from layout units to pixels. With scale 1.08 and
    /// xbar 96, a panel at (100, -50) sized (800, 600) gets the frame (204, 54, 864, 648).
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        var obj = new GameObject("UniWebView");
        webView = obj.AddComponent<UniWebView>();

        // y is negated, so a downward anchored offset becomes a positive distance from the top.
        webView.Frame = new Rect(
            panelRectTransform.anchoredPosition.x*scale + xbar,
            -panelRectTransform.anchoredPosition.y*scale + ybar,
            panelRectTransform.sizeDelta.x*scale,
            panelRectTransform.sizeDelta.y*scale
        );

        // Chinese settings load one page; every other language loads the second.
        if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
        {
            webView.Load("https://manual.example/guide/app-21/");
        }
        else
        {
            webView.Load("https://manual.example/guide/app-22/");
        }

        StartCoroutine(說明顯示查詢());

    }


 /// <summary>
 /// Reads this person's counters for the current year and month, then chooses whether to show the
 /// web view. New counters are sent through 說明顯示新增 and changed ones through 說明顯示修改.
 /// </summary>
 private IEnumerator 說明顯示查詢()
    {
        string comm = "說明顯示查詢";
        string SE = Main.Global.預設伺服器路徑;
        string PB1 = Global.人員;
        string PB2 = "APP-21-22";
        string PB5 = DateTime.Now.Year.ToString();
        int Month1 = DateTime.Now.Month;
        string PB6 = "";
        // Pads the month to two digits: 3 becomes "03" and 11 stays "11".
        if (Month1 < 10)
        {
            PB6 = "0" + DateTime.Now.Month.ToString();
        }
        else
        {
            PB6 = DateTime.Now.Month.ToString();
        }

        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}", comm, SE, PB1, PB2, PB5, PB6);

        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
            yield break;

        JSONNode getStr1 = JSON.Parse(request1.downloadHandler.text.ToString());

        int i1, i2;
        bool new1 = false;

        if (getStr1.Count > 0)
        {
            //修改
            i1 = Mathf.RoundToInt(float.Parse(getStr1[2].ToString().Trim('\"')));
            i2 = Mathf.RoundToInt(float.Parse(getStr1[3].ToString().Trim('\"')));
            // A first counter below 3 opens the web view and raises both counters. Otherwise only
            // the first rises. A reply of (2, 5) shows the view and sends back (3, 6); a later (3,
            // 6) sends back (4, 6) without showing it.
            if (i1 < 3)
            {
                網頁面板.SetActive(true);
                webView.Show();
                i1++;
                i2++;
            }
            else
            {
                i1++;
            }
        }
        else
        {
            //新增
            網頁面板.SetActive(true);
            webView.Show();
            i1 = 1;
            i2 = 1;
            new1 = true; 
        }

        if (new1)
        {
            // Waits for the write before this coroutine ends.
            yield return StartCoroutine(說明顯示新增(i1, i2));
        }
        else
        {
            yield return StartCoroutine(說明顯示修改(i1, i2));
        }
    }

    /// <summary>
    /// Sends the first record of counters P1 and P2 for the current person, year and month. The
    /// reply is not read.
    /// </summary>
    private IEnumerator 說明顯示新增(int P1, int P2)
    {
        string comm = "說明顯示新增";
        string SE = Main.Global.預設伺服器路徑;
        string PB1 = Global.人員;
        string PB2 = "APP-21-22";
        string PB3 = P1.ToString();
        string PB4 = P2.ToString();
        string PB5 = DateTime.Now.Year.ToString();
        int Month1 = DateTime.Now.Month;
        string PB6 = "";
        if (Month1 < 10)
        {
            PB6 = "0" + DateTime.Now.Month.ToString();
        }
        else
        {
            PB6 = DateTime.Now.Month.ToString();
        }

        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, SE, PB1, PB2, PB3, PB4, PB5, PB6);

        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
            yield break;
    }

    /// <summary>
    /// Same request as 說明顯示新增, but it updates the existing record.
    /// </summary>
    private IEnumerator 說明顯示修改(int P1, int P2)
    {
        string comm = "說明顯示修改";
        string SE = Main.Global.預設伺服器路徑;
        string PB1 = Global.人員;
        string PB2 = "APP-21-22";
        string PB3 = P1.ToString();
        string PB4 = P2.ToString();
        string PB5 = DateTime.Now.Year.ToString();
        int Month1 = DateTime.Now.Month;
        string PB6 = "";
        if (Month1 < 10)
        {
            PB6 = "0" + DateTime.Now.Month.ToString();
        }
        else
        {
            PB6 = DateTime.Now.Month.ToString();
        }

        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, SE, PB1, PB2, PB3, PB4, PB5, PB6);

        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
            yield break;
    }

    /// <summary>
    /// The panel and the web view are toggled together. webView only exists after 網頁 has run from
    /// Start.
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
    /// Each language setter follows the same order. It sets the global language, refreshes the
    /// labels, reorders the buttons, closes the chooser, then reloads the matching page. Rows
    /// already shown are not rebuilt.
    /// </summary>
    public void setting_中()
    {
        Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://manual.example/guide/app-21/");
    }
    public void setting_簡()
    {
        Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://manual.example/guide/app-21/");
    }
    public void setting_英()
    {
        Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://manual.example/guide/app-22/");
    }
    public void setting_印()
    {
        Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://manual.example/guide/app-22/");
    }
    public void setting_click()
    {
        語言選擇面板.SetActive(true);
    }
    public void setting_exit() //語言選擇面板關閉
    {
        語言選擇面板.SetActive(false);
    }
    public void exit_click()
    {
        change_Secen(3);
    }
    /// <summary>
    /// Loads a scene by build index.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }

    //設定語言選擇按鈕
    public void 語言選擇按鈕()
    {
        if (bts == null)
        {
            if (Main.Global.系統語言 == "繁體中文")
            {
                bts = new UnityEngine.UI.Button[] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                bts = new UnityEngine.UI.Button[] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }
            else if (Main.Global.系統語言 == "English")
            {
                bts = new UnityEngine.UI.Button[] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 };
            }
            else
            {
                bts = new UnityEngine.UI.Button[] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 };
            }
        }
        else {
            // Clears the old entries; the array is then replaced by a new one.
            for (int j = 0; j < bts.Length; j++)
            {
                bts[j] = null;
            }
            if (Main.Global.系統語言 == "繁體中文")
            {
                bts = new UnityEngine.UI.Button[] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                bts = new UnityEngine.UI.Button[] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }
            else if (Main.Global.系統語言 == "English")
            {
                bts = new UnityEngine.UI.Button[] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 };
            }
            else
            {
                bts = new UnityEngine.UI.Button[] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 };
            }
        }
        // Needs all four button references to be assigned, or GetComponent fails.
        for (int i = 0; i < bts.Length; i++)
        {
            RectTransform thisBtnTransform = bts[i].GetComponent<RectTransform>();
            if (i == 3)
            {
                thisBtnTransform.anchoredPosition = new Vector2(1200, 1200);
            }
            else
            {
                thisBtnTransform.anchoredPosition = new Vector2(300 * i, 0);
            }
        }

    }

    //系統語言轉換
    private void 系統語言轉換()
    {
        string 介面 = "H11";
        if (Main.Global.系統語言 == "繁體中文")
        {
            中.text = Main.Global.系統語言字典[介面 + "00" + "CH"];
            英.text = Main.Global.系統語言字典[介面 + "01" + "CH"];
            印.text = Main.Global.系統語言字典[介面 + "02" + "CH"];
            簡.text = Main.Global.系統語言字典[介面 + "04" + "CH"];
            選擇語言.text = Main.Global.系統語言字典[介面 + "03" + "CH"];
            選擇甲方.text = Main.Global.系統語言字典[介面 + "05" + "CH"];
            未執行.text = Main.Global.系統語言字典[介面 + "06" + "CH"];
            執行中.text = Main.Global.系統語言字典[介面 + "07" + "CH"];
            已完成.text = Main.Global.系統語言字典[介面 + "08" + "CH"];
            邏輯異常.text = Main.Global.系統語言字典[介面 + "09" + "CH"];
            合約號.text = Main.Global.系統語言字典[介面 + "10" + "CH"];
            工程名稱.text = Main.Global.系統語言字典[介面 + "11" + "CH"];
            保固到期.text = Main.Global.系統語言字典[介面 + "12" + "CH"];
            工程主管.text = Main.Global.系統語言字典[介面 + "13" + "CH"];
            對話1 = "系統中無合約與報價資料";
            對話2 = "未驗收";
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            中.text = Main.Global.系統語言字典[介面 + "00" + "CS"];
            英.text = Main.Global.系統語言字典[介面 + "01" + "CS"];
            印.text = Main.Global.系統語言字典[介面 + "02" + "CS"];
            簡.text = Main.Global.系統語言字典[介面 + "04" + "CS"];
            選擇語言.text = Main.Global.系統語言字典[介面 + "03" + "CS"];
            選擇甲方.text = Main.Global.系統語言字典[介面 + "05" + "CS"];
            未執行.text = Main.Global.系統語言字典[介面 + "06" + "CS"];
            執行中.text = Main.Global.系統語言字典[介面 + "07" + "CS"];
            已完成.text = Main.Global.系統語言字典[介面 + "08" + "CS"];
            邏輯異常.text = Main.Global.系統語言字典[介面 + "09" + "CS"];
            合約號.text = Main.Global.系統語言字典[介面 + "10" + "CS"];
            工程名稱.text = Main.Global.系統語言字典[介面 + "11" + "CS"];
            保固到期.text = Main.Global.系統語言字典[介面 + "12" + "CS"];
            工程主管.text = Main.Global.系統語言字典[介面 + "13" + "CS"];
            對話1 = "系统中无合同与报价资料";
            對話2 = "未验收";
        }
        else if (Main.Global.系統語言 == "English")
        {
            中.text = Main.Global.系統語言字典[介面 + "00" + "EN"];
            英.text = Main.Global.系統語言字典[介面 + "01" + "EN"];
            印.text = Main.Global.系統語言字典[介面 + "02" + "EN"];
            簡.text = Main.Global.系統語言字典[介面 + "04" + "EN"];
            選擇語言.text = Main.Global.系統語言字典[介面 + "03" + "EN"];
            選擇甲方.text = Main.Global.系統語言字典[介面 + "05" + "EN"];
            未執行.text = Main.Global.系統語言字典[介面 + "06" + "EN"];
            執行中.text = Main.Global.系統語言字典[介面 + "07" + "EN"];
            已完成.text = Main.Global.系統語言字典[介面 + "08" + "EN"];
            邏輯異常.text = Main.Global.系統語言字典[介面 + "09" + "EN"];
            合約號.text = Main.Global.系統語言字典[介面 + "10" + "EN"];
            工程名稱.text = Main.Global.系統語言字典[介面 + "11" + "EN"];
            保固到期.text = Main.Global.系統語言字典[介面 + "12" + "EN"];
            工程主管.text = Main.Global.系統語言字典[介面 + "13" + "EN"];
            對話1 = "No Data in The System";
            對話2 = "Not Yet Accepted";
        }
        else
        {
            中.text = Main.Global.系統語言字典[介面 + "00" + "ID"];
            英.text = Main.Global.系統語言字典[介面 + "01" + "ID"];
            印.text = Main.Global.系統語言字典[介面 + "02" + "ID"];
            簡.text = Main.Global.系統語言字典[介面 + "04" + "ID"];
            選擇語言.text = Main.Global.系統語言字典[介面 + "03" + "ID"];
            選擇甲方.text = Main.Global.系統語言字典[介面 + "05" + "ID"];
            未執行.text = Main.Global.系統語言字典[介面 + "06" + "ID"];
            執行中.text = Main.Global.系統語言字典[介面 + "07" + "ID"];
            已完成.text = Main.Global.系統語言字典[介面 + "08" + "ID"];
            邏輯異常.text = Main.Global.系統語言字典[介面 + "09" + "ID"];
            合約號.text = Main.Global.系統語言字典[介面 + "10" + "ID"];
            工程名稱.text = Main.Global.系統語言字典[介面 + "11" + "ID"];
            保固到期.text = Main.Global.系統語言字典[介面 + "12" + "ID"];
            工程主管.text = Main.Global.系統語言字典[介面 + "13" + "ID"];
            對話1 = "Tidak Ada Data di Sistem";
            對話2 = "Belum Diterima";
        }
    }

    //初始化系統語言
    private void 初始化系統語言()
    {
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            try
            {
                string 鍵 = Main.Global.系統語言資料[i].ToString().Substring(0, 3) + Main.Global.系統語言資料[i].ToString().Substring(4, 2) + Main.Global.系統語言資料[i].ToString().Substring(7, 2);
                string 語 = Main.Global.系統語言資料[i].ToString().Substring(10);
                Main.Global.系統語言字典.Add(鍵, 語);
            }
            catch { }
        }
    }
}
