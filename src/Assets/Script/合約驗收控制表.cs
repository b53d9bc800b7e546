/*
 * Runs a contract-acceptance screen: it fetches a grid of parties from the server, then for the
 * chosen party lists contracts with their acceptance data, and lets the user record an acceptance
 * completion, a site remark or a supervisor. Every server call is a GET built from Global.阿帕契路徑
 * plus a comm= command and Global.預設伺服器路徑. A party button switches 畫面1 to 畫面2 and runs 合約驗收清單,
 * whose row buttons fill the edit fields and set 合約號; each submit coroutine then destroys the rows
 * kept in copy1 and reloads the list for 甲方. Update polls for a forced update and leaves the scene
 * on idle, and a UniWebView help page is shown according to server-side view counts.
 */
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using System;
using static Main;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using TMPro;
using System.Linq;

/// <summary>
/// Depends on static state in Global (language, dictionary, paths, user, flags) and on change_Secen
/// for leaving the scene; all UI references are wired through serialized fields.
/// </summary>
public class 合約驗收控制表 : MonoBehaviour
{
    /// <summary>
    /// Every row object built by 合約驗收清單 is added here, and DeletetextCopy1 destroys and empties it;
    /// each reload path calls that first so a new list does not stack on top of the old rows.
    /// </summary>
    private List<GameObject> copy1 = new List<GameObject>();
    //物件
    public GameObject buttonPrefab;
    /// <summary>
    /// Parent of the party buttons built by 甲方讀取; buttonceneter below is resized to the grid height
    /// so the scroll area covers every row.
    /// </summary>
    public Transform buttonParent;
    public GameObject buttonceneter;
    public GameObject buttonPrefab1;
    public Transform buttonParent1;
    /// <summary>
    /// Its RectTransform height is set to 3 + 75 per contract row after each list load.
    /// </summary>
    public GameObject buttonceneter1;
    private TextMeshProUGUI[] texts1;

    /// <summary>
    /// Template for the supervisor name buttons built by 主管讀取, placed under buttonParent2.
    /// </summary>
    public GameObject buttonPrefab2;
    public Transform buttonParent2;

    /// <summary>
    /// Exactly one of t1, t2, t3 must be on for 合約驗收清單 to pick a list command; the three click
    /// handlers keep it that way.
    /// </summary>
    [SerializeField] private Toggle t1;
    [SerializeField] private Toggle t2;
    [SerializeField] private Toggle t3;

    [SerializeField] private Text 全部資料;
    [SerializeField] private Text 驗收未結束;
    [SerializeField] private Text 驗收已結束;
    [SerializeField] private TextMeshProUGUI 選擇甲方;
    [SerializeField] private TextMeshProUGUI 合約編號;
    [SerializeField] private TextMeshProUGUI 驗收完成;
    [SerializeField] private TextMeshProUGUI 立約日期;
    [SerializeField] private TextMeshProUGUI 驗收開始;
    [SerializeField] private TextMeshProUGUI 工程天數;
    [SerializeField] private TextMeshProUGUI 備註;
    [SerializeField] private TextMeshProUGUI 合約工期;
    [SerializeField] private TextMeshProUGUI 日期差異;
    [SerializeField] private TextMeshProUGUI 保固期限;

    [SerializeField] private TextMeshProUGUI 合約號1;
    [SerializeField] private TextMeshProUGUI 工程名稱;
    [SerializeField] private TextMeshProUGUI 合約工期1;
    [SerializeField] private TextMeshProUGUI 立約日期1;
    [SerializeField] private TextMeshProUGUI 驗收開始1;
    [SerializeField] private TextMeshProUGUI 已未完成天數;
    [SerializeField] private TextMeshProUGUI 驗收完成1;
    [SerializeField] private TextMeshProUGUI 驗收結果;
    [SerializeField] private TextMeshProUGUI 保固期限1;
    [SerializeField] private TextMeshProUGUI 簽回;
    [SerializeField] private TextMeshProUGUI 選擇驗收日期;

    [SerializeField] private TextMeshProUGUI 合約編號s;
    [SerializeField] private TextMeshProUGUI 驗收完成s;
    [SerializeField] private TextMeshProUGUI 立約日期s;
    [SerializeField] private TextMeshProUGUI 驗收開始s;
    [SerializeField] private TextMeshProUGUI 工程天數s;
    [SerializeField] private TMP_InputField 備註s;
    [SerializeField] private TMP_InputField 合約工期s;
    [SerializeField] private TextMeshProUGUI 日期差異s;
    /// <summary>
    /// Option 0 is blank and options 1 to 25 hold "0" to "24", so the selected number of months is
    /// value - 1 and value 0 means nothing chosen.
    /// </summary>
    [SerializeField] private TMP_Dropdown 保固期限s;
    /// <summary>
    /// Read-only warranty text, filled instead of the dropdown when Global.系統分區控制 is false.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 保固期限s1;
    [SerializeField] private GameObject 選擇日期面板;

    [SerializeField] private GameObject 選擇主管面板;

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
    /// Year option index 0 is 2023, so year = value + 2023; 月 and 日 indexes are month - 1 and day -
    /// 1.
    /// </summary>
    [SerializeField] private TMP_Dropdown 年;
    [SerializeField] private TMP_Dropdown 月;
    [SerializeField] private TMP_Dropdown 日;
    //選擇甲方
    [SerializeField] private GameObject 畫面1;
    //驗收清單
    [SerializeField] private GameObject 畫面2;
    /// <summary>
    /// Party chosen on 畫面1; every reload after a submit or toggle change fetches the list for this
    /// value.
    /// </summary>
    private string 甲方 = "";
    /// <summary>
    /// Contract number of the last clicked row; 合約驗收清單 resets it to "" on each load and 主管修改 sends
    /// it, so a row has to be clicked again after every reload.
    /// </summary>
    private string 合約號 = "";

    [SerializeField] private GameObject 彈出面板;
    [SerializeField] private TextMeshProUGUI 彈出面板s;

    //設定解析度
    public CanvasScaler canvasScaler;

    /// <summary>
    /// Seconds without a key or mouse press before Update sends the user back to scene 1.
    /// </summary>
    public float idleTime = 300f; // 設定閒置五分鐘後返回選擇人員面板

    /// <summary>
    /// Reset to zero on any key press and otherwise accumulated each frame in Update.
    /// </summary>
    private float timeSinceLastInteraction;

    /// <summary>
    /// Seconds between two 判斷更新 checks started from Update.
    /// </summary>
    private float interval = 60f; // 你希望执行的间隔时间，这里设置为60秒
    private float timer;
    //讀取面板
    [SerializeField] private GameObject 讀取面板;
    [SerializeField] private TextMeshProUGUI 讀取;
    /// <summary>
    /// loadingText and dotCount hold the dot cycle of AnimateText.
    /// </summary>
    private string loadingText = "";
    private int dotCount = 0;
    /// <summary>
    /// Language buttons in layout order; the last entry is always the current language and is moved
    /// out of view by 語言選擇按鈕.
    /// </summary>
    private Button[] bts;
    //網頁
    [SerializeField] private GameObject 網頁面板;
    /// <summary>
    /// Created once in 網頁 and then reused by the show, hide and language-change handlers.
    /// </summary>
    private UniWebView webView;
    public GameObject panel;
    /// <summary>
    /// scale, xbar and ybar convert from the 1600 x 1000 reference layout to screen pixels and are
    /// needed by 網頁 to place the web view.
    /// </summary>
    private float scale;
    private float xbar;
    private float ybar;
    private RectTransform panelRectTransform;

    /// <summary>
    /// Step order matters: the scale values must be computed before 網頁 runs at the end, the labels
    /// are translated before the lists load, and the three network coroutines run concurrently
    /// without waiting for one another.
    /// </summary>
    void Start()
    {
        //畫面大小
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        float aspectRatio = screenWidth / screenHeight;
        //設定解析度
        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }
        // Wide screens match height and narrower ones match width. For 2400 x 1080 (ratio 2.22)
        // match is 1, scale = 1080 / 1000 = 1.08 and xbar = (2400 - 1728) / 2 = 336; for 1600 x
        // 1200 (ratio 1.33) match is 0, scale = 1 and ybar = (1200 - 1000) / 2 = 100.
        if (aspectRatio > 1.6)
        {
            canvasScaler.matchWidthOrHeight = 1;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0;
        }
        // matchWidthOrHeight was just set to exactly 0 or 1, so this branch follows the same
        // choice; the bars centre the 1600 x 1000 layout on the screen.
        if (canvasScaler.matchWidthOrHeight == 0)
        {
            scale = screenWidth / 1600f;
            xbar = 0;
            ybar = (screenHeight - 1000f * scale) / 2;
        }
        else
        {
            scale = screenHeight / 1000f;
            xbar = (screenWidth - 1600f * scale) / 2;
            ybar = 0;
        }
        // panel must be assigned before Start, because its RectTransform is read here and passed
        // to 網頁.
        panelRectTransform = panel.GetComponent<RectTransform>();
        系統語言轉換();
        語言選擇按鈕();
        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());
        // The loading overlay stays up until 甲方讀取 has built the party grid or hit a connection
        // error.
        讀取面板.SetActive(true);
        畫面1.SetActive(true);
        畫面2.SetActive(false);
        StartCoroutine(主管讀取());
        StartCoroutine(甲方讀取());

        // The leading blank option is what lets 驗收完成按鈕 detect an unchosen warranty (value 0); for
        // example value 13 displays "12".
        保固期限s.ClearOptions();
        List<TMP_Dropdown.OptionData> options1 = new List<TMP_Dropdown.OptionData>();
        options1.Add(new TMP_Dropdown.OptionData(""));
        for (int i = 0; i <= 24; i++)
        {
            options1.Add(new TMP_Dropdown.OptionData(i.ToString()));
        }
        保固期限s.AddOptions(options1);

        //年的下拉
        年.ClearOptions();
        List<TMP_Dropdown.OptionData> options = new List<TMP_Dropdown.OptionData>();
        // 將每個年份添加到選項列表中
        for (int i = 2023; i <= 2030; i++)
        {
            options.Add(new TMP_Dropdown.OptionData(i.ToString()));
        }
        年.AddOptions(options);
        //月的下拉
        月.ClearOptions();
        List<TMP_Dropdown.OptionData> month_options = new List<TMP_Dropdown.OptionData>();
        for (int i = 1; i <= 12; i++)
        {
            if (i < 10)
            {
                // 為1到9的數字加上'0'
                string month = "0" + i.ToString();
                month_options.Add(new TMP_Dropdown.OptionData(month));
            }
            else
            {
                month_options.Add(new TMP_Dropdown.OptionData(i.ToString()));
            }
        }
        月.AddOptions(month_options);


        //找出電腦的日期
        int month2 = DateTime.Now.Month;
        int year2 = DateTime.Now.Year;
        int day = DateTime.Now.Day;
        // Maps today onto option indexes; for example 2025-07-04 gives year index 2 and month
        // index 6.
        年.value = year2 - 2023;
        月.value = month2 - 1;
        // Must run after the year and month are set, so that the day list has the right length
        // before the day index is assigned.
        UpdateDayDropdown();//刷新日期
                            // 設置日期為電腦日期
        日.value = day - 1;
        //載入網頁
        網頁(panelRectTransform, scale, xbar, ybar);
    }

    //判斷閏年
    int GetDaysInMonth(int month, int year)
    {
        if (month == 2)
        {
            if ((year % 4 == 0 && year % 100 != 0) || year % 400 == 0)
            {
                return 29; // 2月在閏年有29天
            }
            return 28; // 2月不是閏年，有28天
        }
        if (month == 4 || month == 6 || month == 9 || month == 11)
        {
            return 30; // 4、6、9、11月有30天
        }
        return 31; // 其他月份有31天
    }
    //依月份判斷日數
    public void UpdateDayDropdown()
    {
        // Only the options list is cleared, so 日.value still holds the old index and can be
        // clamped below.
        日.options.Clear();
        int month = 月.value + 1;
        int year = 年.value + 2023;
        int daysInMonth = GetDaysInMonth(month, year);

        List<TMP_Dropdown.OptionData> day_options = new List<TMP_Dropdown.OptionData>();
        for (int i = 1; i <= daysInMonth; i++)
        {
            if (i < 10)
            {
                // 為1到9的數字加上'0'
                string day = "0" + i.ToString();
                day_options.Add(new TMP_Dropdown.OptionData(day));
            }
            else
            {
                day_options.Add(new TMP_Dropdown.OptionData(i.ToString()));
            }
        }
        日.AddOptions(day_options);
        // Keeps the earlier day where possible. With day 31 (index 30) chosen and February 2023
        // then picked, 28 days give index Min(30, 27) = 27, shown as "28".
        日.value = Mathf.Min(日.value, daysInMonth - 1);
    }
    //讀取字樣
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
    //======================================================================================================
    IEnumerator 判斷更新()
    {
        string comm = "更新";
        string path = Global.阿帕契路徑 + "comm=" + comm;
        UnityWebRequest request1 = UnityWebRequest.Get(path);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        string json = request1.downloadHandler.text.ToString();
        Debug.Log(json);
        if (json == "系統更新")
        {
            change_Secen(1);
        }
    }

    /// <summary>
    /// Polls for a forced update every interval seconds, and applies the idle timeout only when
    /// Global.快速登入 is false.
    /// </summary>
    void Update()
    {
        // 更新时间
        timer += Time.deltaTime;

        // 如果时间超过间隔时间，执行方法并重置计时器
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0f;
        }

        if (Global.快速登入 == false)
        {
            // 檢查是否有任何輸入事件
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
    /// Builds one supervisor button per result row, labelled with column 0 and stacked 48 units
    /// apart from y = -200; the third row (i = 2) sits at (500, -296).
    /// </summary>
    IEnumerator 主管讀取()
    {
        string 主管 = "執行主管下拉";
        string 預設 = Global.預設伺服器路徑;
        string path1 = Global.阿帕契路徑 + "comm={0}&se={1}";
        string path = string.Format(path1, 主管, 預設);
        UnityWebRequest request1 = UnityWebRequest.Get(path);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        JSONNode json = JSON.Parse(request1.downloadHandler.text);
        for (int i = 0; i < json.Count; i++)
        {
            GameObject newButton = Instantiate(buttonPrefab2);
            newButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(500, -200 - 48 * i);
            // anchoredPosition is set before parenting, and SetParent with false keeps those local
            // values.
            newButton.transform.SetParent(buttonParent2, false);
            Button button1 = newButton.GetComponentInChildren<Button>();
            string idname = json[i][0].ToString().Trim('"');
            newButton.GetComponentInChildren<TextMeshProUGUI>().text = idname;
            // index is copied per iteration so that each listener reads its own row of the
            // captured json.
            int index = i;
            button1.onClick.AddListener(() =>
            {
                string 主管姓名 = json[index][0].ToString().Trim('"');
                StartCoroutine(主管修改(主管姓名));
            });
        }
    }
    /// <summary>
    /// Sends 合約號 and the chosen name; on success it removes the rows, hides the supervisor panel
    /// and waits for the list to reload for 甲方.
    /// </summary>
    IEnumerator 主管修改(string lead)
    {
        string comm = "驗收主管修改";
        string preset = Global.預設伺服器路徑;
        string path1 = Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA2={3}";
        string path = string.Format(path1, comm, preset, 合約號, lead);
        UnityWebRequest request1 = UnityWebRequest.Get(path);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
        選擇主管面板.SetActive(false);
        yield return StartCoroutine(合約驗收清單(甲方));
    }
    /// <summary>
    /// Lays out party buttons four per row, 350 units apart horizontally and 150 vertically; item 5
    /// has x1 = 1 and y1 = 1, so it sits at (450, -150).
    /// </summary>
    IEnumerator 甲方讀取()
    {
        string comm = "甲方";
        string preset = Global.預設伺服器路徑;
        string path1 = Global.阿帕契路徑 + "comm={0}&se={1}";
        string path = string.Format(path1, comm, preset);
        UnityWebRequest request1 = UnityWebRequest.Get(path);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            // The overlay is hidden on failure too, otherwise it would cover the screen with no
            // buttons under it.
            讀取面板.SetActive(false);
            yield break;
        }
        JSONNode json = JSON.Parse(request1.downloadHandler.text);
        float height1 = 0;
        for (int i = 0; i < json.Count; i++)
        {
            int x1 = i % 4;
            int y1 = i / 4;
            float x = x1 * 350;
            float y = y1 * (-150);
            GameObject newButton = Instantiate(buttonPrefab);
            newButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(100 + x, y);
            newButton.transform.SetParent(buttonParent, false);
            Button button1 = newButton.GetComponentInChildren<Button>();
            // Each element is a plain string, so its quoted JSON form is trimmed to get the label.
            string idname = json[i].ToString().Trim('"');
            newButton.GetComponentInChildren<TextMeshProUGUI>().text = idname;
            // idname is declared inside the loop, so each listener keeps its own party name and
            // also stores it in 甲方 for later reloads.
            button1.onClick.AddListener(() =>
            {
                甲方 = idname;
                畫面1.SetActive(false);
                畫面2.SetActive(true);
                StartCoroutine(合約驗收清單(idname));
            });
            // Ends as the last row's y minus 150; five items give -150 - 150 = -300, so the
            // content height set below is 300, and no items leave it at 0.
            height1 = y - 150;
        }
        讀取面板.SetActive(false);
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, -height1);
    }
    /// <summary>
    /// Fetches the contracts for party pa and builds one row per contract. Columns used: 0 contract
    /// number, 1 or 2 name by language, 3 contract duration, 4 signing date, 5 start date, 7
    /// completion date, 8 and 14 flags, 9 warranty, 10 or 11 remark, 12 extra text; column 6 is
    /// replaced with the computed day count.
    /// </summary>
    IEnumerator 合約驗收清單(string pa)
    {
        讀取面板.SetActive(true);
        合約號 = "";
        string PA = "";
        // With no toggle on, or more than one, PA stays "" and the request is sent with an empty
        // command.
        if (t1.isOn && !t2.isOn && !t3.isOn)
        {
            PA = "合約驗收清單1";
        }
        if (!t1.isOn && t2.isOn && !t3.isOn)
        {
            PA = "合約驗收清單2";
        }
        if (!t1.isOn && !t2.isOn && t3.isOn)
        {
            PA = "合約驗收清單3";
        }
        string comm = PA;
        string preset = Global.預設伺服器路徑;
        string path1 = Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}";
        string path = string.Format(path1, comm, preset, pa);
        UnityWebRequest request1 = UnityWebRequest.Get(path);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        JSONNode json = JSON.Parse(request1.downloadHandler.text);
        Debug.Log(json);
        // Rows start 3 units down and step by 75, giving y = -3, -78, -153 and so on; the final
        // value, 3 + 75 per row, becomes the content height.
        float height2 = 3;
        for (int i = 0; i < json.Count; i++)
        {
            GameObject newButton = Instantiate(buttonPrefab1);
            newButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -height2);
            newButton.transform.SetParent(buttonParent1, false);
            TextMeshProUGUI[] text = newButton.GetComponentsInChildren<TextMeshProUGUI>();
            Button[] buttons = newButton.GetComponentsInChildren<Button>();
            Toggle[] toggles = newButton.GetComponentsInChildren<Toggle>();
            int index = i;
            // The handler reads json[index] at click time, after the loop below has written the
            // computed day count into column 6, so the fields show the current figures.
            buttons[0].onClick.AddListener(() =>
            {
                合約編號s.text = json[index][0].ToString().Trim('"');
                合約號 = json[index][0].ToString().Trim('"');
                立約日期s.text = json[index][4].ToString().Trim('"');
                // The (string) cast yields the unquoted value; a non-numeric duration makes
                // double.Parse throw and the click fills no further fields.
                double d1 = double.Parse((string)json[index][3]);
                合約工期s.text = d1.ToString("N0");
                // In SimpleJSON a JSON null or a missing entry compares equal to null, which these
                // checks use to tell empty columns apart.
                if (json[index][5] == null)
                {
                    驗收開始s.text = "";
                }
                else
                {
                    驗收開始s.text = json[index][5].ToString().Trim('"');
                }
                if (json[index][7] == null)
                {
                    // With no completion date stored, today's date is offered as the default.
                    DateTime today = DateTime.Today;
                    string todayString = today.ToString("yyyy/MM/dd");
                    驗收完成s.text = todayString;
                }
                else
                {
                    驗收完成s.text = json[index][7].ToString().Trim('"');
                }
                //判斷是否為分區控制公司並分配不同的欄位到對應的物件
                if (Global.系統分區控制)
                {
                    if (json[index][10] == null)
                    {
                        備註s.text = "";
                    }
                    else
                    {
                        備註s.text = json[index][10].ToString().Trim('"');
                    }
                    if (json[index][9] == null)
                    {
                        保固期限s.value = 0;
                    }
                    else
                    {
                        // 將字符串轉換為整數
                        int intValue = int.Parse((string)json[index][9]);
                        // 根據 intValue 設置下拉菜單的值
                        保固期限s.value = intValue + 1;
                    }
                }
                else
                {
                    if (json[index][11] == null)
                    {
                        備註s.text = "";
                    }
                    else
                    {
                        備註s.text = json[index][11].ToString().Trim('"');
                    }
                    if (json[index][9] == null)
                    {
                        保固期限s1.text = "";
                    }
                    else
                    {
                        保固期限s1.text = json[index][9].ToString().Trim('"');
                    }
                }
                // d3 is the day count written into column 6 during the list build. Duration 180
                // with signing 2023/01/01 and start 2023/03/02 gives 60 days and a difference of
                // 120.
                double d2 = double.Parse((string)json[index][3]);
                double d3 = double.Parse((string)json[index][6]);
                日期差異s.text = (d2 - d3).ToString("N0");
                工程天數s.text = d3.ToString("N0");
            });
            // text, buttons and toggles come from GetComponentsInChildren in hierarchy order, so
            // the row prefab must hold at least nine TMP texts, one button and two toggles in this
            // order.
            text[0].text = (string)json[i][0];
            //判斷系統語言改變合同內容語言
            if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
            {
                string JD = json[i][1].ToString().Trim('"');
                text[1].text = JD;
                // Long names are shrunk to size 14, above 20 characters for Chinese and above 60
                // for the other languages.
                if (JD.Length > 20)
                {
                    text[1].fontSize = 14f;
                }
            }
            else
            {
                string YD = json[i][2].ToString().Trim('"');
                text[1].text = YD;
                if (YD.Length > 60)
                {
                    text[1].fontSize = 14f;
                }
            }
            double d = double.Parse((string)json[i][3]);
            // N0 rounds to a whole number with group separators, so 1234.5 is shown as "1,235" in
            // a culture that uses commas.
            text[2].text = d.ToString("N0");
            text[3].text = (string)json[i][4];
            // The day count runs to the acceptance start date if present, otherwise to today.
            string currentDay = "";
            if (json[i][5] == null)
            {
                text[4].text = "";
                DateTime today = DateTime.Today;
                currentDay = today.ToString("yyyy/MM/dd");
            }
            else
            {
                text[4].text = (string)json[i][5];
                currentDay = json[i][5].ToString().Trim('"');
            }
            // Both dates must be in yyyy/MM/dd form; ParseExact throws otherwise, and the rows
            // after that one are not built.
            DateTime startDate = DateTime.ParseExact(json[i][4].ToString().Trim('"'), "yyyy/MM/dd", null);//立約日期
            TimeSpan difference = DateTime.ParseExact(currentDay, "yyyy/MM/dd", null) - startDate;
            int days = difference.Days;
            text[5].text = days.ToString();
            // Stored back in the row so the click handler above reads this value as the project
            // days.
            json[i][6] = days.ToString();//透過json更改工程天數數值
            if (json[i][7] == null)
            {
                text[6].text = "";
            }
            else
            {
                text[6].text = (string)json[i][7];
            }
            // The toggles only show whether columns 8 and 14 hold a value, not what the value is.
            if (json[i][8] == null)
            {
                toggles[0].isOn = false;
            }
            else
            {
                toggles[0].isOn = true;
            }
            if (json[i][9] == null)
            {
                text[7].text = "";
            }
            else
            {
                text[7].text = (string)json[i][9];
            }
            if (json[i][14] == null)
            {
                toggles[1].isOn = false;
            }
            else
            {
                toggles[1].isOn = true;
            }
            if (json[i][12] == null)
            {
                text[8].text = "";
            }
            else
            {
                text[8].text = (string)json[i][12];
            }
            height2 = height2 + 75;
            copy1.Add(newButton);
        }
        buttonceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter1.GetComponent<RectTransform>().sizeDelta.x, height2);
        讀取面板.SetActive(false);
    }
    /// <summary>
    /// Keeps t1 as the single active filter. If all three are off, t1 is turned back on with no
    /// reload; if t1 was switched on next to another, the others go off and the list is rebuilt.
    /// When only one toggle is on, neither branch runs.
    /// </summary>
    public void t1_click()
    {
        if (!t1.isOn && !t2.isOn && !t3.isOn)
        {
            t1.isOn = true;
            t2.isOn = false;
            t3.isOn = false;
        }
        else if (t1.isOn && t2.isOn || t1.isOn && t3.isOn)
        {
            t1.isOn = true;
            t2.isOn = false;
            t3.isOn = false;
            if (copy1 != null)
            {
                DeletetextCopy1();
            }
            StartCoroutine(合約驗收清單(甲方));
        }

    }
    /// <summary>
    /// Same pattern as t1_click, with t2 as the filter being selected.
    /// </summary>
    public void t2_click()
    {
        if (!t1.isOn && !t2.isOn && !t3.isOn)
        {
            t1.isOn = false;
            t2.isOn = true;
            t3.isOn = false;
        }
        else if (t1.isOn && t2.isOn || t2.isOn && t3.isOn)
        {
            t1.isOn = false;
            t2.isOn = true;
            t3.isOn = false;
            if (copy1 != null)
            {
                DeletetextCopy1();
            }
            StartCoroutine(合約驗收清單(甲方));
        }
    }
    /// <summary>
    /// Same pattern as t1_click, with t3 as the filter being selected.
    /// </summary>
    public void t3_click()
    {
        if (!t1.isOn && !t2.isOn && !t3.isOn)
        {
            t1.isOn = false;
            t2.isOn = false;
            t3.isOn = true;
        }
        else if (t1.isOn && t3.isOn || t2.isOn && t3.isOn)
        {
            t1.isOn = false;
            t2.isOn = false;
            t3.isOn = true;
            if (copy1 != null)
            {
                DeletetextCopy1();
            }
            StartCoroutine(合約驗收清單(甲方));
        }
    }
    /// <summary>
    /// Destroy takes effect at the end of the frame, but the list is cleared at once, so rows built
    /// by the next load go into an empty list.
    /// </summary>
    public void DeletetextCopy1()
    {
        foreach (GameObject button in copy1)//刪除物件
        {
            Destroy(button);
        }
        copy1.Clear();
    }
    /// <summary>
    /// Returns to the party grid, clearing 甲方, the edit fields and the rows; 合約號 is reset on the
    /// next list load.
    /// </summary>
    public void 上一頁()
    {
        甲方 = "";
        合約編號s.text = "";
        備註s.text = "";
        驗收完成s.text = "";
        日期差異s.text = "";
        保固期限s.value = 0;
        立約日期s.text = "";
        驗收開始s.text = "";
        工程天數s.text = "";
        合約工期s.text = "";
        畫面1.SetActive(true);
        畫面2.SetActive(false);
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
    }
    /// <summary>
    /// Creates the web view and sizes it from the panel's layout values. x is anchoredPosition.x *
    /// scale + xbar, and y is negated because anchoredPosition grows upward; panel at (100, -50)
    /// with scale 1.08 and xbar 336 gives x = 444 and y = 54. The page depends on the language
    /// group and the 系統分區控制 flag.
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        // 創建 UniWebView
        GameObject webViewObject = new GameObject("UniWebView");
        webView = webViewObject.AddComponent<UniWebView>();
        // 設置 UniWebView 的大小和位置
        webView.Frame = new Rect(panelRectTransform.anchoredPosition.x * scale + xbar, -panelRectTransform.anchoredPosition.y * scale + ybar, panelRectTransform.sizeDelta.x * scale, panelRectTransform.sizeDelta.y * scale);
        // 顯示網頁內容
        if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
        {
            if (Global.系統分區控制)
            {
                webView.Load("https://help.example/2023/07/19/erp-app-33/");
            }
            else
            {
                webView.Load("https://help.example/2023/07/21/erp-app-35/");
            }
        }
        else
        {
            if (Global.系統分區控制)
            {
                webView.Load("https://help.example/2023/07/19/erp-app-34/");
            }
            else
            {
                webView.Load("https://help.example/2023/07/21/erp-app-36/");
            }
        }

        // The view is created hidden; 說明顯示查詢 decides from server counts whether to show it now.
        StartCoroutine(說明顯示查詢());

    }
    #region 功能說明
    /// <summary>
    /// Reads this user's view counts for the help key, year and month, and shows the page while the
    /// first count is under 3. Counts 2 and 2 show it and send 3 and 3; a later 3 and 3 does not
    /// show it and sends 4 and 3. An empty result is treated as a first visit and inserted rather
    /// than updated.
    /// </summary>
    IEnumerator 說明顯示查詢()
    {
        string comm = "說明顯示查詢";
        string preset = Global.預設伺服器路徑;
        string emp = Global.人員;
        string 說明2 = "";
        if (Global.系統分區控制)
        {
            說明2 = "APP-33-34";
        }
        else
        {
            說明2 = "APP-35-36";
        }
        DateTime dateTime = DateTime.Now;
        int year = dateTime.Year;
        string 年 = year.ToString();
        int month = dateTime.Month;
        string 月 = "";
        // Month is zero-padded, so July is sent as "07".
        if (month < 10)
        {
            月 = "0" + month.ToString();
        }
        else
        {
            月 = month.ToString();
        }
        string path1 = Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}";
        string path = string.Format(path1, comm, preset, emp, 說明2, 年, 月);
        UnityWebRequest request = UnityWebRequest.Get(path);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        JSONNode json = JSON.Parse(request.downloadHandler.text);
        int intValue;
        int intValue2;
        bool 說明開啟控制 = false;
        if (json.Count > 0)
        {
            // The response must have at least four entries; entries 2 and 3 are parsed as floats
            // and rounded, so "2.0" becomes 2.
            intValue = Mathf.RoundToInt(float.Parse(json[2].ToString().Trim('"')));
            intValue2 = Mathf.RoundToInt(float.Parse(json[3].ToString().Trim('"')));
            if (intValue < 3)//如果還未打開說明3次就先打開
            {
                //打開網頁
                網頁面板.SetActive(true);
                webView.Show(false, UniWebViewTransitionEdge.None, 0.4f);
                //增加顯示次數
                intValue++;
                intValue2++;
            }
            else
            {
                intValue++;
            }
        }
        else
        {
            //如果第一次登錄直接幫他開啟網頁
            網頁面板.SetActive(true);
            webView.Show(false, UniWebViewTransitionEdge.None, 0.4f);
            intValue = 1;
            intValue2 = 1;
            說明開啟控制 = true;
        }

        if (說明開啟控制)
        {
            yield return StartCoroutine(說明顯示新增(intValue, intValue2));
        }
        else
        {
            yield return StartCoroutine(說明顯示修改(intValue, intValue2));
        }
    }
    /// <summary>
    /// Inserts a new count record with counts a1 and a2 for the same key, year and month as the
    /// query; the response is not read.
    /// </summary>
    IEnumerator 說明顯示新增(int a1, int a2)
    {
        string comm = "說明顯示新增";
        string preset = Global.預設伺服器路徑;
        string emp = Global.人員;
        string 說明2 = "";
        if (Global.系統分區控制)
        {
            說明2 = "APP-33-34";
        }
        else
        {
            說明2 = "APP-35-36";
        }
        string 說明3 = a1.ToString();
        string 說明4 = a2.ToString();
        DateTime dateTime = DateTime.Now;
        int year = dateTime.Year;
        string 年 = year.ToString();
        int month = dateTime.Month;
        string 月 = "";
        if (month < 10)
        {
            月 = "0" + month.ToString();
        }
        else
        {
            月 = month.ToString();
        }
        string path1 = Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}";
        string path = string.Format(path1, comm, preset, emp, 說明2, 說明3, 說明4, 年, 月);
        UnityWebRequest request = UnityWebRequest.Get(path);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }
    /// <summary>
    /// Same parameters as 說明顯示新增, but sends the update command for an existing record.
    /// </summary>
    IEnumerator 說明顯示修改(int a1, int a2)
    {
        string comm = "說明顯示修改";
        string preset = Global.預設伺服器路徑;
        string emp = Global.人員;
        string 說明2 = "";
        if (Global.系統分區控制)
        {
            說明2 = "APP-33-34";
        }
        else
        {
            說明2 = "APP-35-36";
        }
        string 說明3 = a1.ToString();
        string 說明4 = a2.ToString();
        DateTime dateTime = DateTime.Now;
        int year = dateTime.Year;
        string 年 = year.ToString();
        int month = dateTime.Month;
        string 月 = "";
        if (month < 10)
        {
            月 = "0" + month.ToString();
        }
        else
        {
            月 = month.ToString();
        }
        string path1 = Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}";
        string path = string.Format(path1, comm, preset, emp, 說明2, 說明3, 說明4, 年, 月);
        UnityWebRequest request = UnityWebRequest.Get(path);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }
    #endregion
    /// <summary>
    /// Sends the edited acceptance data with status fixed to "1". Only the remark is URL-escaped.
    /// The duration is parsed and reformatted, so "1,234" is sent as 1234; an empty or non-numeric
    /// value makes double.Parse throw before any request is sent.
    /// </summary>
    IEnumerator 驗收修改()
    {
        string comm = "驗收修改";
        string hetonghao = 合約編號s.text;
        string yangshouwancheng = 驗收完成s.text;
        string yanshourizhuangtai = "1";
        string beizhu = UnityWebRequest.EscapeURL(備註s.text);
        // The option text is sent, not the index, so index 13 sends "12".
        string baogoutianshu = 保固期限s.options[保固期限s.value].text;
        double job = double.Parse(合約工期s.text);
        string hetonggongqi = job.ToString();
        string preset = Global.預設伺服器路徑;
        string path1 = Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA3={3}&PA4={4}&PA5={5}&PA6={6}&PA7={7}";
        string path = string.Format(path1, comm, preset, hetonghao, yangshouwancheng, yanshourizhuangtai, beizhu, baogoutianshu, hetonggongqi);
        UnityWebRequest request1 = UnityWebRequest.Get(path);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            // On a connection error the popup text, already set by 驗收完成按鈕, is replaced with the
            // request error and the list is not reloaded.
            彈出面板s.text = request1.error;
            yield break;
        }
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
        yield return StartCoroutine(合約驗收清單(甲方));
    }
    /// <summary>
    /// Sends only the contract number and the escaped remark as PA8, then rebuilds the list the
    /// same way as 驗收修改.
    /// </summary>
    IEnumerator 工地驗收修改()
    {
        string comm = "工地驗收修改";
        string hetonghao = 合約編號s.text;
        string beizhu = UnityWebRequest.EscapeURL(備註s.text);
        string preset = Global.預設伺服器路徑;
        string path1 = Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA8={3}";
        string path = string.Format(path1, comm, preset, hetonghao, beizhu);
        UnityWebRequest request1 = UnityWebRequest.Get(path);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            彈出面板s.text = request1.error;
            yield break;
        }
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
        yield return StartCoroutine(合約驗收清單(甲方));
    }
    //驗收完成改變合約資料表驗收日期
    public void 驗收完成按鈕()
    {
        if (合約編號s.text == "")
        {
            彈出面板.SetActive(true);
            if (Global.系統語言 == "繁體中文")
            {
                彈出面板s.text = "請選擇合約號";
            }
            else if (Global.系統語言 == "簡體中文")
            {
                彈出面板s.text = "請選擇合同號";
            }
            else if (Global.系統語言 == "English")
            {
                彈出面板s.text = "Please select contract number";
            }
            else
            {
                彈出面板s.text = "Silakan pilih nomor kontrak";
            }
        }
        else if (驗收開始s.text == "")
        {
            彈出面板.SetActive(true);
            if (Global.系統語言 == "繁體中文")
            {
                彈出面板s.text = "該合約還未開始驗收";
            }
            else if (Global.系統語言 == "簡體中文")
            {
                彈出面板s.text = "该合同尚未开始验收";
            }
            else if (Global.系統語言 == "English")
            {
                彈出面板s.text = "This contract has not started the acceptance process yet";
            }
            else
            {
                彈出面板s.text = "Kontrak ini belum dimulai penerimaannya";
            }
        }
        else if (保固期限s.value == 0)
        {
            彈出面板.SetActive(true);
            if (Global.系統語言 == "繁體中文")
            {
                彈出面板s.text = "請選擇保固期限";
            }
            else if (Global.系統語言 == "簡體中文")
            {
                彈出面板s.text = "请选择保固期限";
            }
            else if (Global.系統語言 == "English")
            {
                彈出面板s.text = "Please select warranty period";
            }
            else
            {
                彈出面板s.text = "Silakan pilih batas waktu garansi";
            }
        }
        else
        {
            // The success message is shown at once, before the request finishes; a later
            // connection error overwrites it with the error text.
            StartCoroutine(驗收修改());
            彈出面板.SetActive(true);
            if (Global.系統語言 == "繁體中文")
            {
                彈出面板s.text = "驗收完成";
            }
            else if (Global.系統語言 == "簡體中文")
            {
                彈出面板s.text = "验收完成";
            }
            else if (Global.系統語言 == "English")
            {
                彈出面板s.text = "Acceptance completed";
            }
            else
            {
                彈出面板s.text = "Penerimaan selesai";
            }
        }
    }
    //工地驗收按鈕
    public void 工地驗收完成按鈕()
    {
        if (合約編號s.text == "")
        {
            彈出面板.SetActive(true);
            if (Global.系統語言 == "繁體中文")
            {
                彈出面板s.text = "請選擇合約號";
            }
            else if (Global.系統語言 == "簡體中文")
            {
                彈出面板s.text = "請選擇合同號";
            }
            else if (Global.系統語言 == "English")
            {
                彈出面板s.text = "Please select contract number";
            }
            else
            {
                彈出面板s.text = "Silakan pilih nomor kontrak";
            }
        }
        else
        {
            StartCoroutine(工地驗收修改());
            彈出面板.SetActive(true);
            if (Global.系統語言 == "繁體中文")
            {
                彈出面板s.text = "工地驗收備註修改完成";
            }
            else if (Global.系統語言 == "簡體中文")
            {
                彈出面板s.text = "工地验收备注修改完成";
            }
            else if (Global.系統語言 == "English")
            {
                彈出面板s.text = "Construction Site Inspection Remarks Modification Completed";
            }
            else
            {
                彈出面板s.text = "Catatan Pemeriksaan Situs Konstruksi Telah Selesai";
            }
        }
    }
    //自定義選擇驗收完成日期
    public void 選擇日期面板確認()
    {
        string year = 年.options[年.value].text;
        string month = 月.options[月.value].text;
        string day = 日.options[日.value].text;

        驗收完成s.text = year + "/" + month + "/" + day;
        string start = 驗收開始s.text;
        string end = 驗收完成s.text;
        DateTime startDate;
        // If the start field is empty or unparsable, TryParseExact leaves startDate at
        // DateTime.MinValue, so any chosen date passes.
        DateTime.TryParseExact(start, "yyyy/MM/dd", null, System.Globalization.DateTimeStyles.None, out startDate);
        DateTime endDate = DateTime.ParseExact(end, "yyyy/MM/dd", null);
        // A date equal to the start date is rejected, and the panel stays open with the popup
        // shown.
        if (endDate.CompareTo(startDate) > 0)//如果完成日期大於開始日期就通過
        {
            選擇日期面板.SetActive(false);
        }
        else
        {
            彈出面板.SetActive(true);
            if (Global.系統語言 == "繁體中文")
            {
                彈出面板s.text = "驗收完成日期不可能早於驗收開始日期";
            }
            else if (Global.系統語言 == "簡體中文")
            {
                彈出面板s.text = "验收完成日期不可能早于验收开始日期";
            }
            else if (Global.系統語言 == "English")
            {
                彈出面板s.text = "The completion date of acceptance cannot be earlier than the start date of acceptance";
            }
            else
            {
                彈出面板s.text = "Tanggal penyelesaian penerimaan tidak dapat lebih awal dari tanggal penerimaan";
            }
        }
    }
    /// <summary>
    /// The date panel only opens when Global.系統分區控制 is true and a contract is selected; otherwise
    /// nothing happens.
    /// </summary>
    public void 選擇日期面板開啟()
    {
        if (Global.系統分區控制)
        {
            if (合約編號s.text == "")
            {
                彈出面板.SetActive(true);
                if (Global.系統語言 == "繁體中文")
                {
                    彈出面板s.text = "請選擇合約號";
                }
                else if (Global.系統語言 == "簡體中文")
                {
                    彈出面板s.text = "請選擇合同號";
                }
                else if (Global.系統語言 == "English")
                {
                    彈出面板s.text = "Please select contract number";
                }
                else
                {
                    彈出面板s.text = "Silakan pilih nomor kontrak";
                }
            }
            else
            {
                選擇日期面板.SetActive(true);
            }
        }
    }
    //彈出面板
    public void 彈出面板關閉()
    {
        彈出面板s.text = "";
        彈出面板.SetActive(false);
    }
    //網頁
    public void 網頁面板關閉()
    {
        網頁面板.SetActive(false);
        webView.Hide(false, UniWebViewTransitionEdge.None, 0.4f);
    }
    public void 網頁面板開啟()
    {
        網頁面板.SetActive(true);
        webView.Show(false, UniWebViewTransitionEdge.None, 0.4f);
    }
    //=========================系統轉換語言============================
    public void setting_中()
    {
        Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        if (Global.系統分區控制)
        {
            webView.Load("https://help.example/2023/07/19/erp-app-33/");
        }
        else
        {
            webView.Load("https://help.example/2023/07/21/erp-app-35/");
        }
    }
    /// <summary>
    /// Same as setting_中 for Simplified Chinese, which uses the same help pages as Traditional
    /// Chinese.
    /// </summary>
    public void setting_簡()
    {
        Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        if (Global.系統分區控制)
        {
            webView.Load("https://help.example/2023/07/19/erp-app-33/");
        }
        else
        {
            webView.Load("https://help.example/2023/07/21/erp-app-35/");
        }
    }
    /// <summary>
    /// Same as setting_中 for English, which loads the non-Chinese help pages.
    /// </summary>
    public void setting_英()
    {
        Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        if (Global.系統分區控制)
        {
            webView.Load("https://help.example/2023/07/19/erp-app-34/");
        }
        else
        {
            webView.Load("https://help.example/2023/07/21/erp-app-36/");
        }
    }
    /// <summary>
    /// Same as setting_英, storing Indonesian as the language.
    /// </summary>
    public void setting_印()
    {
        Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        if (Global.系統分區控制)
        {
            webView.Load("https://help.example/2023/07/19/erp-app-34/");
        }
        else
        {
            webView.Load("https://help.example/2023/07/21/erp-app-36/");
        }
    }
    public void setting_click()
    {
        語言選擇面板.SetActive(true);
    }
    public void setting_exit()
    {
        語言選擇面板.SetActive(false);
    }
    //退出
    public void exit_click()
    {
        change_Secen(3);
    }

    /// <summary>
    /// Loads a scene by its build index; this screen uses 1 for forced updates and idle timeout and
    /// 3 for exit.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }
    //降冪
    void 降冪(JSONNode json, int a)
    {
        List<List<string>> dataList = new List<List<string>>();
        // 讀取JSON陣列到一個中間List<string>表示的結構中
        for (int i = 0; i < json.Count; i++)
        {
            List<string> row = new List<string>();
            for (int j = 0; j < json[i].Count; j++)
            {
                row.Add(json[i][j].ToString().Trim('"'));
            }
            dataList.Add(row);
        }
        // 使用LINQ的OrderByDescending對中間結構進行排序
        // 給哪一欄進行排序就給哪欄位示數就好
        dataList = dataList.OrderByDescending(row => double.Parse(row[a])).ToList();
        // 將排序後的數據更新回原始的JSONNode結構
        for (int i = 0; i < json.Count; i++)
        {
            for (int j = 0; j < json[i].Count; j++)
            {
                json[i][j] = dataList[i][j];
            }
        }
    }
    //升冪
    void 升冪(JSONNode json, int a)
    {
        List<List<string>> dataList = new List<List<string>>();
        // 讀取JSON陣列到一個中間List<string>表示的結構中
        for (int i = 0; i < json.Count; i++)
        {
            List<string> row = new List<string>();
            for (int j = 0; j < json[i].Count; j++)
            {
                row.Add(json[i][j].ToString().Trim('"'));
            }
            dataList.Add(row);
        }
        // 使用LINQ的OrderBy對中間結構進行排序
        // 給哪一欄進行排序就給哪欄位示數就好
        dataList = dataList.OrderBy(row => double.Parse(row[a])).ToList();
        // 將排序後的數據更新回原始的JSONNode結構
        for (int i = 0; i < json.Count; i++)
        {
            for (int j = 0; j < json[i].Count; j++)
            {
                json[i][j] = dataList[i][j];
            }
        }
    }
    //系統轉換語言==========================================================
    //轉換語言按鈕
    public void 語言選擇按鈕()
    {
        if (bts == null)
        {
            if (Global.系統語言 == "繁體中文")
            {
                bts = new Button[] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }
            else if (Global.系統語言 == "簡體中文")
            {
                bts = new Button[] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }
            else if (Global.系統語言 == "English")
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
            if (Global.系統語言 == "繁體中文")
            {
                bts = new Button[] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }
            else if (Global.系統語言 == "簡體中文")
            {
                bts = new Button[] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }
            else if (Global.系統語言 == "English")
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
            RectTransform buttonRectTransform = bts[i].GetComponent<RectTransform>();
            if (i == 3)
            {
                buttonRectTransform.anchoredPosition = new Vector2(1200, 1200);
            }
            else
            {
                buttonRectTransform.anchoredPosition = new Vector2(300 * i, 0);
            }
        }
    }
    //轉換系統語言
    private void 系統語言轉換()
    {
        string pin = "H15";
        if (Global.系統語言 == "繁體中文")
        {
            中.text = Global.系統語言字典[pin + "00CH"];
            英.text = Global.系統語言字典[pin + "01CH"];
            印.text = Global.系統語言字典[pin + "02CH"];
            簡.text = Global.系統語言字典[pin + "04CH"];
            選擇語言.text = Global.系統語言字典[pin + "03CH"];
            全部資料.text = Global.系統語言字典[pin + "06CH"];
            驗收未結束.text = Global.系統語言字典[pin + "07CH"];
            驗收已結束.text = Global.系統語言字典[pin + "08CH"];
            選擇甲方.text = Global.系統語言字典[pin + "05CH"];
            合約編號.text = Global.系統語言字典[pin + "09CH"];
            驗收完成.text = Global.系統語言字典[pin + "10CH"];
            立約日期.text = Global.系統語言字典[pin + "11CH"];
            驗收開始.text = Global.系統語言字典[pin + "12CH"];
            工程天數.text = Global.系統語言字典[pin + "13CH"];
            if (Global.系統分區控制)
            {
                備註.text = Global.系統語言字典[pin + "14CH"];
            }
            else
            {
                備註.text = "工地驗收備註";
            }
            合約工期.text = Global.系統語言字典[pin + "15CH"];
            日期差異.text = Global.系統語言字典[pin + "16CH"];
            保固期限.text = Global.系統語言字典[pin + "17CH"];
            合約號1.text = Global.系統語言字典[pin + "09CH"];
            工程名稱.text = Global.系統語言字典[pin + "18CH"];
            合約工期1.text = Global.系統語言字典[pin + "15CH"];
            立約日期1.text = Global.系統語言字典[pin + "11CH"];
            驗收開始1.text = Global.系統語言字典[pin + "12CH"];
            已未完成天數.text = Global.系統語言字典[pin + "19CH"];
            驗收完成1.text = Global.系統語言字典[pin + "10CH"];
            驗收結果.text = Global.系統語言字典[pin + "20CH"];
            保固期限1.text = Global.系統語言字典[pin + "17CH"];
            簽回.text = Global.系統語言字典[pin + "21CH"];
            選擇驗收日期.text = Global.系統語言字典[pin + "22CH"];
        }
        else if (Global.系統語言 == "簡體中文")
        {
            中.text = Global.系統語言字典[pin + "00CS"];
            英.text = Global.系統語言字典[pin + "01CS"];
            印.text = Global.系統語言字典[pin + "02CS"];
            簡.text = Global.系統語言字典[pin + "04CS"];
            選擇語言.text = Global.系統語言字典[pin + "03CS"];
            全部資料.text = Global.系統語言字典[pin + "06CS"];
            驗收未結束.text = Global.系統語言字典[pin + "07CS"];
            驗收已結束.text = Global.系統語言字典[pin + "08CS"];
            選擇甲方.text = Global.系統語言字典[pin + "05CS"];
            合約編號.text = Global.系統語言字典[pin + "09CS"];
            驗收完成.text = Global.系統語言字典[pin + "10CS"];
            立約日期.text = Global.系統語言字典[pin + "11CS"];
            驗收開始.text = Global.系統語言字典[pin + "12CS"];
            工程天數.text = Global.系統語言字典[pin + "13CS"];
            if (Global.系統分區控制)
            {
                備註.text = Global.系統語言字典[pin + "14CS"];
            }
            else
            {
                備註.text = "工地验收备注";
            }
            合約工期.text = Global.系統語言字典[pin + "15CS"];
            日期差異.text = Global.系統語言字典[pin + "16CS"];
            保固期限.text = Global.系統語言字典[pin + "17CS"];
            合約號1.text = Global.系統語言字典[pin + "09CS"];
            工程名稱.text = Global.系統語言字典[pin + "18CS"];
            合約工期1.text = Global.系統語言字典[pin + "15CS"];
            立約日期1.text = Global.系統語言字典[pin + "11CS"];
            驗收開始1.text = Global.系統語言字典[pin + "12CS"];
            已未完成天數.text = Global.系統語言字典[pin + "19CS"];
            驗收完成1.text = Global.系統語言字典[pin + "10CS"];
            驗收結果.text = Global.系統語言字典[pin + "20CS"];
            保固期限1.text = Global.系統語言字典[pin + "17CS"];
            簽回.text = Global.系統語言字典[pin + "21CS"];
            選擇驗收日期.text = Global.系統語言字典[pin + "22CS"];
        }
        else if (Global.系統語言 == "English")
        {
            中.text = Global.系統語言字典[pin + "00EN"];
            英.text = Global.系統語言字典[pin + "01EN"];
            印.text = Global.系統語言字典[pin + "02EN"];
            簡.text = Global.系統語言字典[pin + "04EN"];
            選擇語言.text = Global.系統語言字典[pin + "03EN"];
            全部資料.text = Global.系統語言字典[pin + "06EN"];
            驗收未結束.text = Global.系統語言字典[pin + "07EN"];
            驗收已結束.text = Global.系統語言字典[pin + "08EN"];
            選擇甲方.text = Global.系統語言字典[pin + "05EN"];
            合約編號.text = Global.系統語言字典[pin + "09EN"];
            驗收完成.text = Global.系統語言字典[pin + "10EN"];
            立約日期.text = Global.系統語言字典[pin + "11EN"];
            驗收開始.text = Global.系統語言字典[pin + "12EN"];
            工程天數.text = Global.系統語言字典[pin + "13EN"];
            if (Global.系統分區控制)
            {
                備註.text = Global.系統語言字典[pin + "14EN"];
            }
            else
            {
                備註.text = "Construction Site Inspection Remarks";
                // The long fixed English and Indonesian labels are set to size 18 so they fit.
                備註.fontSize = 18f;
            }
            合約工期.text = Global.系統語言字典[pin + "15EN"];
            日期差異.text = Global.系統語言字典[pin + "16EN"];
            保固期限.text = Global.系統語言字典[pin + "17EN"];
            合約號1.text = Global.系統語言字典[pin + "09EN"];
            工程名稱.text = Global.系統語言字典[pin + "18EN"];
            合約工期1.text = Global.系統語言字典[pin + "15EN"];
            立約日期1.text = Global.系統語言字典[pin + "11EN"];
            驗收開始1.text = Global.系統語言字典[pin + "12EN"];
            已未完成天數.text = Global.系統語言字典[pin + "19EN"];
            驗收完成1.text = Global.系統語言字典[pin + "10EN"];
            驗收結果.text = Global.系統語言字典[pin + "20EN"];
            保固期限1.text = Global.系統語言字典[pin + "17EN"];
            簽回.text = Global.系統語言字典[pin + "21EN"];
            選擇驗收日期.text = Global.系統語言字典[pin + "22EN"];
        }
        else
        {
            中.text = Global.系統語言字典[pin + "00ID"];
            英.text = Global.系統語言字典[pin + "01ID"];
            印.text = Global.系統語言字典[pin + "02ID"];
            簡.text = Global.系統語言字典[pin + "04ID"];
            選擇語言.text = Global.系統語言字典[pin + "03ID"];
            全部資料.text = Global.系統語言字典[pin + "06ID"];
            驗收未結束.text = Global.系統語言字典[pin + "07ID"];
            驗收已結束.text = Global.系統語言字典[pin + "08ID"];
            選擇甲方.text = Global.系統語言字典[pin + "05ID"];
            合約編號.text = Global.系統語言字典[pin + "09ID"];
            驗收完成.text = Global.系統語言字典[pin + "10ID"];
            立約日期.text = Global.系統語言字典[pin + "11ID"];
            驗收開始.text = Global.系統語言字典[pin + "12ID"];
            工程天數.text = Global.系統語言字典[pin + "13ID"];
            if (Global.系統分區控制)
            {
                備註.text = Global.系統語言字典[pin + "14ID"];
            }
            else
            {
                備註.text = "Catatan Pemeriksaan Situs Konstruksi";
                備註.fontSize = 18f;
            }
            合約工期.text = Global.系統語言字典[pin + "15ID"];
            日期差異.text = Global.系統語言字典[pin + "16ID"];
            保固期限.text = Global.系統語言字典[pin + "17ID"];
            合約號1.text = Global.系統語言字典[pin + "09ID"];
            工程名稱.text = Global.系統語言字典[pin + "18ID"];
            合約工期1.text = Global.系統語言字典[pin + "15ID"];
            立約日期1.text = Global.系統語言字典[pin + "11ID"];
            驗收開始1.text = Global.系統語言字典[pin + "12ID"];
            已未完成天數.text = Global.系統語言字典[pin + "19ID"];
            驗收完成1.text = Global.系統語言字典[pin + "10ID"];
            驗收結果.text = Global.系統語言字典[pin + "20ID"];
            保固期限1.text = Global.系統語言字典[pin + "17ID"];
            簽回.text = Global.系統語言字典[pin + "21ID"];
            選擇驗收日期.text = Global.系統語言字典[pin + "22ID"];
        }
    }
    //起先初始化讀取系統語言
    private void 初始化系統語言()
    {
        Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        // Starts at index 1, so the first line is never added; any line whose parsing or insertion
        // throws is skipped by the empty catch, and the loop carries on.
        for (int i = 1; i <= Global.系統語言資料.Length; i++)
        {
            try
            {
                string bianhao = Global.系統語言資料[i].ToString().Substring(0, 3) + Global.系統語言資料[i].ToString().Substring(4, 2) + Global.系統語言資料[i].ToString().Substring(7, 2);
                Global.系統語言字典.Add(bianhao, Global.系統語言資料[i].ToString().Substring(10));
            }
            catch { }
        }
    }
}
