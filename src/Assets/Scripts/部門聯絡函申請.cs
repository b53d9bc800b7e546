/*
 * Drives a Unity screen for filing department contact letters, plus vehicle, leave and outing
 * requests that are written as templated letters, and a filtered list of past letters. Every
 * server call is a GET built on Main.Global.阿帕契路徑 with a comm command. Start sizes the canvas,
 * localizes the captions, starts a chain of dropdown loads and shows a web guide. Each create flow
 * first reserves a serial on the server. The confirm dialog then saves the letter, adds outing or
 * leave records, sends notifications and, for low department numbers, offers approval. The string
 * field SK says which flow is active and steers those branches, and 回首 decides whether a finished
 * flow stays here or leaves for scene 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using TMPro;
using UnityEngine.Networking;
using System.Globalization;
using SimpleJSON;
using UnityEngine.SceneManagement;
 
/// <summary>
/// Six screens, 畫面一 to 畫面六, are switched with SetActive calls, and 上一頁 and exit_click act on
/// whichever one is active. 畫面一 is where every finished flow returns, 畫面二 is the letter form, 畫面三
/// the vehicle form, 畫面四 the leave form, 畫面五 the list and 畫面六 the outing form, as the entry methods
/// set them.
/// </summary>
public class 部門聯絡函申請 : MonoBehaviour
{
    /// <summary>
    /// Row objects created by the last list load. DeletetextCopy destroys every one and empties the
    /// list before 部門聯絡函清單 builds new rows, so reloading a filter never stacks old rows under new
    /// ones.
    /// </summary>
    private List<GameObject> copy = new List<GameObject>();
    /// <summary>
    /// Update adds frame time to timer and starts 判斷更新 whenever the total reaches this value, then
    /// resets it, so the check repeats about once a minute while the scene is open.
    /// </summary>
    private float interval = 60.0f; // Interval in seconds between each request
    /// <summary>
    /// Captions from here through 主題ss are written only by 系統語言轉換. Each gets its text from a
    /// dictionary key made of a fixed prefix, a two-digit index and a language suffix.
    /// </summary>
    [SerializeField] TextMeshProUGUI 一般s;
    [SerializeField] TextMeshProUGUI 派車s;
    [SerializeField] TextMeshProUGUI 請假s;
    [SerializeField] TextMeshProUGUI 查詢s;
    [SerializeField] TextMeshProUGUI 外出s;
    [SerializeField] TextMeshProUGUI 聯絡函單號;      //1
    [SerializeField] TextMeshProUGUI 申請部門;      
    [SerializeField] TextMeshProUGUI 申請人;      
    [SerializeField] TextMeshProUGUI 申請日期;      
    [SerializeField] TextMeshProUGUI 聯絡部門;      //5
    [SerializeField] TextMeshProUGUI 聯絡人;      
    [SerializeField] TextMeshProUGUI 主題標;      
    [SerializeField] TextMeshProUGUI 事項標;      
    [SerializeField] TextMeshProUGUI 建議標;      
    [SerializeField] TextMeshProUGUI 擬辦標;      //10
    [SerializeField] TextMeshProUGUI 派車標;      
    [SerializeField] TextMeshProUGUI 開始日期;      
    [SerializeField] TextMeshProUGUI 結束日期;      
    [SerializeField] TextMeshProUGUI 派車用途標;      
    [SerializeField] TextMeshProUGUI 車輛標;      //15
    [SerializeField] TextMeshProUGUI 地點s標;      
    [SerializeField] Text 司機標;      
    [SerializeField] TextMeshProUGUI 請假標;      
    [SerializeField] TextMeshProUGUI 開始日期1;      
    [SerializeField] TextMeshProUGUI 結束日期1;      //20
    [SerializeField] TextMeshProUGUI 請假內容標;      
    [SerializeField] TextMeshProUGUI 天數標;      
    [SerializeField] TextMeshProUGUI 代理人標;      
    [SerializeField] TextMeshProUGUI 外出標;      
    [SerializeField] TextMeshProUGUI 開始日期2;      //25
    [SerializeField] TextMeshProUGUI 結束日期2;      
    [SerializeField] TextMeshProUGUI 地點ss標;      
    [SerializeField] TextMeshProUGUI 外出內容標;      
    [SerializeField] Text 未審;      
    [SerializeField] Text 已審;      //30
    [SerializeField] Text 部作;      
    [SerializeField] Text 高作;      
    [SerializeField] TextMeshProUGUI 聯絡函單號ss;  
    [SerializeField] TextMeshProUGUI 申請部門ss;      
    [SerializeField] TextMeshProUGUI 申請人ss;  //35
    [SerializeField] TextMeshProUGUI 申請日期ss;      
    [SerializeField] TextMeshProUGUI 聯絡部門ss;      
    [SerializeField] TextMeshProUGUI 聯絡人ss;      
    [SerializeField] TextMeshProUGUI 主題ss;      
    /// <summary>
    /// Hidden when a list row opens a letter for reading and shown again when 上一頁 leaves that view,
    /// so the form opened from the list appears without these objects.
    /// </summary>
    [SerializeField] GameObject 本文按鈕1;  //40
    [SerializeField] GameObject 本文按鈕2;  
    /// <summary>
    /// Filled from columns 4 and 5 of a list row when a letter is opened from 畫面五. Nothing else in
    /// this class writes them.
    /// </summary>
    [SerializeField] TextMeshProUGUI 聯絡部門s;      
    [SerializeField] TextMeshProUGUI 聯絡人s;      
    [SerializeField] GameObject 聯絡部門sg;      
    [SerializeField] GameObject 聯絡人sg;  //45
    /// <summary>
    /// Mode string set by the entry methods to 部門聯絡函申請, 派車申請, 請假申請, 外出申請 or 查看. Saving, approval,
    /// the choice of outing record and the back button compare against these exact literals, and
    /// the notification text appends the value. A value changed in one place must be changed
    /// everywhere.
    /// </summary>
    private string SK = "";
    /// <summary>
    /// Two values read by 讀取人事主管. Element 0 is compared with the first character of each department
    /// option, to preselect the department when a vehicle, leave or outing form opens. Element 1 is
    /// compared with whole staff option texts, to preselect the contact person when those forms
    /// finish. With no match, index 0 stays selected.
    /// </summary>
    private string[] 主管 = new string[2];

    public GameObject buttonPrefab;     // Reference to the button prefab
    public Transform buttonParent;      // Parent object for the buttons
    /// <summary>
    /// After a list load, its height is set to the total height of the rows, which is 3 plus 75 per
    /// row, so 4 rows give 303.
    /// </summary>
    public GameObject buttonceneter;

    /// <summary>
    /// Four list filters. ToggleClick keeps at most one of them on and turns the last one back on
    /// if it is switched off. 清單 builds a WHERE clause only when exactly one of them is on.
    /// </summary>
    [SerializeField] Toggle t1;
    [SerializeField] Toggle t2;
    [SerializeField] Toggle t3;
    [SerializeField] Toggle t4;

    public float idleTime = 300f; // Time in seconds of inactivity before executing the action
    /// <summary>
    /// Seconds since the last key or mouse press, counted only while Main.Global.快速登入 is false.
    /// Once it passes idleTime, Update loads scene 1.
    /// </summary>
    private float timeSinceLastInteraction;

    /// <summary>
    /// Message popup for the validation errors of the vehicle, outing and leave forms. 彈跳視窗關閉 hides
    /// it and clears its text.
    /// </summary>
    [SerializeField] GameObject 彈跳視窗;
    [SerializeField] TextMeshProUGUI 彈跳文字;

    /// <summary>
    /// Leave start and end, kept as separate year, month and day fields. 日期格式 and 請假完成 join them
    /// with slashes, and 請假資料寫入 sends them as slash dates. 人員外出明細新增 joins them without separators
    /// and appends fixed times.
    /// </summary>
    [SerializeField] TMP_InputField 假開年;
    [SerializeField] TMP_InputField 假開月;
    [SerializeField] TMP_InputField 假開日;
    [SerializeField] TMP_InputField 假結年;
    [SerializeField] TMP_InputField 假結月;
    [SerializeField] TMP_InputField 假結日;
    [SerializeField] TMP_InputField 請假內容;
    /// <summary>
    /// Holds either the day count or one of the two error messages written by 日期格式. 請假完成 detects an
    /// error only by comparing with those exact messages, so editing a message in one method means
    /// editing the comparison in the other.
    /// </summary>
    [SerializeField] TextMeshProUGUI 天數;
    /// <summary>
    /// Filled by 職務代理人下拉. The selected name goes into the leave body text and into 請假資料寫入.
    /// </summary>
    [SerializeField] TMP_Dropdown 代理人下拉;

    /// <summary>
    /// Vehicle start and end, one field per date or time part. 派車 fills both ends with the current
    /// time in two-digit fields, and 派車完成 parses each end as one timestamp. 車輛外出明細新增 joins the
    /// fields with no separators, so a four-digit year plus five two-digit parts gives fourteen
    /// characters.
    /// </summary>
    [SerializeField] TMP_InputField 車開年;
    [SerializeField] TMP_InputField 車開月;
    [SerializeField] TMP_InputField 車開日;
    [SerializeField] TMP_InputField 車開時;
    [SerializeField] TMP_InputField 車開分;
    [SerializeField] TMP_InputField 車開秒;
    [SerializeField] TMP_InputField 車結年;
    [SerializeField] TMP_InputField 車結月;
    [SerializeField] TMP_InputField 車結日;
    [SerializeField] TMP_InputField 車結時;
    [SerializeField] TMP_InputField 車結分;
    [SerializeField] TMP_InputField 車結秒;
    [SerializeField] TMP_InputField 派車用途;
    /// <summary>
    /// When this toggle is on, the vehicle body text built by 派車完成 ends with a remark asking for a
    /// company driver.
    /// </summary>
    [SerializeField] Toggle 司機;
    /// <summary>
    /// Each option is three columns of a vehicle row joined without separators. 車輛外出明細新增 sends only
    /// the first four characters of the selected option, and Substring throws if that option is
    /// shorter than four characters.
    /// </summary>
    [SerializeField] TMP_Dropdown 車輛下拉;
    [SerializeField] TMP_InputField 地點s;

    /// <summary>
    /// Outing start and end, handled like the vehicle fields. 外出 fills them with the current time,
    /// 外出完成 parses them, and 人員外出明細新增 joins them without separators.
    /// </summary>
    [SerializeField] TMP_InputField 出開年;
    [SerializeField] TMP_InputField 出開月;
    [SerializeField] TMP_InputField 出開日;
    [SerializeField] TMP_InputField 出開時;
    [SerializeField] TMP_InputField 出開分;
    [SerializeField] TMP_InputField 出開秒;
    [SerializeField] TMP_InputField 出結年;
    [SerializeField] TMP_InputField 出結月;
    [SerializeField] TMP_InputField 出結日;
    [SerializeField] TMP_InputField 出結時;
    [SerializeField] TMP_InputField 出結分;
    [SerializeField] TMP_InputField 出結秒;
    [SerializeField] TMP_InputField 外出內容;
    [SerializeField] TMP_InputField 地點ss;

    /// <summary>
    /// Approval prompt, shown after a save when Main.Global.部門編號 is 5 or less. Its yes and no
    /// buttons lead to 審核是 and 審核否.
    /// </summary>
    [SerializeField] GameObject 審核彈跳視窗;
    [SerializeField] TextMeshProUGUI 審核彈跳文字;
    [SerializeField] GameObject 審核彈跳按鈕;
    [SerializeField] GameObject 審核彈跳關閉按鈕;
    [SerializeField] GameObject 審核彈跳刪除按鈕;

    /// <summary>
    /// Confirmation popup shared by save and delete. The 存檔 flag, set just before it opens, decides
    /// what 本文是否按鈕 does when the confirm button is pressed.
    /// </summary>
    [SerializeField] GameObject 本文彈跳視窗;
    [SerializeField] TextMeshProUGUI 本文彈跳文字;
    [SerializeField] GameObject 本文彈跳按鈕;
    [SerializeField] GameObject 本文彈跳關閉按鈕;
    [SerializeField] GameObject 本文彈跳刪除按鈕;

    /// <summary>
    /// 聯絡函單號s carries the serial of the letter being edited, set by 流水號查詢 or by opening a list row.
    /// Save, delete, leave data, outing records and approvals all send it as PA, so it must hold a
    /// serial before any of them runs.
    /// </summary>
    [SerializeField] TextMeshProUGUI 聯絡函單號s;
    [SerializeField] TextMeshProUGUI 申請部門s;
    [SerializeField] TextMeshProUGUI 申請人s;
    [SerializeField] TextMeshProUGUI 申請日期s;
    [SerializeField] TMP_InputField 主題;
    [SerializeField] TMP_InputField 事項;
    [SerializeField] TMP_InputField 建議;
    [SerializeField] TMP_InputField 擬辦;

    [SerializeField] GameObject 畫面一;
    [SerializeField] GameObject 畫面二;
    [SerializeField] GameObject 畫面三;
    [SerializeField] GameObject 畫面四;
    [SerializeField] GameObject 畫面五;
    [SerializeField] GameObject 畫面六;
    /// <summary>
    /// The selected department text is sent to 人員清單 to load that department's staff. Both dropdowns
    /// supply the department and the contact person when a letter is saved.
    /// </summary>
    [SerializeField] TMP_Dropdown 部門下拉;
    [SerializeField] TMP_Dropdown 人員下拉;

    [SerializeField] GameObject 語言選擇面板;
    [SerializeField] TextMeshProUGUI 選擇語言;
    [SerializeField] TextMeshProUGUI 中;
    [SerializeField] TextMeshProUGUI 英;
    [SerializeField] TextMeshProUGUI 印;
    [SerializeField] TextMeshProUGUI 簡;
    [SerializeField] Button 中按鈕;
    [SerializeField] Button 英按鈕;
    [SerializeField] Button 印按鈕;
    [SerializeField] Button 簡按鈕;
    /// <summary>
    /// The four language buttons, ordered with the current language last. 語言選擇按鈕 rebuilds this
    /// array on every language change.
    /// </summary>
    private Button[] bts;

    public CanvasScaler canvasScaler;

    /// <summary>
    /// Seconds since the last update check. It is reset each time Update starts 判斷更新.
    /// </summary>
    private float timer;
    /// <summary>
    /// Loading overlay, shown before most server calls and hidden on their completion and failure
    /// paths.
    /// </summary>
    [SerializeField] GameObject 讀取面板;
    /// <summary>
    /// AnimateText reads this caption once at start, then keeps rewriting it with zero to three
    /// dots appended.
    /// </summary>
    [SerializeField] TextMeshProUGUI 讀取;

    [SerializeField] GameObject 網頁面板;
    /// <summary>
    /// Created in 網頁 and reused by the language setters and the show and hide handlers. All of them
    /// assume 網頁 has already run.
    /// </summary>
    private UniWebView webView;
    public GameObject panel;
    /// <summary>
    /// These map the 1600 by 1000 reference layout to screen pixels. scale is the canvas factor,
    /// and xbar and ybar are the margins on the axis that is not matched. They are used to place
    /// the web view over panel.
    /// </summary>
    private float scale;
    private float xbar;
    private float ybar;
    private RectTransform panelRectTransform;

    /// <summary>
    /// When true, the end of a save, delete or approval chain loads scene 3 instead of staying
    /// here. exit_click sets it and 上一頁 clears it.
    /// </summary>
    private bool 回首;
    /// <summary>
    /// Per-recipient channel switches, set in LINE_搜尋符合通知對象 from flags 6, 7 and 8 of the lookup
    /// result. L sends on the Line channel, and W and M send WhatsApp and Message to each non-empty
    /// ID.
    /// </summary>
    private bool L;
    private bool W;
    private bool M;

    /// <summary>
    /// Locks landscape, picks the canvas match mode from the aspect ratio and computes the web view
    /// mapping. It then localizes, starts the background loads and shows 畫面一.
    /// </summary>
    void Start()
    {
        // Portrait autorotation is turned off and landscape is forced before the screen size is
        // read for the aspect ratio.
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        float x = Screen.width, y = Screen.height, a = x / y;

        if (canvasScaler == null)
        {
            canvasScaler = this.GetComponent<CanvasScaler>();
        }
        // Screens wider than 1.6 (16:10) match height, and narrower ones match width. A 1920 by
        // 1080 screen has a ratio of 1.78, so it matches height.
        if (a > 1.6)
        {
            canvasScaler.matchWidthOrHeight = 1.0f;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0.0f;
        }

        // The matched axis sets the scale and the other axis gets an even margin. At 1920 by 1080:
        // scale 1080/1000 = 1.08, xbar (1920 − 1728)/2 = 96, ybar 0. At 2048 by 1536: ratio 1.33,
        // scale 1.28, xbar 0, ybar (1536 − 1280)/2 = 128.
        if (canvasScaler.matchWidthOrHeight == 0f)
        {
            scale = x / 1600f;
            xbar = 0f;
            ybar = (y - 1000f * scale) / 2f;
        }
        else
        {
            scale = y / 1000f;
            xbar = (x - 1600f * scale) / 2f;
            ybar = 0f;
        }
        panelRectTransform = panel.GetComponent<RectTransform>();

        // Captions are localized before the language buttons are laid out. Both steps read
        // Main.Global.系統語言.
        系統語言轉換();
        語言選擇按鈕();

        // These coroutines run side by side. 職務代理人下拉 starts a chain in which each step waits for
        // the next: vehicles, then the supervisor pair, then departments, then the staff of the
        // selected department. The department preselection in 派車, 請假 and 外出 therefore needs the
        // chain to have reached 部門清單.
        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());
        StartCoroutine(職務代理人下拉());
        網頁(panelRectTransform, scale, xbar, ybar);

        // Start always opens on 畫面一. 畫面六 is left in whatever state the scene saved it.
        畫面一.SetActive(true);
        畫面二.SetActive(false);
        畫面三.SetActive(false);
        畫面四.SetActive(false);
        畫面五.SetActive(false);
    }

    /// <summary>
    /// Each call creates a new GameObject carrying the web view and sizes it from panel's anchored
    /// position and size, times scale, plus the margins. The y value is negated, so a panel placed
    /// downward from its anchor gets a positive frame offset. It then loads the guide for the
    /// current language and checks whether to show it.
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        GameObject webViewObject = new GameObject("UniWebView");
        webView = webViewObject.AddComponent<UniWebView>();
        webView.Frame = new Rect(panelRectTransform.anchoredPosition.x * scale + xbar, -panelRectTransform.anchoredPosition.y * scale + ybar, panelRectTransform.sizeDelta.x * scale, panelRectTransform.sizeDelta.y * scale);
        // Both Chinese languages load the first guide page. English, Indonesian and any other
        // value load the second.
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            webView.Load("https://guide.example/2023/11/15/app-49/");
        }
        else
        {
            webView.Load("https://guide.example/2023/11/15/app-50/");
        }
        StartCoroutine(說明顯示查詢());
    }

    /// <summary>
    /// Asks the server for this user's view record for the page and the current year and month. If
    /// the count is under 3, the guide is shown and both counts go up. From 3 on, the guide stays
    /// hidden and only the first count grows. With no record, the guide is shown and a record
    /// starting at 1 and 1 is created. Example: a reply of 2 and 2 shows the guide and stores 3 and
    /// 3; the next reply of 3 gives no guide and stores 4 and 3.
    /// </summary>
    private IEnumerator 說明顯示查詢()
    {
        string comm = "說明顯示查詢";
        string se = Main.Global.預設伺服器路徑;
        string 人員 = Main.Global.人員;
        string 頁面 = "APP-49-50";
        DateTime currentDate = DateTime.Now;
        string 年 = currentDate.Year.ToString();
        string 月 = currentDate.Month.ToString("00");
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}", comm, se, 人員, 頁面, 年, 月);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        // Only a connection error stops here. Other failures fall through to parsing whatever text
        // came back.
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        var N = JSON.Parse(www.downloadHandler.text);
        int 次數;
        int 顯示次數;
        bool 新紀錄 = false;
        if (N.Count > 0)
        {
            // The values arrive as JSON nodes whose ToString keeps the quotes. The quotes are
            // trimmed before the text is parsed as a float and rounded to an int.
            次數 = Mathf.RoundToInt(float.Parse(N[2].ToString().Trim('"')));
            顯示次數 = Mathf.RoundToInt(float.Parse(N[3].ToString().Trim('"')));
            if (次數 < 3)
            {
                網頁面板.SetActive(true);
                webView.Show();
                次數++;
                顯示次數++;
            }
            else
            {
                次數++;
            }
        }
        else
        {
            網頁面板.SetActive(true);
            webView.Show();
            次數 = 1;
            顯示次數 = 1;
            新紀錄 = true;
        }

        // A new record is inserted and an existing one is updated. Either way the counts are sent
        // back and the reply is not checked.
        if (新紀錄)
        {
            yield return StartCoroutine(說明顯示新增(次數, 顯示次數));
        }
        else
        {
            yield return StartCoroutine(說明顯示修改(次數, 顯示次數));
        }
    }

    /// <summary>
    /// Sends the insert with the count, display count, page, user, year and month. The response is
    /// not read.
    /// </summary>
    private IEnumerator 說明顯示新增(int 次數, int 顯示次數)
    {
        string comm = "說明顯示新增";
        string se = Main.Global.預設伺服器路徑;
        string 人員 = Main.Global.人員;
        string 頁面 = "APP-49-50";
        DateTime currentDate = DateTime.Now;
        string 年 = currentDate.Year.ToString();
        string 月 = currentDate.Month.ToString("00");
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, 人員, 頁面, 次數.ToString(), 顯示次數.ToString(), 年, 月);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
    }

    /// <summary>
    /// Sends the same parameters as 說明顯示新增, under the update command.
    /// </summary>
    private IEnumerator 說明顯示修改(int 次數, int 顯示次數)
    {
        string comm = "說明顯示修改";
        string se = Main.Global.預設伺服器路徑;
        string 人員 = Main.Global.人員;
        string 頁面 = "APP-49-50";
        DateTime currentDate = DateTime.Now;
        string 年 = currentDate.Year.ToString();
        string 月 = currentDate.Month.ToString("00");
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, 人員, 頁面, 次數.ToString(), 顯示次數.ToString(), 年, 月);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
    }

    /// <summary>
    /// Runs for the life of the object. Every half second it moves through four states, from no
    /// dots to three dots and back to none, so one cycle takes two seconds. The base text is
    /// captured once, so dots never pile up on top of old ones.
    /// </summary>
    private IEnumerator AnimateText()
    {
        string qqq = 讀取.text.ToString();
        while (true)
        {
            // Wait for half a second
            yield return new WaitForSeconds(0.5f);

            // Increment the dot count if less than 3, otherwise reset it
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

            // Update the text with the loading animation
            讀取.text = qqq+ loadingText;
        }
    }
    private string loadingText = ""; // Initialize an empty string for the loading text
    private int dotCount = 0; // Initialize the dot count

    /// <summary>
    /// Drives the periodic update check and the idle logout.
    /// </summary>
    void Update()
    {
        timer += Time.deltaTime;

        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0f; // Reset the timer
        }

        // The idle logout is skipped entirely when Main.Global.快速登入 is true.
        if(Main.Global.快速登入 == false) {
            // Check for any user input
            if (Input.anyKeyDown)
            {
                // Reset the idle timer if there is any input
                timeSinceLastInteraction = 0f;
            }
            else
            {
                // Increment the idle timer
                timeSinceLastInteraction += Time.deltaTime;

                // Check if the idle time has exceeded the threshold
                if (timeSinceLastInteraction > idleTime)
                {
                    // Execute the desired action when there is no interaction for the specified amount of time
                    change_Secen(1);
                }
            }
        }
    }

    /// <summary>
    /// Loads scene 1 only when the reply is exactly 系統更新. Any other text, or a connection error,
    /// leaves the scene as it is.
    /// </summary>
    private IEnumerator 判斷更新()
    {
        string comm = "更新";
        string url = Main.Global.阿帕契路徑 + "comm=" + comm;
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        
        string re = www.downloadHandler.text.ToString();
        Debug.Log(re);
        if (re == "系統更新")
        {
            change_Secen(1);
        }
    }

    /// <summary>
    /// First link of the dropdown chain. It clears and refills the deputy list with one option per
    /// JSON element, quotes trimmed, then waits on 車下拉. A connection error ends this coroutine
    /// before the chain starts, so vehicles, supervisors, departments and staff stay unloaded.
    /// </summary>
    private IEnumerator 職務代理人下拉()
    {
        List<TMP_Dropdown.OptionData> options = new List<TMP_Dropdown.OptionData>();
        代理人下拉.options.Clear();

        string comm = "職務代理人下拉";
        string se = Main.Global.預設伺服器路徑;
        string url = Main.Global.阿帕契路徑 + "comm=" + comm + "&se=" + se;
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        var N = JSON.Parse(www.downloadHandler.text);
        Debug.Log(N);
        for (int i = 0; i < N.Count; i++)
        {
            string 姓名s = N[i].ToString();
            姓名s = 姓名s.Trim('"');

            options.Add(new TMP_Dropdown.OptionData(姓名s));
        }

        代理人下拉.AddOptions(options);
        yield return StartCoroutine(車下拉());
    }

    /// <summary>
    /// Refills the department list the same way, then waits on 人員清單. The staff list therefore
    /// matches whichever department option is selected after the refill.
    /// </summary>
    private IEnumerator 部門清單()
    {
        List<TMP_Dropdown.OptionData> options = new List<TMP_Dropdown.OptionData>();
        部門下拉.options.Clear();

        string comm = "部門下拉";
        string se = Main.Global.預設伺服器路徑;
        string url = Main.Global.阿帕契路徑 + "comm=" + comm + "&se=" + se;
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        var N = JSON.Parse(www.downloadHandler.text);
        Debug.Log(N);
        for (int i = 0; i < N.Count; i++)
        {
            string 姓名s = N[i].ToString();
            姓名s = 姓名s.Trim('"');

            options.Add(new TMP_Dropdown.OptionData(姓名s));
        }

        部門下拉.AddOptions(options);
        yield return StartCoroutine(人員清單());
    }

    /// <summary>
    /// Reloads the staff list for the department now selected.
    /// </summary>
    public void 部門改變()
    {
        StartCoroutine(人員清單());
    }

    /// <summary>
    /// Builds the staff query from the selected department text, which is added to the URL without
    /// EscapeURL. Indexing options with value throws if the department list is empty.
    /// </summary>
    private IEnumerator 人員清單()
    {
        List<TMP_Dropdown.OptionData> options = new List<TMP_Dropdown.OptionData>();
        人員下拉.options.Clear();

        string comm = "人員下拉";
        string se = Main.Global.預設伺服器路徑;
        string PA = 部門下拉.options[部門下拉.value].text;
        Debug.Log(PA);
        string url = Main.Global.阿帕契路徑 + "comm=" + comm + "&se=" + se + "&PA=" + PA;
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        var N = JSON.Parse(www.downloadHandler.text);
        Debug.Log(N);
        for (int i = 0; i < N.Count; i++)
        {
            string 姓名s = N[i].ToString();
            姓名s = 姓名s.Trim('"');

            options.Add(new TMP_Dropdown.OptionData(姓名s));
        }

        人員下拉.AddOptions(options);
    }

    /// <summary>
    /// Each vehicle row is an array. Columns 0, 1 and 2 are trimmed and joined with no separator
    /// into one option, and when the list is built it waits on 讀取人事主管.
    /// </summary>
    private IEnumerator 車下拉()
    {
        List<TMP_Dropdown.OptionData> options = new List<TMP_Dropdown.OptionData>();
        車輛下拉.options.Clear();

        string comm = "車輛下拉";
        string se = Main.Global.預設伺服器路徑;
        string url = Main.Global.阿帕契路徑 + "comm=" + comm + "&se=" + se;
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        var N = JSON.Parse(www.downloadHandler.text);
        Debug.Log(N);
        for (int i = 0; i < N.Count; i++)
        {
            string 姓名s = N[i][0].ToString().Trim('"') + N[i][1].ToString().Trim('"') + N[i][2].ToString().Trim('"');

            options.Add(new TMP_Dropdown.OptionData(姓名s));
        }

        車輛下拉.AddOptions(options);

        yield return StartCoroutine(讀取人事主管());
    }

    /// <summary>
    /// Reads the supervisor pair into 主管. Unlike the other loaders, it only logs a failed request,
    /// then still parses the body and continues to 部門清單.
    /// </summary>
    private IEnumerator 讀取人事主管()
    {
        string comm = "讀取人事主管";
        string se = Main.Global.預設伺服器路徑;
        string url = Main.Global.阿帕契路徑 + "comm=" + comm + "&se=" + se;
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (www.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(www.error);
        }

        var N = JSON.Parse(www.downloadHandler.text);
        Debug.Log(N);
        主管[0] = N[0].ToString().Trim('"');
        主管[1] = N[1].ToString().Trim('"');

        yield return StartCoroutine(部門清單());
    }

    /// <summary>
    /// Starts a plain letter. It sets the mode, shows the letter form and the loading overlay,
    /// hides the dialog's delete button and reserves a serial. 新增請購單 hides the overlay once the
    /// reserved row is written.
    /// </summary>
    public void 新增()
    {
        SK = "部門聯絡函申請";
        讀取面板.SetActive(true);
        畫面一.SetActive(false);
        畫面二.SetActive(true);
        畫面三.SetActive(false);
        畫面四.SetActive(false);
        本文彈跳刪除按鈕.SetActive(false);

        StartCoroutine(流水號查詢());
    }

    /// <summary>
    /// Opens the vehicle form with both ends set to the current time and purpose and location
    /// cleared, then preselects the department matching 主管[0]. A serial is reserved right away, so
    /// leaving the form later has to delete that reserved row.
    /// </summary>
    public void 派車()
    {
        SK = "派車申請";
        本文彈跳刪除按鈕.SetActive(false);
        讀取面板.SetActive(true);
        畫面一.SetActive(false);
        畫面二.SetActive(false);
        畫面三.SetActive(true);
        畫面四.SetActive(false);
        DateTime currentDateTime = DateTime.Now;
        車開年.text = currentDateTime.Year.ToString();
        車開月.text = currentDateTime.Month.ToString("00");
        車開日.text = currentDateTime.Day.ToString("00");
        車開時.text = currentDateTime.Hour.ToString("00");
        車開分.text = currentDateTime.Minute.ToString("00");
        車開秒.text = currentDateTime.Second.ToString("00");
        車結年.text = currentDateTime.Year.ToString();
        車結月.text = currentDateTime.Month.ToString("00");
        車結日.text = currentDateTime.Day.ToString("00");
        車結時.text = currentDateTime.Hour.ToString("00");
        車結分.text = currentDateTime.Minute.ToString("00");
        車結秒.text = currentDateTime.Second.ToString("00");
        派車用途.text = "";
        地點s.text = "";

        int index = 0;
        for (int i = 0; i < 部門下拉.options.Count; i++)
        {
            string 主管1 = 主管[0];
            // Substring(0, 1) throws on an empty option. The first matching department wins.
            string 部門名稱 = 部門下拉.options[i].text.Substring(0, 1);
            if( 主管1 == 部門名稱)
            {
                index = i;
                break;
            }
        }
        部門下拉.value = index;

        StartCoroutine(流水號查詢());
    }

    /// <summary>
    /// Opens the leave form with start and end both set to tomorrow, so the day count starts at 1.
    /// It then preselects the department and reserves a serial, as 派車 does.
    /// </summary>
    public void 請假()
    {
        SK = "請假申請";
        本文彈跳刪除按鈕.SetActive(false);
        讀取面板.SetActive(true);
        畫面一.SetActive(false);
        畫面二.SetActive(false);
        畫面三.SetActive(false);
        畫面四.SetActive(true);
        DateTime today = DateTime.Today;
        DateTime tomorrow = today.AddDays(1);
        假開年.text = tomorrow.Year.ToString();
        假開月.text = tomorrow.Month.ToString("00");
        假開日.text = tomorrow.Day.ToString("00");
        假結年.text = tomorrow.Year.ToString();
        假結月.text = tomorrow.Month.ToString("00");
        假結日.text = tomorrow.Day.ToString("00");
        請假內容.text = "";
        天數.text = "1";

        int index = 0;
        for (int i = 0; i < 部門下拉.options.Count; i++)
        {
            string 主管1 = 主管[0];
            string 部門名稱 = 部門下拉.options[i].text.Substring(0, 1);
            if (主管1 == 部門名稱)
            {
                index = i;
                break;
            }
        }
        部門下拉.value = index;

        StartCoroutine(流水號查詢());
    }
 
    /// <summary>
    /// Switches to the list screen and loads it with the current filter. No serial is reserved in
    /// this mode.
    /// </summary>
    public void 查詢()
    {
        SK = "查看";
        畫面一.SetActive(false);
        畫面二.SetActive(false);
        畫面三.SetActive(false);
        畫面四.SetActive(false);
        畫面五.SetActive(true);
        清單();
    }

    /// <summary>
    /// Opens the outing form, filled with the current time like the vehicle form, then preselects
    /// the department and reserves a serial.
    /// </summary>
    public void 外出()
    {
        SK = "外出申請";
        本文彈跳刪除按鈕.SetActive(false);
        讀取面板.SetActive(true);
        畫面一.SetActive(false);
        畫面二.SetActive(false);
        畫面三.SetActive(false);
        畫面四.SetActive(false);
        畫面五.SetActive(false);
        畫面六.SetActive(true);
        DateTime currentDateTime = DateTime.Now;
        出開年.text = currentDateTime.Year.ToString();
        出開月.text = currentDateTime.Month.ToString("00");
        出開日.text = currentDateTime.Day.ToString("00");
        出開時.text = currentDateTime.Hour.ToString("00");
        出開分.text = currentDateTime.Minute.ToString("00");
        出開秒.text = currentDateTime.Second.ToString("00");
        出結年.text = currentDateTime.Year.ToString();
        出結月.text = currentDateTime.Month.ToString("00");
        出結日.text = currentDateTime.Day.ToString("00");
        出結時.text = currentDateTime.Hour.ToString("00");
        出結分.text = currentDateTime.Minute.ToString("00");
        出結秒.text = currentDateTime.Second.ToString("00");
        外出內容.text = "";
        地點ss.text = "";

        int index = 0;
        for (int i = 0; i < 部門下拉.options.Count; i++)
        {
            string 主管1 = 主管[0];
            string 部門名稱 = 部門下拉.options[i].text.Substring(0, 1);
            if (主管1 == 部門名稱)
            {
                index = i;
                break;
            }
        }
        部門下拉.value = index;

        StartCoroutine(流水號查詢());
    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside an N'...' literal of the filter, and
    /// turns null into an empty string. Example: a'b becomes a''b.
    /// </summary>
    private string SQL字串(string value)
    {
        return (value ?? "").Replace("'", "''");
    }

    /// <summary>
    /// Builds a WHERE clause from the one active filter and sends it to the list query. Every
    /// filter needs a non-empty 主題 and 聯絡事項. t1: no 審核人 yet. t2: 審核人 set, not starting with 作廢, and
    /// 申請核准 empty. t3: 審核人 starts with 作廢. t4: 審核人 set and 申請核准 starts with 作廢. With no toggle or
    /// several toggles on, the clause stays empty.
    /// </summary>
    public void 清單()
    {
        讀取面板.SetActive(true);
        string pa = "";
        // Department numbers 3 and below see all departments. Others get an extra 申請部門 condition
        // limiting the list to their own department.
        if (Main.Global.部門編號 <= 3)
        {
            if (t1.isOn && !t2.isOn && !t3.isOn && !t4.isOn)
            {
                pa = "WHERE (主題 NOT LIKE N'') AND (聯絡事項 NOT LIKE N'') AND (審核人 LIKE N'') AND (審核人 NOT LIKE N'作廢%')";
            }
            else if (t2.isOn && !t1.isOn && !t3.isOn && !t4.isOn)
            {
                pa = "WHERE (主題 NOT LIKE N'') AND (聯絡事項 NOT LIKE N'') AND (審核人 NOT LIKE N'') AND (審核人 NOT LIKE N'作廢%') AND (申請核准 LIKE '') AND(申請核准 NOT LIKE '作廢%')";
            }
            else if (t3.isOn && !t2.isOn && !t1.isOn && !t4.isOn)
            {
                pa = "WHERE (主題 NOT LIKE N'') AND (聯絡事項 NOT LIKE N'') AND (審核人 LIKE N'作廢%')";
            }
            else if (t4.isOn && !t2.isOn && !t3.isOn && !t1.isOn)
            {
                pa = "WHERE (主題 NOT LIKE N'') AND (聯絡事項 NOT LIKE N'') AND (審核人 NOT LIKE N'') AND (審核人 NOT LIKE N'作廢%') AND (申請核准 LIKE '作廢%')";
            }
        }
        else
        {
            if (t1.isOn && !t2.isOn && !t3.isOn && !t4.isOn)
            {
                pa = "WHERE (主題 NOT LIKE N'') AND (聯絡事項 NOT LIKE N'') AND (審核人 LIKE N'') AND (審核人 NOT LIKE N'作廢%') AND (申請部門 LIKE N'" + SQL字串(Main.Global.部門) + "')";
            }
            else if (t2.isOn && !t1.isOn && !t3.isOn && !t4.isOn)
            {
                pa = "WHERE (主題 NOT LIKE N'') AND (聯絡事項 NOT LIKE N'') AND (審核人 NOT LIKE N'') AND (審核人 NOT LIKE N'作廢%') AND (申請核准 LIKE '') AND (申請核准 NOT LIKE '作廢%')  AND(申請部門 LIKE N'" + SQL字串(Main.Global.部門) + "')";
            }
            else if (t3.isOn && !t2.isOn && !t1.isOn && !t4.isOn)
            {
                pa = "WHERE (主題 NOT LIKE N'') AND (聯絡事項 NOT LIKE N'') AND (審核人 LIKE N'作廢%') AND (申請部門 LIKE N'" + SQL字串(Main.Global.部門) + "')";
            }
            else if (t4.isOn && !t2.isOn && !t3.isOn && !t1.isOn)
            {
                pa = "WHERE (主題 NOT LIKE N'') AND (聯絡事項 NOT LIKE N'') AND (審核人 NOT LIKE N'') AND (審核人 NOT LIKE N'作廢%') AND (申請核准 LIKE '作廢%') AND (申請部門 LIKE N'" + SQL字串(Main.Global.部門) + "')";
            }
        }
        StartCoroutine(部門聯絡函清單(pa));
    }

    /// <summary>
    /// Replaces the list rows with one button per returned record. Unlike most requests here, all
    /// three parameters are URL-escaped, which the filter needs for its spaces, quotes and percent
    /// signs.
    /// </summary>
    IEnumerator 部門聯絡函清單(string pa)
    {
        if(copy != null)
        {
            DeletetextCopy();
        }
        
        string url = Main.Global.阿帕契路徑;
        string comm = "部門聯絡函清單";
        string se = Main.Global.預設伺服器路徑;
        url += "comm=" + UnityWebRequest.EscapeURL(comm) +
               "&se=" + UnityWebRequest.EscapeURL(se) +
               "&PA=" + UnityWebRequest.EscapeURL(pa);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        // On a connection error the overlay is hidden, and because the old rows were already
        // destroyed the list shows empty.
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        var json = JSON.Parse(www.downloadHandler.text);
        Debug.Log(json);

        // Rows start 3 units down and sit 75 apart: the first at −3, the second at −78, the third
        // at −153.
        int yyy = 3;
        for (int i = 0; i < json.Count; i++)
        {
            GameObject button = Instantiate(buttonPrefab);
            button.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -yyy);
            button.transform.SetParent(buttonParent, false);
            TextMeshProUGUI[] 文字 = button.GetComponentsInChildren<TextMeshProUGUI>();
            Button 按鈕 = button.GetComponentInChildren<Button>();
            // A copy of i is made per iteration. A lambda capturing i itself would see its final
            // value, json.Count, and every row would open a record past the last one.
            int index = i;
            按鈕.onClick.AddListener(() =>
            {
                讀取面板.SetActive(true);
                畫面二.SetActive(true);
                畫面五.SetActive(false);
                本文按鈕1.SetActive(false);
                本文按鈕2.SetActive(false);
                聯絡部門sg.SetActive(false);
                聯絡人sg.SetActive(false);
                聯絡部門s.text = json[index][4].ToString().Trim('"');
                聯絡人s.text = json[index][5].ToString().Trim('"');
                聯絡函單號s.text = json[index][0].ToString().Trim('"');
                申請部門s.text = json[index][1].ToString().Trim('"');
                申請人s.text = json[index][2].ToString().Trim('"');
                申請日期s.text = json[index][3].ToString().Trim('"');
                string 主題1 = json[index][6].ToString().Trim('"');
                string 事項1 = json[index][7].ToString().Trim('"');
                string 擬辦1 = json[index][8].ToString().Trim('"');
                string 建議1 = json[index][9].ToString().Trim('"');
                // ToString keeps JSON escapes, so line breaks arrive as a backslash followed by a
                // letter. These replacements turn them back into real breaks before the text
                // reaches the input fields.
                主題1 = 主題1.Replace("\\r", "\r").Replace("\\n", "\n");
                事項1 = 事項1.Replace("\\r", "\r").Replace("\\n", "\n");
                擬辦1 = 擬辦1.Replace("\\r", "\r").Replace("\\n", "\n");
                建議1 = 建議1.Replace("\\r", "\r").Replace("\\n", "\n");
                主題.text = 主題1;
                事項.text = 事項1;
                擬辦.text = 擬辦1;
                建議.text = 建議1;
                讀取面板.SetActive(false);
            });

            // These labels use the node's implicit string conversion rather than ToString, so no
            // quote trimming is needed. The row prefab must have at least seven text children.
            文字[0].text = json[i][0];
            文字[1].text = json[i][1];
            文字[2].text = json[i][2];
            文字[3].text = json[i][3];
            文字[4].text = json[i][4];
            文字[5].text = json[i][5];
            文字[6].text = json[i][6];

            yyy += 75;
            copy.Add(button);
        }
        // Resizes the scroll content to the final yyy so every row can be scrolled into view.
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, yyy);
        讀取面板.SetActive(false);
    }

    /// <summary>
    /// Destroys every listed row and clears the list. It is called before each list reload.
    /// </summary>
    public void DeletetextCopy()
    {
        foreach (GameObject txt in copy)
        {
            Destroy(txt.gameObject);
        }
        copy.Clear();
    }

    /// <summary>
    /// Finds the first free serial for today: LI-, the date as yyyyMMdd, a dash and a three-digit
    /// counter. Each candidate is checked in turn, and the first whose reply is not 有 is taken.
    /// With 001 and 002 in use, the third request gets a different reply and 003 is used. If all
    /// 999 answer 有, the loop ends holding 999.
    /// </summary>
    IEnumerator 流水號查詢()
    {
        DateTime currentDate = DateTime.Now;
        string dateString = currentDate.ToString("yyyyMMdd");
        string 流水號 = "";
        for (int j = 1; j <= 999; j++)
        {
            // These branches zero-pad the counter to three digits: 7 gives 007, 42 gives 042 and
            // 123 stays 123.
            if(j < 10)
            {
                流水號 = "LI-" + dateString + "-00" + j.ToString();
            }
            else if(j >= 10 && j < 100)
            {
                流水號 = "LI-" + dateString + "-0" + j.ToString();
            }
            else if(j > 99)
            {
                流水號 = "LI-" + dateString + "-" + j.ToString();
            }   

            string comm = "部門聯絡函單號驗證";
            string se = Main.Global.預設伺服器路徑;
            string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, 流水號);
            UnityWebRequest www = UnityWebRequest.Get(url);
            yield return www.SendWebRequest();

            // A connection error hides the overlay and stops, without reserving anything or
            // filling the header.
            if (www.result == UnityWebRequest.Result.ConnectionError)
            {
                讀取面板.SetActive(false);
                yield break;
            }

            if (www.downloadHandler.text != "有")
            {
                break;
            }
        }
        
        // The insert is not awaited, so the header below is filled at once while the request is
        // still in flight.
        StartCoroutine(新增請購單(流水號));
        聯絡函單號s.text = 流水號;
        申請部門s.text = Main.Global.部門;
        申請人s.text = Main.Global.人員;
        // The displayed date uses the same yyyy/MM/dd pattern as the reserved row.
        string fg = currentDate.ToString("yyyy/MM/dd");
        申請日期s.text = fg; 
    }

    /// <summary>
    /// Writes the reserved row: serial, department, user and today's date. The overlay is hidden
    /// whether or not the request succeeds, and only a failure is logged.
    /// </summary>
    IEnumerator 新增請購單(string 流水號)
    {
        string comm = "部門聯絡函單號新增";
        string PA = 流水號;
        DateTime currentDate = DateTime.Now;
        string 日期 = currentDate.ToString("yyyy/MM/dd");
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}&PA2={4}&PA3={5}", comm, se, PA, Main.Global.部門, Main.Global.人員, 日期);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (www.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(www.error);
            讀取面板.SetActive(false);
        }
        else
        {
            讀取面板.SetActive(false);
        }
    }

    /// <summary>
    /// Translates the four text fields in parallel. The subject's two results are joined directly,
    /// and the others are joined with a line break.
    /// </summary>
    public void 翻譯()
    {
        StartCoroutine(SendRequestToPHP(主題, false));
        StartCoroutine(SendRequestToPHP(事項, true));
        StartCoroutine(SendRequestToPHP(建議, true));
        StartCoroutine(SendRequestToPHP(擬辦, true));
    }

    /// <summary>
    /// Sends the field text to two translation scripts in turn and replaces the field with their
    /// outputs. Line breaks are written as backslash-n before escaping so they survive the query,
    /// and are turned back into breaks in each reply. With 是否 true the results are joined by a line
    /// break, so A and B give A, newline, B; false gives AB. Empty input is left alone, and a
    /// connection error on either request leaves the field unchanged.
    /// </summary>
    private IEnumerator SendRequestToPHP(TMP_InputField text, bool 是否)
    {
        string input = text.text;
        if (input != "")
        {
            string formattedInput = UnityWebRequest.EscapeURL(input.Replace("\n", "\\n"));
            string 路徑 = "http://203.0.113.26/erpweb/wp-content/themes/twentytwentyone/py.php?";
            string 路徑1 = "http://203.0.113.26/erpweb/wp-content/themes/twentytwentyone/py1.php?";
            // 發送第一個請求
            string scriptName1 = "tran1.py";
            string url1 = 路徑 + "input=" + formattedInput + "&pythonScript=" + scriptName1;
            Debug.Log(url1);
            UnityWebRequest request1 = UnityWebRequest.Get(url1);
            yield return request1.SendWebRequest();

            if (request1.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }

            var N1 = request1.downloadHandler.text.ToString();
            N1 = N1.Replace("\\n", "\n");
            Debug.Log(N1);
            
            string scriptName = "tran3.py";
            string url = 路徑1 + "input=" + formattedInput + "&pythonScript=" + scriptName;
            Debug.Log(url);
            UnityWebRequest request = UnityWebRequest.Get(url);
            yield return request.SendWebRequest();

            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }

            var N = request.downloadHandler.text.ToString();
            N = N.Replace("\\n", "\n");
            Debug.Log(N);

            if(是否)
            {
                text.text = N1 + "\n" + N;
            }
            else
            {
                text.text = N1 + N;
            }
        }
    }

    /// <summary>
    /// Checks the subject and matters. If either is empty, the popup opens without its confirm
    /// button, so nothing can be saved. Otherwise it asks for confirmation and sets 存檔 so the
    /// confirm button saves.
    /// </summary>
    public void 申請完成()
    {
        if (主題.text == "")
        {
            本文彈跳視窗.SetActive(true);
            本文彈跳按鈕.SetActive(false);
            if (Main.Global.系統語言 == "繁體中文")
            {
                本文彈跳文字.text = "聯絡函主題或事項未填寫";
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                本文彈跳文字.text = "聯絡函主題或事項未填寫";
            }
            else if (Main.Global.系統語言 == "English")
            {
                本文彈跳文字.text = "聯絡函主題或事項未填寫";
            }
            else
            {
                本文彈跳文字.text = "聯絡函主題或事項未填寫";
            }
        }
        else if (事項.text == "")
        {
            本文彈跳視窗.SetActive(true);
            本文彈跳按鈕.SetActive(false);
            if (Main.Global.系統語言 == "繁體中文")
            {
                本文彈跳文字.text = "聯絡函主題或事項未填寫";
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                本文彈跳文字.text = "聯絡函主題或事項未填寫";
            }
            else if (Main.Global.系統語言 == "English")
            {
                本文彈跳文字.text = "聯絡函主題或事項未填寫";
            }
            else
            {
                本文彈跳文字.text = "聯絡函主題或事項未填寫";
            }
        }
        else
        {
            本文彈跳視窗.SetActive(true);
            本文彈跳按鈕.SetActive(true);
            存檔 = true;
            if (Main.Global.系統語言 == "繁體中文")
            {
                本文彈跳文字.text = "是否儲存";
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                本文彈跳文字.text = "是否儲存";
            }
            else if (Main.Global.系統語言 == "English")
            {
                本文彈跳文字.text = "是否儲存";
            }
            else
            {
                本文彈跳文字.text = "是否儲存";
            }
        }
    }

    /// <summary>
    /// Opens the same popup with its confirm button and clears 存檔, so confirming deletes the letter
    /// instead of saving it.
    /// </summary>
    public void 刪除()
    {
        本文彈跳視窗.SetActive(true);
        本文彈跳按鈕.SetActive(true);
        if (Main.Global.系統語言 == "繁體中文")
        {
            本文彈跳文字.text = "是否刪除";
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            本文彈跳文字.text = "是否刪除";
        }
        else if (Main.Global.系統語言 == "English")
        {
            本文彈跳文字.text = "是否刪除";
        }
        else
        {
            本文彈跳文字.text = "是否刪除";
        }
        存檔 = false;
    }

    /// <summary>
    /// True means the popup's confirm button saves, false means it deletes. It is set by 申請完成, 刪除,
    /// 上一頁 and exit_click just before the popup opens.
    /// </summary>
    private bool 存檔;
    public void 本文是否按鈕()
    {
        if (存檔)
        {
            StartCoroutine(部門聯絡函修改聯絡事項());
        }
        else
        {
            StartCoroutine(部門聯絡函刪除());
        }
    }

    /// <summary>
    /// Saves the letter and runs the follow-up steps in order, each awaited: the save itself, the
    /// vehicle or person outing record chosen by SK, the leave data for leave requests, the
    /// notifications when Main.Global.登入位置 is true, and then approval or a return to 畫面一. If the
    /// save fails, the overlay is hidden and nothing after it runs.
    /// </summary>
    IEnumerator 部門聯絡函修改聯絡事項()
    {
        讀取面板.SetActive(true);
        string comm = "部門聯絡函修改聯絡事項";
        string se = Main.Global.預設伺服器路徑;
        string PA = 聯絡函單號s.text;
        // PA1 and PA2 both carry the selected department. PA3, the selected contact person, is
        // also the name used for the second notification.
        string PA1 = 部門下拉.options[部門下拉.value].text;
        string PA2 = 部門下拉.options[部門下拉.value].text;
        string PA3 = 人員下拉.options[人員下拉.value].text;
        // Windows line breaks are replaced with the platform's NewLine, and the subject and
        // matters are URL-escaped, unlike the dropdown values above.
        string PA4 = UnityWebRequest.EscapeURL(主題.text.Replace("\r\n", Environment.NewLine));
        string PA5 = UnityWebRequest.EscapeURL(事項.text.Replace("\r\n", Environment.NewLine));
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}&PA2={4}&PA3={5}&PA4={6}&PA5={7}", comm, se, PA, PA1, PA2, PA3, PA4, PA5);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (www.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(www.error);
            讀取面板.SetActive(false);
            yield break;
        }
        // Leave requests get both a person outing record and the leave data. Outing requests get
        // only the outing record, and plain letters get neither.
        if (SK == "派車申請")
        {
            yield return StartCoroutine(車輛外出最後一筆流水號());
        }
        else if (SK == "外出申請" || SK == "請假申請")
        {
            yield return StartCoroutine(人員外出最後一筆流水號());
        }
        if (SK == "請假申請")
        {
            yield return StartCoroutine(請假資料寫入());
        }
        // Two notification lookups, each awaited: one with a fixed code and a fixed name, and one
        // with a second code and the selected contact person.
        if (Main.Global.登入位置)
        {
            yield return StartCoroutine(LINE_搜尋符合通知對象("CC248", "陳大文"));
            yield return StartCoroutine(LINE_搜尋符合通知對象("CC250", PA3));
        }

        讀取面板.SetActive(false);
        // Accounts with a department number of 5 or below are asked whether to approve at once.
        // For other accounts, vehicle, leave and outing letters are approved automatically with a
        // fixed approver string. A plain letter just clears the form and returns to 畫面一, or leaves
        // the scene when 回首 is set.
        if (Main.Global.部門編號 <= 5)
        {
            本文彈跳視窗.SetActive(false);
            審核彈跳視窗.SetActive(true);
            if (Main.Global.系統語言 == "繁體中文")
            {
                審核彈跳文字.text = "主管帳號開立聯絡函，是否直接通過審核";
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                審核彈跳文字.text = "主管帳號開立聯絡函，是否直接通過審核";
            }
            else if (Main.Global.系統語言 == "English")
            {
                審核彈跳文字.text = "主管帳號開立聯絡函，是否直接通過審核";
            }
            else
            {
                審核彈跳文字.text = "主管帳號開立聯絡函，是否直接通過審核";
            }
            
        }
        else
        {
            if (SK != "部門聯絡函申請")
            {
                yield return StartCoroutine(部門聯絡函部門主管外發審核("Lulus secara otomatis"));
            }
            else
            {
                if (回首)
                {
                    change_Secen(3);
                }
                // Only the letter form fields are cleared here. The vehicle, leave and outing
                // fields keep their values.
                聯絡函單號s.text = "";
                申請部門s.text = "";
                申請人s.text = "";
                申請日期s.text = "";
                主題.text = "";
                事項.text = "";
                建議.text = "";
                擬辦.text = "";
                本文彈跳視窗.SetActive(false);
                畫面一.SetActive(true);
                畫面二.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sends the leave dates as year/month/day, the day count text and the selected deputy for the
    /// current serial. A failure is only logged.
    /// </summary>
    IEnumerator 請假資料寫入()
    {
        string comm = "請假資料寫入";
        string se = Main.Global.預設伺服器路徑;
        string PA = 聯絡函單號s.text;
        string PA1 = Main.Global.人員;
        string PA2 = 假開年.text + "/" + 假開月.text + "/" + 假開日.text;
        string PA3 = 假結年.text + "/" + 假結月.text + "/" + 假結日.text;
        string PA4 = 天數.text;
        string PA5 = 代理人下拉.options[代理人下拉.value].text;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}&PA2={4}&PA3={5}&PA4={6}&PA5={7}", comm, se, PA, PA1, PA2, PA3, PA4, PA5);
        Debug.Log(url);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (www.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(www.error);
        }
    }

    /// <summary>
    /// Gets the last vehicle record serial and sends the next one. The first two characters are
    /// dropped and the rest is parsed and incremented, so IA00000041 gives 42 and then IA00000042.
    /// A reply of n, or a number that does not parse, gives 0 and IA00000000. A failed request
    /// stops before any record is added.
    /// </summary>
    IEnumerator 車輛外出最後一筆流水號()
    {
        int 流水 = 0;
        string comm = "車輛外出最後一筆流水號";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);
        Debug.Log(url);

        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (www.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(www.error);
            yield break;
        }

        string N = www.downloadHandler.text.ToString();
        Debug.Log(N);
        if (N != "n")
        {
            string number = N.Substring(2);
            if (int.TryParse(number, out int number1))
            {
                number1++;
                流水 = number1;
            }
        }
        // PadLeft pads short numbers to eight digits. A value of nine or more digits is kept
        // whole.
        string 流水s = 流水.ToString().PadLeft(8, '0');
        string 流水1 = "IA" + 流水s;

        yield return StartCoroutine(車輛外出明細新增(流水1));
    }

    /// <summary>
    /// Adds the vehicle record for the current letter. The local names do not match the query keys:
    /// the format sends the vehicle code as PA1 and the escaped location as PA4, with start and end
    /// as PA2 and PA3.
    /// </summary>
    IEnumerator 車輛外出明細新增(string 流水)
    {
        string comm = "車輛外出明細新增";
        string se = Main.Global.預設伺服器路徑;
        string PA = 流水;
        string PA1 = UnityWebRequest.EscapeURL(地點s.text);
        string PA2 = 車開年.text + 車開月.text + 車開日.text + 車開時.text + 車開分.text + 車開秒.text;
        string PA3 = 車結年.text + 車結月.text + 車結日.text + 車結時.text + 車結分.text + 車結秒.text;
        string PA4 = 車輛下拉.options[車輛下拉.value].text.Substring(0, 4);
        string PA5 = 聯絡函單號s.text;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}&PA2={4}&PA3={5}&PA4={6}&PA5={7}", comm, se, PA, PA4, PA2, PA3, PA1, PA5);
        Debug.Log(url);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (www.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(www.error);
        }
    }

    /// <summary>
    /// Uses the same numbering as 車輛外出最後一筆流水號 with the IB prefix, then adds the person outing
    /// record.
    /// </summary>
    IEnumerator 人員外出最後一筆流水號()
    {
        int 流水 = 0;
        string comm = "人員外出最後一筆流水號";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);
        Debug.Log(url);

        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (www.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(www.error);
            yield break;
        }

        string N = www.downloadHandler.text.ToString();
        Debug.Log(N);
        if (N != "n")
        {
            string number = N.Substring(2);
            if (int.TryParse(number, out int number1))
            {
                number1++;
                流水 = number1;
            }
        }
        string 流水s = 流水.ToString().PadLeft(8, '0');
        string 流水1 = "IB" + 流水s;

        yield return StartCoroutine(人員外出明細新增(流水1));
    }

    /// <summary>
    /// For 外出申請, the record uses the outing times, type 外出 and the escaped location. Any other
    /// mode, which here means a leave request, uses the leave dates with a fixed 080000 start time
    /// and 170000 end time, type 請假 and an empty location.
    /// </summary>
    IEnumerator 人員外出明細新增(string 流水)
    {
        string comm = "人員外出明細新增";
        string se = Main.Global.預設伺服器路徑;
        string PA = 流水;
        string PA1 = Main.Global.PA;
        string PA2;
        string PA3;
        string PA4;
        string PA5;
        string PA6 = "";
        if (SK == "外出申請")
        {
            PA2 = 出開年.text + 出開月.text + 出開日.text + 出開時.text + 出開分.text + 出開秒.text;
            PA3 = 出結年.text + 出結月.text + 出結日.text + 出結時.text + 出結分.text + 出結秒.text;
            PA4 = "外出";
            PA5 = 聯絡函單號s.text;
            PA6 = UnityWebRequest.EscapeURL(地點ss.text);
        }
        else
        {
            PA2 = 假開年.text + 假開月.text + 假開日.text + "080000";
            PA3 = 假結年.text + 假結月.text + 假結日.text + "170000";
            PA4 = "請假";
            PA5 = 聯絡函單號s.text;
        }

        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}&PA2={4}&PA3={5}&PA4={6}&PA5={7}&PA6={8}", comm, se, PA, PA1, PA2, PA3, PA4, PA5, PA6);
        Debug.Log(url);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (www.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(www.error);
        }
    }

    /// <summary>
    /// Deletes the current serial on the server. Whatever the result, it then clears every field of
    /// all four forms and returns to 畫面一. A scene load takes effect after this frame, so with 回首
    /// set the clearing below still runs before the scene changes.
    /// </summary>
    IEnumerator 部門聯絡函刪除()
    {
        讀取面板.SetActive(true);
        string comm = "部門聯絡函刪除";
        string se = Main.Global.預設伺服器路徑;
        string PA = 聯絡函單號s.text;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, PA);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (www.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(www.error);
        }

        if (回首)
        {
            change_Secen(3);
        }
        聯絡函單號s.text = "";
        申請部門s.text = "";
        申請人s.text = "";
        申請日期s.text = "";
        主題.text = "";
        事項.text = "";
        建議.text = "";
        擬辦.text = "";
        車開年.text = "";
        車開月.text = "";
        車開日.text = "";
        車開時.text = "";
        車開分.text = "";
        車開秒.text = "";
        車結年.text = "";
        車結月.text = "";
        車結日.text = "";
        車結時.text = "";
        車結分.text = "";
        車結秒.text = "";
        派車用途.text = "";
        地點s.text = "";
        假開年.text = "";
        假開月.text = "";
        假開日.text = "";
        假結年.text = "";
        假結月.text = "";
        假結日.text = "";
        請假內容.text = "";
        天數.text = "";
        出開年.text = "";
        出開月.text = "";
        出開日.text = "";
        出開時.text = "";
        出開分.text = "";
        出開秒.text = "";
        出結年.text = "";
        出結月.text = "";
        出結日.text = "";
        出結時.text = "";
        出結分.text = "";
        出結秒.text = "";
        外出內容.text = "";
        地點ss.text = "";
        讀取面板.SetActive(false);
        本文彈跳視窗.SetActive(false);
        畫面一.SetActive(true);
        畫面二.SetActive(false);
        畫面三.SetActive(false);
        畫面四.SetActive(false);
        畫面五.SetActive(false);
        畫面六.SetActive(false);
    }

    /// <summary>
    /// Set only by 審核是. It tells 部門聯絡函部門主管外發審核 to approve the outing or vehicle record as well, and
    /// every path of that coroutine resets it.
    /// </summary>
    private bool 審核是否;
    /// <summary>
    /// Approves the letter with the current user as approver.
    /// </summary>
    public void 審核是()
    {
        審核是否 = true;
        StartCoroutine(部門聯絡函部門主管外發審核(Main.Global.人員));
    }

    /// <summary>
    /// Declines immediate approval. Vehicle, leave and outing letters are still approved with the
    /// fixed approver string, but their records are not approved because 審核是否 is false. A plain
    /// letter just clears the form and goes back to 畫面一.
    /// </summary>
    public void 審核否()
    {
        審核是否 = false;
        審核彈跳視窗.SetActive(false);
        if (SK != "部門聯絡函申請")
        {
            StartCoroutine(部門聯絡函部門主管外發審核("Lulus secara otomatis"));
        }
        else
        {
            if (回首)
            {
                change_Secen(3);
            }
            聯絡函單號s.text = "";
            申請部門s.text = "";
            申請人s.text = "";
            申請日期s.text = "";
            主題.text = "";
            事項.text = "";
            建議.text = "";
            擬辦.text = "";
            本文彈跳視窗.SetActive(false);
            畫面一.SetActive(true);
            畫面二.SetActive(false);
        }
    }

    /// <summary>
    /// Approves the current letter. For department numbers 5 and below with 審核是否 set, it also
    /// approves the vehicle or person record; every other path clears the form, hides the popups
    /// and shows 畫面一. The format sends people as PA1 and the date as PA2, the reverse of the local
    /// names, and sends the 建議 text as escaped PA3.
    /// </summary>
    IEnumerator 部門聯絡函部門主管外發審核(string people)
    {
        讀取面板.SetActive(true);
        string comm = "部門聯絡函部門主管外發審核";
        string se = Main.Global.預設伺服器路徑;
        string PA = 聯絡函單號s.text;
        DateTime currentDate = DateTime.Now;
        string PA1 = currentDate.ToString("yyyy/MM/dd");
        string PA2 = people;
        string PA3 = UnityWebRequest.EscapeURL(建議.text);
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}&PA2={4}&PA3={5}", comm, se, PA, PA2, PA1, PA3);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        // A failure is only logged, and the follow-up steps still run.
        if (www.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(www.error);
        }

        if (Main.Global.部門編號 <= 5)
        {
            if (SK == "派車申請")
            {
                if (審核是否)
                {
                    // Awaited so the record approval and its own form reset finish before 審核是否 is
                    // cleared.
                    yield return StartCoroutine(車輛外出明細外發審核());
                    審核是否 = false;
                }
                else
                {
                    審核是否 = false;
                    if (回首)
                    {
                        change_Secen(3);
                    }
                    聯絡函單號s.text = "";
                    申請部門s.text = "";
                    申請人s.text = "";
                    申請日期s.text = "";
                    主題.text = "";
                    事項.text = "";
                    建議.text = "";
                    擬辦.text = "";
                    讀取面板.SetActive(false);
                    本文彈跳視窗.SetActive(false);
                    審核彈跳視窗.SetActive(false);
                    畫面一.SetActive(true);
                    畫面二.SetActive(false);
                }
            }
            else if (SK == "外出申請" || SK == "請假申請")
            {
                if (審核是否)
                {
                    yield return StartCoroutine(人員外出明細外發審核());
                    審核是否 = false;
                }
                else
                {
                    審核是否 = false;
                    if (回首)
                    {
                        change_Secen(3);
                    }
                    聯絡函單號s.text = "";
                    申請部門s.text = "";
                    申請人s.text = "";
                    申請日期s.text = "";
                    主題.text = "";
                    事項.text = "";
                    建議.text = "";
                    擬辦.text = "";
                    讀取面板.SetActive(false);
                    本文彈跳視窗.SetActive(false);
                    審核彈跳視窗.SetActive(false);
                    畫面一.SetActive(true);
                    畫面二.SetActive(false);
                }
            }
            else
            {
                審核是否 = false;
                if (回首)
                {
                    change_Secen(3);
                }
                聯絡函單號s.text = "";
                申請部門s.text = "";
                申請人s.text = "";
                申請日期s.text = "";
                主題.text = "";
                事項.text = "";
                建議.text = "";
                擬辦.text = "";
                讀取面板.SetActive(false);
                本文彈跳視窗.SetActive(false);
                審核彈跳視窗.SetActive(false);
                畫面一.SetActive(true);
                畫面二.SetActive(false);
            }
        }
        else
        {
            審核是否 = false;
            if (回首)
            {
                change_Secen(3);
            }
            聯絡函單號s.text = "";
            申請部門s.text = "";
            申請人s.text = "";
            申請日期s.text = "";
            主題.text = "";
            事項.text = "";
            建議.text = "";
            擬辦.text = "";
            讀取面板.SetActive(false);
            本文彈跳視窗.SetActive(false);
            審核彈跳視窗.SetActive(false);
            畫面一.SetActive(true);
            畫面二.SetActive(false);
        }
    }

    /// <summary>
    /// Approves the vehicle record tied to the letter serial, then clears the form and returns to
    /// 畫面一, or leaves the scene if 回首 is set.
    /// </summary>
    IEnumerator 車輛外出明細外發審核()
    {
        string comm = "車輛外出明細外發審核";
        string se = Main.Global.預設伺服器路徑;
        string PA = 聯絡函單號s.text;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, PA);
        Debug.Log(url);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (www.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(www.error);
        }
        
        if (回首)
        {
            change_Secen(3);
        }
        聯絡函單號s.text = "";
        申請部門s.text = "";
        申請人s.text = "";
        申請日期s.text = "";
        主題.text = "";
        事項.text = "";
        建議.text = "";
        擬辦.text = "";
        讀取面板.SetActive(false);
        本文彈跳視窗.SetActive(false);
        審核彈跳視窗.SetActive(false);
        畫面一.SetActive(true);
        畫面二.SetActive(false);
    }

    /// <summary>
    /// Does the same as 車輛外出明細外發審核 for the person outing record.
    /// </summary>
    IEnumerator 人員外出明細外發審核()
    {
        string comm = "人員外出明細外發審核";
        string se = Main.Global.預設伺服器路徑;
        string PA = 聯絡函單號s.text;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, PA);
        Debug.Log(url);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (www.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(www.error);
        }
        
        if (回首)
        {
            change_Secen(3);
        }
        聯絡函單號s.text = "";
        申請部門s.text = "";
        申請人s.text = "";
        申請日期s.text = "";
        主題.text = "";
        事項.text = "";
        建議.text = "";
        擬辦.text = "";
        讀取面板.SetActive(false);
        本文彈跳視窗.SetActive(false);
        審核彈跳視窗.SetActive(false);
        畫面一.SetActive(true);
        畫面二.SetActive(false);
    }

    public void 本文彈跳面板關閉()
    {
        本文彈跳視窗.SetActive(false);
    }

    public void 審核彈跳面板關閉()
    {
        審核彈跳視窗.SetActive(false);
    }

    /// <summary>
    /// Back button. Each check is separate rather than an else-if chain, so their order matters. An
    /// editable letter form deletes its reserved row when subject and matters are both empty;
    /// otherwise it asks to save, offers a delete option and clears 回首 so the flow stays in this
    /// scene. A read-only letter returns to the list and restores the hidden controls. The vehicle,
    /// leave and outing forms delete their reserved row, and the list goes back to 畫面一.
    /// </summary>
    public void 上一頁()
    {
        if (畫面二.activeSelf && SK != "查看")
        {
            if (主題.text == "" && 事項.text == "")
            {
                StartCoroutine(部門聯絡函刪除());
            }
            else
            {
                本文彈跳視窗.SetActive(true);
                本文彈跳按鈕.SetActive(true);
                本文彈跳關閉按鈕.SetActive(false);
                本文彈跳刪除按鈕.SetActive(true);
                存檔 = true;
                if (Main.Global.系統語言 == "繁體中文")
                {
                    本文彈跳文字.text = "讀取到有內容是否儲存";
                }
                else if (Main.Global.系統語言 == "簡體中文")
                {
                    本文彈跳文字.text = "讀取到有內容是否儲存";
                }
                else if (Main.Global.系統語言 == "English")
                {
                    本文彈跳文字.text = "讀取到有內容是否儲存";
                }
                else
                {
                    本文彈跳文字.text = "讀取到有內容是否儲存";
                }
                回首 = false;
            }
        }
        // Reached only in list mode. It returns before the remaining screen checks.
        if ( 畫面二.activeSelf && SK == "查看")
        {
            聯絡函單號s.text = "";
            申請部門s.text = "";
            申請人s.text = "";
            申請日期s.text = "";
            主題.text = "";
            事項.text = "";
            建議.text = "";
            擬辦.text = "";
            本文按鈕1.SetActive(true);
            本文按鈕2.SetActive(true);
            聯絡部門sg.SetActive(true);
            聯絡人sg.SetActive(true);
            畫面一.SetActive(false);
            畫面二.SetActive(false);
            畫面三.SetActive(false);
            畫面四.SetActive(false);
            畫面五.SetActive(true);
            return;
        }
        if (畫面三.activeSelf)
        {
            StartCoroutine(部門聯絡函刪除());
            return;
        }
        if (畫面四.activeSelf)
        {
            StartCoroutine(部門聯絡函刪除());
            return;
        }
        if(畫面五.activeSelf)
        {
            畫面一.SetActive(true);
            畫面二.SetActive(false);
            畫面三.SetActive(false);
            畫面四.SetActive(false);
            畫面五.SetActive(false);
            畫面六.SetActive(false);
            return;
        }
        if (畫面六.activeSelf)
        {
            StartCoroutine(部門聯絡函刪除());
        }
    }

    /// <summary>
    /// Deletes from the save prompt. It restores the close button and hides the delete button so
    /// the popup is back in its normal layout.
    /// </summary>
    public void 刪除1()
    {
        本文彈跳關閉按鈕.SetActive(true);
        本文彈跳刪除按鈕.SetActive(false);
        StartCoroutine(部門聯絡函刪除());
    }
    
    /// <summary>
    /// Checks purpose and location, then parses start and end with the exact pattern
    /// yyyy/MM/dd-HH:mm:ss. It writes a fixed subject and a body listing purpose, times, vehicle
    /// and location, starts the translation of both, preselects the contact person from 主管[1] and
    /// moves to 畫面二. The serial was reserved when 派車 opened, so none is requested here.
    /// </summary>
    public void 派車完成()
    {
        // Cleared first so a failed check does not leave an earlier letter's text in the form.
        主題.text = "";
        事項.text = "";
        建議.text = "";
        擬辦.text = "";
        string row1 = 車開年.text + "/" + 車開月.text + "/" + 車開日.text + "-" + 車開時.text + ":" + 車開分.text + ":" + 車開秒.text;
        string row2 = 車結年.text + "/" + 車結月.text + "/" + 車結日.text + "-" + 車結時.text + ":" + 車結分.text + ":" + 車結秒.text;
        string 方法 = "yyyy/MM/dd-HH:mm:ss";
        if (派車用途.text != "" && 地點s.text != "")
        {
            if (DateTime.TryParseExact(row1, 方法, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime leaveStart))
            {
                if (DateTime.TryParseExact(row2, 方法, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime leaveEnd))
                {
                    讀取面板.SetActive(true);
                    主題.text = "車輛使用申請";
                    if (司機.isOn)
                    {
                        // The driver toggle only changes the remark line at the end of the body.
                        事項.text = "申請事由 : " + 派車用途.text + "\n開始 : " + leaveStart.ToString("yyyy/MM/dd-HH:mm:ss") + "\n結束 : " + leaveEnd.ToString("yyyy/MM/dd-HH:mm:ss") + "\n車輛 : " + 車輛下拉.options[車輛下拉.value].text + "\n地點 : " + 地點s.text + "\n備註 : 需要公司派遣司機";
                    }
                    else
                    {
                        事項.text = "申請事由 : " + 派車用途.text + "\n開始 : " + leaveStart.ToString("yyyy/MM/dd-HH:mm:ss") + "\n結束 : " + leaveEnd.ToString("yyyy/MM/dd-HH:mm:ss") + "\n車輛 : " + 車輛下拉.options[車輛下拉.value].text + "\n地點 : " + 地點s.text + "\n備註 : ";
                    }
                    // Not awaited: the form opens with the composed text, and each field is
                    // replaced when its translation replies arrive.
                    StartCoroutine(SendRequestToPHP(主題, false));
                    StartCoroutine(SendRequestToPHP(事項, true));

                    int index = 0;
                    // Preselects the contact person whose option text equals 主管[1]. With no match,
                    // the first staff option stays selected.
                    for (int i = 0; i < 人員下拉.options.Count; i++)
                    {
                        string 主管1 = 主管[1];
                        string 部門名稱 = 人員下拉.options[i].text;
                        if (主管1 == 部門名稱)
                        {
                            index = i;
                            break;
                        }
                    }
                    人員下拉.value = index;
                    讀取面板.SetActive(false);
                    畫面一.SetActive(false);
                    畫面二.SetActive(true);
                    畫面三.SetActive(false);
                    畫面四.SetActive(false);
                }
                else
                {
                    彈跳視窗.SetActive(true);
                    彈跳文字.text = "無效的日期時間輸入";
                }
            }
            else
            {
                彈跳視窗.SetActive(true);
                彈跳文字.text = "無效的日期時間輸入";
            }
        }
        else
        {
            彈跳視窗.SetActive(true);
            彈跳文字.text = "未輸入用途或地點";
        }
    }

    /// <summary>
    /// Follows the same flow as 派車完成 for an outing. Content and location must be set and both times
    /// must parse. The body lists content, times and location, and 畫面五 and 畫面六 are hidden as well.
    /// </summary>
    public void 外出完成()
    {
        主題.text = "";
        事項.text = "";
        建議.text = "";
        擬辦.text = "";
        string row1 = 出開年.text + "/" + 出開月.text + "/" + 出開日.text + "-" + 出開時.text + ":" + 出開分.text + ":" + 出開秒.text;
        string row2 = 出結年.text + "/" + 出結月.text + "/" + 出結日.text + "-" + 出結時.text + ":" + 出結分.text + ":" + 出結秒.text;
        string 方法 = "yyyy/MM/dd-HH:mm:ss";
        if (外出內容.text != "" && 地點ss.text != "")
        {
            if (DateTime.TryParseExact(row1, 方法, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime leaveStart))
            {
                if (DateTime.TryParseExact(row2, 方法, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime leaveEnd))
                {
                    讀取面板.SetActive(true);
                    主題.text = "外出申請";
                    if (司機.isOn)
                    {
                        事項.text = "申請事由 : " + 外出內容.text + "\n開始 : " + leaveStart.ToString("yyyy/MM/dd-HH:mm:ss") + "\n結束 : " + leaveEnd.ToString("yyyy/MM/dd-HH:mm:ss") + "\n地點 : " + 地點ss.text + "\n備註 : ";
                    }
                    else
                    {
                        事項.text = "申請事由 : " + 外出內容.text + "\n開始 : " + leaveStart.ToString("yyyy/MM/dd-HH:mm:ss") + "\n結束 : " + leaveEnd.ToString("yyyy/MM/dd-HH:mm:ss") + "\n地點 : " + 地點ss.text + "\n備註 : ";
                    }
                    
                    StartCoroutine(SendRequestToPHP(主題, false));
                    StartCoroutine(SendRequestToPHP(事項, true));
                    int index = 0;
                    for (int i = 0; i < 人員下拉.options.Count; i++)
                    {
                        string 主管1 = 主管[1];
                        string 部門名稱 = 人員下拉.options[i].text;
                        if (主管1 == 部門名稱)
                        {
                            index = i;
                            break;
                        }
                    }
                    人員下拉.value = index;
                    讀取面板.SetActive(false);
                    畫面一.SetActive(false);
                    畫面二.SetActive(true);
                    畫面三.SetActive(false);
                    畫面四.SetActive(false);
                    畫面五.SetActive(false);
                    畫面六.SetActive(false);
                }
                else
                {
                    彈跳視窗.SetActive(true);
                    彈跳文字.text = "無效的日期時間輸入";
                }
            }
            else
            {
                彈跳視窗.SetActive(true);
                彈跳文字.text = "無效的日期時間輸入";
            }
        }
        else
        {
            彈跳視窗.SetActive(true);
            彈跳文字.text = "未輸入內容或地點";
        }
    }

    /// <summary>
    /// Recomputes the inclusive day count from the leave dates. A start on day 3 and an end on day
    /// 5 of the same month are 2 days apart, plus 1 gives 3. The same day gives 1, and an end one
    /// day before the start gives 0 and the ordering message. A date that does not parse gives the
    /// invalid-date message.
    /// </summary>
    public void 日期格式()
    {
        string row1 = 假開年.text + "/" + 假開月.text + "/" + 假開日.text;
        string row2 = 假結年.text + "/" + 假結月.text + "/" + 假結日.text;
        string 方法 = "yyyy/MM/dd";

        if (DateTime.TryParseExact(row1, 方法, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime leaveStart))
        {
            if (DateTime.TryParseExact(row2, 方法, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime leaveEnd))
            {
                TimeSpan 時間度 = leaveEnd - leaveStart;
                int days = (int)時間度.TotalDays + 1;
                if (days > 0)
                {
                    天數.text = days.ToString();
                }
                else
                {
                    天數.text = "開始日期不可少於結束日期";
                }
            }
            else
            {
                天數.text = "輸入無效日期";
            }
        }
        else
        {
            天數.text = "輸入無效日期";
        }
    }

    /// <summary>
    /// Requires leave content and a day count that is not one of 日期格式's error messages. The dates
    /// are not parsed again here, so the check relies on 日期格式 having run after the last edit. The
    /// body lists content, dates, deputy and a fixed closing line.
    /// </summary>
    public void 請假完成()
    {
        主題.text = "";
        事項.text = "";
        建議.text = "";
        擬辦.text = "";
        if (請假內容.text != "")
        {
            if (天數.text != "輸入無效日期" && 天數.text != "開始日期不可少於結束日期")
            {
                讀取面板.SetActive(true);
                主題.text = "請假申請";
                事項.text = "申請事由 : " + 請假內容.text + "\n開始 : " + 假開年.text + "/" + 假開月.text + "/" + 假開日.text + "\n結束 : " + 假結年.text + "/" + 假結月.text + "/" + 假結日.text + "\n職務代理人 : " + 代理人下拉.options[代理人下拉.value].text + "\n請人事部門同仁通知[職務代理]該人員請假區間他必須代理該人員的工作!!";
                StartCoroutine(SendRequestToPHP(主題, false));
                StartCoroutine(SendRequestToPHP(事項, true));
                int index = 0;
                for (int i = 0; i < 人員下拉.options.Count; i++)
                {
                    string 主管1 = 主管[1];
                    string 部門名稱 = 人員下拉.options[i].text;
                    if (主管1 == 部門名稱)
                    {
                        index = i;
                        break;
                    }
                }
                人員下拉.value = index;
                讀取面板.SetActive(false);
                畫面一.SetActive(false);
                畫面二.SetActive(true);
                畫面三.SetActive(false);
                畫面四.SetActive(false);
            }
            else
            {
                彈跳視窗.SetActive(true);
                彈跳文字.text = "無效的日期輸入";
            }
        }
        else
        {
            彈跳視窗.SetActive(true);
            彈跳文字.text = "未輸入內容";
        }
    }

    /// <summary>
    /// Leaves for scene 3. An empty editable letter starts the delete and loads the scene in the
    /// same call, without waiting for the request. A letter with content asks to save with 回首 set,
    /// so the chosen action ends in scene 3. The vehicle, leave and outing forms set 回首 and delete
    /// their reserved row, which then loads scene 3; anywhere else the scene loads at once.
    /// </summary>
    public void exit_click()
    {
        if (畫面二.activeSelf && SK != "查看")
        {
            if (主題.text == "" && 事項.text == "")
            {
                StartCoroutine(部門聯絡函刪除());
                change_Secen(3);
            }
            else
            {
                本文彈跳視窗.SetActive(true);
                本文彈跳按鈕.SetActive(true);
                本文彈跳關閉按鈕.SetActive(false);
                本文彈跳刪除按鈕.SetActive(true);
                存檔 = true;
                if (Main.Global.系統語言 == "繁體中文")
                {
                    本文彈跳文字.text = "讀取到有內容是否儲存";
                }
                else if (Main.Global.系統語言 == "簡體中文")
                {
                    本文彈跳文字.text = "讀取到有內容是否儲存";
                }
                else if (Main.Global.系統語言 == "English")
                {
                    本文彈跳文字.text = "讀取到有內容是否儲存";
                }
                else
                {
                    本文彈跳文字.text = "讀取到有內容是否儲存";
                }
                回首 = true;
            }
        }
        else if (畫面三.activeSelf)
        {
            回首 = true;
            StartCoroutine(部門聯絡函刪除());
        }
        else if (畫面四.activeSelf || 畫面六.activeSelf)
        {
            回首 = true;
            StartCoroutine(部門聯絡函刪除());
        }
        else
        {
            change_Secen(3);
        }
    }

    /// <summary>
    /// Makes the four toggles act as one choice. Turning one on turns the others off and reloads
    /// the list, and turning off the only one still on switches it back on.
    /// </summary>
    public void ToggleClick(Toggle clickedToggle)
    {
        if (clickedToggle.isOn)
        {
            // 根据点击的Toggle设置其他Toggle为off
            if (clickedToggle == t1)
            {
                t2.isOn = false;
                t3.isOn = false;
                t4.isOn = false;
            }
            else if (clickedToggle == t2)
            {
                t1.isOn = false;
                t3.isOn = false;
                t4.isOn = false;
            }
            else if (clickedToggle == t3)
            {   
                t1.isOn = false;
                t2.isOn = false;
                t4.isOn = false;
            }
            else if (clickedToggle == t4)
            {
                t1.isOn = false;
                t2.isOn = false;
                t3.isOn = false;
            }
            // Only turning a toggle on reloads the list. The off branch never sends a request.
            清單();
        }
        else
        {
            // 如果所有Toggle均为off，则重新设置当前Toggle为on
            if (!t1.isOn && !t2.isOn && !t3.isOn && !t4.isOn)
            {
                clickedToggle.isOn = true;
            }
        }
    }

    /// <summary>
    /// Builds an 18-digit code from the local time as yyyyMMddHHmmss and a random number from 0 to
    /// 999 padded to four digits, so 7 adds 0007.
    /// </summary>
    public string SQL_LINE_RandomCode()
    {
        System.Random random = new System.Random();
        int randomNumber = 0;
        randomNumber = random.Next(1000);
        string pa = DateTime.Now.Year.ToString().Trim().PadLeft(4, '0') + DateTime.Now.Month.ToString().Trim().PadLeft(2, '0') + DateTime.Now.Day.ToString().Trim().PadLeft(2, '0') + DateTime.Now.Hour.ToString().Trim().PadLeft(2, '0') + DateTime.Now.Minute.ToString().Trim().PadLeft(2, '0') + DateTime.Now.Second.ToString().Trim().PadLeft(2, '0') + randomNumber.ToString().Trim().PadLeft(4, '0');
        return pa;
    }

    /// <summary>
    /// Looks up one notification recipient by code and name, then fetches the message template for
    /// that code. The result fields used are 1 for the token, 2 for the language, 3 to 5 for three
    /// IDs and 6 to 8 for the channel flags. When the template's field 1 is A+X+B+Y, the text is
    /// field 2, the current user, field 3 and SK. Any other template leaves the text empty, and the
    /// sends still go out.
    /// </summary>
    IEnumerator LINE_搜尋符合通知對象(string 代號, string 姓名)
    {
        string comm = "LINE_搜尋符合通知對象";
        string se = Main.Global.預設伺服器路徑;
        string PA9 = 代號;
        string PA10 = 姓名;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA9={2}&PA10={3}", comm, se, PA9, PA10);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(www.error);
            yield break;
        }

        var N = JSON.Parse(www.downloadHandler.text);

        string token;
        string 內容 = "";
        string WhatsApp1;
        string WhatsApp2;
        string WhatsApp3;
        string 語言;
        if (N != null)
        {
            token = N[1].ToString().Trim('"');
            語言 = N[2].ToString().Trim('"');

            string comm1 = "LINE_通知內容";
            string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA9={2}", comm1, se, PA9);
            UnityWebRequest www1 = UnityWebRequest.Get(url1);
            yield return www1.SendWebRequest();
            if (www1.result == UnityWebRequest.Result.ConnectionError)
            {
                Debug.Log(www1.error);
                yield break;
            }

            JSONNode N1 = JSON.Parse(www1.downloadHandler.text);
            if (N1[1].ToString().Trim('"') == "A+X+B+Y")
            {
                string 姓名1 = Main.Global.人員;
                內容 = N1[2].ToString().Trim('"') + 姓名1 + N1[3].ToString().Trim('"') + SK;
            }

            // A flag equal to 1 turns its channel on, and anything else turns it off.
            if (N[6] == 1)
            {
                L = true;
            }
            else
            {
                L = false;
            }
            if (N[7] == 1)
            {
                W = true;
            }
            else
            {
                W = false;
            }
            if (N[8] == 1)
            {
                M = true;
            }
            else
            {
                M = false;
            }
            // Sends are awaited one by one: Line once with the token, then WhatsApp to each
            // non-empty ID, then Message to the same IDs.
            if (L)
            {
                yield return StartCoroutine(LINE_發送內容(內容, token, 語言, "Line"));
            }
            WhatsApp1 = N[3].ToString().Trim('"');
            WhatsApp2 = N[4].ToString().Trim('"');
            WhatsApp3 = N[5].ToString().Trim('"');
            if (W)
            {
                if (WhatsApp1 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, WhatsApp1, 語言, "WhatsApp"));
                }
                if (WhatsApp2 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, WhatsApp2, 語言, "WhatsApp"));
                }
                if (WhatsApp3 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, WhatsApp3, 語言, "WhatsApp"));
                }
            }
            if (M)
            {
                if (WhatsApp1 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, WhatsApp1, 語言, "Message"));
                }
                if (WhatsApp2 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, WhatsApp2, 語言, "Message"));
                }
                if (WhatsApp3 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, WhatsApp3, 語言, "Message"));
                }
            }
        }
    }

    /// <summary>
    /// Sends one message with a fresh code from SQL_LINE_RandomCode. The values go into the URL
    /// without escaping, and only a connection error is logged.
    /// </summary>
    IEnumerator LINE_發送內容(string 內容, string ID, string 語言, string 類別)
    {
        string 代號 = SQL_LINE_RandomCode();
        string comm2 = "LINE_發送內容";
        string se = Main.Global.預設伺服器路徑;
        string PA4 = ID;
        string PA5 = 內容;
        string PA6 = 代號;
        string PA7 = 語言;
        string PA8 = 類別;
        string url2 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}&PA5={3}&PA6={4}&PA7={5}&PA8={6}", comm2, se, PA4, PA5, PA6, PA7, PA8);
        Debug.Log(url2);
        UnityWebRequest www2 = UnityWebRequest.Get(url2);
        yield return www2.SendWebRequest();

        if (www2.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(www2.error);
            yield break;
        }
    }

    public void 彈跳視窗關閉()
    {
        彈跳視窗.SetActive(false);
        彈跳文字.text = "";
    }

    /// <summary>
    /// Hides the guide panel and the web view together. 網頁面板開啟 shows both again.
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
    /// Each language setter stores the language, relocalizes, reorders the buttons, closes the
    /// picker and reloads the guide. Both Chinese setters load the first page, and English and
    /// Indonesian load the second, as in 網頁.
    /// </summary>
    public void setting_中()
    {
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://guide.example/2023/11/15/app-49/");
    }

    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://guide.example/2023/11/15/app-49/");
    }

    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://guide.example/2023/11/15/app-50/");
    }

    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://guide.example/2023/11/15/app-50/");
    }

    public void setting_click()
    {
        語言選擇面板.SetActive(true);
    }

    public void setting_exit()
    {
        語言選擇面板.SetActive(false);
    }

    /// <summary>
    /// Loads a scene by build index: 1 after an update notice or an idle timeout, 3 when leaving
    /// this screen.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }

    /// <summary>
    /// Orders the four buttons so the current language's button comes last. It places the first
    /// three at x 0, 300 and 600 and moves the last to 1200, 1200, off screen. For English, 中 sits
    /// at 0, 簡 at 300 and 印 at 600, and 英 is hidden. Any unrecognized language is ordered as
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
            // Clears the old array's slots before a new array replaces it.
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
            RectTransform rect = bts[i].GetComponent<RectTransform>();
            if (i == 3)
            {
                rect.anchoredPosition = new Vector2(1200f, 1200f);  //在螢幕以外
            }
            else
            {
                rect.anchoredPosition = new Vector2(300 * i, 0f);
            }
        }
    }

    /// <summary>
    /// Sets every caption from the dictionary with a key of prefix, two-digit index and suffix CH,
    /// CS, EN or ID. Any language other than the three named uses ID. Some indexes are shared: 06
    /// to 12 serve both the form and the list header, 17 and 18 the start and end captions of all
    /// three forms, 35 the outing button and caption, and 36 both location captions.
    /// </summary>
    private void 系統語言轉換()
    {
        string xxxx = "H17";
        if (Main.Global.系統語言 == "繁體中文")
        {
            中.text = Main.Global.系統語言字典[xxxx + "00CH"];
            英.text = Main.Global.系統語言字典[xxxx + "01CH"];
            印.text = Main.Global.系統語言字典[xxxx + "02CH"];
            簡.text = Main.Global.系統語言字典[xxxx + "04CH"];
            選擇語言.text = Main.Global.系統語言字典[xxxx + "03CH"];
            聯絡函單號.text = Main.Global.系統語言字典[xxxx + "06CH"];
            申請部門.text = Main.Global.系統語言字典[xxxx + "07CH"];
            申請人.text = Main.Global.系統語言字典[xxxx + "08CH"];
            申請日期.text = Main.Global.系統語言字典[xxxx + "09CH"];
            聯絡部門.text = Main.Global.系統語言字典[xxxx + "10CH"];
            聯絡人.text = Main.Global.系統語言字典[xxxx + "11CH"];
            主題標.text = Main.Global.系統語言字典[xxxx + "12CH"];
            事項標.text = Main.Global.系統語言字典[xxxx + "13CH"];
            建議標.text = Main.Global.系統語言字典[xxxx + "14CH"];
            擬辦標.text = Main.Global.系統語言字典[xxxx + "15CH"];
            派車標.text = Main.Global.系統語言字典[xxxx + "16CH"];
            開始日期.text = Main.Global.系統語言字典[xxxx + "17CH"];
            結束日期.text = Main.Global.系統語言字典[xxxx + "18CH"];
            派車用途標.text = Main.Global.系統語言字典[xxxx + "19CH"];
            司機標.text = Main.Global.系統語言字典[xxxx + "20CH"];
            請假標.text = Main.Global.系統語言字典[xxxx + "21CH"];
            開始日期1.text = Main.Global.系統語言字典[xxxx + "17CH"];
            結束日期1.text = Main.Global.系統語言字典[xxxx + "18CH"];
            請假內容標.text = Main.Global.系統語言字典[xxxx + "22CH"];
            天數標.text = Main.Global.系統語言字典[xxxx + "23CH"];
            代理人標.text = Main.Global.系統語言字典[xxxx + "24CH"];
            未審.text = Main.Global.系統語言字典[xxxx + "25CH"];
            已審.text = Main.Global.系統語言字典[xxxx + "26CH"];
            部作.text = Main.Global.系統語言字典[xxxx + "27CH"];
            高作.text = Main.Global.系統語言字典[xxxx + "28CH"];
            聯絡函單號ss.text = Main.Global.系統語言字典[xxxx + "06CH"];
            申請部門ss.text = Main.Global.系統語言字典[xxxx + "07CH"];
            申請人ss.text = Main.Global.系統語言字典[xxxx + "08CH"];
            申請日期ss.text = Main.Global.系統語言字典[xxxx + "09CH"];
            聯絡部門ss.text = Main.Global.系統語言字典[xxxx + "10CH"];
            聯絡人ss.text = Main.Global.系統語言字典[xxxx + "11CH"];
            主題ss.text = Main.Global.系統語言字典[xxxx + "12CH"];
            一般s.text = Main.Global.系統語言字典[xxxx + "31CH"];
            派車s.text = Main.Global.系統語言字典[xxxx + "32CH"];
            請假s.text = Main.Global.系統語言字典[xxxx + "33CH"];
            查詢s.text = Main.Global.系統語言字典[xxxx + "34CH"];
            外出s.text = Main.Global.系統語言字典[xxxx + "35CH"];
            車輛標.text = Main.Global.系統語言字典[xxxx + "37CH"];
            地點s標.text = Main.Global.系統語言字典[xxxx + "36CH"];
            外出標.text = Main.Global.系統語言字典[xxxx + "35CH"];
            開始日期2.text = Main.Global.系統語言字典[xxxx + "17CH"];
            結束日期2.text = Main.Global.系統語言字典[xxxx + "18CH"];
            地點ss標.text = Main.Global.系統語言字典[xxxx + "36CH"];
            外出內容標.text = Main.Global.系統語言字典[xxxx + "38CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            中.text = Main.Global.系統語言字典[xxxx + "00CS"];
            英.text = Main.Global.系統語言字典[xxxx + "01CS"];
            印.text = Main.Global.系統語言字典[xxxx + "02CS"];
            簡.text = Main.Global.系統語言字典[xxxx + "04CS"];
            選擇語言.text = Main.Global.系統語言字典[xxxx + "03CS"];
            聯絡函單號.text = Main.Global.系統語言字典[xxxx + "06CS"];
            申請部門.text = Main.Global.系統語言字典[xxxx + "07CS"];
            申請人.text = Main.Global.系統語言字典[xxxx + "08CS"];
            申請日期.text = Main.Global.系統語言字典[xxxx + "09CS"];
            聯絡部門.text = Main.Global.系統語言字典[xxxx + "10CS"];
            聯絡人.text = Main.Global.系統語言字典[xxxx + "11CS"];
            主題標.text = Main.Global.系統語言字典[xxxx + "12CS"];
            事項標.text = Main.Global.系統語言字典[xxxx + "13CS"];
            建議標.text = Main.Global.系統語言字典[xxxx + "14CS"];
            擬辦標.text = Main.Global.系統語言字典[xxxx + "15CS"];
            派車標.text = Main.Global.系統語言字典[xxxx + "16CS"];
            開始日期.text = Main.Global.系統語言字典[xxxx + "17CS"];
            結束日期.text = Main.Global.系統語言字典[xxxx + "18CS"];
            派車用途標.text = Main.Global.系統語言字典[xxxx + "19CS"];
            司機標.text = Main.Global.系統語言字典[xxxx + "20CS"];
            請假標.text = Main.Global.系統語言字典[xxxx + "21CS"];
            開始日期1.text = Main.Global.系統語言字典[xxxx + "17CS"];
            結束日期1.text = Main.Global.系統語言字典[xxxx + "18CS"];
            請假內容標.text = Main.Global.系統語言字典[xxxx + "22CS"];
            天數標.text = Main.Global.系統語言字典[xxxx + "23CS"];
            代理人標.text = Main.Global.系統語言字典[xxxx + "24CS"];
            未審.text = Main.Global.系統語言字典[xxxx + "25CS"];
            已審.text = Main.Global.系統語言字典[xxxx + "26CS"];
            部作.text = Main.Global.系統語言字典[xxxx + "27CS"];
            高作.text = Main.Global.系統語言字典[xxxx + "28CS"];
            聯絡函單號ss.text = Main.Global.系統語言字典[xxxx + "06CS"];
            申請部門ss.text = Main.Global.系統語言字典[xxxx + "07CS"];
            申請人ss.text = Main.Global.系統語言字典[xxxx + "08CS"];
            申請日期ss.text = Main.Global.系統語言字典[xxxx + "09CS"];
            聯絡部門ss.text = Main.Global.系統語言字典[xxxx + "10CS"];
            聯絡人ss.text = Main.Global.系統語言字典[xxxx + "11CS"];
            主題ss.text = Main.Global.系統語言字典[xxxx + "12CS"];
            一般s.text = Main.Global.系統語言字典[xxxx + "31CS"];
            派車s.text = Main.Global.系統語言字典[xxxx + "32CS"];
            請假s.text = Main.Global.系統語言字典[xxxx + "33CS"];
            查詢s.text = Main.Global.系統語言字典[xxxx + "34CS"];
            外出s.text = Main.Global.系統語言字典[xxxx + "35CS"];
            車輛標.text = Main.Global.系統語言字典[xxxx + "37CS"];
            地點s標.text = Main.Global.系統語言字典[xxxx + "36CS"];
            外出標.text = Main.Global.系統語言字典[xxxx + "35CS"];
            開始日期2.text = Main.Global.系統語言字典[xxxx + "17CS"];
            結束日期2.text = Main.Global.系統語言字典[xxxx + "18CS"];
            地點ss標.text = Main.Global.系統語言字典[xxxx + "36CS"];
            外出內容標.text = Main.Global.系統語言字典[xxxx + "38CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            中.text = Main.Global.系統語言字典[xxxx + "00EN"];
            英.text = Main.Global.系統語言字典[xxxx + "01EN"];
            印.text = Main.Global.系統語言字典[xxxx + "02EN"];
            簡.text = Main.Global.系統語言字典[xxxx + "04EN"];
            選擇語言.text = Main.Global.系統語言字典[xxxx + "03EN"];
            聯絡函單號.text = Main.Global.系統語言字典[xxxx + "06EN"];
            申請部門.text = Main.Global.系統語言字典[xxxx + "07EN"];
            申請人.text = Main.Global.系統語言字典[xxxx + "08EN"];
            申請日期.text = Main.Global.系統語言字典[xxxx + "09EN"];
            聯絡部門.text = Main.Global.系統語言字典[xxxx + "10EN"];
            聯絡人.text = Main.Global.系統語言字典[xxxx + "11EN"];
            主題標.text = Main.Global.系統語言字典[xxxx + "12EN"];
            事項標.text = Main.Global.系統語言字典[xxxx + "13EN"];
            建議標.text = Main.Global.系統語言字典[xxxx + "14EN"];
            擬辦標.text = Main.Global.系統語言字典[xxxx + "15EN"];
            派車標.text = Main.Global.系統語言字典[xxxx + "16EN"];
            開始日期.text = Main.Global.系統語言字典[xxxx + "17EN"];
            結束日期.text = Main.Global.系統語言字典[xxxx + "18EN"];
            派車用途標.text = Main.Global.系統語言字典[xxxx + "19EN"];
            司機標.text = Main.Global.系統語言字典[xxxx + "20EN"];
            請假標.text = Main.Global.系統語言字典[xxxx + "21EN"];
            開始日期1.text = Main.Global.系統語言字典[xxxx + "17EN"];
            結束日期1.text = Main.Global.系統語言字典[xxxx + "18EN"];
            請假內容標.text = Main.Global.系統語言字典[xxxx + "22EN"];
            天數標.text = Main.Global.系統語言字典[xxxx + "23EN"];
            代理人標.text = Main.Global.系統語言字典[xxxx + "24EN"];
            未審.text = Main.Global.系統語言字典[xxxx + "25EN"];
            已審.text = Main.Global.系統語言字典[xxxx + "26EN"];
            部作.text = Main.Global.系統語言字典[xxxx + "27EN"];
            高作.text = Main.Global.系統語言字典[xxxx + "28EN"];
            聯絡函單號ss.text = Main.Global.系統語言字典[xxxx + "06EN"];
            申請部門ss.text = Main.Global.系統語言字典[xxxx + "07EN"];
            申請人ss.text = Main.Global.系統語言字典[xxxx + "08EN"];
            申請日期ss.text = Main.Global.系統語言字典[xxxx + "09EN"];
            聯絡部門ss.text = Main.Global.系統語言字典[xxxx + "10EN"];
            聯絡人ss.text = Main.Global.系統語言字典[xxxx + "11EN"];
            主題ss.text = Main.Global.系統語言字典[xxxx + "12EN"];
            一般s.text = Main.Global.系統語言字典[xxxx + "31EN"];
            派車s.text = Main.Global.系統語言字典[xxxx + "32EN"];
            請假s.text = Main.Global.系統語言字典[xxxx + "33EN"];
            查詢s.text = Main.Global.系統語言字典[xxxx + "34EN"];
            外出s.text = Main.Global.系統語言字典[xxxx + "35EN"];
            車輛標.text = Main.Global.系統語言字典[xxxx + "37EN"];
            地點s標.text = Main.Global.系統語言字典[xxxx + "36EN"];
            外出標.text = Main.Global.系統語言字典[xxxx + "35EN"];
            開始日期2.text = Main.Global.系統語言字典[xxxx + "17EN"];
            結束日期2.text = Main.Global.系統語言字典[xxxx + "18EN"];
            地點ss標.text = Main.Global.系統語言字典[xxxx + "36EN"];
            外出內容標.text = Main.Global.系統語言字典[xxxx + "38EN"];
        }
        else
        {
            中.text = Main.Global.系統語言字典[xxxx + "00ID"];
            英.text = Main.Global.系統語言字典[xxxx + "01ID"];
            印.text = Main.Global.系統語言字典[xxxx + "02ID"];
            簡.text = Main.Global.系統語言字典[xxxx + "04ID"];
            選擇語言.text = Main.Global.系統語言字典[xxxx + "03ID"];
            聯絡函單號.text = Main.Global.系統語言字典[xxxx + "06ID"];
            申請部門.text = Main.Global.系統語言字典[xxxx + "07ID"];
            申請人.text = Main.Global.系統語言字典[xxxx + "08ID"];
            申請日期.text = Main.Global.系統語言字典[xxxx + "09ID"];
            聯絡部門.text = Main.Global.系統語言字典[xxxx + "10ID"];
            聯絡人.text = Main.Global.系統語言字典[xxxx + "11ID"];
            主題標.text = Main.Global.系統語言字典[xxxx + "12ID"];
            事項標.text = Main.Global.系統語言字典[xxxx + "13ID"];
            建議標.text = Main.Global.系統語言字典[xxxx + "14ID"];
            擬辦標.text = Main.Global.系統語言字典[xxxx + "15ID"];
            派車標.text = Main.Global.系統語言字典[xxxx + "16ID"];
            開始日期.text = Main.Global.系統語言字典[xxxx + "17ID"];
            結束日期.text = Main.Global.系統語言字典[xxxx + "18ID"];
            派車用途標.text = Main.Global.系統語言字典[xxxx + "19ID"];
            司機標.text = Main.Global.系統語言字典[xxxx + "20ID"];
            請假標.text = Main.Global.系統語言字典[xxxx + "21ID"];
            開始日期1.text = Main.Global.系統語言字典[xxxx + "17ID"];
            結束日期1.text = Main.Global.系統語言字典[xxxx + "18ID"];
            請假內容標.text = Main.Global.系統語言字典[xxxx + "22ID"];
            天數標.text = Main.Global.系統語言字典[xxxx + "23ID"];
            代理人標.text = Main.Global.系統語言字典[xxxx + "24ID"];
            未審.text = Main.Global.系統語言字典[xxxx + "25ID"];
            已審.text = Main.Global.系統語言字典[xxxx + "26ID"];
            部作.text = Main.Global.系統語言字典[xxxx + "27ID"];
            高作.text = Main.Global.系統語言字典[xxxx + "28ID"];
            聯絡函單號ss.text = Main.Global.系統語言字典[xxxx + "06ID"];
            申請部門ss.text = Main.Global.系統語言字典[xxxx + "07ID"];
            申請人ss.text = Main.Global.系統語言字典[xxxx + "08ID"];
            申請日期ss.text = Main.Global.系統語言字典[xxxx + "09ID"];
            聯絡部門ss.text = Main.Global.系統語言字典[xxxx + "10ID"];
            聯絡人ss.text = Main.Global.系統語言字典[xxxx + "11ID"];
            主題ss.text = Main.Global.系統語言字典[xxxx + "12ID"];
            一般s.text = Main.Global.系統語言字典[xxxx + "31ID"];
            派車s.text = Main.Global.系統語言字典[xxxx + "32ID"];
            請假s.text = Main.Global.系統語言字典[xxxx + "33ID"];
            查詢s.text = Main.Global.系統語言字典[xxxx + "34ID"];
            外出s.text = Main.Global.系統語言字典[xxxx + "35ID"];
            車輛標.text = Main.Global.系統語言字典[xxxx + "37ID"];
            地點s標.text = Main.Global.系統語言字典[xxxx + "36ID"];
            外出標.text = Main.Global.系統語言字典[xxxx + "35ID"];
            開始日期2.text = Main.Global.系統語言字典[xxxx + "17ID"];
            結束日期2.text = Main.Global.系統語言字典[xxxx + "18ID"];
            地點ss標.text = Main.Global.系統語言字典[xxxx + "36ID"];
            外出內容標.text = Main.Global.系統語言字典[xxxx + "38ID"];
        }
    }

    /// <summary>
    /// Fills the dictionary from the Tran text resource, one entry per line from the second line
    /// on. The key joins characters 0–2, 4–5 and 7–8, and the value is everything from character
    /// 10, so a line H17|06|CH|text gives key H1706CH and value text. Any line that throws, such as
    /// a short line, a duplicate key or an index past the end, is skipped by the empty catch.
    /// </summary>
    private void 初始化系統語言()
    {
        Main.Global.系統語言資料 = ((TextAsset)Resources.Load("Tran")).text.Split('\n');
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            try
            {
                string kk = Main.Global.系統語言資料[i].ToString().Substring(0, 3) + Main.Global.系統語言資料[i].ToString().Substring(4, 2) + Main.Global.系統語言資料[i].ToString().Substring(7, 2);
                Main.Global.系統語言字典.Add(kk, Main.Global.系統語言資料[i].ToString().Substring(10));
            }
            catch
            {

            }
        }
    }
}
