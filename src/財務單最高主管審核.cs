/*
 * Runs an approval screen for finance forms, all of it against one server endpoint that takes a
 * `comm` command through GET query strings. Start sets up the layout and the language labels,
 * opens a help web view, then loads the pending list. Clicking a row (or a matching jump target in
 * Main.Global) fills the page-two detail fields. Approve or void reads those fields back,
 * refreshes the list and sends notifications. Update runs an update check every 60 seconds and an
 * idle timeout, and either one can leave the scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using SimpleJSON;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The page-two value fields are shared state: a row click or jump writes them, the approve and
/// void coroutines read them, and 上一頁, 審核是 and 作廢是 clear them.
/// </summary>
public class 財務單最高主管審核 : MonoBehaviour
{
    #region 宣告變數
    [SerializeField] GameObject 核准紐;
    [SerializeField] GameObject 作廢紐;

    [SerializeField] Button 是;
    [SerializeField] Button 否;
    [SerializeField] Button 彈跳叉;

    /// <summary>
    /// Filter toggles read by the list query. The PA filter is set only when exactly one toggle is
    /// on; any other combination sends an empty PA.
    /// </summary>
    [SerializeField] Toggle t1;
    [SerializeField] Toggle t2;
    [SerializeField] Toggle t3;

    [SerializeField] TextMeshProUGUI 財務單號;
    [SerializeField] TextMeshProUGUI 單位;
    [SerializeField] TextMeshProUGUI 申請時間;
    [SerializeField] TextMeshProUGUI 申請金額;
    [SerializeField] TextMeshProUGUI 會計科目;
    [SerializeField] TextMeshProUGUI 申請內容;
    [SerializeField] TextMeshProUGUI 支付對象;
    [SerializeField] TextMeshProUGUI 銀行名稱;
    [SerializeField] TextMeshProUGUI 支付日期;
    [SerializeField] TextMeshProUGUI 銀行帳號;
    [SerializeField] TextMeshProUGUI 銀行支行;
    [SerializeField] TextMeshProUGUI 申請人;
    [SerializeField] TextMeshProUGUI 檢查;
    [SerializeField] TextMeshProUGUI 確認;
    [SerializeField] TextMeshProUGUI 核准人;
    //
    [SerializeField] TextMeshProUGUI 財務單號s;
    /// <summary>
    /// With 財務單號s above, these are the value fields of the detail page, filled from a row's JSON
    /// columns; the fields without the s suffix are their translated captions.
    /// </summary>
    [SerializeField] TextMeshProUGUI 單位s;
    [SerializeField] TextMeshProUGUI 申請時間s;
    [SerializeField] TextMeshProUGUI 申請金額s;
    [SerializeField] TextMeshProUGUI 會計科目s;
    /// <summary>
    /// Filled from element 0 of the account lookup, while 會計科目s gets element 1; it has no caption
    /// field of its own.
    /// </summary>
    [SerializeField] TextMeshProUGUI 會計科目1s;
    [SerializeField] TextMeshProUGUI 申請內容s;
    [SerializeField] TextMeshProUGUI 支付對象s;
    [SerializeField] TextMeshProUGUI 銀行名稱s;
    [SerializeField] TextMeshProUGUI 支付日期s;
    [SerializeField] TextMeshProUGUI 銀行帳號s;
    [SerializeField] TextMeshProUGUI 銀行支行s;
    [SerializeField] TextMeshProUGUI 申請人s;
    [SerializeField] TextMeshProUGUI 檢查s;
    [SerializeField] TextMeshProUGUI 確認s;
    [SerializeField] TextMeshProUGUI 核准人s;


    /// <summary>
    /// Holds column 3 of the selected row. It is sent as PA1 by approve and void, so it must be set
    /// before either request starts.
    /// </summary>
    [SerializeField] TextMeshProUGUI 支付單號;


    [SerializeField] GameObject 頁面一;
    [SerializeField] GameObject 頁面二;

    [SerializeField] GameObject 彈跳面板;
    [SerializeField] TextMeshProUGUI 彈跳文字;
    //
    public GameObject buttonPrefab;
    public Transform buttonParent;
    public GameObject buttonceneter;


    /// <summary>
    /// Tracks every row button instantiated by the list query so the next refresh can destroy them
    /// before building new ones.
    /// </summary>
    List<GameObject> copy = new List<GameObject>();


    [SerializeField] GameObject 選擇面板;
    [SerializeField] TextMeshProUGUI 選擇語言;
    [SerializeField] TextMeshProUGUI 中;
    [SerializeField] TextMeshProUGUI 英;
    [SerializeField] TextMeshProUGUI 印;
    [SerializeField] TextMeshProUGUI 簡;
    [SerializeField] Button 中按鈕;
    [SerializeField] Button 英按鈕;
    [SerializeField] Button 印按鈕;
    [SerializeField] Button 簡按鈕;
    public CanvasScaler canvasScaler;

    /// <summary>
    /// Seconds without a key or mouse press before Update loads scene 1; the check is skipped when
    /// Main.Global.快速登入 is set.
    /// </summary>
    public float idleTime = 300f;
    private float timeSinceLastInteraction;

    private float timer;
    /// <summary>
    /// Seconds between server update checks; timer accumulates Time.deltaTime toward this value.
    /// </summary>
    private float interval = 60f;

    [SerializeField] GameObject 讀取面板;
    [SerializeField] TextMeshProUGUI 讀取;
    /// <summary>
    /// State for AnimateText: dotCount cycles 0 to 3 and loadingText holds the matching number of
    /// dots.
    /// </summary>
    private string loadingText = "";
    private int dotCount = 0;

    /// <summary>
    /// Language buttons, ordered so the currently selected language comes last; 語言選擇按鈕 positions
    /// them by index.
    /// </summary>
    Button[] bts;

    /// <summary>
    /// Per-recipient channel flags, overwritten from columns 6 to 8 of each recipient lookup before
    /// the sends.
    /// </summary>
    bool L;
    bool W;
    bool M;

    [SerializeField] GameObject 網頁面板;
    private UniWebView webView;
    public GameObject panel;
    /// <summary>
    /// Canvas-to-screen mapping computed in Start: scale is pixels per reference unit of the
    /// 1600x1000 design, and xbar/ybar are the letterbox offsets in pixels.
    /// </summary>
    private float scale;
    private float xbar;
    private float ybar;
    private RectTransform panelRectTransform;
    #endregion

    #region 啟始
    private void Start()
    {
        #region 螢幕
        // Locks the app to landscape so the width/height ratio below reflects a landscape screen.
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        float width = Screen.width;
        float height = Screen.height;
        float bili = width / height;
        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }
        // Wide screens match height and narrower ones match width. For example, 1920x1080 gives a
        // ratio of about 1.78, so matchWidthOrHeight = 1; 1024x768 gives 1.33, so it is 0.
        if (bili > 1.6)
        {
            canvasScaler.matchWidthOrHeight = 1;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0;
        }
        // Width-matched example: 1024x768 gives scale 0.64 and ybar (768 - 640) / 2 = 64.
        // Height-matched example: 1920x1080 gives scale 1.08 and xbar (1920 - 1728) / 2 = 96.
        if (canvasScaler.matchWidthOrHeight == 0.0f)
        {
            scale = width / 1600.0f;
            xbar = 0.0f;
            ybar = (height - (scale * 1000.0f)) / 2.0f;
        }
        else
        {
            scale = height / 1000.0f;
            xbar = (width - (scale * 1600.0f)) / 2.0f;
            ybar = 0.0f;
        }
        // Must be read before 網頁 is called below, because the web view frame is derived from this
        // panel's size and position.
        panelRectTransform = panel.GetComponent<RectTransform>();
        #endregion
        #region 
        // The button order and the translated captions depend on Main.Global.系統語言, which must
        // already be loaded into 系統語言字典.
        語言選擇按鈕();
        系統語言轉換();
        #endregion
        #region 初始化
        頁面一.SetActive(true);
        頁面二.SetActive(false);
        核准紐.SetActive(false);
        作廢紐.SetActive(false);
        #endregion
        // Creates the web view and starts the help view counter; the list request runs alongside
        // it as a separate coroutine.
        網頁(panelRectTransform, scale, xbar, ybar);
        StartCoroutine(財務單最高主管審核清單());
    }
    #endregion

    #region 更新函數

    private void Update()
    {
        // Every 60 seconds a server update check starts. If the server answers with the update
        // marker, scene 1 is loaded.
        timer += Time.deltaTime;
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0;
        }

        if (!Main.Global.快速登入)
        {
            // Input.anyKeyDown is true on any key or mouse button press, which restarts the idle
            // countdown. Otherwise time accumulates, and after idleTime seconds scene 1 is loaded
            // every frame until the scene changes.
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

    #endregion

    #region 浮動文字
    /// <summary>
    /// Endless coroutine that appends one to three dots to the loading caption every half second
    /// and then starts over.
    /// </summary>
    IEnumerator AnimateText()
    {
        // The base caption is captured once, so a text change made to 讀取 after the coroutine
        // starts is overwritten by the next tick.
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

    #region 判斷是否更新
    /// <summary>
    /// Asks the server whether a system update is pending. Only a connection error is ignored; any
    /// other reply is compared with the update marker.
    /// </summary>
    private IEnumerator 判斷更新()
    {

        string comm = "更新";
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}", comm);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
            yield break;

        string str = request.downloadHandler.text.ToString();
        Debug.Log(str);
        if (str == "系統更新")
        {
            change_Secen(1);
        }

    }
    #endregion

    #region 查詢-
    /// <summary>
    /// Loads the pending forms for the selected filter and rebuilds one button per returned row. It
    /// then consumes any pending jump request from Main.Global. The loading panel stays up until
    /// the end or until a connection error.
    /// </summary>
    IEnumerator 財務單最高主管審核清單()
    {
        讀取面板.SetActive(true);

        string comm = "財務單最高主管審核清單";
        string se = Main.Global.預設伺服器路徑;
        string PA = "";
        // Only the three single-toggle cases set PA. For example, t1 and t2 both on keeps PA
        // empty, the same as t1 alone.
        if (t1.isOn && !t2.isOn && !t3.isOn) { PA = ""; }
        else if (!t1.isOn && t2.isOn && !t3.isOn) { PA = "MIVETRO"; }
        else if (!t1.isOn && !t2.isOn && t3.isOn) { PA = "VALMELOR"; }

        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, PA);

        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        // The reply is expected to be an array of rows, each an array of columns indexed by
        // position (0 = form number, 1 = pay date, 2 = applicant, 3 = payment number, 5 = account
        // key, 6 = amount, and so on).
        var json = JSON.Parse(request.downloadHandler.text);

        // Old rows are destroyed only after the new reply arrives, so the previous list stays
        // visible during the request.
        if (copy != null)
        {
            DeleteCopies(copy);
        }

        // 生成n個新的Button，並設定他們的位置和大小
        var n = 3;

        // Rows are stacked 75 units apart starting at y = -3. For 4 rows the positions are -3,
        // -78, -153 and -228, and n ends at 303, which becomes the content height.
        for (int i = 0; i < json.Count; i++)
        {
            // 創建一個新的Button
            var button = Instantiate(buttonPrefab);
            // 設定Button大小和位置
            button.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -n);
            // Passing false keeps the anchoredPosition set above as local coordinates under
            // buttonParent.
            button.transform.SetParent(buttonParent, false);

            // texts[0..2] follow the prefab's hierarchy order and receive columns 0, 1 and 2;
            // column 1 may be null and is then shown blank.
            var texts = button.GetComponentsInChildren<TextMeshProUGUI>();
            var bt = button.GetComponentInChildren<Button>();

            texts[0].text = json[i][0].ToString().Trim('"');
            if (json[i][1] == null)
            {
                texts[1].text = "";
            }
            else
            {
                texts[1].text = json[i][1].ToString().Trim('"');
            }
            texts[2].text = json[i][2].ToString().Trim('"');

            // Copying i gives each click listener its own row index; capturing i directly would
            // make every button read json[json.Count] after the loop ends.
            int index = i;

            bt.onClick.AddListener(() =>
            {
                頁面一.SetActive(false);
                頁面二.SetActive(true);
                核准紐.SetActive(true);
                作廢紐.SetActive(true);

                SetTextValue(財務單號s, json[index][0]);
                SetTextValue(申請時間s, json[index][19]);
                // A null amount shows as 0. Otherwise the value is parsed and grouped with no
                // decimals, so 1234567.6 is displayed as 1,234,568.
                if (json[index][6] == null) { 申請金額s.text = "0"; }
                else
                {
                    double number = double.Parse(json[index][6]);
                    申請金額s.text = number.ToString("#,##0");
                }
                SetTextValue(申請內容s, json[index][7]);
                SetTextValue(支付對象s, json[index][9]);
                SetTextValue(銀行名稱s, json[index][14]);
                SetTextValue(支付日期s, json[index][1]);
                SetTextValue(銀行帳號s, json[index][13]);
                SetTextValue(銀行支行s, json[index][15]);
                SetTextValue(申請人s, json[index][2]);
                SetTextValue(檢查s, json[index][17]);
                SetTextValue(確認s, json[index][18]);
                SetTextValue(核准人s, json[index][10]);

                支付單號.text = json[index][3].ToString().Trim('"');
                // Takes characters 5 to 7 of the form number as the unit; a form number shorter
                // than 7 characters makes Substring throw inside the listener.
                單位s.text = json[index][0].ToString().Trim('"').Substring(4, 3);
                // Column 5 is the key for the account lookup, which fills 會計科目s and 會計科目1s once
                // its own request finishes.
                StartCoroutine(財務單最高主管快科(json[index][5].ToString().Trim('"')));
            });

            // 設定下一個Button的位置
            n = n + 75;

            // 將新的按鈕添加到複製列表中
            copy.Add(button);
        }

        // Resizes the scroll content to the total stacked height so every row can be scrolled into
        // view.
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, n);

        // A jump request from another scene opens the detail page of the row whose form number,
        // pay date and applicant all match 跳轉1 to 跳轉3; if several match, the last one's values
        // remain.
        if (Main.Global.跳轉)
        {

            for (int i = 0; i < json.Count; i++)
            {
                string 財務單號9 = json[i][0].ToString().Trim('"');
                string 支付日期9 = json[i][1].ToString().Trim('"');
                string 申請人9 = json[i][2].ToString().Trim('"');
                if (財務單號9 == Main.Global.跳轉1 && 支付日期9 == Main.Global.跳轉2 && 申請人9 == Main.Global.跳轉3)
                {
                    頁面一.SetActive(false);
                    頁面二.SetActive(true);
                    核准紐.SetActive(true);
                    作廢紐.SetActive(true);

                    SetTextValue(財務單號s, json[i][0]);
                    SetTextValue(申請時間s, json[i][19]);
                    if (json[i][6] == null) { 申請金額s.text = "0"; }
                    else
                    {
                        double number = double.Parse(json[i][6]);
                        申請金額s.text = number.ToString("#,##0");
                    }
                    SetTextValue(申請內容s, json[i][7]);
                    SetTextValue(支付對象s, json[i][9]);
                    SetTextValue(銀行名稱s, json[i][14]);
                    SetTextValue(支付日期s, json[i][1]);
                    SetTextValue(銀行帳號s, json[i][13]);
                    SetTextValue(銀行支行s, json[i][15]);
                    SetTextValue(申請人s, json[i][2]);
                    SetTextValue(檢查s, json[i][17]);
                    SetTextValue(確認s, json[i][18]);
                    SetTextValue(核准人s, json[i][10]);

                    支付單號.text = json[i][3].ToString().Trim('"');
                    單位s.text = json[i][0].ToString().Trim('"').Substring(4, 3);
                    StartCoroutine(財務單最高主管快科(json[i][5].ToString().Trim('"')));
                }
            }
            // The flag is cleared even when no row matched, so a later refresh never reopens a
            // detail page on its own.
            Main.Global.跳轉 = false;
        }


        讀取面板.SetActive(false);
    }

    /// <summary>
    /// Looks up the account captions for one account key in the current system language and writes
    /// them into the two account fields.
    /// </summary>
    IEnumerator 財務單最高主管快科(string str)
    {
        string comm = "財務單最高主管快科";
        string se = Main.Global.預設伺服器路徑;
        string PA = str;
        string PA1 = Main.Global.系統語言;

        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}", comm, se, PA, PA1);

        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
            yield break;

        var json = JSON.Parse(request.downloadHandler.text);

        會計科目s.text = json[1].ToString().Trim('"');
        會計科目1s.text = json[0].ToString().Trim('"');

    }

    /// <summary>
    /// Sends the approval for the displayed payment number under the logged-in user. It then
    /// refreshes the list and, when 登入位置 is set, notifies two fixed recipients in sequence.
    /// </summary>
    IEnumerator 財務單最高主管核准()
    {
        string comm = "財務單最高主管核准";
        string se = Main.Global.預設伺服器路徑;
        string 人員 = Main.Global.人員;
        // Both values are read before the first yield. Because StartCoroutine runs synchronously
        // up to that point, the caller 審核是 can clear these fields right after starting this
        // coroutine.
        string PA1 = 支付單號.text;
        string 單號 = 財務單號s.text;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}", comm, se, 人員, PA1);
        Debug.Log(url);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        // On a connection error the popup text becomes the error message, which replaces the
        // success text 審核是 set earlier; no refresh or notification follows.
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            彈跳文字.text = request.error;
            yield break;
        }
        // The refresh is started without waiting, so it runs alongside the notification requests
        // below.
        StartCoroutine(財務單最高主管審核清單());

        Debug.Log(request.downloadHandler.text);

        if (Main.Global.登入位置)
        {
            yield return StartCoroutine(LINE_搜尋符合通知對象("CC211", "陳志明", "已通過審核", 單號));
            yield return StartCoroutine(LINE_搜尋符合通知對象("CC211", "SARI", "已通過審核", 單號));
        }

    }
    /// <summary>
    /// Same flow as the approval coroutine, but with the void command and a rejection message in
    /// the notifications.
    /// </summary>
    IEnumerator 財務單最高主管作廢()
    {
        string comm = "財務單最高主管作廢";
        string se = Main.Global.預設伺服器路徑;
        string 人員 = Main.Global.人員;
        string PA1 = 支付單號.text;
        string 單號 = 財務單號s.text;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}", comm, se, 人員, PA1);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            彈跳文字.text = request.error;
            yield break;
        }
        StartCoroutine(財務單最高主管審核清單());

        if (Main.Global.登入位置)
        {
            yield return StartCoroutine(LINE_搜尋符合通知對象("CC211", "陳志明", "未通過審核，單據做廢", 單號));
            yield return StartCoroutine(LINE_搜尋符合通知對象("CC211", "SARI", "未通過審核，單據做廢", 單號));
        }
    }
    #endregion

    #region 上一頁
    /// <summary>
    /// Returns to the list only from the detail page, clearing every value field first so the next
    /// row opened does not show leftovers.
    /// </summary>
    public void 上一頁()
    {
        if (頁面二.activeSelf == true)
        {
            支付單號.text = "";

            財務單號s.text = "";
            單位s.text = "";
            申請時間s.text = "";
            申請金額s.text = "";
            會計科目s.text = "";
            會計科目1s.text = "";
            申請內容s.text = "";
            支付對象s.text = "";
            銀行名稱s.text = "";
            支付日期s.text = "";
            銀行帳號s.text = "";
            銀行支行s.text = "";
            申請人s.text = "";
            檢查s.text = "";
            確認s.text = "";
            核准人s.text = "";

            頁面一.SetActive(true);
            頁面二.SetActive(false);
            核准紐.SetActive(false);
            作廢紐.SetActive(false);
        }
    }
    #endregion

    #region 職權
    /// <summary>
    /// Opens the confirmation popup for approval, showing the yes and no buttons and hiding the
    /// close button.
    /// </summary>
    public void 審核_click()
    {
        彈跳面板.SetActive(true);
        彈跳文字.text = "是否核准";
        彈跳叉.gameObject.SetActive(false);
        是.gameObject.SetActive(true);
        否.gameObject.SetActive(true);

        // 先移除之前可能存在的所有監聽器
        是.onClick.RemoveAllListeners();
        否.onClick.RemoveAllListeners();

        // Because the same 是 button serves both approve and void, clearing its runtime listeners
        // first keeps one confirmation from triggering an earlier action as well.
        是.onClick.AddListener(審核是);
        否.onClick.AddListener(兩者否);
    }
    public void 作廢_click()
    {
        彈跳面板.SetActive(true);
        彈跳文字.text = "是否作廢";
        彈跳叉.gameObject.SetActive(false);
        是.gameObject.SetActive(true);
        否.gameObject.SetActive(true);

        // 先移除之前可能存在的所有監聽器
        是.onClick.RemoveAllListeners();
        否.onClick.RemoveAllListeners();

        是.onClick.AddListener(作廢是);
        否.onClick.AddListener(兩者否);
    }

    /// <summary>
    /// Starts the approval, resets the detail page, and turns the popup into a message with only
    /// the close button.
    /// </summary>
    void 審核是()
    {
        // Must come before the fields are cleared: the coroutine reads 支付單號 and 財務單號s during this
        // call.
        StartCoroutine(財務單最高主管核准());

        支付單號.text = "";

        財務單號s.text = "";
        單位s.text = "";
        申請時間s.text = "";
        申請金額s.text = "";
        會計科目s.text = "";
        會計科目1s.text = "";
        申請內容s.text = "";
        支付對象s.text = "";
        銀行名稱s.text = "";
        支付日期s.text = "";
        銀行帳號s.text = "";
        銀行支行s.text = "";
        申請人s.text = "";
        檢查s.text = "";
        確認s.text = "";
        核准人s.text = "";

        頁面一.SetActive(true);
        頁面二.SetActive(false);
        核准紐.SetActive(false);
        作廢紐.SetActive(false);

        彈跳叉.gameObject.SetActive(true);
        是.gameObject.SetActive(false);
        否.gameObject.SetActive(false);
        彈跳文字.text = "放行成功";
    }
    /// <summary>
    /// Void counterpart of 審核是, with the same ordering requirement between starting the coroutine
    /// and clearing the fields.
    /// </summary>
    void 作廢是()
    {
        StartCoroutine(財務單最高主管作廢());

        支付單號.text = "";

        財務單號s.text = "";
        單位s.text = "";
        申請時間s.text = "";
        申請金額s.text = "";
        會計科目s.text = "";
        會計科目1s.text = "";
        申請內容s.text = "";
        支付對象s.text = "";
        銀行名稱s.text = "";
        支付日期s.text = "";
        銀行帳號s.text = "";
        銀行支行s.text = "";
        申請人s.text = "";
        檢查s.text = "";
        確認s.text = "";
        核准人s.text = "";

        頁面一.SetActive(true);
        頁面二.SetActive(false);
        核准紐.SetActive(false);
        作廢紐.SetActive(false);

        彈跳叉.gameObject.SetActive(true);
        是.gameObject.SetActive(false);
        否.gameObject.SetActive(false);
        彈跳文字.text = "作廢成功";

    }

    /// <summary>
    /// Closes the popup and hides all three of its buttons; the confirmation popups use it as their
    /// no action.
    /// </summary>
    public void 兩者否()
    {
        彈跳叉.gameObject.SetActive(false);
        是.gameObject.SetActive(false);
        否.gameObject.SetActive(false);
        彈跳面板.SetActive(false);
        彈跳文字.text = "";
    }
    /// <summary>
    /// If every toggle is off after the click, t1 is turned back on without reloading, so one
    /// filter always stays selected. Otherwise, with t1 on, t2 and t3 are cleared and the list
    /// reloads.
    /// </summary>
    public void t1_click()
    {
        if (t1.isOn == false && t2.isOn == false && t3.isOn == false)
        {
            t1.isOn = true;
            t2.isOn = false;
            t3.isOn = false;
        }
        else if ((t1.isOn == true && t2 != null) || (t1.isOn == true && t3.isOn == true))
        {
            t1.isOn = true;
            t2.isOn = false;
            t3.isOn = false;
            StartCoroutine(財務單最高主管審核清單());
        }

    }
    /// <summary>
    /// Turning t2 off when it was the only selection turns it back on. Turning it on while t1 or t3
    /// was still on makes it the sole selection and reloads.
    /// </summary>
    public void t2_click()
    {
        if (t1.isOn == false && t2.isOn == false && t3.isOn == false)
        {
            t1.isOn = false;
            t2.isOn = true;
            t3.isOn = false;
        }
        else if ((t1.isOn == true && t2.isOn == true) || (t2.isOn == true && t3.isOn == true))
        {
            t1.isOn = false;
            t2.isOn = true;
            t3.isOn = false;
            StartCoroutine(財務單最高主管審核清單());
        }
    }
    /// <summary>
    /// Null becomes an empty string. Otherwise the surrounding quotes from the JSON text are
    /// stripped and escape sequences are decoded, so a value written with \n inside shows as a real
    /// line break.
    /// </summary>
    void SetTextValue(TextMeshProUGUI text, string value)
    {
        if (value == null)
        {
            text.text = "";
        }
        else
        {
            // 去除雙引號和反轉義字符
            string cleanedValue = Regex.Unescape(value.Trim('"'));
            text.text = cleanedValue;
        }
    }
    /// <summary>
    /// Same rules as t2_click, applied to t3.
    /// </summary>
    public void t3_click()
    {
        if (t1.isOn == false && t2.isOn == false && t3.isOn == false)
        {
            t1.isOn = false;
            t2.isOn = false;
            t3.isOn = true;
        }
        else if ((t1.isOn == true && t3.isOn == true) || (t2.isOn == true && t3.isOn == true))
        {
            t1.isOn = false;
            t2.isOn = false;
            t3.isOn = true;
            StartCoroutine(財務單最高主管審核清單());
        }
    }
    #endregion

    #region LINE
    /// <summary>
    /// Notifies one recipient, identified by a code and a name. It first fetches the recipient's
    /// token, language, up to three contact numbers and three channel flags, then the message
    /// template. Each enabled channel is sent one after another.
    /// </summary>
    IEnumerator LINE_搜尋符合通知對象(string 代號, string 姓名, string 內容1, string 單號)
    {
        string comm = "LINE_搜尋符合通知對象";
        string se = Main.Global.預設伺服器路徑;
        string PA9 = 代號;
        string PA10 = 姓名;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA9={2}&PA10={3}", comm, se, PA9, PA10);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request1.error);
            yield break;
        }
        var json = JSON.Parse(request1.downloadHandler.text);

        if (json != null)
        {
            // Recipient reply columns: 1 token, 2 language, 3 to 5 contact numbers, 6 to 8 channel
            // flags, where a flag of 1 enables that channel.
            string token = json[1].ToString().Trim('"');
            string 語言 = json[2].ToString().Trim('"');

            string comm9_1 = "LINE_通知內容";
            string se9_1 = Main.Global.預設伺服器路徑;
            string PA9_1 = PA9;
            string url9_1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA9={2}", comm9_1, se9_1, PA9_1);
            UnityWebRequest request9_1 = UnityWebRequest.Get(url9_1);
            yield return request9_1.SendWebRequest();
            if (request9_1.result == UnityWebRequest.Result.ConnectionError)
            {
                Debug.Log(request9_1.error);
                yield break;
            }
            var json9_1 = JSON.Parse(request9_1.downloadHandler.text);

            string 內容 = "";
            // Only the template type "A+X+B+Y+C" is assembled, as part 2 + form number + part 3 +
            // message + part 4. Any other type leaves the content empty, but the sends below still
            // run.
            if (json9_1[1].ToString().Trim('"') == "A+X+B+Y+C")
            {
                string 財務單號X = 單號;
                string 內容YY = 內容1;
                內容 = json9_1[2].ToString().Trim('"') + 財務單號X + json9_1[3].ToString().Trim('"') + 內容YY + json9_1[4].ToString().Trim('"');
            }
            if (json[6] == 1)
            {
                L = true;
            }
            else
            {
                L = false;
            }
            if (json[7] == 1)
            {
                W = true;
            }
            else
            {
                W = false;
            }
            if (json[8] == 1)
            {
                M = true;
            }
            else
            {
                M = false;
            }
            // The first channel sends once to the token. The other two send to each non-empty
            // contact number, so with all flags on and three numbers there are 7 sends in total.
            if (L == true)
            {
                yield return StartCoroutine(LINE_發送內容(內容, token, 語言, "Line"));
            }
            string 通知WhatsApp1 = json[3].ToString().Trim('"');
            string 通知WhatsApp2 = json[4].ToString().Trim('"');
            string 通知WhatsApp3 = json[5].ToString().Trim('"');

            if (W == true)
            {
                if (通知WhatsApp1 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, 通知WhatsApp1, 語言, "WhatsApp"));
                }
                if (通知WhatsApp2 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, 通知WhatsApp2, 語言, "WhatsApp"));
                }
                if (通知WhatsApp3 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, 通知WhatsApp3, 語言, "WhatsApp"));
                }
            }
            if (M == true)
            {
                if (通知WhatsApp1 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, 通知WhatsApp1, 語言, "Message"));
                }
                if (通知WhatsApp2 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, 通知WhatsApp2, 語言, "Message"));
                }
                if (通知WhatsApp3 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, 通知WhatsApp3, 語言, "Message"));
                }
            }
        }
    }
    /// <summary>
    /// Sends one notification. a1 is the content, a2 the destination (token or number), a3 the
    /// language and a4 the channel label; each call gets a fresh request code.
    /// </summary>
    IEnumerator LINE_發送內容(string a1, string a2, string a3, string a4)
    {
        string LM_A = SQL_LINE_RandomCode();
        string comm5 = "LINE_發送內容";
        string se5 = Main.Global.預設伺服器路徑;
        string PA8 = a4;
        // Parameter mapping: PA4 destination, PA5 content, PA6 request code, PA7 language, PA8
        // channel.
        string url5 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}&PA5={3}&PA6={4}&PA7={5}&PA8={6}", comm5, se5, a2, a1, LM_A, a3, PA8);
        Debug.Log(url5);
        UnityWebRequest request5 = UnityWebRequest.Get(url5);
        yield return request5.SendWebRequest();

        if (request5.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request5.error);
            yield break;
        }
    }
    /// <summary>
    /// Builds an 18-character code: local time as yyyyMMddHHmmss followed by a random value from 0
    /// to 999 padded to four digits, so 7 becomes 0007.
    /// </summary>
    public string SQL_LINE_RandomCode()
    {
        System.Random r = new System.Random();
        string 年 = DateTime.Now.Year.ToString().Trim().PadLeft(4, '0');
        string 月 = DateTime.Now.Month.ToString().Trim().PadLeft(2, '0');
        string 日 = DateTime.Now.Day.ToString().Trim().PadLeft(2, '0');
        string 時 = DateTime.Now.Hour.ToString().Trim().PadLeft(2, '0');
        string 分 = DateTime.Now.Minute.ToString().Trim().PadLeft(2, '0');
        string 秒 = DateTime.Now.Second.ToString().Trim().PadLeft(2, '0');
        string 千 = r.Next(1000).ToString().Trim().PadLeft(4, '0');
        return 年 + 月 + 日 + 時 + 分 + 秒 + 千;
    }
    #endregion

    #region 網頁顯示
    /// <summary>
    /// Creates a web view that covers the panel's screen area. Chinese languages load one help page
    /// and every other language loads another; the view counter query then decides whether it is
    /// shown.
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        GameObject webViewObject = new GameObject("UniWebView");
        // The frame converts canvas units to pixels with scale and adds the letterbox bars. The y
        // position is negated because the panel's anchored y grows upward while the frame's y
        // grows downward.
        webView = webViewObject.AddComponent<UniWebView>();

        // 设置与 Panel 相同大小和位置
        webView.Frame = new Rect(
            panelRectTransform.anchoredPosition.x * scale + xbar,
            -panelRectTransform.anchoredPosition.y * scale + ybar,
            panelRectTransform.sizeDelta.x * scale,
            panelRectTransform.sizeDelta.y * scale
        );

        // 加载URL
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            webView.Load("https://guide.example/2024/01/17/erp-app-53/");
        }
        else
        {
            webView.Load("https://guide.example/2024/01/17/erp-app-54/");
        }

        StartCoroutine(說明顯示查詢());
    }
    /// <summary>
    /// Reads this user's view record for the help page, keyed by the page code, year and
    /// zero-padded month (for example, month 3 is sent as 03). It shows the help while the first
    /// counter is below 3, then stores the updated counters.
    /// </summary>
    IEnumerator 說明顯示查詢()
    {
        string comm = "說明顯示查詢";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-53-54";
        string PB5 = DateTime.Now.Year.ToString();
        string PB6 = DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month.ToString() : DateTime.Now.Month.ToString();
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}", comm, se, PB1, PB2, PB5, PB6);
        UnityWebRequest webRequest = UnityWebRequest.Get(url);
        yield return webRequest.SendWebRequest();

        if (webRequest.result == UnityWebRequest.Result.ConnectionError)
            yield break;

        var json = JSON.Parse(webRequest.downloadHandler.text);
        int htmlNum;
        int htmlNum1;
        bool isInsert = false;
        if (json.Count > 0)
        {
            // With stored counters 2 and 2, the help is shown and both become 3. On the next query
            // 3 is not below 3, so only the first counter rises, to 4, and the help stays hidden.
            htmlNum = Mathf.RoundToInt(float.Parse(json[2].ToString().Trim('"')));
            htmlNum1 = Mathf.RoundToInt(float.Parse(json[3].ToString().Trim('"')));
            if (htmlNum < 3)
            {
                網頁面板.SetActive(true);
                webView.Show();
                htmlNum = htmlNum + 1;
                htmlNum1 = htmlNum1 + 1;
            }
            else
            {
                htmlNum = htmlNum + 1;
            }
        }
        else
        {
            // No record yet: the help is shown and the counters start at 1 and 1, which are
            // inserted rather than updated.
            網頁面板.SetActive(true);
            webView.Show();
            htmlNum = 1;
            htmlNum1 = 1;
            isInsert = true;
        }

        if (isInsert == true)
        {
            yield return StartCoroutine(說明顯示新增(htmlNum, htmlNum1));
        }
        else
        {
            yield return StartCoroutine(說明顯示修改(htmlNum, htmlNum1));
        }
    }
    /// <summary>
    /// Inserts the first view record for this user, page code and month.
    /// </summary>
    IEnumerator 說明顯示新增(int a1, int a2)
    {
        string comm = "說明顯示新增";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-53-54";
        string PB3 = a1.ToString();
        string PB4 = a2.ToString();
        string PB5 = DateTime.Now.Year.ToString();
        string PB6 = DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month.ToString() : DateTime.Now.Month.ToString();
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PB1, PB2, PB3, PB4, PB5, PB6);
        UnityWebRequest webRequest = UnityWebRequest.Get(url);
        yield return webRequest.SendWebRequest();

        if (webRequest.result == UnityWebRequest.Result.ConnectionError)
            yield break;
    }
    /// <summary>
    /// Writes the updated counters for this user, page code and month.
    /// </summary>
    IEnumerator 說明顯示修改(int a1, int a2)
    {
        string comm = "說明顯示修改";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-53-54";
        string PB3 = a1.ToString();
        string PB4 = a2.ToString();
        string PB5 = DateTime.Now.Year.ToString();
        string PB6 = DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month.ToString() : DateTime.Now.Month.ToString();
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PB1, PB2, PB3, PB4, PB5, PB6);
        UnityWebRequest webRequest = UnityWebRequest.Get(url);
        yield return webRequest.SendWebRequest();

        if (webRequest.result == UnityWebRequest.Result.ConnectionError)
            yield break;
    }
    /// <summary>
    /// Hides both the panel and the native web view; hiding only the panel would leave the web view
    /// drawn over the screen.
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
    #endregion

    #region 系統方面的設定
    /// <summary>
    /// Scene 3 is loaded on exit, while idle timeout and server updates use scene 1.
    /// </summary>
    public void exit_click()
    {
        change_Secen(3);
    }
    public void setting_exit()
    {
        選擇面板.SetActive(false);
    }

    public void setting_click()
    {
        選擇面板.SetActive(true);
    }

    /// <summary>
    /// Each language setter stores the choice globally, relabels the screen, reorders the language
    /// buttons, closes the selector and loads the help page matching that language.
    /// </summary>
    public void setting_中()
    {
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
        webView.Load("https://guide.example/2024/01/17/erp-app-53/");
    }
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
        webView.Load("https://guide.example/2024/01/17/erp-app-53/");
    }
    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
        webView.Load("https://guide.example/2024/01/17/erp-app-54/");
    }
    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
        webView.Load("https://guide.example/2024/01/17/erp-app-54/");
    }

    /// <summary>
    /// Orders the four language buttons so the active language comes last. Positions 0 to 2 go to x
    /// = 0, 300 and 600, and the last button is moved to (1200, 1200). For English that puts 中 at
    /// 0, 簡 at 300 and 印 at 600. Both branches build the same order.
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
    #endregion

    #region 副函數
    /// <summary>
    /// Destroy takes effect at the end of the frame, so the list is cleared right away so that no
    /// destroyed objects are kept in it.
    /// </summary>
    void DeleteCopies(List<GameObject> copyList)
    {
        // 遍歷複製列表中的每個元素
        foreach (var copy in copyList)
        {
            // 銷毀每個複製的元素
            Destroy(copy);
        }

        // 清空複製列表，以確保不再存儲已被銷毀的元素
        copyList.Clear();
    }
    /// <summary>
    /// Loads a scene by build index.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }
    #endregion

    #region 系統語言


    /// <summary>
    /// Looks up each caption with the key "H18" + two-digit index + language suffix, for example
    /// H1805CH for the form number caption in Traditional Chinese. Any language other than the
    /// three checked falls back to the ID suffix.
    /// </summary>
    private void 系統語言轉換()
    {

        string asss = "H18";

        if (Main.Global.系統語言 == "繁體中文")
        {
            中.text = Main.Global.系統語言字典[asss + "00CH"];
            英.text = Main.Global.系統語言字典[asss + "01CH"];
            印.text = Main.Global.系統語言字典[asss + "02CH"];
            簡.text = Main.Global.系統語言字典[asss + "04CH"];
            選擇語言.text = Main.Global.系統語言字典[asss + "03CH"];

            財務單號.text = Main.Global.系統語言字典[asss + "05CH"];
            單位.text = Main.Global.系統語言字典[asss + "06CH"];
            申請時間.text = Main.Global.系統語言字典[asss + "07CH"];
            申請金額.text = Main.Global.系統語言字典[asss + "08CH"];
            會計科目.text = Main.Global.系統語言字典[asss + "09CH"];
            申請內容.text = Main.Global.系統語言字典[asss + "10CH"];
            支付對象.text = Main.Global.系統語言字典[asss + "11CH"];
            銀行名稱.text = Main.Global.系統語言字典[asss + "12CH"];
            支付日期.text = Main.Global.系統語言字典[asss + "13CH"];
            銀行帳號.text = Main.Global.系統語言字典[asss + "14CH"];
            銀行支行.text = Main.Global.系統語言字典[asss + "15CH"];
            申請人.text = Main.Global.系統語言字典[asss + "16CH"];
            檢查.text = Main.Global.系統語言字典[asss + "17CH"];
            確認.text = Main.Global.系統語言字典[asss + "18CH"];
            核准人.text = Main.Global.系統語言字典[asss + "19CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            中.text = Main.Global.系統語言字典[asss + "00CS"];
            英.text = Main.Global.系統語言字典[asss + "01CS"];
            印.text = Main.Global.系統語言字典[asss + "02CS"];
            簡.text = Main.Global.系統語言字典[asss + "04CS"];
            選擇語言.text = Main.Global.系統語言字典[asss + "03CS"];

            財務單號.text = Main.Global.系統語言字典[asss + "05CS"];
            單位.text = Main.Global.系統語言字典[asss + "06CS"];
            申請時間.text = Main.Global.系統語言字典[asss + "07CS"];
            申請金額.text = Main.Global.系統語言字典[asss + "08CS"];
            會計科目.text = Main.Global.系統語言字典[asss + "09CS"];
            申請內容.text = Main.Global.系統語言字典[asss + "10CS"];
            支付對象.text = Main.Global.系統語言字典[asss + "11CS"];
            銀行名稱.text = Main.Global.系統語言字典[asss + "12CS"];
            支付日期.text = Main.Global.系統語言字典[asss + "13CS"];
            銀行帳號.text = Main.Global.系統語言字典[asss + "14CS"];
            銀行支行.text = Main.Global.系統語言字典[asss + "15CS"];
            申請人.text = Main.Global.系統語言字典[asss + "16CS"];
            檢查.text = Main.Global.系統語言字典[asss + "17CS"];
            確認.text = Main.Global.系統語言字典[asss + "18CS"];
            核准人.text = Main.Global.系統語言字典[asss + "19CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            中.text = Main.Global.系統語言字典[asss + "00EN"];
            英.text = Main.Global.系統語言字典[asss + "01EN"];
            印.text = Main.Global.系統語言字典[asss + "02EN"];
            簡.text = Main.Global.系統語言字典[asss + "04EN"];
            選擇語言.text = Main.Global.系統語言字典[asss + "03EN"];

            財務單號.text = Main.Global.系統語言字典[asss + "05EN"];
            單位.text = Main.Global.系統語言字典[asss + "06EN"];
            申請時間.text = Main.Global.系統語言字典[asss + "07EN"];
            申請金額.text = Main.Global.系統語言字典[asss + "08EN"];
            會計科目.text = Main.Global.系統語言字典[asss + "09EN"];
            申請內容.text = Main.Global.系統語言字典[asss + "10EN"];
            支付對象.text = Main.Global.系統語言字典[asss + "11EN"];
            銀行名稱.text = Main.Global.系統語言字典[asss + "12EN"];
            支付日期.text = Main.Global.系統語言字典[asss + "13EN"];
            銀行帳號.text = Main.Global.系統語言字典[asss + "14EN"];
            銀行支行.text = Main.Global.系統語言字典[asss + "15EN"];
            申請人.text = Main.Global.系統語言字典[asss + "16EN"];
            檢查.text = Main.Global.系統語言字典[asss + "17EN"];
            確認.text = Main.Global.系統語言字典[asss + "18EN"];
            核准人.text = Main.Global.系統語言字典[asss + "19EN"];
        }
        else
        {
            中.text = Main.Global.系統語言字典[asss + "00ID"];
            英.text = Main.Global.系統語言字典[asss + "01ID"];
            印.text = Main.Global.系統語言字典[asss + "02ID"];
            簡.text = Main.Global.系統語言字典[asss + "04ID"];
            選擇語言.text = Main.Global.系統語言字典[asss + "03ID"];

            財務單號.text = Main.Global.系統語言字典[asss + "05ID"];
            單位.text = Main.Global.系統語言字典[asss + "06ID"];
            申請時間.text = Main.Global.系統語言字典[asss + "07ID"];
            申請金額.text = Main.Global.系統語言字典[asss + "08ID"];
            會計科目.text = Main.Global.系統語言字典[asss + "09ID"];
            申請內容.text = Main.Global.系統語言字典[asss + "10ID"];
            支付對象.text = Main.Global.系統語言字典[asss + "11ID"];
            銀行名稱.text = Main.Global.系統語言字典[asss + "12ID"];
            支付日期.text = Main.Global.系統語言字典[asss + "13ID"];
            銀行帳號.text = Main.Global.系統語言字典[asss + "14ID"];
            銀行支行.text = Main.Global.系統語言字典[asss + "15ID"];
            申請人.text = Main.Global.系統語言字典[asss + "16ID"];
            檢查.text = Main.Global.系統語言字典[asss + "17ID"];
            確認.text = Main.Global.系統語言字典[asss + "18ID"];
            核准人.text = Main.Global.系統語言字典[asss + "19ID"];
        }
    }
    private void 初始化系統語言()
    {
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            try
            {
                // Lines that are too short or would add a duplicate key throw, and the empty catch
                // skips them, so such entries are silently left out.
                string aa = Main.Global.系統語言資料[i].ToString().Substring(0, 3) + Main.Global.系統語言資料[i].ToString().Substring(4, 2) + Main.Global.系統語言資料[i].ToString().Substring(7, 2);
                Main.Global.系統語言字典.Add(aa, Main.Global.系統語言資料[i].ToString().Substring(10));
            }
            catch { }
        }
    }
    #endregion
}
