/*
 * Runs a screen for reviewing pending entries fetched from a server, showing a list on 畫面一 and one
 * entry's detail rows on 畫面二. Start fits the canvas to the screen, sets the labels and begins
 * several coroutines: a periodic update check, the loading-text animation, the help web view, and
 * the pending-list fetch. Clicking a list row copies its fields into 申請人s and 流水號s, switches
 * screens and loads the detail rows. 流水號s.text carries the selected key between the detail fetch,
 * the approve or void request and the notification text. The lists copy and copy1 hold the spawned
 * rows so that each rebuild destroys the previous ones, and every server call is a GET built on
 * Global.阿帕契路徑 with a comm parameter.
 */
using System;
using static Main;
using SimpleJSON;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Networking;

public class 特支費審核 : MonoBehaviour
{
    [SerializeField] private GameObject 畫面一, 畫面二, 彈跳面板, 語言選擇面板;
    [SerializeField] private TextMeshProUGUI 彈跳面板字, 選擇語言, 中, 英, 印, 簡;
    [SerializeField] private Button 中按鈕, 英按鈕, 印按鈕, 簡按鈕;
    [SerializeField] private TextMeshProUGUI 申請人s, 流水號s, 總金額s, 申請人, 流水號, 總金額, 項次s, 客戶s, 用途s, 金額s, 備註s;
    public CanvasScaler canvasScaler;
    /// <summary>
    /// Seconds without a key or mouse-button press before Update loads scene 1; ignored while
    /// Global.快速登入 is true.
    /// </summary>
    public float idleTime = 300f;
    /// <summary>
    /// Seconds between 判斷更新 polls started from Update.
    /// </summary>
    private float interval = 60f;
    private float timeSinceLastInteraction;

    /// <summary>
    /// Language buttons in layout order; the current language's button is always last and is moved
    /// out of view by 語言選擇按鈕.
    /// </summary>
    private Button[] bts;
    /// <summary>
    /// Rows spawned by 特支費未審清單, destroyed and cleared by DeletetextCopy before each rebuild.
    /// </summary>
    private List<GameObject> copy = new List<GameObject>();
    /// <summary>
    /// Rows spawned by 特支費明細表, destroyed and cleared by DeletetextCopy1 before each rebuild.
    /// </summary>
    private List<GameObject> copy1 = new List<GameObject>();

    private float timer = 0;

    [SerializeField] private GameObject 讀取面板;
    [SerializeField] private TextMeshProUGUI 讀取;
    private string loadingText = "";
    /// <summary>
    /// Number of dots currently appended, cycling 0 to 3.
    /// </summary>
    private int dotCount = 0;

    [SerializeField] private GameObject 網頁面板;
    /// <summary>
    /// Created in 網頁 during Start; the show, hide and setting_ handlers use it afterwards.
    /// </summary>
    private UniWebView webView;

    public GameObject panel;//用于调整大小的panel缩放
    /// <summary>
    /// scale converts the 1600x1000 design canvas to screen pixels; xbar and ybar are the letterbox
    /// offsets on the side that is not matched.
    /// </summary>
    private float scale;
    private float xbar;
    private float ybar;
    RectTransform panelRectTransform;

    /// <summary>
    /// Delivery flags for Line, WhatsApp and Message, overwritten for each recipient looked up.
    /// </summary>
    private bool L;
    private bool W;
    private bool M;
    /// <summary>
    /// True after 審核通過 and false after 審核作廢; only true lets 特支費核准 send notifications.
    /// </summary>
    private bool re;

    public GameObject buttonPrefab;
    public Transform buttonParent;
    public GameObject buttonceneter;
    public GameObject buttonPrefab1;
    public Transform buttonParent1;
    public GameObject buttonceneter1;

    void Start()
    {
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        float x = Screen.width;
        float y = Screen.height;
        // Width-to-height ratio; wider than 1.6 matches height, otherwise width.
        float p = x / y;
        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }
        // Example: 2400x1080 gives p≈2.22, so height is matched, scale = 1.08 and xbar = (2400 −
        // 1728) / 2 = 336; 1600x1200 gives p≈1.33, so width is matched, scale = 1 and ybar = 100.
        if (p > 1.6)
        {
            canvasScaler.matchWidthOrHeight = 1f;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0f;
        }
        if (canvasScaler.matchWidthOrHeight == 0)
        {
            scale = x / 1600f;
            xbar = 0;
            ybar = (y - 1000 * scale) / 2;
        }
        else
        {
            scale = y / 1000f;
            xbar = (x - 1600 * scale) / 2;
            ybar = 0;
        }
        panelRectTransform = panel.GetComponent<RectTransform>();
        // Labels are set before 語言選擇按鈕 positions the buttons for the same language.
        系統語言轉換();
        語言選擇按鈕();

        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());

        畫面一.SetActive(true);
        畫面二.SetActive(false);
        re = false;

        // Must run after scale, xbar and ybar are computed, because the web view frame is derived
        // from them.
        網頁(panelRectTransform, scale, xbar, ybar);

        StartCoroutine(特支費未審清單());
    }

    IEnumerator AnimateText()
    {
        // The base text is captured once so that dots replace the previous dots each tick instead
        // of piling up; the loop lasts as long as the component does.
        String zzz = 讀取.text.ToString();
        while (true)
        {
            yield return new WaitForSeconds(0.5f);

            // The suffix cycles "", ".", "..", "..." and back, one step per 0.5 s, so a full cycle
            // takes 2 s.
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

            讀取.text = zzz + loadingText;
        }
    }

    IEnumerator 判斷更新()
    {
        string comm = "更新";
        string Url = string.Format(Global.阿帕契路徑 + "comm={0}", comm);
        UnityWebRequest request = UnityWebRequest.Get(Url);
        yield return request.SendWebRequest();
        // Only a connection error aborts; other failures still read the body, which then will not
        // match the marker.
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        String data = request.downloadHandler.text.ToString();
        Debug.Log(data);
        // Only this exact reply switches to scene 1.
        if (data == "系統更新")
        {
            change_Secen(1);
        }
    }

    private void Update()
    {
        timer += Time.deltaTime;

        // Each poll is its own coroutine; resetting timer afterwards keeps it to one start per
        // interval.
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());

            timer = 0f;
        }

        if (!Global.快速登入)
        {
            // Input.anyKeyDown also counts mouse buttons, so a click resets the idle counter.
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

    IEnumerator 特支費未審清單()
    {
        // The loading panel is hidden again both on connection error and after the rows are built.
        讀取面板.SetActive(true);
        string comm = "特支費未審清單";
        string se = Global.預設伺服器路徑;
        string Url = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);
        UnityWebRequest request = UnityWebRequest.Get(Url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        var json = JSONNode.Parse(request.downloadHandler.text);
        Debug.Log(json);

        // Old rows are destroyed first so a reload after approval does not stack duplicates.
        if (copy != null)
        {
            DeletetextCopy();
        }

        // Rows step 75 units downward from an offset of 3, so n rows leave m = 3 + 75n, e.g. 4
        // rows → 303, which becomes the content height.
        int m = 3;
        for (int i = 0; i < json.Count; i++)
        {
            GameObject copiedObject = Instantiate(buttonPrefab);
            copiedObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -m);

            copiedObject.transform.SetParent(buttonParent, false);
            Button b = copiedObject.GetComponentInChildren<Button>();
            TextMeshProUGUI t = copiedObject.GetComponentInChildren<TextMeshProUGUI>();
            // Column 0 is both the row label and, on click, the key put into 流水號s; column 2 fills
            // 申請人s.
            string A = json[i][0].ToString().Trim('"');
            t.text = A;

            // A1 copies the loop index so that each listener reads its own row; the shared loop
            // variable i would equal json.Count by the time of the click.
            int A1 = i;
            b.onClick.AddListener(() =>
            {
                申請人s.text = json[A1][2].ToString().Trim('"');
                流水號s.text = json[A1][0].ToString().Trim('"');
                畫面一.SetActive(false);
                畫面二.SetActive(true);
                // The detail request is the first yield in 特支費明細表, so the loading panel is active
                // before that coroutine can hide it.
                StartCoroutine(特支費明細表());
                讀取面板.SetActive(true);
            });

            m = m + 75;
            copy.Add(copiedObject);
        }
        // Content height is set to the accumulated offset so the scroll area fits all rows.
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, m);

        讀取面板.SetActive(false);
    }

    IEnumerator 特支費明細表()
    {
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
        string comm = "特支費明細表";
        string se = Global.預設伺服器路徑;
        // The key is whatever 流水號s.text holds when this runs, normally set by a list-row click.
        string PA11 = 流水號s.text;
        string PA12 = "";
        // 簡體中文 asks the server for 繁體中文 data; any other language is passed through unchanged.
        if (Global.系統語言 == "簡體中文")
        {
            PA12 = "繁體中文";
        }
        else
        {
            PA12 = Global.系統語言;
        }
        string Url = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}&PA11={2}&PA12={3}", comm, se, PA11, PA12);
        UnityWebRequest request = UnityWebRequest.Get(Url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        var json = JSONNode.Parse(request.downloadHandler.text);
        int m = 0;
        Debug.Log(json);
        double a = 0;
        // Columns 1, 2, 3 and 6 are shown as returned; column 5 is parsed as the amount and
        // summed.
        for (int i = 0; i < json.Count; i++)
        {
            GameObject copiedObject = Instantiate(buttonPrefab1);
            copiedObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -m);
            copiedObject.transform.SetParent(buttonParent1, false);
            // The prefab must contain at least five TextMeshProUGUI children, filled in the order
            // they are found.
            TextMeshProUGUI[] t1 = copiedObject.GetComponentsInChildren<TextMeshProUGUI>();

            t1[0].text = json[i][1];
            t1[1].text = json[i][2];
            t1[2].text = json[i][3];
            // A value double.Parse rejects throws here, ending the coroutine before the loading
            // panel is hidden.
            double b = double.Parse(json[i][5]);
            // N0 rounds to whole units with group separators, e.g. 12345.6 → "12,346".
            t1[3].text = b.ToString("N0");
            t1[4].text = json[i][6];
            a = a + b;

            // Detail rows step 73 units from 0, so 3 rows give a content height of 219.
            m = m + 73;
            copy1.Add(copiedObject);
        }
        總金額s.text = a.ToString("N0");
        buttonceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter1.GetComponent<RectTransform>().sizeDelta.x, m);

        讀取面板.SetActive(false);
    }

    public void 審核通過()
    {
        // re is set before the coroutine starts, so 特支費核准 reads the approval state.
        re = true;
        string pa1 = Global.人員;

        // The message is set now but the popup appears only after a successful request.
        if (Global.系統語言 == "繁體中文")
        {
            彈跳面板字.text = "核准成功";
        }
        else if (Global.系統語言 == "簡體中文")
        {
            彈跳面板字.text = "核准成功";
        }
        else if (Global.系統語言 == "English")
        {
            彈跳面板字.text = "Approval Successful";
        }
        else
        {
            彈跳面板字.text = "Persetujuan Berhasil";
        }

        StartCoroutine(特支費核准(pa1));
    }
    public void 審核作廢()
    {
        re = false;
        // Voiding sends the same request as approving, with 作廢- prefixed to the user in PA1, and
        // re false so no notifications follow.
        string pa1 = "作廢-" + Global.人員;

        if (Global.系統語言 == "繁體中文")
        {
            彈跳面板字.text = "作廢成功";
        }
        else if (Global.系統語言 == "簡體中文")
        {
            彈跳面板字.text = "作废成功";
        }
        else if (Global.系統語言 == "English")
        {
            彈跳面板字.text = "Cancellation Successful";
        }
        else
        {
            彈跳面板字.text = "Pembatalan Berhasil";
        }

        StartCoroutine(特支費核准(pa1));
    }

    IEnumerator 特支費核准(string pa1)
    {
        string comm = "特支費審核";
        string se = Global.預設伺服器路徑;

        string PA = 流水號s.text;
        string PA1 = pa1;
        // Local time as text, year first, sent as the action timestamp.
        string PA2 = System.DateTime.Now.ToString("yyyy/MM/dd-HH:mm:ss");
        string Url = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}&PA2={4}", comm, se, PA, PA1, PA2);
        Debug.Log(Url);
        UnityWebRequest request = UnityWebRequest.Get(Url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request.error);
            yield break;
        }
        // Other non-connection failures skip the popup but still fall through to the reset and
        // reload below.
        if (request.result == UnityWebRequest.Result.Success)
        {
            彈跳面板.SetActive(true);
        }

        // The two lookups run one after the other, each waiting for all of its sends before the
        // next begins.
        if (Global.登入位置 && re == true)
        {
            yield return StartCoroutine(LINE_搜尋符合通知對象("CC205", "陳大文"));
            yield return StartCoroutine(LINE_搜尋符合通知對象("CC205", "PUTRI"));
        }

        // The screen is reset and cleared before the list reload is awaited, so the list reflects
        // the action just sent.
        畫面一.SetActive(true);
        畫面二.SetActive(false);
        申請人s.text = "";
        流水號s.text = "";
        總金額s.text = "";
        yield return StartCoroutine(特支費未審清單());
    }

    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        GameObject gameObject = new GameObject("UniWebView");
        webView = gameObject.AddComponent<UniWebView>();
        // Design-unit position and size become screen pixels; y is negated because the frame's y
        // grows downward. Example: position (100, −50), size (800, 600), scale 1.08, xbar 336,
        // ybar 0 → frame (444, 54, 864, 648).
        webView.Frame = new Rect(panelRectTransform.anchoredPosition.x * scale + xbar, (panelRectTransform.anchoredPosition.y * -1) * scale + ybar, panelRectTransform.sizeDelta.x * scale, panelRectTransform.sizeDelta.y * scale);
        // Both Chinese settings load one help page and every other language loads the other.
        if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
        {
            webView.Load("https://help.example/2023/09/12/erp-app-47/");
        }
        else
        {
            webView.Load("https://help.example/2023/09/12/erp-app-48/");
        }
        // The page is loaded hidden; 說明顯示查詢 decides whether to show it.
        StartCoroutine(說明顯示查詢());
    }

    IEnumerator 說明顯示查詢()
    {
        string comm = "說明顯示查詢";
        string se = Global.預設伺服器路徑;
        string PB1 = Global.人員;
        string PB2 = "APP-47-48";
        int year = DateTime.Now.Year;
        string PB5 = year.ToString();
        int month = DateTime.Now.Month;
        string PB6 = "";
        // Month is zero-padded to two digits, e.g. 3 → "03", matching 說明顯示新增 and 說明顯示修改.
        if (month < 10)
        {
            PB6 = "0" + month.ToString();
        }
        else
        {
            PB6 = month.ToString();
        }
        string Url = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}", comm, se, PB1, PB2, PB5, PB6);
        UnityWebRequest request = UnityWebRequest.Get(Url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        var json = JSONNode.Parse(request.downloadHandler.text);
        int showtime;
        int showtime1;
        bool newdetail = false;
        if (json.Count > 0) //回傳有資料
        {
            // Fields 2 and 3 are two counters stored for this user, item and month.
            showtime = Mathf.RoundToInt(float.Parse(json[2].ToString().Trim('"')));
            showtime1 = Mathf.RoundToInt(float.Parse(json[3].ToString().Trim('"')));
            // The page is shown while the first counter is below 3; showing raises both counters,
            // not showing raises only the first. Example: stored 2 and 5 → shown, sends 3 and 6;
            // stored 3 and 6 → hidden, sends 4 and 6.
            if (showtime < 3)
            {
                網頁面板.SetActive(true);
                webView.Show();
                showtime = showtime + 1;
                showtime1 = showtime1 + 1;
            }
            else
            {
                showtime = showtime + 1;
            }
        }
        else//回傳無資料
        {
            // With no stored record the page is shown and a new record starts at 1 and 1.
            網頁面板.SetActive(true);
            webView.Show();
            showtime = 1;
            showtime1 = 1;
            newdetail = true;
        }

        // A new record is inserted; an existing one is updated with the new counters.
        if (newdetail)
        {
            yield return StartCoroutine(說明顯示新增(showtime, showtime1));
        }
        else
        {
            yield return StartCoroutine(說明顯示修改(showtime, showtime1));
        }
    }

    /// <summary>
    /// Sends the same query fields as 說明顯示修改 plus the two counters; only comm differs, and the
    /// reply is not read.
    /// </summary>
    IEnumerator 說明顯示新增(int PB3, int PB4)
    {
        string comm = "說明顯示新增";
        string se = Global.預設伺服器路徑;
        string PB1 = Global.人員;
        string PB2 = "APP-47-48";
        string PB3String = PB3.ToString();
        string PB4String = PB4.ToString();
        int year = DateTime.Now.Year;
        string PB5 = year.ToString();
        int month = DateTime.Now.Month;
        string PB6 = "";
        if (month < 10)
        {
            PB6 = "0" + month.ToString();
        }
        else
        {
            PB6 = month.ToString();
        }
        string Url = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PB1, PB2, PB3String, PB4String, PB5, PB6);
        UnityWebRequest request = UnityWebRequest.Get(Url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }

    /// <summary>
    /// Same request as 說明顯示新增 with comm 說明顯示修改, so the server updates the record instead of adding
    /// one.
    /// </summary>
    IEnumerator 說明顯示修改(int PB3, int PB4)
    {
        string comm = "說明顯示修改";
        string se = Global.預設伺服器路徑;
        string PB1 = Global.人員;
        string PB2 = "APP-47-48";
        string PB3String = PB3.ToString();
        string PB4String = PB4.ToString();
        int year = DateTime.Now.Year;
        string PB5 = year.ToString();
        int month = DateTime.Now.Month;
        string PB6 = "";
        if (month < 10)
        {
            PB6 = "0" + month.ToString();
        }
        else
        {
            PB6 = month.ToString();
        }
        string Url = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PB1, PB2, PB3String, PB4String, PB5, PB6);
        UnityWebRequest request = UnityWebRequest.Get(Url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }

    IEnumerator LINE_搜尋符合通知對象(string 代號, string 姓名)
    {
        string comm = "LINE_搜尋符合通知對象";
        string se = Global.預設伺服器路徑;
        // 代號 and 姓名 pick the recipient; the reply carries token at 1, language at 2, three numbers
        // at 3–5 and the Line, WhatsApp and Message flags at 6–8.
        string Url = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}&PA9={2}&PA10={3}", comm, se, 代號, 姓名);
        UnityWebRequest request = UnityWebRequest.Get(Url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request.error);
            yield break;
        }

        var json = JSONNode.Parse(request.downloadHandler.text);
        if (json != null)
        {
            string token = json[1].ToString().Trim('"');
            string 語言 = json[2].ToString().Trim('"');

            string comm1 = "LINE_通知內容";
            // A second request fetches the message template for the same 代號.
            string Url1 = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}&PA9={2}", comm1, se, 代號);
            UnityWebRequest request1 = UnityWebRequest.Get(Url1);
            yield return request1.SendWebRequest();
            if (request1.result == UnityWebRequest.Result.ConnectionError)
            {
                Debug.Log(request1.error);
                yield break;
            }
            var json1 = JSONNode.Parse(request1.downloadHandler.text);

            string 內容 = "";
            // Only the "A+X+B" template builds content, as json1[2] + serial + json1[3], e.g. "P"
            // + "123" + "S" → "P123S"; with any other template the content stays empty and is
            // still sent.
            if (json1[1].ToString().Trim('"') == "A+X+B")
            {
                string X = 流水號s.text.ToString();
                內容 = json1[2].ToString().Trim('"') + X + json1[3].ToString().Trim('"');
            }

            // The node is compared with 1 through SimpleJSON's implicit conversion; any other
            // value clears the flag.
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

            // Sends run in order: Line with the token, then WhatsApp, then Message, each awaited
            // before the next.
            if (L == true)
            {
                yield return StartCoroutine(LINE_發送內容(內容, token, 語言, "Line"));
            }

            // The same three numbers serve both WhatsApp and Message; empty ones are skipped.
            string WhatsAppNum1 = json[3].ToString().Trim('"');
            string WhatsAppNum2 = json[4].ToString().Trim('"');
            string WhatsAppNum3 = json[5].ToString().Trim('"');
            if (W == true)
            {
                if (WhatsAppNum1 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, WhatsAppNum1, 語言, "WhatsApp"));
                }
                if (WhatsAppNum2 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, WhatsAppNum2, 語言, "WhatsApp"));
                }
                if (WhatsAppNum3 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, WhatsAppNum3, 語言, "WhatsApp"));
                }
            }
            if (M == true)
            {
                if (WhatsAppNum1 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, WhatsAppNum1, 語言, "Message"));
                }
                if (WhatsAppNum2 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, WhatsAppNum2, 語言, "Message"));
                }
                if (WhatsAppNum3 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, WhatsAppNum3, 語言, "Message"));
                }
            }
        }
    }

    IEnumerator LINE_發送內容(string 內容, string token, string 語言, string LINE類型)
    {
        // A fresh code is made for every send, including each number of the same recipient.
        string 隨機代碼 = SQL_LINE_RandomCode();

        string comm = "LINE_發送內容";
        string se = Global.預設伺服器路徑;
        // token is sent as PA4 for every channel, so for WhatsApp and Message it holds a number
        // rather than a Line token.
        string Url = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}&PA5={3}&PA6={4}&PA7={5}&PA8={6}", comm, se, token, 內容, 隨機代碼, 語言, LINE類型);
        Debug.Log(Url);
        UnityWebRequest request = UnityWebRequest.Get(Url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request.error);
            yield break;
        }
    }

    public string SQL_LINE_RandomCode()//取隨機碼
    {
        System.Random ran = new System.Random();
        // Fourteen digits of local time followed by four random digits; ran.Next(1000) gives
        // 0–999, so the first of those four is always 0, e.g. 42 → "0042".
        return System.DateTime.Now.Year.ToString().Trim().PadLeft(4, '0') +
               System.DateTime.Now.Month.ToString().Trim().PadLeft(2, '0') +
               System.DateTime.Now.Day.ToString().Trim().PadLeft(2, '0') +
               System.DateTime.Now.Hour.ToString().Trim().PadLeft(2, '0') +
               System.DateTime.Now.Minute.ToString().Trim().PadLeft(2, '0') +
               System.DateTime.Now.Second.ToString().Trim().PadLeft(2, '0') +
               ran.Next(1000).ToString().Trim().PadLeft(4, '0');
    }

    public void 上一頁()
    {
        // Only acts on screen two; the detail rows stay until the next 特支費明細表 destroys them.
        if (畫面二.activeSelf == true)
        {
            畫面一.SetActive(true);
            畫面二.SetActive(false);
            申請人s.text = "";
            流水號s.text = "";
            總金額s.text = "";
        }
    }

    public void exit_click()
    {
        // Loads the scene with build index 3.
        change_Secen(3);
    }

    public void 網頁面板關閉()
    {
        // The panel and the web view are toggled together so they stay in step.
        網頁面板.SetActive(false);
        webView.Hide();
    }

    public void 網頁面板開啟()
    {
        網頁面板.SetActive(true);
        webView.Show();
    }

    public void 關閉彈出視窗()
    {
        彈跳面板.SetActive(false);
        // The text is cleared so the next approve or void sets it afresh.
        彈跳面板字.text = "";
    }

    /// <summary>
    /// Order matters: the language is set before the labels, buttons and detail reload read it; the
    /// detail rows are refetched in the new language and the help page is reloaded.
    /// </summary>
    public void setting_中()
    {
        Global.系統語言 = "繁體中文";
        系統語言轉換();

        語言選擇按鈕();

        語言選擇面板.SetActive(false);
        StartCoroutine(特支費明細表());
        webView.Load("https://help.example/2023/09/12/erp-app-47/");
    }

    /// <summary>
    /// Same steps as setting_中; the detail request still asks for 繁體中文 data and the same help page
    /// is loaded.
    /// </summary>
    public void setting_簡()
    {
        Global.系統語言 = "簡體中文";
        系統語言轉換();

        語言選擇按鈕();

        語言選擇面板.SetActive(false);
        StartCoroutine(特支費明細表());
        webView.Load("https://help.example/2023/09/12/erp-app-47/");
    }

    /// <summary>
    /// Same steps as setting_中, loading the other help page.
    /// </summary>
    public void setting_英()
    {
        Global.系統語言 = "English";
        系統語言轉換();

        語言選擇按鈕();

        語言選擇面板.SetActive(false);
        StartCoroutine(特支費明細表());
        webView.Load("https://help.example/2023/09/12/erp-app-48/");
    }

    /// <summary>
    /// Any language not matched by name elsewhere takes the ID label suffix and the non-Chinese
    /// branches.
    /// </summary>
    public void setting_印()
    {
        Global.系統語言 = "Indonesian";
        系統語言轉換();

        語言選擇按鈕();

        語言選擇面板.SetActive(false);
        StartCoroutine(特支費明細表());
        webView.Load("https://help.example/2023/09/12/erp-app-48/");
    }

    public void setting_click()
    {
        語言選擇面板.SetActive(true);
    }

    public void setting_exit()
    {
        語言選擇面板.SetActive(false);
    }

    public void DeletetextCopy()
    {
        foreach (GameObject copiedObject in copy)
        {
            // Destroy takes effect at the end of the frame; Clear empties the list at once so new
            // rows can be added.
            Destroy(copiedObject);
        }
        copy.Clear();
    }

    public void DeletetextCopy1()
    {
        foreach (GameObject copiedObject in copy1)
        {
            Destroy(copiedObject);
        }
        copy1.Clear();
    }

    public void 語言選擇按鈕()
    {
        // Both branches build the same arrays; the current language's button is placed last.
        if (bts == null)
        {
            if (Global.系統語言 == "繁體中文")
            {
                bts = new Button[4] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }
            else if (Global.系統語言 == "簡體中文")
            {
                bts = new Button[4] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }
            else if (Global.系統語言 == "English")
            {
                bts = new Button[4] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 };
            }
            else
            {
                bts = new Button[4] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 };
            }
        }
        else
        {
            for (int u = 0; u < bts.Length; u++)
            {
                bts[u] = null;
            }

            if (Global.系統語言 == "繁體中文")
            {
                bts = new Button[4] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }
            else if (Global.系統語言 == "簡體中文")
            {
                bts = new Button[4] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }
            else if (Global.系統語言 == "English")
            {
                bts = new Button[4] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 };
            }
            else
            {
                bts = new Button[4] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 };
            }
        }

        // The first three buttons sit at x = 0, 300 and 600, and the last is moved to (1200,
        // 1200). Example with English: 中 at 0, 簡 at 300, 印 at 600, 英 moved away.
        for (int t = 0; t < bts.Length; t++)
        {
            RectTransform rt = bts[t].GetComponent<RectTransform>();
            if (t == 3)
            {
                rt.anchoredPosition = new Vector2(1200, 1200);
            }
            else
            {
                rt.anchoredPosition = new Vector2(300 * t, 0);
            }
        }
    }

    void 系統語言轉換()
    {
        // Keys are 代號 + a two-digit index + a language suffix, e.g. "H09" + "07" + "EN" for 申請人 in
        // English.
        string 代號 = "H09";
        if (Global.系統語言 == "繁體中文")
        {
            中.text = Global.系統語言字典[代號 + "00CH"];
            英.text = Global.系統語言字典[代號 + "01CH"];
            印.text = Global.系統語言字典[代號 + "02CH"];
            簡.text = Global.系統語言字典[代號 + "04CH"];
            選擇語言.text = Global.系統語言字典[代號 + "03CH"];
            申請人.text = Global.系統語言字典[代號 + "07CH"];
            流水號.text = Global.系統語言字典[代號 + "08CH"];
            總金額.text = Global.系統語言字典[代號 + "09CH"];
            項次s.text = Global.系統語言字典[代號 + "10CH"];
            客戶s.text = Global.系統語言字典[代號 + "11CH"];
            用途s.text = Global.系統語言字典[代號 + "12CH"];
            金額s.text = Global.系統語言字典[代號 + "13CH"];
            備註s.text = Global.系統語言字典[代號 + "14CH"];
        }
        else if (Global.系統語言 == "簡體中文")
        {
            中.text = Global.系統語言字典[代號 + "00CS"];
            英.text = Global.系統語言字典[代號 + "01CS"];
            印.text = Global.系統語言字典[代號 + "02CS"];
            簡.text = Global.系統語言字典[代號 + "04CS"];
            選擇語言.text = Global.系統語言字典[代號 + "03CS"];
            申請人.text = Global.系統語言字典[代號 + "07CS"];
            流水號.text = Global.系統語言字典[代號 + "08CS"];
            總金額.text = Global.系統語言字典[代號 + "09CS"];
            項次s.text = Global.系統語言字典[代號 + "10CS"];
            客戶s.text = Global.系統語言字典[代號 + "11CS"];
            用途s.text = Global.系統語言字典[代號 + "12CS"];
            金額s.text = Global.系統語言字典[代號 + "13CS"];
            備註s.text = Global.系統語言字典[代號 + "14CS"];
        }
        else if (Global.系統語言 == "English")
        {
            中.text = Global.系統語言字典[代號 + "00EN"];
            英.text = Global.系統語言字典[代號 + "01EN"];
            印.text = Global.系統語言字典[代號 + "02EN"];
            簡.text = Global.系統語言字典[代號 + "04EN"];
            選擇語言.text = Global.系統語言字典[代號 + "03EN"];
            申請人.text = Global.系統語言字典[代號 + "07EN"];
            流水號.text = Global.系統語言字典[代號 + "08EN"];
            總金額.text = Global.系統語言字典[代號 + "09EN"];
            項次s.text = Global.系統語言字典[代號 + "10EN"];
            客戶s.text = Global.系統語言字典[代號 + "11EN"];
            用途s.text = Global.系統語言字典[代號 + "12EN"];
            金額s.text = Global.系統語言字典[代號 + "13EN"];
            備註s.text = Global.系統語言字典[代號 + "14EN"];
        }
        else
        {
            中.text = Global.系統語言字典[代號 + "00ID"];
            英.text = Global.系統語言字典[代號 + "01ID"];
            印.text = Global.系統語言字典[代號 + "02ID"];
            簡.text = Global.系統語言字典[代號 + "04ID"];
            選擇語言.text = Global.系統語言字典[代號 + "03ID"];
            申請人.text = Global.系統語言字典[代號 + "07ID"];
            流水號.text = Global.系統語言字典[代號 + "08ID"];
            總金額.text = Global.系統語言字典[代號 + "09ID"];
            項次s.text = Global.系統語言字典[代號 + "10ID"];
            客戶s.text = Global.系統語言字典[代號 + "11ID"];
            用途s.text = Global.系統語言字典[代號 + "12ID"];
            金額s.text = Global.系統語言字典[代號 + "13ID"];
            備註s.text = Global.系統語言字典[代號 + "14ID"];
        }
    }

    private void 初始化系統語言()
    {
        // Loads the Tran text resource line by line; the loop starts at index 1, skipping the
        // first line.
        Global.系統語言資料 = (UnityEngine.Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int i = 1; i <= Global.系統語言資料.Length; i++)
        {
            try
            {
                // The key joins characters 0–2, 4–5 and 7–8, giving the same form as the lookups
                // in 系統語言轉換, and the text from index 10 on is the value; a line too short or a
                // repeated key throws and is skipped by the empty catch.
                string K = Global.系統語言資料[i].ToString().Substring(0, 3) + Global.系統語言資料[i].ToString().Substring(4, 2) + Global.系統語言資料[i].ToString().Substring(7, 2);
                Global.系統語言字典.Add(K, Global.系統語言資料[i].ToString().Substring(10));
            }
            catch
            {
            }
        }
    }

    public void change_Secen(int _screenNum)
    {
        // Loads by build index, replacing the current scene and this component with it.
        SceneManager.LoadScene(_screenNum);
    }
}
