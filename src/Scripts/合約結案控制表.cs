/*
 * Drives a two-screen Unity page for browsing closed-contract records fetched over HTTP from
 * addresses built on Main.Global.阿帕契路徑. Start locks landscape, derives a pixel scale from a
 * 1600×1000 reference layout, applies localized labels and loads the 甲方 names as a grid of buttons
 * on 畫面1. Clicking a name switches to 畫面2 and loads that party's contracts, which are normalized,
 * sorted by remaining warranty days and drawn as rows with five status lights. The rows, the
 * parsed json and the selected row index 數字 are shared by the remark editor, the three filter
 * toggles and 上一頁. Alongside this, Update polls for an update flag and an idle timeout, either of
 * which leaves the scene, and a UniWebView help page is shown or not depending on a server-side
 * open counter.
 */
using TMPro;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using System;
using System.Globalization;
public class 合約結案控制表 : MonoBehaviour
{
    public GameObject buttonPrefab;

    public Transform buttonParent;
    public GameObject buttonceneter;
    public GameObject buttonPrefab1;

    public Transform buttonParent1;
    public GameObject buttonceneter1;
    /// <summary>
    /// Every row instantiated by 合約結案清單; DeletetextCopy1 destroys and clears them before each
    /// reload so old rows do not pile up under new ones.
    /// </summary>
    List<GameObject> copy1 = new List<GameObject>();
    private TextMeshProUGUI[] texts1;
    /// <summary>
    /// Parsed contract list for the current 甲方, changed in place by 合約結案清單 and read later by row
    /// click handlers and 備註修, so a row index is only meaningful until the next reload replaces it.
    /// </summary>
    JSONNode json;
    /// <summary>
    /// Currently selected party; reloads after a toggle change or a remark save reuse it, and 上一頁
    /// clears it.
    /// </summary>
    string 甲方 = "";
    /// <summary>
    /// Filter toggles that t1_click, t2_click and t3_click keep to one-on-at-a-time; the single
    /// toggle that is on chooses which list command 合約結案清單 sends.
    /// </summary>
    [SerializeField] Toggle t1, t2, t3;
    [SerializeField] Text 全部資料, 請款未結束, 請款已結束;
    [SerializeField] TextMeshProUGUI 選擇甲方, 合約編號, 客戶名稱, 備註;
    [SerializeField] TextMeshProUGUI 合約編號s, 客戶名稱s;
    [SerializeField] TMP_InputField 備註s;
    [SerializeField] TextMeshProUGUI 合約號, 工程名稱, 工期, 立約日期, 訂金, 到料, 施工, 驗收, 保固, 驗收完成日期, 驗收保固, 保故到期日, 保固剩餘, 剩餘款;
    [SerializeField] GameObject 語言選擇面板;
    [SerializeField] TextMeshProUGUI 選擇語言;
    [SerializeField] TextMeshProUGUI 中, 英, 印, 簡;
    [SerializeField] Button 中按鈕, 英按鈕, 印按鈕, 簡按鈕;
    [SerializeField] GameObject 畫面1, 畫面2;
    public Sprite 紅燈, 黃燈, 綠燈;
    [SerializeField] GameObject 彈出面板;
    [SerializeField] TextMeshProUGUI 彈出面板s;
    public CanvasScaler canvasScaler;
    /// <summary>
    /// Seconds without a key or mouse press before Update returns to scene 1; ignored while
    /// Main.Global.快速登入 is true.
    /// </summary>
    public float idleTime = 300f;
    /// <summary>
    /// Seconds between the 判斷更新 polls that Update issues; timer counts up to this value and is
    /// reset after each poll.
    /// </summary>
    private float interval = 60f;
    private float timeSinceLastInteraction = 0;
    private float timer = 0f;
    [SerializeField] GameObject 讀取面板;
    [SerializeField] TextMeshProUGUI 讀取;
    /// <summary>
    /// Dot suffix state for AnimateText, cycling through zero to three dots.
    /// </summary>
    private string loadingText = "";
    private int dotCount = 0;
    /// <summary>
    /// Language buttons ordered by 語言選擇按鈕 with the active language in the last slot.
    /// </summary>
    Button[] bts;
    [SerializeField] GameObject 網頁面板;
    /// <summary>
    /// Created by 網頁, shown or hidden by 說明顯示查詢 and the panel buttons, and reloaded by the setting_
    /// methods.
    /// </summary>
    UniWebView webView;
    public GameObject panel;
    /// <summary>
    /// Pixel scale and letterbox offsets computed in Start and used to map the help panel's
    /// reference-space rectangle onto the screen for the web view.
    /// </summary>
    private float scale;
    private float xbar;
    private float ybar;
    private RectTransform panelRectTransform;
    /// <summary>
    /// Index into json of the row clicked last; 備註修 writes the edited remark to this row, and it is
    /// 0 when nothing has been clicked since 上一頁.
    /// </summary>
    private int 數字;
    /// <summary>
    /// Call order matters: scale, xbar and ybar must be computed before 網頁 sizes the web view, and
    /// the loading panel is switched on before 甲方讀取, which switches it off when it finishes or
    /// fails to connect.
    /// </summary>
    void Start()
    {
        // 禁用自动旋转
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        //計算螢幕比例起始
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        float screenRatio = screenWidth / screenHeight;
        //初始化CanvasScaler
        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }
        //依螢幕比權選擇CanvasScaler縮放方式
        if (screenRatio > 1.6)
        {
            // Screens wider than 16:10 match height, so the 1000-unit height fills the screen and
            // the sides are padded; narrower screens match width and are padded top and bottom.
            canvasScaler.matchWidthOrHeight = 1f;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0f;
        }
        //計算比例
        if (canvasScaler.matchWidthOrHeight == 0f)
        {
            // Example: a 1600×1200 screen (ratio 1.33) matches width, giving scale 1 and ybar
            // (1200 − 1000) / 2 = 100 pixels of vertical padding.
            scale = screenWidth / 1600;
            xbar = 0;
            ybar = (screenHeight - 1000 * scale) / 2;
        }
        else
        {
            // Example: a 2400×1080 screen (ratio 2.22) matches height, giving scale 1.08 and xbar
            // (2400 − 1728) / 2 = 336 pixels of horizontal padding.
            scale = screenHeight / 1000;
            xbar = (screenWidth - 1600 * scale) / 2;
            ybar = 0;
        }
        panelRectTransform = panel.GetComponent<RectTransform>();
        //計算螢幕比例結束

        系統語言轉換();
        語言選擇按鈕();
        // Runs the update check once now; Update repeats it every interval seconds.
        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());
        //動畫面板開啟
        讀取面板.SetActive(true);
        //初始化
        畫面1.SetActive(true);
        畫面2.SetActive(false);
        // Fills the party grid; the loading panel switched on above stays until this finishes.
        StartCoroutine(甲方讀取());


        // Creates the help web view with the values computed above; whether it is shown is decided
        // later by 說明顯示查詢.
        網頁(panelRectTransform, scale, xbar, ybar);
    }
    /// <summary>
    /// Every half second appends one dot up to three, then drops them all, so the label cycles
    /// through base, base., base.., base... and back; the loop never ends on its own and stops only
    /// with the object.
    /// </summary>
    System.Collections.IEnumerator AnimateText()
    {
        // The base text is read once here, and every later update is built from this copy.
        string qqq = 讀取.text.ToString();
        while (true)
        {
            yield return new WaitForSeconds(0.5f); // 間隔時間，用來控制每個點的添加

            if (dotCount < 3) // 如果還沒加到三個點
            {
                loadingText += "."; // 增加一個點
                dotCount++;
            }
            else
            {
                loadingText = ""; // 重置加載文字
                dotCount = 0; // 重置點的計數
            }

            讀取.text = qqq + loadingText; // 更新顯示的文字
        }
    }
    /// <summary>
    /// Asks the server for the update flag and switches to build index 1 when the body is exactly
    /// 系統更新. Only a connection error stops it early; other failed results still reach the body
    /// comparison.
    /// </summary>
    IEnumerator 判斷更新()
    {
        //產生連結
        string comm = "更新";
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}", comm);
        UnityWebRequest request = UnityWebRequest.Get(url);
        //確認連線狀況
        yield return request.SendWebRequest();
        //網路連線錯誤檢查
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        //拆分字串    
        string jsonString = request.downloadHandler.text;
        Debug.Log(jsonString);
        if (jsonString == "系統更新")
        {
            change_Secen(1);
        }
    }
    void Update()
    {
        // Both the poll timer and the idle check advance every frame.
        timer += Time.deltaTime;
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0f;
        }
        if (Main.Global.快速登入 == false)
        {
            // Input.anyKeyDown covers keyboard keys and mouse buttons; any press resets the idle
            // clock, otherwise frame time accumulates until idleTime is passed.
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
    //甲方讀取
    IEnumerator 甲方讀取()
    {
        //產生連結
        string comm = "甲方";
        //判斷使用何種資料庫
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);
        // The request carries the party-list command and the server selector from
        // Main.Global.預設伺服器路徑.
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        //確認連線狀況
        yield return request1.SendWebRequest();
        //網路連線錯誤檢查
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        //拆分字串    
        string jsonString = request1.downloadHandler.text;
        // The response is treated as a JSON array of names; each element becomes one button.
        JSONNode data = JSON.Parse(jsonString);
        float buttonceneterlengthx = 0;
        for (int i = 0; i < data.Count; i++)
        {
            // Define the position of each button
            float x = i % 4 * 350;
            // Buttons go four per row, 350 units apart across and 150 down per row: index 5 lands
            // at x = 100 + 350 = 450, y = −150.
            float y = (i / 4) * -150;

            // Create a new button
            GameObject button = Instantiate(buttonPrefab);
            button.GetComponent<RectTransform>().anchoredPosition = new Vector2(100 + x, y);
            button.transform.SetParent(buttonParent, false);
            Button btt = button.GetComponentInChildren<Button>();
            // idname is a local of this iteration, so each listener captures its own name; Trim
            // removes the quotes that ToString puts around a JSON string.
            string idname = data[i].ToString().Trim('"');
            button.GetComponentInChildren<TextMeshProUGUI>().text = idname;
            // Stores the name in 甲方 for later reloads, swaps to 畫面2 and loads that party's
            // contracts with whichever filter toggle is on.
            btt.onClick.AddListener(() =>
            {
                //儲存名稱
                甲方 = idname;
                //畫面開啟
                畫面1.SetActive(false);
                畫面2.SetActive(true);
                //讀取內容
                StartCoroutine(合約結案清單(idname));
            });
            // Holds the last button's y minus one row height; negated after the loop it becomes
            // the content height. Example: 9 names put the last at y = −300, giving a height of
            // 450. With no names the height becomes 0.
            buttonceneterlengthx = y - 150;
        }
        //動畫面板關閉
        讀取面板.SetActive(false);
        // Only the scroll content's height changes; its current width is kept.
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, -buttonceneterlengthx);
    }
    //合約結案清單讀取
    IEnumerator 合約結案清單(string pa)
    {
        //動畫面板開啟
        讀取面板.SetActive(true);
        //判斷抓哪種資料
        string comm = "";
        // Exactly one toggle must be on to pick a list variant; if none or more than one is on,
        // comm stays empty and is sent that way.
        if (t1.isOn == true && t2.isOn == false && t3.isOn == false)
        {
            comm = "合約結案清單1";
        }
        if (t1.isOn == false && t2.isOn == true && t3.isOn == false)
        {
            comm = "合約結案清單2";
        }
        if (t1.isOn == false && t2.isOn == false && t3.isOn == true)
        {
            comm = "合約結案清單3";
        }
        //讀取內容
        string se = Main.Global.預設伺服器路徑;
        // Sends the filter command, the server selector and the party name as PA.
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, pa);

        UnityWebRequest request1 = UnityWebRequest.Get(url);


        //確認連線狀況
        yield return request1.SendWebRequest();
        //網路連線錯誤檢查
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        //拆分字串    
        string jsonString = request1.downloadHandler.text;

        // Kept in the json field rather than a local so row click handlers and 備註修 can still reach
        // the rows after this coroutine ends.
        json = JSON.Parse(jsonString);

        //計算總剩餘款、計算保固到期、保固剩下天數
        for (int i = 0; i < json.Count; i++)
        {
            //判斷不為空值
            if (json[i][28] == null || json[i][28].Value == "")
            {
                // Empty columns 28 and 30 are set to "0" so the sums below can parse them.
                json[i][28] = "0";
            }
            //判斷不為空值
            if (json[i][30] == null || json[i][30].Value == "")
            {
                json[i][30] = "0";
            }
            //計算總剩餘款
            double A = double.Parse(json[i][27], CultureInfo.InvariantCulture);
            double B = double.Parse(json[i][28], CultureInfo.InvariantCulture);
            double C = A + B;
            json[i][29] = C.ToString();
            //計算剩餘款
            double D = double.Parse(json[i][30], CultureInfo.InvariantCulture);
            double E = C - D;
            //避免剩餘款為負數
            if (E < 0)
            {
                json[i][24] = "0";
            }
            else
            {
                json[i][24] = E.ToString();
            }
            //計算驗收保固與保固剩餘
            if (json[i][20] == null || json[i][20].Value == "")
            {
                // With no acceptance date in column 20, that column gets a localized not-accepted
                // text and columns 21 and 22 are blanked; column 23 is handled by the check below.
                if (Main.Global.系統語言 == "繁體中文")
                {
                    json[i][20] = "未驗收";
                }
                else if (Main.Global.系統語言 == "簡體中文")
                {
                    json[i][20] = "未验收";
                }
                else if (Main.Global.系統語言 == "English")
                {
                    json[i][20] = "Not Yet Accepted";
                }
                else
                {
                    json[i][20] = "Belum Diterima";
                }

                json[i][21] = "";
                json[i][22] = "";
            }
            else
            {
                //算保固
                string 驗收保固 = json[i][20].ToString().Trim('"');
                //提取保固月份
                int 保固月份 = int.Parse(json[i][21]);

                //轉換為日期格式
                DateTime 驗收調整為日期 = DateTime.ParseExact(驗收保固, "yyyy/MM/dd", null);

                //計算保固到期日
                DateTime newDate = 驗收調整為日期.AddMonths(保固月份);
                // Column 20 must be a date written yyyy/MM/dd and column 21 a whole number of
                // months; if either fails to parse, the exception ends the coroutine. The due date
                // is acceptance plus those months, and column 23 gets its whole-day distance from
                // today, negative once it has passed. Example: a due date ten days ahead gives 10.
                TimeSpan timeRemaining = newDate - DateTime.Today;

                //計算保固剩餘日
                int daysRemaining = timeRemaining.Days;

                //顯示結果
                json[i][22] = newDate.ToString("yyyy/MM/dd");
                json[i][23] = daysRemaining.ToString();
            }
            // Column 31 is the sort key: the remaining days, 999998 for a passed warranty (shown
            // as 0), or 999999 when there is no day count. After the ascending sort the soonest to
            // expire come first, then passed ones, then rows without data.
            if (json[i][23] == null || json[i][23].Value == "")
            {
                if (Main.Global.系統語言 == "繁體中文")
                {
                    json[i][23] = "無資料";
                }
                else if (Main.Global.系統語言 == "簡體中文")
                {
                    json[i][23] = "无数据";
                }
                else if (Main.Global.系統語言 == "English")
                {
                    json[i][23] = "No data";
                }
                else
                {
                    json[i][23] = "Data tidak";
                }
                json[i][31] = "999999";
            }
            else
            {
                if (int.Parse(json[i][23]) < 0)
                {
                    json[i][23] = "0";
                    json[i][31] = "999998";
                }
                else
                {
                    json[i][31] = json[i][23];
                }
            }
            //篩選不為空值
            for (int j = 5; j < 15; j++)
            {
                // Columns 5 to 14 feed the five status lights; blanks become 0.0000 so they parse
                // as zero.
                if (json[i][j] == null || json[i][j].Value == "")
                {
                    json[i][j] = "0.0000";
                }
            }
            //篩選不為空值
            if (json[i][25] == null)
            {
                // A missing remark becomes empty text, so the row handler and the editor get a
                // string.
                json[i][25] = "";
            }
        }
        // Reorders the rows in place by column 31; the loop above gives every row a numeric value
        // there.
        升冪(json, 31);
        Debug.Log(json);
        // Running y offset for rows: the first sits 3 units down and each next one 75 below, and
        // the final value becomes the content height. Example: 10 rows give 3 + 750 = 753.
        double buttonceneterlengthx = 3;
        //生成按鈕
        for (int i = 0; i < json.Count; i++)
        {
            //開始生產button
            // Create a new button
            GameObject button = Instantiate(buttonPrefab1);
            button.GetComponent<RectTransform>().anchoredPosition = new Vector2(2f, (float)-buttonceneterlengthx);
            button.transform.SetParent(buttonParent1, false);
            TextMeshProUGUI[] texts = button.GetComponentsInChildren<TextMeshProUGUI>();
            RawImage[] rawImages = button.GetComponentsInChildren<RawImage>();
            Button button1 = button.GetComponentInChildren<Button>();
            // index copies i so each listener keeps its own row; the listener reads the json field
            // at click time.
            int index = i;
            // Clicking a row puts its contract number, column 26 as customer name and its remark
            // into the edit fields, and records the row in 數字 for 備註修.
            button1.onClick.AddListener(() =>
            {
                合約編號s.text = json[index][0];

                客戶名稱s.text = json[index][26];

                數字 = index;

                //備註
                if (json[index][25] == null)
                {
                    備註s.text = "";
                }
                else
                {
                    備註s.text = json[index][25];
                }
            });
            // 合約編號
            texts[0].text = json[i][0];
            // 客戶名稱

            if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
            {
                // Both Chinese languages show column 1 and shrink the font past 20 characters;
                // other languages show column 2 with a 60-character threshold.
                string kkk = json[i][1].ToString().Trim('"');
                texts[1].text = kkk;
                if (kkk.Length > 20)
                {
                    texts[1].fontSize = 14f;
                }
            }
            else
            {

                string kkk = json[i][2].ToString().Trim('"');
                texts[1].text = kkk;
                if (kkk.Length > 60)
                {
                    texts[1].fontSize = 14f;
                }
            }
            // 合約金額
            double abc = double.Parse(json[i][3]);
            // Column 3 is shown with group separators and no decimals, e.g. 1234567 as 1,234,567
            // in a culture that groups with commas.
            texts[2].text = abc.ToString("N0");
            // 工期天數
            texts[3].text = json[i][4];
            // 驗收狀態
            texts[9].text = json[i][20];
            // 驗收完成日
            texts[10].text = json[i][21];
            // 到期日
            texts[11].text = json[i][22];
            // 保固剩餘
            texts[12].text = json[i][23];
            // 剩餘款
            double nu = double.Parse(json[i][24]);
            // The remaining amount is written only when Main.Global.系統分區控制 is on, the same
            // condition under which 系統語言轉換 sets its header.
            if (Main.Global.系統分區控制)
            {
                texts[13].text = nu.ToString("N0");
            }



            //燈號1
            string fff = json[i][1].ToString().Trim('"');
            // Each light compares a pair of columns (5/10, 6/11, 7/12, 8/13, 9/14). Both nonzero
            // gives yellow, first nonzero and second zero gives green, and both zero gives red. A
            // zero first with a nonzero second, or an empty name in column 1, leaves the image as
            // the prefab set it. Example: 5000 and 0 gives green.
            double 訂金 = double.Parse(json[i][5]);
            double 訂金s = double.Parse(json[i][10]);
            if (訂金 != 0 && 訂金s != 0 && fff != "")
            {
                rawImages[0].texture = 黃燈.texture;
            }
            else
            {
                if (訂金 != 0 && 訂金s == 0 && fff != "")
                {
                    rawImages[0].texture = 綠燈.texture;
                }
                else
                {
                    if (訂金 == 0 && 訂金s == 0 && fff != "")
                    {
                        rawImages[0].texture = 紅燈.texture;
                    }
                }

            }
            //燈號2
            double 到料 = double.Parse(json[i][6]);
            double 到料s = double.Parse(json[i][11]);
            if (到料 != 0 && 到料s != 0 && fff != "")
            {
                rawImages[1].texture = 黃燈.texture;
            }
            else
            {
                if (到料 != 0 && 到料s == 0 && fff != "")
                {
                    rawImages[1].texture = 綠燈.texture;
                }
                else
                {
                    if (到料 == 0 && 到料s == 0 && fff != "")
                    {
                        rawImages[1].texture = 紅燈.texture;
                    }
                }

            }
            //燈號3
            double 施工 = double.Parse(json[i][7]);
            double 施工s = double.Parse(json[i][12]);
            if (施工 != 0 && 施工s != 0 && fff != "")
            {
                rawImages[2].texture = 黃燈.texture;
            }
            else
            {
                if (施工 != 0 && 施工s == 0 && fff != "")
                {
                    rawImages[2].texture = 綠燈.texture;
                }
                else
                {
                    if (施工 == 0 && 施工s == 0 && fff != "")
                    {
                        rawImages[2].texture = 紅燈.texture;
                    }
                }

            }
            //燈號4
            double 驗收 = double.Parse(json[i][8]);
            double 驗收s = double.Parse(json[i][13]);
            if (驗收 != 0 && 驗收s != 0 && fff != "")
            {
                rawImages[3].texture = 黃燈.texture;
            }
            else
            {
                if (驗收 != 0 && 驗收s == 0 && fff != "")
                {
                    rawImages[3].texture = 綠燈.texture;
                }
                else
                {
                    if (驗收 == 0 && 驗收s == 0 && fff != "")
                    {
                        rawImages[3].texture = 紅燈.texture;
                    }
                }

            }
            //燈號5
            double 保固 = double.Parse(json[i][9]);
            double 保固s = double.Parse(json[i][14]);
            if (保固 != 0 && 保固s != 0 && fff != "")
            {
                rawImages[4].texture = 黃燈.texture;
            }
            else
            {
                if (保固 != 0 && 保固s == 0 && fff != "")
                {
                    rawImages[4].texture = 綠燈.texture;
                }
                else
                {
                    if (保固 == 0 && 保固s == 0 && fff != "")
                    {
                        rawImages[4].texture = 紅燈.texture;
                    }
                }

            }
            //長度
            buttonceneterlengthx = buttonceneterlengthx + 75f;
            // Recorded so DeletetextCopy1 can remove the row before the next reload.
            copy1.Add(button);
        }
        // Content height now covers every row, so the scroll view reaches the last one.
        buttonceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter1.GetComponent<RectTransform>().sizeDelta.x, (float)buttonceneterlengthx);
        //動畫面板關閉
        讀取面板.SetActive(false);
    }
    /// <summary>
    /// Updates the cached row first so the local copy matches, then sends the edit; the server
    /// identifies the contract by the number in 合約編號s, not by 數字.
    /// </summary>
    public void 備註修()
    {
        json[數字][25] = 備註s.text;
        StartCoroutine(合約結案修改());
    }
    IEnumerator 合約結案修改()
    {
        //備註修改
        string comm = "合約結案修改";
        string se = Main.Global.預設伺服器路徑;
        string PA1 = 合約編號s.text;
        // The remark is free text that can hold spaces, ampersands or line breaks, so it is
        // URL-escaped before going into the query string.
        string PA2 = UnityWebRequest.EscapeURL(備註s.text);

        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA2={3}", comm, se, PA1, PA2);

        UnityWebRequest request1 = UnityWebRequest.Get(url);
        //確認連線狀況
        yield return request1.SendWebRequest();
        //網路連線錯誤檢查
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        // A connection error returns before any reload; any other unsuccessful result skips the
        // message but still reaches the reload below.
        if (request1.result == UnityWebRequest.Result.Success)
        {
            string idclick = PA1;
            彈出面板.SetActive(true);
            if (Main.Global.系統語言 == "繁體中文")
            {
                彈出面板s.text = idclick + "\n備註修改成功!!";
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                彈出面板s.text = idclick + "\n备注修改成功!!";
            }
            else if (Main.Global.系統語言 == "English")
            {
                彈出面板s.text = idclick + "\nRemarks modified successfully!!";
            }
            else
            {
                彈出面板s.text = idclick + "\nCatatan berhasil diubah!!";
            }
        }

        //連線資料庫刷新
        //textCopy移除
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
        // Rebuilds the list for the stored 甲方 so the saved remark is read back from the server.
        StartCoroutine(合約結案清單(甲方));
    }
    /// <summary>
    /// Keeps one toggle on: if all three are off, t1 is turned back on without reloading; if t1 is
    /// on together with another, the others are cleared and the list reloads for the current 甲方.
    /// </summary>
    public void t1_click()
    {
        if (t1.isOn == false && t2.isOn == false && t3.isOn == false)
        {
            t1.isOn = true;
            t2.isOn = false;
            t3.isOn = false;
        }
        else
        {
            if ((t1.isOn == true && t2.isOn == true) || (t1.isOn == true && t3.isOn == true))
            {
                t1.isOn = true;
                t2.isOn = false;
                t3.isOn = false;
                //textCopy移除

                if (copy1 != null)
                {
                    DeletetextCopy1();
                }
                StartCoroutine(合約結案清單(甲方));
            }
        }
    }
    /// <summary>
    /// Same rule with t2 as the one kept on: all off restores t2, and t2 on with another clears the
    /// rest and reloads.
    /// </summary>
    public void t2_click()
    {
        if (t1.isOn == false && t2.isOn == false && t3.isOn == false)
        {
            t1.isOn = false;
            t2.isOn = true;
            t3.isOn = false;
        }
        else
        {
            if ((t1.isOn == true && t2.isOn == true) || (t2.isOn == true && t3.isOn == true))
            {
                t1.isOn = false;
                t2.isOn = true;
                t3.isOn = false;
                //textCopy移除

                if (copy1 != null)
                {
                    DeletetextCopy1();
                }
                StartCoroutine(合約結案清單(甲方));
            }
        }
    }
    /// <summary>
    /// Same rule with t3 as the one kept on: all off restores t3, and t3 on with another clears the
    /// rest and reloads.
    /// </summary>
    public void t3_click()
    {
        if (t1.isOn == false && t2.isOn == false && t3.isOn == false)
        {
            t1.isOn = false;
            t2.isOn = false;
            t3.isOn = true;
        }
        else
        {
            if ((t1.isOn == true && t3.isOn == true) || (t2.isOn == true && t3.isOn == true))
            {
                t1.isOn = false;
                t2.isOn = false;
                t3.isOn = true;
                //textCopy移除

                if (copy1 != null)
                {
                    DeletetextCopy1();
                }
                StartCoroutine(合約結案清單(甲方));
            }
        }
    }
    /// <summary>
    /// Destroy takes effect at the end of the frame; clearing the list drops the references right
    /// away so the next load starts from an empty list.
    /// </summary>
    public void DeletetextCopy1()
    {
        foreach (GameObject element in copy1)
        {
            Destroy(element);
        }
        copy1.Clear();
    }
    /// <summary>
    /// Returns to the party grid: clears the selection and edit fields, resets 數字 to 0 and destroys
    /// the contract rows, while the party buttons on 畫面1 stay.
    /// </summary>
    public void 上一頁()
    {
        甲方 = "";
        合約編號s.text = "";
        客戶名稱s.text = "";
        備註s.text = "";
        數字 = 0;
        畫面1.SetActive(true);
        畫面2.SetActive(false);
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
    }
    /// <summary>
    /// Each call adds a new GameObject holding a UniWebView. The frame maps the panel's anchored
    /// position and size from the 1600×1000 reference space to pixels as x × scale + xbar and −y ×
    /// scale + ybar. Example: with scale 1.08 and xbar 336, a panel at (100, −50) sized 800×600
    /// gets a frame at (444, 54) sized 864×648.
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        // 創建一個GameObject來擁有UniWebView
        GameObject uniWebViewObject = new GameObject("UniWebView");
        webView = uniWebViewObject.AddComponent<UniWebView>();

        // 設置WebView的位置和大小
        webView.Frame = new Rect(panelRectTransform.anchoredPosition.x * scale + xbar, -panelRectTransform.anchoredPosition.y * scale + ybar, panelRectTransform.sizeDelta.x * scale, panelRectTransform.sizeDelta.y * scale);

        // 加載URL
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            // Both Chinese languages load one help page and every other language loads the other;
            // the setting_ methods follow the same split.
            webView.Load("https://help.example/2023/07/14/app-31/");
        }
        else
        {
            webView.Load("https://help.example/2023/07/14/app-32/");
        }

        // The page loads without being shown; 說明顯示查詢 decides whether to show it now.
        StartCoroutine(說明顯示查詢());
    }
    /// <summary>
    /// Looks up how often this user has opened the help for APP-31-32 in the current year and
    /// month, with the month padded to two digits (7 becomes 07). With a record, data[2] is the
    /// open count and data[3] the shown count: below three opens the page is shown and both counts
    /// rise by one, otherwise only the open count rises. Without a record the page is shown, both
    /// counts start at 1 and a new record is added.
    /// </summary>
    IEnumerator 說明顯示查詢()
    {
        //產生連結
        string comm = "說明顯示查詢";
        //判斷使用何種資料庫
        string se = Main.Global.預設伺服器路徑;
        string P1 = Main.Global.人員;//修正人員
        string P2 = "APP-31-32";//功能
        DateTime now = DateTime.Now;
        int year1 = now.Year;
        string qq1 = year1.ToString();//年
        int month1 = now.Month;
        string qq2 = "";
        if (month1 < 10)
        {
            qq2 = "0" + month1.ToString();
        }
        else
        {
            qq2 = month1.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}", comm, se, P1, P2, qq1, qq2);
        UnityWebRequest request = UnityWebRequest.Get(url);
        //確認連線狀況
        yield return request.SendWebRequest();
        //網路連線錯誤檢查
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        //拆分字串    
        string jsonString = request.downloadHandler.text;
        JSONNode data = JSON.Parse(jsonString);
        //檢查顯示網頁
        int PB3;
        int PB4;
        bool PB7 = false;
        if (data.Count > 0)
        {
            // Counts may arrive as decimal text, so they are parsed as floats and rounded to whole
            // numbers.
            PB3 = Mathf.RoundToInt(float.Parse(data[2].ToString().Trim('"')));
            PB4 = Mathf.RoundToInt(float.Parse(data[3].ToString().Trim('"')));

            if (PB3 < 3)
            {
                網頁面板.SetActive(true);
                webView.Show();
                PB3 = PB3 + 1;
                PB4 = PB4 + 1;
            }
            else
            {
                PB3 = PB3 + 1;
            }
        }
        else
        {
            網頁面板.SetActive(true);
            webView.Show();
            PB3 = 1;
            PB4 = 1;
            PB7 = true;
        }
        //判斷使用新增修改
        if (PB7)
        {
            // Waits for the write, so this coroutine ends only after the request has completed.
            yield return StartCoroutine(說明顯示新增(PB3, PB4));
        }
        else
        {
            yield return StartCoroutine(說明顯示修改(PB3, PB4));
        }
    }
    /// <summary>
    /// Creates the counter record with both counts and the current year and month; the response is
    /// not read.
    /// </summary>
    IEnumerator 說明顯示新增(int a1, int a2)
    {
        //產生連結
        string comm = "說明顯示新增";
        string se = Main.Global.預設伺服器路徑;
        string P1 = Main.Global.人員;
        string P2 = "APP-31-32";
        string P3 = a1.ToString();
        string P4 = a2.ToString();
        DateTime now = DateTime.Now;
        int year1 = now.Year;
        string qq1 = year1.ToString();//年
        int month1 = now.Month;
        string qq2 = "";
        if (month1 < 10)
        {
            qq2 = "0" + month1.ToString();
        }
        else
        {
            qq2 = month1.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, P1, P2, P3, P4, qq1, qq2);
        UnityWebRequest request = UnityWebRequest.Get(url);
        //確認連線狀況
        yield return request.SendWebRequest();
    }
    /// <summary>
    /// Same request shape as 說明顯示新增 but with the modify command, so an existing record is updated;
    /// the response is not read.
    /// </summary>
    IEnumerator 說明顯示修改(int a1, int a2)
    {
        //產生連結
        string comm = "說明顯示修改";
        string se = Main.Global.預設伺服器路徑;
        string P1 = Main.Global.人員;//修正人員
        string P2 = "APP-31-32";//功能
        string P3 = a1.ToString();//已開啟次數
        string P4 = a2.ToString();//顯示次數
        DateTime now = DateTime.Now;
        int year1 = now.Year;
        string qq1 = year1.ToString();//年
        int month1 = now.Month;
        string qq2 = "";
        if (month1 < 10)
        {
            qq2 = "0" + month1.ToString();
        }
        else
        {
            qq2 = month1.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, P1, P2, P3, P4, qq1, qq2);
        UnityWebRequest request = UnityWebRequest.Get(url);
        //確認連線狀況
        yield return request.SendWebRequest();
    }
    public void 彈出面板關閉()
    {
        彈出面板s.text = "";
        彈出面板.SetActive(false);
    }
    /// <summary>
    /// The web view has its own Hide, separate from deactivating the panel, so both are needed to
    /// clear the help from the screen.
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
    //繁體
    public void setting_中()
    {
        // Each setting_ method stores the language in Main.Global, then relabels the screen,
        // reorders the language buttons, closes the chooser and reloads the matching help page.
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/07/14/app-31/");
    }
    //簡體
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/07/14/app-31/");
    }
    //英文
    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/07/14/app-32/");
    }
    //印尼語
    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/07/14/app-32/");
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
        // Leaves for build index 3.
        change_Secen(3);
    }
    public void 跳轉()
    {
        // Clears Main.Global.連動客戶 before opening build index 22.
        Main.Global.連動客戶 = "";
        change_Secen(22);
    }
    /// <summary>
    /// Takes a build index; loading it replaces this scene, which ends this object's coroutines and
    /// polling.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }
    //升降冪
    private void 降冪(JSONNode json3, int a)
    {
        // Sorts rows by column a in descending numeric order by copying every cell as text,
        // sorting the copies and writing them back in place; each row's column a must parse as a
        // double, and the written cells become strings.
        List<List<string>> list = new List<List<string>>();
        for (int i = 0; i < json3.Count; i++)
        {
            List<string> row = new List<string>();
            for (int j = 0; j < json3[i].Count; j++)
            {
                row.Add(json3[i][j].ToString().Trim('"'));
            }
            list.Add(row);
        }
        // 指定按照哪個欄位來降冪排序
        list = list.OrderByDescending(row => double.Parse(row[a])).ToList();
        // 將排序後的列表轉換回JSONNode格式
        for (int i = 0; i < json3.Count; i++)
        {
            for (int j = 0; j < json3[i].Count; j++)
            {
                json3[i][j] = list[i][j];
            }
        }
    }
    /// <summary>
    /// Ascending counterpart of 降冪 with the same copy, sort and write-back. OrderBy is stable, so
    /// rows with equal keys keep their server order. Example: keys 30, 999999, 5, 999998 end as 5,
    /// 30, 999998, 999999.
    /// </summary>
    private void 升冪(JSONNode json, int a)
    {
        List<List<string>> list = new List<List<string>>();
        for (int i = 0; i < json.Count; i++)
        {
            List<string> row = new List<string>();
            for (int j = 0; j < json[i].Count; j++)
            {
                // Trim removes the quotes that ToString puts around JSON strings, so the keys
                // parse as numbers.
                row.Add(json[i][j].ToString().Trim('"'));
            }
            list.Add(row);
        }
        // 指定按照哪個欄位來升冪排序
        list = list.OrderBy(row => double.Parse(row[a])).ToList();
        // 將排序後的列表轉換回JSONNode格式
        for (int i = 0; i < json.Count; i++)
        {
            for (int j = 0; j < json[i].Count; j++)
            {
                json[i][j] = list[i][j];
            }
        }
    }
    /// <summary>
    /// Orders the four language buttons so the active language is last, and any language other than
    /// the three named ones takes the Indonesian order. The first three are placed 300 units apart
    /// from x = 0 and the last is parked far off at (1200, 1200). Example: English gives 中 at 0, 簡
    /// at 300, 印 at 600.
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
            RectTransform buttonrect = bts[i].GetComponent<RectTransform>();
            if (i == 3)
            {
                // 目前語言按鈕放遠處
                buttonrect.anchoredPosition = new Vector2(1200, 1200);
            }
            else
            {
                buttonrect.anchoredPosition = new Vector2(300 * i, 0);
            }
        }
    }
    //語言轉換
    private void 系統語言轉換()
    {
        // Labels come from Main.Global.系統語言字典 with keys made of H14, a two-digit item number and a
        // language suffix (CH, CS, EN, or ID for any other language); for example, the 中 button in
        // English reads key H1400EN.
        string sss = "H14";
        //[語言選擇按鈕]
        if (Main.Global.系統語言 == "繁體中文")
        {
            中.text = Main.Global.系統語言字典[sss + "00CH"];
            英.text = Main.Global.系統語言字典[sss + "01CH"];
            印.text = Main.Global.系統語言字典[sss + "02CH"];
            簡.text = Main.Global.系統語言字典[sss + "04CH"];
            選擇語言.text = Main.Global.系統語言字典[sss + "03CH"];
            //[預設]
            全部資料.text = Main.Global.系統語言字典[sss + "08CH"];
            請款已結束.text = Main.Global.系統語言字典[sss + "10CH"];
            請款未結束.text = Main.Global.系統語言字典[sss + "09CH"];
            選擇甲方.text = Main.Global.系統語言字典[sss + "25CH"];
            合約編號.text = Main.Global.系統語言字典[sss + "05CH"];
            客戶名稱.text = Main.Global.系統語言字典[sss + "06CH"];
            備註.text = Main.Global.系統語言字典[sss + "07CH"];
            合約號.text = Main.Global.系統語言字典[sss + "11CH"];
            工程名稱.text = Main.Global.系統語言字典[sss + "12CH"];
            工期.text = Main.Global.系統語言字典[sss + "13CH"];
            立約日期.text = Main.Global.系統語言字典[sss + "14CH"];
            訂金.text = Main.Global.系統語言字典[sss + "15CH"];
            到料.text = Main.Global.系統語言字典[sss + "16CH"];
            施工.text = Main.Global.系統語言字典[sss + "17CH"];
            驗收.text = Main.Global.系統語言字典[sss + "18CH"];
            保固.text = Main.Global.系統語言字典[sss + "19CH"];
            驗收完成日期.text = Main.Global.系統語言字典[sss + "20CH"];
            驗收保固.text = Main.Global.系統語言字典[sss + "21CH"];
            保故到期日.text = Main.Global.系統語言字典[sss + "22CH"];
            保固剩餘.text = Main.Global.系統語言字典[sss + "23CH"];
            // The remaining-amount header is relabelled only when that column is in use.
            if (Main.Global.系統分區控制)
            {
                剩餘款.text = Main.Global.系統語言字典[sss + "24CH"];
            }
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            中.text = Main.Global.系統語言字典[sss + "00CS"];
            英.text = Main.Global.系統語言字典[sss + "01CS"];
            印.text = Main.Global.系統語言字典[sss + "02CS"];
            簡.text = Main.Global.系統語言字典[sss + "04CS"];
            選擇語言.text = Main.Global.系統語言字典[sss + "03CS"];
            //[預設]
            全部資料.text = Main.Global.系統語言字典[sss + "08CS"];
            請款已結束.text = Main.Global.系統語言字典[sss + "10CS"];
            請款未結束.text = Main.Global.系統語言字典[sss + "09CS"];
            選擇甲方.text = Main.Global.系統語言字典[sss + "25CS"];
            合約編號.text = Main.Global.系統語言字典[sss + "05CS"];
            客戶名稱.text = Main.Global.系統語言字典[sss + "06CS"];
            備註.text = Main.Global.系統語言字典[sss + "07CS"];
            合約號.text = Main.Global.系統語言字典[sss + "11CS"];
            工程名稱.text = Main.Global.系統語言字典[sss + "12CS"];
            工期.text = Main.Global.系統語言字典[sss + "13CS"];
            立約日期.text = Main.Global.系統語言字典[sss + "14CS"];
            訂金.text = Main.Global.系統語言字典[sss + "15CS"];
            到料.text = Main.Global.系統語言字典[sss + "16CS"];
            施工.text = Main.Global.系統語言字典[sss + "17CS"];
            驗收.text = Main.Global.系統語言字典[sss + "18CS"];
            保固.text = Main.Global.系統語言字典[sss + "19CS"];
            驗收完成日期.text = Main.Global.系統語言字典[sss + "20CS"];
            驗收保固.text = Main.Global.系統語言字典[sss + "21CS"];
            保故到期日.text = Main.Global.系統語言字典[sss + "22CS"];
            保固剩餘.text = Main.Global.系統語言字典[sss + "23CS"];
            if (Main.Global.系統分區控制)
            {
                剩餘款.text = Main.Global.系統語言字典[sss + "24CS"];
            }
        }
        else if (Main.Global.系統語言 == "English")
        {
            中.text = Main.Global.系統語言字典[sss + "00EN"];
            英.text = Main.Global.系統語言字典[sss + "01EN"];
            印.text = Main.Global.系統語言字典[sss + "02EN"];
            簡.text = Main.Global.系統語言字典[sss + "04EN"];
            選擇語言.text = Main.Global.系統語言字典[sss + "03EN"];
            //[預設]
            全部資料.text = Main.Global.系統語言字典[sss + "08EN"];
            請款已結束.text = Main.Global.系統語言字典[sss + "10EN"];
            請款未結束.text = Main.Global.系統語言字典[sss + "09EN"];
            選擇甲方.text = Main.Global.系統語言字典[sss + "25EN"];
            合約編號.text = Main.Global.系統語言字典[sss + "05EN"];
            客戶名稱.text = Main.Global.系統語言字典[sss + "06EN"];
            備註.text = Main.Global.系統語言字典[sss + "07EN"];
            合約號.text = Main.Global.系統語言字典[sss + "11EN"];
            工程名稱.text = Main.Global.系統語言字典[sss + "12EN"];
            工期.text = Main.Global.系統語言字典[sss + "13EN"];
            立約日期.text = Main.Global.系統語言字典[sss + "14EN"];
            訂金.text = Main.Global.系統語言字典[sss + "15EN"];
            到料.text = Main.Global.系統語言字典[sss + "16EN"];
            施工.text = Main.Global.系統語言字典[sss + "17EN"];
            驗收.text = Main.Global.系統語言字典[sss + "18EN"];
            保固.text = Main.Global.系統語言字典[sss + "19EN"];
            驗收完成日期.text = Main.Global.系統語言字典[sss + "20EN"];
            驗收保固.text = Main.Global.系統語言字典[sss + "21EN"];
            保故到期日.text = Main.Global.系統語言字典[sss + "22EN"];
            保固剩餘.text = Main.Global.系統語言字典[sss + "23EN"];
            if (Main.Global.系統分區控制)
            {
                剩餘款.text = Main.Global.系統語言字典[sss + "24EN"];
            }
        }
        else
        {
            中.text = Main.Global.系統語言字典[sss + "00ID"];
            英.text = Main.Global.系統語言字典[sss + "01ID"];
            印.text = Main.Global.系統語言字典[sss + "02ID"];
            簡.text = Main.Global.系統語言字典[sss + "04ID"];
            選擇語言.text = Main.Global.系統語言字典[sss + "03ID"];
            //[預設]
            全部資料.text = Main.Global.系統語言字典[sss + "08ID"];
            請款已結束.text = Main.Global.系統語言字典[sss + "10ID"];
            請款未結束.text = Main.Global.系統語言字典[sss + "09ID"];
            選擇甲方.text = Main.Global.系統語言字典[sss + "25ID"];
            合約編號.text = Main.Global.系統語言字典[sss + "05ID"];
            客戶名稱.text = Main.Global.系統語言字典[sss + "06ID"];
            備註.text = Main.Global.系統語言字典[sss + "07ID"];
            合約號.text = Main.Global.系統語言字典[sss + "11ID"];
            工程名稱.text = Main.Global.系統語言字典[sss + "12ID"];
            工期.text = Main.Global.系統語言字典[sss + "13ID"];
            立約日期.text = Main.Global.系統語言字典[sss + "14ID"];
            訂金.text = Main.Global.系統語言字典[sss + "15ID"];
            到料.text = Main.Global.系統語言字典[sss + "16ID"];
            施工.text = Main.Global.系統語言字典[sss + "17ID"];
            驗收.text = Main.Global.系統語言字典[sss + "18ID"];
            保固.text = Main.Global.系統語言字典[sss + "19ID"];
            驗收完成日期.text = Main.Global.系統語言字典[sss + "20ID"];
            驗收保固.text = Main.Global.系統語言字典[sss + "21ID"];
            保故到期日.text = Main.Global.系統語言字典[sss + "22ID"];
            保固剩餘.text = Main.Global.系統語言字典[sss + "23ID"];
            if (Main.Global.系統分區控制)
            {
                剩餘款.text = Main.Global.系統語言字典[sss + "24ID"];
            }
        }
    }
    //系統語言決定
    private void 初始化系統語言()
    {
        // Loads the Tran text resource and splits it into lines; the loop starts at the second
        // line.
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            try
            {
                // The key joins the first three characters with the pairs at offsets 4–5 and 7–8,
                // skipping the single characters at 3 and 6, and the value is everything from
                // offset 10. Example: a line H14,00,CH,X gives key H1400CH and value X. Any line
                // whose slicing or insertion throws, such as one too short to slice, is skipped by
                // the empty catch.
                string dictionaryKey = Main.Global.系統語言資料[i].ToString().Substring(0, 3) + Main.Global.系統語言資料[i].ToString().Substring(4, 2) + Main.Global.系統語言資料[i].ToString().Substring(7, 2);
                Main.Global.系統語言字典.Add(dictionaryKey, Main.Global.系統語言資料[i].ToString().Substring(10));
            }
            catch { }
        }
    }
}
