/*
 * Shows contract billing data for a chosen client, fetched as JSON over HTTP from the server at
 * Main.Global.阿帕契路徑, across two screens. Start locks landscape orientation, computes a screen
 * scale, applies localized labels, starts a loading-dot animation and an update check, fills 畫面1
 * with a button grid of clients, and opens a UniWebView guide sized to a UI panel. Clicking a
 * client stores it in Main.Global.連動客戶, switches to 畫面2 and builds two parallel row lists plus
 * totals from one response. The three toggles pick which list query is sent and trigger a rebuild.
 * Update re-checks for updates every 60 seconds and leaves the scene after a stretch without
 * input.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using System;
using UnityEngine.Networking;

/// <summary>
/// Holds the UI references wired in the Inspector and the state shared by the coroutines. Start
/// must run before any button handler that touches webView, because only 網頁 creates it.
/// </summary>
public class 合約請款控制表 : MonoBehaviour
{
    /// <summary>
    /// Rows created by 請款清單 under buttonParent1. They are kept here so DeletetextCopy1 can destroy
    /// them before the list is rebuilt for another client or toggle state.
    /// </summary>
    private List<GameObject> copy1 = new List<GameObject>();
    /// <summary>
    /// Rows created by 請款清單 under buttonParent2. They are destroyed together with copy1.
    /// </summary>
    private List<GameObject> copy2 = new List<GameObject>();
    public GameObject buttonPrefab; // 按鈕預設物件
    public Transform buttonParent; // 按鈕的父物件
    /// <summary>
    /// Its RectTransform height is set to the client grid's total height after 甲方讀取 lays out the
    /// buttons.
    /// </summary>
    public GameObject buttonceneter; // 按鈕的父物件 置中
    public GameObject buttonPrefab1; // 按鈕的預製物
    public Transform buttonParent1; // 按鈕的父物件
    public GameObject buttonceneter1; // 按鈕的父物件 置中
    /// <summary>
    /// Reassigned for every row that is built, so after a build it only refers to the last row's
    /// texts.
    /// </summary>
    private TextMeshProUGUI[] texts1;
    public GameObject buttonPrefab2; // 按鈕的預製物
    public Transform buttonParent2; // 按鈕的父物件
    public GameObject buttonceneter2; // 按鈕的父物件 置中
    private TextMeshProUGUI[] texts2;
    [SerializeField] private Toggle t1; // 資料狀態的開關
    [SerializeField] private Toggle t2; // 資料狀態的開關
    [SerializeField] private Toggle t3; // 資料狀態的開關
    [SerializeField] private Text 全部資料;
    [SerializeField] private Text 請款已結束;
    [SerializeField] private Text 請款未結束;
    [SerializeField] private TextMeshProUGUI 選擇甲方;
    [SerializeField] private TextMeshProUGUI 合約號;
    [SerializeField] private TextMeshProUGUI 工程名稱;
    [SerializeField] private TextMeshProUGUI 工程總價;
    [SerializeField] private TextMeshProUGUI 追加減;
    [SerializeField] private TextMeshProUGUI 結算金額;
    [SerializeField] private TextMeshProUGUI 已請款;
    [SerializeField] private TextMeshProUGUI 百分比1;
    [SerializeField] private TextMeshProUGUI 剩餘款;
    [SerializeField] private TextMeshProUGUI 百分比2;
    [SerializeField] private TextMeshProUGUI 總計;
    [SerializeField] private TextMeshProUGUI 合約號1;
    [SerializeField] private TextMeshProUGUI 工程名稱1;
    [SerializeField] private TextMeshProUGUI 預付款;
    [SerializeField] private TextMeshProUGUI 到貨款;
    [SerializeField] private TextMeshProUGUI 施工款;
    [SerializeField] private TextMeshProUGUI 驗收款;
    [SerializeField] private TextMeshProUGUI 保留款;
    [SerializeField] private TextMeshProUGUI 簽回;
    [SerializeField] private TextMeshProUGUI 總計1;
    [SerializeField] private GameObject 畫面1; // 畫面 1
    [SerializeField] private GameObject 畫面2; // 畫面 2

    [SerializeField] private GameObject 畫面21; // 畫面 1
    [SerializeField] private GameObject 畫面22; // 畫面 2
    [SerializeField] private GameObject bt1; // 按鈕 1
    [SerializeField] private GameObject bt2; // 按鈕 2
    [SerializeField] private Image im1; // 百分比圖
    [SerializeField] private Image im2; // 百分比圖
    [SerializeField] private TextMeshProUGUI text1;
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
    [SerializeField] private GameObject 語言選擇面板; // 語言選擇面板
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
    /// If left unassigned, Start falls back to the CanvasScaler on this same GameObject.
    /// </summary>
    public CanvasScaler canvasScaler;
    /// <summary>
    /// Seconds without a key or mouse press before Update loads scene 1. The check is only made
    /// when Main.Global.快速登入 is false.
    /// </summary>
    public float idleTime = 300f; // 設置閒置時間的秒數
    private float timeSinceLastInteraction;
    /// <summary>
    /// Seconds between 判斷更新 calls made from Update. timer adds up frame time against this value.
    /// </summary>
    private float interval = 60f; // 每60秒執行一次的間隔時間
    private float timer;
    [SerializeField] private GameObject 讀取面板; // 讀取面板
    [SerializeField] private TextMeshProUGUI 讀取;
    private string loadingText = "";
    /// <summary>
    /// Runs 0 to 3 in step with loadingText, giving the cycle "", ".", "..", "...".
    /// </summary>
    private int dotCount = 0;
    /// <summary>
    /// The four language buttons in display order, with the current language's button always last.
    /// Rebuilt by 語言選擇按鈕.
    /// </summary>
    private Button[] bts;
    [SerializeField] private GameObject 網頁面板; // 網頁面板
    private UniWebView webView; // UniWebView 物件參考
    public GameObject panel; // 目標panel
    /// <summary>
    /// Pixels per reference unit, taken from a 1600×1000 layout. It is set in Start and passed to
    /// 網頁.
    /// </summary>
    private float scale;
    /// <summary>
    /// Horizontal letterbox offset in pixels. It is non-zero only when the canvas matches height.
    /// </summary>
    private float xbar;
    private float ybar;
    private RectTransform panelRectTransform;
    /// <summary>
    /// The order of steps matters here. scale, xbar, ybar and panelRectTransform must exist before
    /// 網頁 uses them, and 系統語言轉換 runs before the client list is loaded.
    /// </summary>
    void Start()
    {
        // 關閉直向自動旋轉
        Screen.autorotateToPortrait = false;
        // 開啟特定旋轉
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        float width = Screen.width;
        float height = Screen.height;
        // Aspect ratio checked against 1.6, which is the 1600/1000 reference shape.
        float ratio = width / height;
        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }
        // Wider than 1.6 matches height, otherwise width. For example, 2400×1080 gives a ratio of
        // 2.22, so the canvas matches height (1).
        if (ratio > 1.6f)
        {
            canvasScaler.matchWidthOrHeight = 1f;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0f;
        }

        if (canvasScaler.matchWidthOrHeight == 0)
        {
            // Width-matched case, letterboxed vertically. For 1024×768 the scale is 0.64 and ybar
            // is (768 − 640)/2 = 64.
            scale = width / 1600f;
            xbar = 0f;
            ybar = (height - 1000f * scale) / 2;
        }
        else
        {
            // Height-matched case, letterboxed horizontally. For 2400×1080 the scale is 1.08 and
            // xbar is (2400 − 1728)/2 = 336.
            scale = height / 1000f;
            xbar = (width - 1600f * scale) / 2;
            ybar = 0f;
        }
        panelRectTransform = panel.GetComponent<RectTransform>();
        系統語言轉換();
        語言選擇按鈕();
        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());
        讀取面板.SetActive(true);
        畫面1.SetActive(true);
        畫面2.SetActive(false);
        StartCoroutine(甲方讀取());
        // Passes the values computed above in, so the web view's frame lines up with the scaled
        // panel.
        網頁(panelRectTransform, scale, xbar, ybar);
    }
    /// <summary>
    /// Loops for as long as this component is active, including while 讀取面板 is hidden. Every 0.5 s
    /// it adds one dot up to three, then clears them.
    /// </summary>
    private IEnumerator AnimateText()
    {
        // The base text is captured once, so dots are always appended to the text 讀取 had when the
        // coroutine began.
        string originalText = 讀取.text.ToString();
        while (true)
        {
            yield return new WaitForSeconds(0.5f); // 根据动画速度调整等待时间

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
    /// <summary>
    /// Asks the server for update status. An exact match on the returned text loads scene 1. Start
    /// calls it once, and Update calls it again every interval.
    /// </summary>
    IEnumerator 判斷更新()
    {
        string url1 = "更新";
        string url2 = string.Format(Main.Global.阿帕契路徑 + "comm={0}", url1);
        UnityWebRequest request = UnityWebRequest.Get(url2);
        yield return request.SendWebRequest();
        // Only a connection error stops here. Other failed results still reach the text
        // comparison, which then simply does not match.
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        var text = request.downloadHandler.text.ToString();
        Debug.Log(text);
        if(text == "系統更新")
        {
            change_Secen(1);
        }
    }
    /// <summary>
    /// Runs two independent timers per frame: the periodic update check, and the idle timeout that
    /// leaves the scene.
    /// </summary>
    void Update()
    {
        // 取得滑鼠、鍵盤或觸控事件
        timer += Time.deltaTime;
        // 當時間達到指定的間隔時，執行相應的函數
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0f; // 重置計時器
        }
        if(Main.Global.快速登入== false)
        {
            // Input.anyKeyDown is true only on the frame a key or mouse button goes down. Holding
            // a key does not keep resetting the idle timer.
            if (Input.anyKeyDown)
            {
                // 重置計時器
                timeSinceLastInteraction = 0f;
            }
            else
            {
                // 未觸發操作事件時，計時器增加
                timeSinceLastInteraction += Time.deltaTime;

                // 檢查計時器是否達到設定的閒置時間
                if (timeSinceLastInteraction > idleTime)
                {
                    // 達到閒置時間，執行切換場景的操作
                    change_Secen(1);
                }
            }
        }
    }
    /// <summary>
    /// Builds one button per client name returned by the server. A button's click selects that
    /// client and loads its billing list.
    /// </summary>
    IEnumerator 甲方讀取()
    {
        string url1 = "甲方";
        string url5 = Main.Global.預設伺服器路徑;

        string url2 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}",
            url1, url5);
        UnityWebRequest request = UnityWebRequest.Get(url2);
        yield return request.SendWebRequest();

        // On a connection error the loading panel is hidden and no buttons are created, so 畫面1
        // stays empty.
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        var text = request.downloadHandler.text;
        var nodes = JSON.Parse(text);
        float y1 = 0; // 第一張卡片的y座標
        // 建立按鈕
        for (int i = 0; i < nodes.Count; i++)
        {
            // 實例化按鈕
            GameObject buttonInstance = Instantiate(buttonPrefab); // 在指定位置創建按鈕
            // Lays the buttons out in four columns 350 apart starting at x = 100, with rows 150
            // lower each. For example, i = 5 lands at (450, −150).
            float positionX = i % 4 * 350; // 根據索引計算x座標
            // i / 4 is integer division, so indices 0–3 share row 0 and 4–7 share row −150.
            float positionY = i / 4 * -150; // 根據索引計算y座標
            buttonInstance.GetComponent<RectTransform>().anchoredPosition = new Vector2(100 + positionX, positionY);
            buttonInstance.transform.SetParent(buttonParent, false); // 設置新按鈕的父物件為buttonParent
            Button button = buttonInstance.GetComponentInChildren<Button>(); // 獲取按鈕上的Button元件
            // ToString on a SimpleJSON string node keeps its quotes, so they are trimmed off
            // before display and use.
            string idname = nodes[i].ToString();
            idname = idname.Trim('"');
            buttonInstance.GetComponentInChildren<TextMeshProUGUI>().text = idname;
            
            // idname is declared inside the loop, so each lambda captures that button's own client
            // name.
            button.onClick.AddListener(() => {
                Main.Global.連動客戶 = idname;
                畫面1.SetActive(false);
                畫面2.SetActive(true);
                Debug.Log(Main.Global.連動客戶);
                StartCoroutine(請款清單(idname));
            });
            
            // After the loop this holds one row below the last row. For six clients the last
            // positionY is −150, so y1 is −300 and the content height is 300. With no clients it
            // stays 0.
            y1 = positionY - 150;
        }
        讀取面板.SetActive(false);
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, -y1);
    }
    /// <summary>
    /// Fetches every contract row for client pa. It builds the per-row amounts list (copy1) and the
    /// payment breakdown list (copy2), fills both totals rows, and sizes both scroll contents. Rows
    /// are added without clearing, so callers destroy the old rows first.
    /// </summary>
    IEnumerator 請款清單(string pa)
    {
        讀取面板.SetActive(true);
        string url1 = "";
        // Exactly one toggle on picks the query. Any other combination leaves url1 empty.
        if (t1.isOn && !t2.isOn && !t3.isOn)
        {
            url1 = "請款清單1";
        }
        if (!t1.isOn && t2.isOn && !t3.isOn)
        {
            url1 = "請款清單2";
        }
        if (!t1.isOn && !t2.isOn && t3.isOn)
        {
            url1 = "請款清單3";
        }
        string url5 = Main.Global.預設伺服器路徑;

        string url2 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}",
            url1, url5, pa);
        UnityWebRequest request = UnityWebRequest.Get(url2);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        var text = request.downloadHandler.text;
        var nodes = JSON.Parse(text);
        // Both lists start 3 units down and advance 75 per row. With four rows the content height
        // ends at 303.
        float y1 = 3; // 第一張卡片的y座標
        float y2 = 3;
        double a1 = 0;
        double a2 = 0;
        double a3 = 0;
        double a4 = 0;
        double a5 = 0;

        // Null fields 3–9 are replaced with "0" before anything parses them, because double.Parse
        // would fail on a missing value.
        for (int i = 0;i < nodes.Count;i++)
        {
            for(int j = 3;j < 10; j++)
            {
                if(nodes[i][j] == null)
                {
                    nodes[i][j] = "0";
                }
            }
        }

        // 建立按鈕
        for (int i = 0; i < nodes.Count; i++)
        {
            // 實例化按鈕
            GameObject buttonInstance = Instantiate(buttonPrefab1); // 在指定位置創建按鈕
            buttonInstance.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -y1);
            buttonInstance.transform.SetParent(buttonParent1, false); // 設置新按鈕的父物件為buttonParent
            // Text order follows the prefab hierarchy: 0 number, 1 name, 2 and 3 the two amounts,
            // 4 their sum, 5 the billed amount, 6 its percent, 7 remaining, 8 its percent.
            texts1 = buttonInstance.GetComponentsInChildren<TextMeshProUGUI>(); // 獲取按鈕上的文字元件
            Image[] images = buttonInstance.GetComponentsInChildren<Image>();
            Image[] image = new Image[2];
            int h1 = 0;
            // The two progress bars are the child Images whose prefab width is 0, taken in
            // hierarchy order. The two-slot array holds only two such images.
            foreach (Image image1 in images)
            {
                if (image1.rectTransform.sizeDelta.x == 0)
                {
                    image[h1] = image1;
                    h1++;
                }
            }
            texts1[0].text = nodes[i][0].ToString().Trim('"');
            // Both Chinese modes use field 1 for the name; other languages use field 2. The length
            // limit before shrinking the font is 20 characters versus 60.
            if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
            {
                var QQ = nodes[i][1].ToString().Trim('"');
                texts1[1].text = QQ;
                if(QQ.Length > 20)
                {
                    texts1[1].fontSize = 14;
                }
            }
            else
            {
                var QQ = nodes[i][2].ToString().Trim('"');
                texts1[1].text = QQ;
                if (QQ.Length > 60)
                {
                    texts1[1].fontSize = 14;
                }
            }
            // Fields 3 and 4 are added to give b3, the base for both percentages. Each value is
            // also added into the running totals a1–a5.
            double b1 = double.Parse((string)nodes[i][3]);
            double b2 = double.Parse((string)nodes[i][4]);
            a1 += b1;
            a2 += b2;
            long con1 = (long)Math.Round(b1);
            long con2 = (long)Math.Round(b2);
            texts1[2].text = con1.ToString("#,##0");
            texts1[3].text = con2.ToString("#,##0");
            var b3 = b1 + b2;
            a3 += b3;
            long con3 = (long)Math.Round(b3);
            texts1[4].text = con3.ToString("#,##0");
            var b4 = double.Parse((string)nodes[i][6]);
            a4 += b4;
            long con4 = (long)Math.Round(b4);
            texts1[5].text = con4.ToString("#,##0");
            // Remaining equals the sum minus the billed amount. A negative remaining value is
            // shown as "0".
            var b5 = b3 - b4;
            a5 += b5;
            long con5 = (long)Math.Round(b5);
            if (b5 < 0)
            {
                texts1[7].text = "0";
            }
            else
            {
                texts1[7].text = con5.ToString("#,##0");
            }

            // A zero base would divide by zero, so both percentages show 0.00 % and both bars get
            // width 0.
            if (b3 == 0)
            {
                texts1[6].text = "0.00 %";
                texts1[8].text = "0.00 %";
                RectTransform rectTransform1 = image[0].GetComponent<RectTransform>();
                rectTransform1.sizeDelta = new Vector2(0, rectTransform1.sizeDelta.y);
                RectTransform rectTransform2 = image[1].GetComponent<RectTransform>();
                rectTransform2.sizeDelta = new Vector2(0, rectTransform2.sizeDelta.y);
            }
            else
            {
                // Example: b1 = 1,000,000 and b2 = 200,000 give b3 = 1,200,000. With b4 = 300,000,
                // d6 = 25 and d8 = 75.
                double d6 = b4 / b3 * 100;
                double d8 = b5 / b3 * 100;
                // At 100 % or more the bar is fixed at full width 128 and coloured red. The text
                // then has a space before "%".
                if (d6 >= 100)
                {
                    texts1[6].text = d6.ToString("F2") + " %";
                    image[0].color = new Color32(255, 120, 120, 255);
                    RectTransform rectTransform1 = image[0].GetComponent<RectTransform>();
                    rectTransform1.sizeDelta = new Vector2(128, rectTransform1.sizeDelta.y);
                }
                else
                {
                    texts1[6].text = d6.ToString("F2") + "%";
                    // Bar colour by band: above 66 red, above 33 to 66 green, 33 and below cyan.
                    // With d6 = 25 the bar is cyan.
                    if (d6 > 66)
                    {
                        image[0].color = new Color32(255, 120, 120, 255);
                    }
                    else if (d6 <= 66 && d6 > 33)
                    {
                        image[0].color = new Color32(120, 255, 120, 255);
                    }
                    else if (d6 <= 33)
                    {
                        image[0].color = new Color32(110, 255, 255, 255);
                    }
                    // 1.28 maps 100 % onto the full bar width of 128. For example, 25 % gives a
                    // width of 32.
                    float width = (float)(d6 * 1.28);
                    RectTransform rectTransform1 = image[0].GetComponent<RectTransform>();
                    rectTransform1.sizeDelta = new Vector2(width, rectTransform1.sizeDelta.y);
                }
                if (d8 >= 100)
                {
                    texts1[8].text = d8.ToString("F2") + " %";
                    image[1].color = new Color32(255, 120, 120, 255);
                    RectTransform rectTransform1 = image[1].GetComponent<RectTransform>();
                    rectTransform1.sizeDelta = new Vector2(128, rectTransform1.sizeDelta.y);
                }
                else
                {
                    texts1[8].text = d8.ToString("F2") + "%";
                    if (d8 > 66)
                    {
                        image[1].color = new Color32(255, 120, 120, 255);
                    }
                    else if (d8 <= 66 && d8 > 33)
                    {
                        image[1].color = new Color32(120, 255, 120, 255);
                    }
                    else if (d8 <= 33)
                    {
                        image[1].color = new Color32(110, 255, 255, 255);
                    }
                    float width = (float)(d8 * 1.28);
                    RectTransform rectTransform1 = image[1].GetComponent<RectTransform>();
                    rectTransform1.sizeDelta = new Vector2(width, rectTransform1.sizeDelta.y);
                }
            }
            y1 += 75;
            copy1.Add(buttonInstance);
        }
        // Totals use "N0", while rows use "#,##0" on rounded longs. Both group digits in the
        // current culture's format.
        text1.text = a1.ToString("N0");
        text2.text = a2.ToString("N0");
        text3.text = a3.ToString("N0");
        text4.text = a4.ToString("N0");
        text6.text = a5.ToString("N0");
        if(a3 == 0)
        {
            text5.text = "0.00 %";
            RectTransform rectTransform1 = im1.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(0, rectTransform1.sizeDelta.y);
            text7.text = "0.00 %";
            RectTransform rectTransform2 = im2.GetComponent<RectTransform>();
            rectTransform2.sizeDelta = new Vector2(0, rectTransform2.sizeDelta.y);
        }
        else
        {
            // The overall percentages come from the summed amounts, not from averaging the rows'
            // percentages. The same colour bands and 1.28 scale apply.
            double p1 = a4 / a3 * 100;
            double p2 = a5 / a3 * 100;
            text5.text = p1.ToString("F2") + "%";
            if (p1 > 66)
            {
                im1.color = new Color32(255, 120, 120, 255);
            }
            else if (p1 <= 66 && p1 > 33)
            {
                im1.color = new Color32(120, 255, 120, 255);
            }
            else if (p1 <= 33)
            {
                im1.color = new Color32(110, 255, 255, 255);
            }
            float width = (float)(p1 * 1.28);
            RectTransform rectTransform1 = im1.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(width, rectTransform1.sizeDelta.y);
            text7.text = p2.ToString("F2") + "%";
            if (p2 > 66)
            {
                im2.color = new Color32(255, 120, 120, 255);
            }
            else if (p2 <= 66 && p2 > 33)
            {
                im2.color = new Color32(120, 255, 120, 255);
            }
            else if (p2 <= 33)
            {
                im2.color = new Color32(110, 255, 255, 255);
            }
            float width2 = (float)(p2 * 1.28);
            RectTransform rectTransform2 = im2.GetComponent<RectTransform>();
            rectTransform2.sizeDelta = new Vector2(width2, rectTransform2.sizeDelta.y);
        }
        
        
        // 建立按鈕
        for (int i = 0; i < nodes.Count; i++)
        {
            GameObject buttonInstance = Instantiate(buttonPrefab2); // 在指定位置創建按鈕
            buttonInstance.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -y2);
            buttonInstance.transform.SetParent(buttonParent2, false); // 設置新按鈕的父物件為buttonParent
            // Text slots 2–6 take fields 10–14 via p − 8, after the number (0) and name (1).
            texts2 = buttonInstance.GetComponentsInChildren<TextMeshProUGUI>(); // 獲取按鈕上的文字元件
            Toggle toggle = buttonInstance.GetComponentInChildren<Toggle>();
            texts2[0].text = nodes[i][0].ToString().Trim('"');
            if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
            {
                var QQ = nodes[i][1].ToString().Trim('"');
                texts2[1].text = QQ;
                if (QQ.Length > 20)
                {
                    texts2[1].fontSize = 14;
                }
            }
            else
            {
                var QQ = nodes[i][2].ToString().Trim('"');
                texts2[1].text = QQ;
                if (QQ.Length > 60)
                {
                    texts2[1].fontSize = 14;
                }
            }
            
            // Field 16 equal to 1 turns the row's toggle on; any other value turns it off.
            if (nodes[i][16] == 1)
            {
                toggle.isOn = true;
            }
            else
            {
                toggle.isOn = false;
            }
            for (int p = 10; p < 15; p++)
            {
                // Nulls are also written back into the node as "0". The totals loop below parses
                // fields 10–14 with no null check, so it depends on this running first.
                if (nodes[i][p] == null)
                {
                    texts2[p - 8].text = "0";
                    nodes[i][p] = "0";
                }
                else
                {
                    double n = double.Parse((string)nodes[i][p]);
                    texts2[p - 8].text = n.ToString("N0");
                }
            }
            y2 += 75;
            copy2.Add(buttonInstance);
        }
        double a6 = 0;
        double a7 = 0;
        double a8 = 0;
        double a9 = 0;
        double a10 = 0;
        // Adds up the five breakdown amounts across all rows for the totals row.
        for (int i = 0; i < nodes.Count; i++)
        {
            double b6 = double.Parse((string)nodes[i][10]);
            a6 += b6;
            double b7 = double.Parse((string)nodes[i][11]);
            a7 += b7;
            double b8 = double.Parse((string)nodes[i][12]);
            a8 += b8;
            double b9 = double.Parse((string)nodes[i][13]);
            a9 += b9;
            double b10 = double.Parse((string)nodes[i][14]);
            a10 += b10;
        }
        text11.text = a6.ToString("N0");
        text12.text = a7.ToString("N0");
        text13.text = a8.ToString("N0");
        text14.text = a9.ToString("N0");
        text15.text = a10.ToString("N0");
        // Content heights use the final y offsets, 3 + 75 × row count.
        buttonceneter2.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter2.GetComponent<RectTransform>().sizeDelta.x, y2);
        buttonceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter1.GetComponent<RectTransform>().sizeDelta.x, y1);
        讀取面板.SetActive(false);
    }
    /// <summary>
    /// Makes the three toggles act like exclusive tabs. If clicking leaves every toggle off, t1 is
    /// switched back on and nothing reloads. If t1 is now on alongside another toggle, the others
    /// are cleared and the list is rebuilt for the current client.
    /// </summary>
    public void t1_click()
    {
        if(t1.isOn == false && t2.isOn == false && t3.isOn == false)
        {
            t1.isOn = true;
            t2.isOn = false;
            t3.isOn = false;
        }
        else if(t1.isOn == true && t2.isOn == true || t1.isOn == true && t3.isOn == true)
        {
            t1.isOn = true;
            t2.isOn = false;
            t3.isOn = false;
            if(copy1 != null)
            {
                DeletetextCopy1();
            }
            StartCoroutine(請款清單(Main.Global.連動客戶));
        }
    }
    /// <summary>
    /// Same exclusive-tab rule as t1_click, centred on t2.
    /// </summary>
    public void t2_click()
    {
        if (t1.isOn == false && t2.isOn == false && t3.isOn == false)
        {
            t1.isOn = false;
            t2.isOn = true;
            t3.isOn = false;
        }
        else if (t1.isOn == true && t2.isOn == true || t2.isOn == true && t3.isOn == true)
        {
            t1.isOn = false;
            t2.isOn = true;
            t3.isOn = false;
            if (copy1 != null)
            {
                DeletetextCopy1();
            }
            StartCoroutine(請款清單(Main.Global.連動客戶));
        }
    }
    /// <summary>
    /// Same exclusive-tab rule as t1_click, centred on t3.
    /// </summary>
    public void t3_click()
    {
        if (t1.isOn == false && t2.isOn == false && t3.isOn == false)
        {
            t1.isOn = false;
            t2.isOn = false;
            t3.isOn = true;
        }
        else if (t1.isOn == true && t3.isOn == true || t2.isOn == true && t3.isOn == true)
        {
            t1.isOn = false;
            t2.isOn = false;
            t3.isOn = true;
            if (copy1 != null)
            {
                DeletetextCopy1();
            }
            StartCoroutine(請款清單(Main.Global.連動客戶));
        }
    }
    /// <summary>
    /// Returns to the client grid and destroys the built rows. Choosing a client again starts from
    /// an empty list.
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
    /// <summary>
    /// Shows the first page of 畫面2 and swaps which paging button is visible.
    /// </summary>
    public void 前一頁()
    {
        畫面21.SetActive(true);
        畫面22.SetActive(false);
        bt1.SetActive(true);
        bt2.SetActive(false);
        
    }
    public void 後一頁()
    {
        畫面21.SetActive(false);
        畫面22.SetActive(true);
        bt1.SetActive(false);
        bt2.SetActive(true);
    }
    /// <summary>
    /// Destroys every row in both lists and empties them. Destroy only takes effect at the end of
    /// the frame.
    /// </summary>
    public void DeletetextCopy1()
    {
        foreach(GameObject item in copy1)
        {
            Destroy(item);
        }
        copy1.Clear();
        foreach (GameObject item in copy2)
        {
            Destroy(item);
        }
        copy2.Clear();
    }
    /// <summary>
    /// Creates a new UniWebView GameObject each time it is called, and stores it in webView for the
    /// show, hide and load handlers. The frame converts the panel's reference-layout rect into
    /// screen pixels. Position and size are multiplied by scale and the letterbox offsets are
    /// added. y is negated, so a panel placed below its anchor gives a positive frame offset.
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar,float ybar)
    {
        GameObject gameObject = new GameObject("UniWebView");
        webView = gameObject.AddComponent<UniWebView>();
        // 获取panel在Canvas上的左下角坐标
        webView.Frame = new Rect(
            panelRectTransform.anchoredPosition.x * scale + xbar,
            -(panelRectTransform.anchoredPosition.y) * scale + ybar,
            panelRectTransform.sizeDelta.x * scale,
            panelRectTransform.sizeDelta.y * scale
        );
        // Both Chinese modes load one guide page, and every other language loads the other.
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            webView.Load("https://manual.example/2023/06/29/app-guide-23/");
        }
        else
        {
            webView.Load("https://manual.example/2023/06/29/app-guide-24/");
        }
        // The guide is loaded here but only shown if 說明顯示查詢 decides so.
        StartCoroutine(說明顯示查詢());
    }
    /// <summary>
    /// Reads the view counts for this user, this guide key and the current year and month. If no
    /// record exists, it shows the guide and creates a record with 1 and 1. Otherwise it shows the
    /// guide only while the first count is below 3. Either way it sends the updated counts.
    /// </summary>
    IEnumerator 說明顯示查詢()
    {
        string url1 = "說明顯示查詢";
        string url5 = Main.Global.預設伺服器路徑;
        string url6 = Main.Global.人員;
        string url7 = "APP-23-24";
        System.DateTime nowTime = System.DateTime.Now;
        int year = nowTime.Year;
        string u5 = year.ToString();
        int month = nowTime.Month;
        string u6 = "";
        // The month is zero-padded, so July is sent as "07".
        if (month < 10)
        {
            u6 = "0" + month.ToString();
        }
        else
        {
            u6 = month.ToString();
        }
        string url2 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}"
            , url1, url5, url6, url7, u5, u6);
        UnityWebRequest request = UnityWebRequest.Get(url2);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        var text = request.downloadHandler.text;
        var nodes = JSON.Parse(text);
        int u1;
        int u2;
        bool flag = false;
        if (nodes.Count > 0)
        {
            // Fields 2 and 3 hold the counts. They are parsed as floats and rounded, so "2.0"
            // reads as 2.
            u1 = Mathf.RoundToInt(float.Parse(nodes[2].ToString().Trim('"')));
            u2 = Mathf.RoundToInt(float.Parse(nodes[3].ToString().Trim('"')));
            // Example: counts 2 and 2 show the guide and send 3 and 3. On the next visit the count
            // of 3 hides it and sends 4 and 3. So u1 counts visits and u2 counts showings.
            if(u1 < 3)
            {
                網頁面板.SetActive(true);
                webView.Show();
                u1++;
                u2++;
            }
            else
            {
                u1++;
            }
        }
        else
        {
            網頁面板.SetActive(true);
            webView.Show();
            u1 = 1;
            u2 = 1;
            flag = true;
        }
        if(flag == true)
        {
            yield return StartCoroutine(說明顯示新增(u1,u2));
        }
        else
        {
            yield return StartCoroutine(說明顯示修改(u1, u2));
        }
    }
    /// <summary>
    /// Sends the create request with both counts and the current year and zero-padded month. The
    /// response is not read.
    /// </summary>
    IEnumerator 說明顯示新增(int a1,int a2)
    {
        string url1 = "說明顯示新增";
        string url5 = Main.Global.預設伺服器路徑;
        string url6 = Main.Global.人員;
        string url7 = "APP-23-24";
        string url8 = a1.ToString();
        string url9 = a2.ToString();
        System.DateTime nowTime = System.DateTime.Now;
        int year = nowTime.Year;
        string u5 = year.ToString();
        int month = nowTime.Month;
        string u6 = "";
        if (month < 10)
        {
            u6 = "0" + month.ToString();
        }
        else
        {
            u6 = month.ToString();
        }
        string url2 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}"
            , url1, url5, url6, url7, url8, url9, u5, u6);
        UnityWebRequest request = UnityWebRequest.Get(url2);
        yield return request.SendWebRequest();
        var text = request.result;


    }
    /// <summary>
    /// Sends the update request with the same parameters as 說明顯示新增 but a different command. The
    /// response is not read.
    /// </summary>
    IEnumerator 說明顯示修改(int a1, int a2)
    {
        string url1 = "說明顯示修改";
        string url5 = Main.Global.預設伺服器路徑;
        string url6 = Main.Global.人員;
        string url7 = "APP-23-24";
        string url8 = a1.ToString();
        string url9 = a2.ToString();
        System.DateTime nowTime = System.DateTime.Now;
        int year = nowTime.Year;
        string u5 = year.ToString();
        int month = nowTime.Month;
        string u6 = "";
        if (month < 10)
        {
            u6 = "0" + month.ToString();
        }
        else
        {
            u6 = month.ToString();
        }
        string url2 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}"
            , url1, url5, url6, url7, url8, url9, u5, u6);
        UnityWebRequest request = UnityWebRequest.Get(url2);
        yield return request.SendWebRequest();
        var text = request.result;


    }
    /// <summary>
    /// Both the panel and the native web view are hidden. The web view is drawn separately from the
    /// UI canvas, so hiding the panel alone would leave it visible.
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
    /// Each language setter follows the same steps: store the language, relabel, reorder the
    /// language buttons, close the picker and reload the guide. Chinese modes load one guide page
    /// and the rest load the other.
    /// </summary>
    public void setting_中()
    {
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://manual.example/2023/06/29/app-guide-23/");
    }
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://manual.example/2023/06/29/app-guide-23/");
    }
    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://manual.example/2023/06/29/app-guide-24/");
    }
    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://manual.example/2023/06/29/app-guide-24/");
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
    public void 跳轉()
    {
        change_Secen(22);
    }
    /// <summary>
    /// Loads a scene by build index. The callers here use 1, 3 and 22.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        // Scene切換
        SceneManager.LoadScene(_screenNum);
    }
    /// <summary>
    /// Puts the current language's button last in bts and moves it to (1200, 1200). The other three
    /// go in a row at x = 0, 300 and 600. Any value other than the three named strings is treated
    /// as the fourth language, as in 系統語言轉換.
    /// </summary>
    public void 語言選擇按鈕()
    {
        
        // 和簡英印來做切換
        if (bts == null)
        {

            if (Main.Global.系統語言 == "繁體中文")
            {
                Button[] all =
                    { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
                bts = all;
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                Button[] all =
                    { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
                bts = all;
            }
            else if (Main.Global.系統語言 == "English")
            {
                Button[] all =
                    { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 };
                bts = all;
            }
            else
            {
                Button[] all =
                    { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 };
                bts = all;
            }
        }
        else
        {
            // Clears the old entries before bts is replaced with a new array built the same way as
            // in the first branch.
            for(int j = 0;j < bts.Length; j++)
            {
                bts[j] = null;
            }
            if (Main.Global.系統語言 == "繁體中文")
            {
                Button[] all =
                    { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
                bts = all;
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                Button[] all =
                    { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
                bts = all;
            }
            else if (Main.Global.系統語言 == "English")
            {
                Button[] all =
                    { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 };
                bts = all;
            }
            else
            {
                Button[] all =
                    { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 };
                bts = all;
            }
        }
        for(int i = 0; i < bts.Length; i ++)
        {
            RectTransform rectTransform = bts[i].GetComponent<RectTransform>();
            if(i == 3)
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
    /// Sets every static label from Main.Global.系統語言字典. Each key is "H11" plus a two-digit label
    /// number plus a language suffix (CH, CS, EN or ID), for example "H1105EN". Some labels share a
    /// number: both percent headers use 22, and both totals use 23.
    /// </summary>
    private void 系統語言轉換()
    {
        string a = "H11"; // 程式代號
        if (Main.Global.系統語言 == "繁體中文")
        {
            中.text = Main.Global.系統語言字典[a + "00CH"];
            英.text = Main.Global.系統語言字典[a + "01CH"];
            印.text = Main.Global.系統語言字典[a + "02CH"];
            簡.text = Main.Global.系統語言字典[a + "04CH"];
            選擇語言.text = Main.Global.系統語言字典[a + "03CH"];
            全部資料.text = Main.Global.系統語言字典[a + "14CH"];
            請款已結束.text = Main.Global.系統語言字典[a + "15CH"];
            請款未結束.text = Main.Global.系統語言字典[a + "16CH"];
            選擇甲方.text = Main.Global.系統語言字典[a + "05CH"];
            合約號.text = Main.Global.系統語言字典[a + "10CH"];
            工程名稱.text = Main.Global.系統語言字典[a + "11CH"];
            工程總價.text = Main.Global.系統語言字典[a + "17CH"];
            追加減.text = Main.Global.系統語言字典[a + "18CH"];
            結算金額.text = Main.Global.系統語言字典[a + "19CH"];
            已請款.text = Main.Global.系統語言字典[a + "20CH"];
            百分比1.text = Main.Global.系統語言字典[a + "22CH"];
            剩餘款.text = Main.Global.系統語言字典[a + "21CH"];
            百分比2.text = Main.Global.系統語言字典[a + "22CH"];
            總計.text = Main.Global.系統語言字典[a + "23CH"];
            合約號1.text = Main.Global.系統語言字典[a + "10CH"];
            工程名稱1.text = Main.Global.系統語言字典[a + "11CH"];
            預付款.text = Main.Global.系統語言字典[a + "24CH"];
            到貨款.text = Main.Global.系統語言字典[a + "25CH"];
            施工款.text = Main.Global.系統語言字典[a + "26CH"];
            驗收款.text = Main.Global.系統語言字典[a + "27CH"];
            保留款.text = Main.Global.系統語言字典[a + "28CH"];
            簽回.text = Main.Global.系統語言字典[a + "29CH"];
            總計1.text = Main.Global.系統語言字典[a + "23CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            中.text = Main.Global.系統語言字典[a + "00CS"];
            英.text = Main.Global.系統語言字典[a + "01CS"];
            印.text = Main.Global.系統語言字典[a + "02CS"];
            簡.text = Main.Global.系統語言字典[a + "04CS"];
            選擇語言.text = Main.Global.系統語言字典[a + "03CS"];
            全部資料.text = Main.Global.系統語言字典[a + "14CS"];
            請款已結束.text = Main.Global.系統語言字典[a + "15CS"];
            請款未結束.text = Main.Global.系統語言字典[a + "16CS"];
            選擇甲方.text = Main.Global.系統語言字典[a + "05CS"];
            合約號.text = Main.Global.系統語言字典[a + "10CS"];
            工程名稱.text = Main.Global.系統語言字典[a + "11CS"];
            工程總價.text = Main.Global.系統語言字典[a + "17CS"];
            追加減.text = Main.Global.系統語言字典[a + "18CS"];
            結算金額.text = Main.Global.系統語言字典[a + "19CS"];
            已請款.text = Main.Global.系統語言字典[a + "20CS"];
            百分比1.text = Main.Global.系統語言字典[a + "22CS"];
            剩餘款.text = Main.Global.系統語言字典[a + "21CS"];
            百分比2.text = Main.Global.系統語言字典[a + "22CS"];
            總計.text = Main.Global.系統語言字典[a + "23CS"];
            合約號1.text = Main.Global.系統語言字典[a + "10CS"];
            工程名稱1.text = Main.Global.系統語言字典[a + "11CS"];
            預付款.text = Main.Global.系統語言字典[a + "24CS"];
            到貨款.text = Main.Global.系統語言字典[a + "25CS"];
            施工款.text = Main.Global.系統語言字典[a + "26CS"];
            驗收款.text = Main.Global.系統語言字典[a + "27CS"];
            保留款.text = Main.Global.系統語言字典[a + "28CS"];
            簽回.text = Main.Global.系統語言字典[a + "29CS"];
            總計1.text = Main.Global.系統語言字典[a + "23CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            中.text = Main.Global.系統語言字典[a + "00EN"];
            英.text = Main.Global.系統語言字典[a + "01EN"];
            印.text = Main.Global.系統語言字典[a + "02EN"];
            簡.text = Main.Global.系統語言字典[a + "04EN"];
            選擇語言.text = Main.Global.系統語言字典[a + "03EN"];
            全部資料.text = Main.Global.系統語言字典[a + "14EN"];
            請款已結束.text = Main.Global.系統語言字典[a + "15EN"];
            請款未結束.text = Main.Global.系統語言字典[a + "16EN"];
            選擇甲方.text = Main.Global.系統語言字典[a + "05EN"];
            合約號.text = Main.Global.系統語言字典[a + "10EN"];
            工程名稱.text = Main.Global.系統語言字典[a + "11EN"];
            工程總價.text = Main.Global.系統語言字典[a + "17EN"];
            追加減.text = Main.Global.系統語言字典[a + "18EN"];
            結算金額.text = Main.Global.系統語言字典[a + "19EN"];
            已請款.text = Main.Global.系統語言字典[a + "20EN"];
            百分比1.text = Main.Global.系統語言字典[a + "22EN"];
            剩餘款.text = Main.Global.系統語言字典[a + "21EN"];
            百分比2.text = Main.Global.系統語言字典[a + "22EN"];
            總計.text = Main.Global.系統語言字典[a + "23EN"];
            合約號1.text = Main.Global.系統語言字典[a + "10EN"];
            工程名稱1.text = Main.Global.系統語言字典[a + "11EN"];
            預付款.text = Main.Global.系統語言字典[a + "24EN"];
            到貨款.text = Main.Global.系統語言字典[a + "25EN"];
            施工款.text = Main.Global.系統語言字典[a + "26EN"];
            驗收款.text = Main.Global.系統語言字典[a + "27EN"];
            保留款.text = Main.Global.系統語言字典[a + "28EN"];
            簽回.text = Main.Global.系統語言字典[a + "29EN"];
            總計1.text = Main.Global.系統語言字典[a + "23EN"];
        }
        else
        {
            中.text = Main.Global.系統語言字典[a + "00ID"];
            英.text = Main.Global.系統語言字典[a + "01ID"];
            印.text = Main.Global.系統語言字典[a + "02ID"];
            簡.text = Main.Global.系統語言字典[a + "04ID"];
            選擇語言.text = Main.Global.系統語言字典[a + "03ID"];
            全部資料.text = Main.Global.系統語言字典[a + "14ID"];
            請款已結束.text = Main.Global.系統語言字典[a + "15ID"];
            請款未結束.text = Main.Global.系統語言字典[a + "16ID"];
            選擇甲方.text = Main.Global.系統語言字典[a + "05ID"];
            合約號.text = Main.Global.系統語言字典[a + "10ID"];
            工程名稱.text = Main.Global.系統語言字典[a + "11ID"];
            工程總價.text = Main.Global.系統語言字典[a + "17ID"];
            追加減.text = Main.Global.系統語言字典[a + "18ID"];
            結算金額.text = Main.Global.系統語言字典[a + "19ID"];
            已請款.text = Main.Global.系統語言字典[a + "20ID"];
            百分比1.text = Main.Global.系統語言字典[a + "22ID"];
            剩餘款.text = Main.Global.系統語言字典[a + "21ID"];
            百分比2.text = Main.Global.系統語言字典[a + "22ID"];
            總計.text = Main.Global.系統語言字典[a + "23ID"];
            合約號1.text = Main.Global.系統語言字典[a + "10ID"];
            工程名稱1.text = Main.Global.系統語言字典[a + "11ID"];
            預付款.text = Main.Global.系統語言字典[a + "24ID"];
            到貨款.text = Main.Global.系統語言字典[a + "25ID"];
            施工款.text = Main.Global.系統語言字典[a + "26ID"];
            驗收款.text = Main.Global.系統語言字典[a + "27ID"];
            保留款.text = Main.Global.系統語言字典[a + "28ID"];
            簽回.text = Main.Global.系統語言字典[a + "29ID"];
            總計1.text = Main.Global.系統語言字典[a + "23ID"];
        }
    }
    private void 初始化系統語言()
    {
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            try
            {
                string a = Main.Global.系統語言資料[i].ToString().Substring(0, 3) + Main.Global.系統語言資料[i].ToString().Substring(4, 2) + Main.Global.系統語言資料[i].ToString().Substring(7, 2);
                // The empty catch skips any line too short to slice. It also skips a duplicate
                // key, so the first occurrence of a key is kept.
                Main.Global.系統語言字典.Add(a, Main.Global.系統語言資料[i].ToString().Substring(10));
            }
            catch { }
        }
    }
}
