/*
 * Drives an access-control record screen with two linked lists fetched as JSON over HTTP. The left
 * list shows either door locations or people, chosen by two toggles that stay mutually exclusive.
 * Clicking a row queries that door's or person's records into the right list. Rows are
 * instantiated from prefabs and kept in two lists so each reload can destroy the old ones first.
 * Start sizes the canvas and an embedded web view, applies the current language, and loads the
 * location list. Update polls every minute for a system-update answer and returns to scene 1 after
 * five idle minutes.
 */
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Networking;
using System;
using TMPro;

public class 門禁紀錄表 : MonoBehaviour
{
    [SerializeField] private Text 位置;
    [SerializeField] private Text 人員;
    [SerializeField] private TextMeshProUGUI 左1;
    [SerializeField] private TextMeshProUGUI 右1;
    [SerializeField] private TextMeshProUGUI 右2;
    [SerializeField] private TextMeshProUGUI 右3;
    [SerializeField] private Toggle t1;
    [SerializeField] private Toggle t2;
    public GameObject buttonPrefab;
    public Transform buttonParent;
    public GameObject buttonceneter;
    public GameObject buttonPrefab1;
    public Transform buttonParent1;
    public GameObject buttonceneter1;
    /// <summary>
    /// Rows spawned into the left list (locations or people); each reload destroys them and clears
    /// the list before adding new ones.
    /// </summary>
    private List<GameObject> copy = new List<GameObject>();
    /// <summary>
    /// Rows spawned into the right list of door records; cleared by DeletetextCopy1 whenever a new
    /// query, toggle switch or language change happens.
    /// </summary>
    private List<GameObject> copy1 = new List<GameObject>();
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
    [SerializeField] private GameObject 彈跳視窗;
    [SerializeField] private TextMeshProUGUI 彈跳文字;
    /// <summary>
    /// The four language buttons, ordered so the current language's button is last; rebuilt by
    /// 語言選擇按鈕.
    /// </summary>
    private Button[] bts = null;
    public CanvasScaler canvasScaler;
    public float idleTime = 300f;  // 5分钟的时间转换为秒
    /// <summary>
    /// Seconds since the last key or mouse press, reset by Update; compared with idleTime.
    /// </summary>
    private float timeSinceLastInteraction = 0f;
    private float interval = 60;   // 每一分鐘檢查
    /// <summary>
    /// Seconds accumulated toward the next update poll; reset to 0 each time it reaches interval.
    /// </summary>
    private float timer = 0f;
    [SerializeField] private GameObject 讀取面板;
    [SerializeField] private TextMeshProUGUI 讀取;
    private string loadingText = "";
    /// <summary>
    /// How many dots AnimateText has appended to the loading text, from 0 to 3.
    /// </summary>
    private int dotCount = 0;
    [SerializeField] private GameObject 網頁面板;
    private UniWebView webView;
    public GameObject panel;
    /// <summary>
    /// Pixels per layout unit for a 1600×1000 layout, set in Start; xbar and ybar are the side or
    /// top margins that layout leaves on the real screen.
    /// </summary>
    private float scale;
    private float xbar;
    private float ybar;
    private RectTransform panelRectTransform;
    void Start()
    {
        // Locks the screen to landscape so the ratio measured next is width over height.
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.Landscape;
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        float ratio = screenWidth / screenHeight;
        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }
        // Wide screens (ratio above 1.6) match height, narrower ones match width, so the 1600×1000
        // layout fits whole and the margins go on the longer side.
        if (ratio > 1.6)
        {
            canvasScaler.matchWidthOrHeight = 1f;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0f;
        }
        if (canvasScaler.matchWidthOrHeight == 0f)
        {
            // Width-matched example, 1600×1200: scale = 1, xbar = 0, ybar = (1200 − 1000)/2 = 100
            // pixels above and below.
            scale = screenWidth / 1600f;
            xbar = 0;
            ybar = (screenHeight - 1000 * scale) / 2;
        }
        else
        {
            // Height-matched example, 1920×1080: ratio 1.78 > 1.6, scale = 1.08, xbar = (1920 −
            // 1728)/2 = 96, ybar = 0.
            scale = screenHeight / 1000f;
            xbar = (screenWidth - 1600 * scale) / 2;
            ybar = 0;
        }
        panelRectTransform = panel.GetComponent<RectTransform>();
        webView = new GameObject("UniWebView").AddComponent<UniWebView>();
        // Places the native web view over the panel by converting its layout position and size to
        // screen pixels; y is negated because anchoredPosition grows upward while the frame's y is
        // measured downward.
        webView.Frame = new Rect(panelRectTransform.anchoredPosition.x * scale + xbar, -panelRectTransform.anchoredPosition.y * scale + ybar, panelRectTransform.sizeDelta.x * scale, panelRectTransform.sizeDelta.y * scale);

        // Labels and button order are set before any list loads, since the list coroutines read
        // Main.Global.系統語言 for headers and row text.
        系統語言轉換();
        語言選擇按鈕();
        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());

        t1.isOn = true;
        t2.isOn = false;
        // Since t1 is set on just above, the location list is the one that loads at start.
        if (t1.isOn==true && t2.isOn==false)
        {
            StartCoroutine(門禁位置清單());
        }
        else if (t2.isOn==true && t1.isOn==false)
        {
            StartCoroutine(門禁人員清單());
        }
    }

    /// <summary>
    /// Keeps the label's starting text and appends 0 to 3 dots every half second. The tail cycles
    /// "", ".", "..", "...", then back to "", so one cycle takes two seconds. Runs for the life of
    /// this component.
    /// </summary>
    IEnumerator AnimateText()
    {

        string u = 讀取.text.ToString();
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
            讀取.text = u + loadingText;
        }
    }

    private void Update()
    {
        timer += Time.deltaTime;
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0;
        }

        // The idle return to scene 1 is skipped while Main.Global.快速登入 is true.
        if (Main.Global.快速登入 == false)
        {
            // Input.anyKeyDown covers keyboard keys and mouse buttons, so either one restarts the
            // idle count.
            if (Input.anyKeyDown)
            {
                timeSinceLastInteraction = 0f;
            }
            else
            {
                timeSinceLastInteraction += Time.deltaTime;
                if (timeSinceLastInteraction > idleTime)
                {
                    // 在此處執行連結到其他場景的操作
                    change_Secen(1);
                }
            }
        }
    }

    /// <summary>
    /// 判斷更新畫面
    /// </summary>
    IEnumerator 判斷更新()
    {
        string comm = "更新";
        string rrr = string.Format(Main.Global.阿帕契路徑 + "comm={0}", comm);

        UnityWebRequest request = UnityWebRequest.Get(rrr);
        yield return request.SendWebRequest();
        // Only a connection error stops the poll; other failed results still reach the text check
        // below.
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        string raw = request.downloadHandler.text.ToString();
        Debug.Log(raw);
        // The answer must equal "系統更新" exactly; any other text, including an empty body, leaves
        // the screen as it is.
        if (raw == "系統更新")
        {
            change_Secen(1);
        }
    }

    /// <summary>
    /// Fills the left list with door locations. It clears the old rows, sets the column headers,
    /// and shows the loading panel while the request runs. Each JSON row becomes a button that
    /// opens that location's records through 門禁查詢.
    /// </summary>
    IEnumerator 門禁位置清單()
    {
        if (copy != null)
        {
            DeletetextCopy();
        }
        右1.text = "Name";
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            左1.text = "位置";
        }
        else
        {
            左1.text = "Location";
        }

        讀取面板.SetActive(true);

        string comm = "門禁位置清單";
        string se = Main.Global.預設伺服器路徑;
        string rrr = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm,se);

        UnityWebRequest request1 = UnityWebRequest.Get(rrr);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        string raw = request1.downloadHandler.text.ToString();
        var json = JSON.Parse(raw);
        Debug.Log(json);

        // Rows start 3 units down and step 52 units, so three rows sit at y = −3, −55, −107, and
        // the content height becomes 3 + 3 × 52 = 159.
        int num = 3;
        for (int i = 0; i < json.Count; i++)
        {
            GameObject copyP = Instantiate(buttonPrefab);
            copyP.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -num);
            copyP.transform.SetParent(buttonParent, false);
            TextMeshProUGUI aaa = copyP.GetComponentInChildren<TextMeshProUGUI>();
            Button bbb = copyP.GetComponentInChildren<Button>();
            // The loop variable is copied so each listener keeps its own row; capturing i would
            // give every button the value i has after the loop.
            int index = i;
            bbb.onClick.AddListener(() => {
                // ToString on a SimpleJSON string node includes the JSON quotes, so Trim('"')
                // strips them before the value is sent as PA.
                var k = json[index][0].ToString().Trim('\"');
                  StartCoroutine(門禁查詢(k));
            });

            // Column 1 is the label for both Chinese settings, column 2 for English, and column 3
            // for any other language value.
            if (Main.Global.系統語言 == "繁體中文")
            {
                aaa.text = json[i][1];
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                aaa.text = json[i][1];
            }
            else if (Main.Global.系統語言 == "English")
            {
                aaa.text = json[i][2];
            }
            else
            {
                aaa.text = json[i][3];
            }
            num += 52;
            copy.Add(copyP);
        }
        // Content height is set to the final num so the scroll area covers every row plus the
        // 3-unit top gap.
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, num);
        讀取面板.SetActive(false);
    }

    /// <summary>
    /// Fills the left list with people instead of locations, using the same row layout and clearing
    /// as 門禁位置清單. Each row's click passes column 0 to 門禁查詢1.
    /// </summary>
    IEnumerator 門禁人員清單()
    {
        if (copy != null)
        {
            DeletetextCopy();
        }

        右1.text = "Door";
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            左1.text = "姓名";
        }
        else
        {
            左1.text = "Name";
        }


        讀取面板.SetActive(true);
        string comm = "";
        // Users whose Main.Global.級別 is "00" get the 門禁人員清單 command; every other level sends
        // 門禁人員清單1.
        if (Main.Global.級別 == "00")
        {
            comm = "門禁人員清單";
        }
        else
        {
            comm = "門禁人員清單1";
        }
        string se = Main.Global.預設伺服器路徑;
        string rrr = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm,se);

        UnityWebRequest request1 = UnityWebRequest.Get(rrr);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        string raw = request1.downloadHandler.text.ToString();
        var json = JSON.Parse(raw);
        Debug.Log(json);

        int num = 3;
        for (int i = 0; i < json.Count; i++)
        {
            GameObject copyP = Instantiate(buttonPrefab);
            copyP.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -num);
            copyP.transform.SetParent(buttonParent, false);
            TextMeshProUGUI aaa = copyP.GetComponentInChildren<TextMeshProUGUI>();
            Button bbb = copyP.GetComponentInChildren<Button>();
            // Column 0 serves as both the shown name and the PA key sent when the row is clicked.
            aaa.text = json[i][0];
            int index = i;
            bbb.onClick.AddListener(() => {var k = json[index][0].ToString().Trim('\"');StartCoroutine(門禁查詢1(k));});
            num += 52;
            copy.Add(copyP);
        }
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, num);
        讀取面板.SetActive(false);
    }
    /// <summary>
    /// Loads the records of location pa into the right list. Each prefab needs at least three
    /// TextMeshProUGUI children, indexed in the order GetComponentsInChildren returns them.
    /// </summary>
    IEnumerator 門禁查詢(string pa)
    {
        if (copy1 != null)
        {
            DeletetextCopy1();
        }

        讀取面板.SetActive(true);

        string comm = "門禁查詢";
        string se = Main.Global.預設伺服器路徑;
        string rrr = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, pa);

        UnityWebRequest request1 = UnityWebRequest.Get(rrr);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        string raw = request1.downloadHandler.text.ToString();
        var json = JSON.Parse(raw);
        Debug.Log(json);

        int num = 3;
        for (int i = 0; i < json.Count; i++)
        {
            GameObject copyP = Instantiate(buttonPrefab1);
            copyP.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -num);
            copyP.transform.SetParent(buttonParent1, false);
            TextMeshProUGUI[] 員工 = copyP.GetComponentsInChildren<TextMeshProUGUI>();
            員工[1].text = json[i][1];
            if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
            {
                // An empty column 0 shows a fixed "no card" text in the current language instead
                // of a blank.
                if (json[i][0].ToString().Trim('\"') == "" || json[i][0] == null)
                {
                    員工[0].text = "沒有授權的卡片";
                }
                else
                {
                    員工[0].text = json[i][0];
                }
                員工[2].text = json[i][2];
            }
            else
            {
                if (json[i][0].ToString().Trim('\"') == "" || json[i][0] == null)
                {
                    員工[0].text = "The card is not registered";
                }
                else
                {
                    員工[0].text = json[i][0];
                }
                // Outside Chinese, column 2 is shown as "Fail" only when it equals "失敗"; every
                // other value shows "Turn".
                if (json[i][2].ToString().Trim('\"') == "失敗")
                {
                    員工[2].text = "Fail";
                }
                else
                {
                    員工[2].text = "Turn";
                }
            }
            num += 52;
            copy1.Add(copyP);
        }
        buttonceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter1.GetComponent<RectTransform>().sizeDelta.x, num);
        讀取面板.SetActive(false);
    }
    /// <summary>
    /// Loads the records of person pa into the right list. It works like 門禁查詢, but the text slots
    /// read columns 3, 0 to 2 and 4.
    /// </summary>
    IEnumerator 門禁查詢1(string pa)
    {
        if (copy1 != null)
        {
            DeletetextCopy1();
        }

        讀取面板.SetActive(true);

        string comm = "門禁查詢1";
        string se = Main.Global.預設伺服器路徑;
        string rrr = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, pa);

        UnityWebRequest request1 = UnityWebRequest.Get(rrr);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        string raw = request1.downloadHandler.text.ToString();
        var json = JSON.Parse(raw);
        Debug.Log(json);

        int num = 3;
        for (int i = 0; i < json.Count; i++)
        {
            GameObject copyP = Instantiate(buttonPrefab1);
            copyP.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -num);
            copyP.transform.SetParent(buttonParent1, false);
            TextMeshProUGUI[] 員工 = copyP.GetComponentsInChildren<TextMeshProUGUI>();
            員工[1].text = json[i][3];
            if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
            {
                員工[0].text = json[i][0];
                員工[2].text = json[i][4];
            }
            else
            {
                // The door name comes from column 1 for English and from column 2 for any other
                // non-Chinese language.
                if (Main.Global.系統語言 == "English")
                {
                    員工[0].text = json[i][1];
                }
                else
                {
                    員工[0].text = json[i][2];
                }
                if (json[i][4].ToString().Trim('\"') == "失敗")
                {
                    員工[2].text = "Fail";
                }
                else
                {
                    員工[2].text = "Turn";
                }
            }
            num += 52;
            copy1.Add(copyP);
        }
        buttonceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter1.GetComponent<RectTransform>().sizeDelta.x, num);
        讀取面板.SetActive(false);
    }

    /// <summary>
    /// 按下開關判斷
    /// </summary>
    /// <param name="clickedToggle"></param>
    public void ToggleClick(Toggle clickedToggle)
    {
        // 當位置或者人員開關被啟動的時候
        if (clickedToggle.isOn)
        {
            // 當位置開關被啟動的時候，使其他開關關閉
            if (clickedToggle == t1)
            {
                t2.isOn = false;
            }
            // 當人員開關被啟動的時候，使其他開關關閉
            else if (clickedToggle == t2)
            {
                t1.isOn = false;
            }
            //方位清單
            if (t1.isOn == true && t2.isOn == false)
            {
                StartCoroutine(門禁位置清單());
            }
            //人員清單
            else if (t2.isOn == true && t1.isOn == false)
            {
                StartCoroutine(門禁人員清單());
            }
            if (copy1 != null)
            {
                DeletetextCopy1();
            }
        }
        else
        {
            if (t1.isOn == false && t2.isOn == false)
            {
                clickedToggle.isOn = true;
            }
        }
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame; the list is cleared right away so new rows are
    /// not destroyed with the old ones.
    /// </summary>
    public void DeletetextCopy()
    {
        foreach (GameObject tablePrefabCopy in copy)
        {
            Destroy(tablePrefabCopy);
        }
        copy.Clear();
    }
    public void DeletetextCopy1()
    {
        foreach (GameObject tablePrefabCopy in copy1)
        {
            Destroy(tablePrefabCopy);
        }
        copy1.Clear();
    }
    /// <summary>
    /// 離開本頁面
    /// </summary>
    public void exit_click()
    {
        change_Secen(3);
    }

    public void 彈跳視窗關閉()
    {
        彈跳視窗.SetActive(false);
        彈跳文字.text = "";
    }

    /// <summary>
    /// Hides both the UI panel and the native web view, which is drawn separately and would
    /// otherwise stay on screen.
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
    /// Each language setter stores the choice globally, refreshes labels and button order, and
    /// closes the picker. It then reloads whichever list is selected so headers and row text follow
    /// the new language, and empties the right list.
    /// </summary>
    public void setting_中()
    {
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        if (t1.isOn == true && t2.isOn == false)
        {
            StartCoroutine(門禁位置清單());
        }
        else if (t2.isOn == true && t1.isOn == false)
        {
            StartCoroutine(門禁人員清單());
        }
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
    }
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        if (t1.isOn == true && t2.isOn == false)
        {
            StartCoroutine(門禁位置清單());
        }
        else if (t2.isOn == true && t1.isOn == false)
        {
            StartCoroutine(門禁人員清單());
        }
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
    }
    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        if (t1.isOn == true && t2.isOn == false)
        {
            StartCoroutine(門禁位置清單());
        }
        else if (t2.isOn == true && t1.isOn == false)
        {
            StartCoroutine(門禁人員清單());
        }
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
    }
    public void setting_印()
    {
        // The value "Indonesian" falls into the final else branch of every language check in this
        // class.
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        if (t1.isOn == true && t2.isOn == false)
        {
            StartCoroutine(門禁位置清單());
        }
        else if (t2.isOn == true && t1.isOn == false)
        {
            StartCoroutine(門禁人員清單());
        }
        if (copy1 != null)
        {
            DeletetextCopy1();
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
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }
    /// <summary>
    /// Orders the four buttons so the current language's button comes last. The first three are
    /// laid out at x = 0, 300 and 600, and the last is moved to (1200, 1200), away from that row.
    /// Example for English: 中 at 0, 簡 at 300, 印 at 600, and 英 moved away.
    /// </summary>
    public void 語言選擇按鈕()
    {
        if (bts == null)
        {
            if (Main.Global.系統語言 == "繁體中文")
            {
                bts = new Button[4] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                bts = new Button[4] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }
            else if (Main.Global.系統語言 == "English")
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
            // Both branches build the same arrays; the old array's slots are set to null before
            // the new array replaces it.
            for (int i = 0; i < bts.Length; i++)
            {
                bts[i] = null;
            }
            if (Main.Global.系統語言 == "繁體中文")
            {
                bts = new Button[4] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                bts = new Button[4] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }
            else if (Main.Global.系統語言 == "English")
            {
                bts = new Button[4] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 };
            }
            else
            {
                bts = new Button[4] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 };
            }
        }

        for (int i = 0; i < bts.Length; i++)
        {
            RectTransform rt = bts[i].GetComponent<RectTransform>();
            if (i == 3)
            {
                rt.anchoredPosition = new Vector2(1200, 1200);
            }
            else
            {
                rt.anchoredPosition = new Vector2(300 * i, 0);
            }
        }
    }
    /// <summary>
    /// Looks up labels as "H17" + a two-digit number + a language suffix (CH, CS, EN, ID). Example:
    /// English with number 29 gives the key "H1729EN" for the location toggle label.
    /// </summary>
    private void 系統語言轉換()
    {
        string keyName = "H17";
        if (Main.Global.系統語言 == "繁體中文")
        {
            中.text = Main.Global.系統語言字典[keyName + "00CH"];
            英.text = Main.Global.系統語言字典[keyName + "01CH"];
            印.text = Main.Global.系統語言字典[keyName + "02CH"];
            簡.text = Main.Global.系統語言字典[keyName + "04CH"];
            選擇語言.text = Main.Global.系統語言字典[keyName + "03CH"];

            位置.text = Main.Global.系統語言字典[keyName + "29CH"];
            人員.text = Main.Global.系統語言字典[keyName + "30CH"];

        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            中.text = Main.Global.系統語言字典[keyName + "00CS"];
            英.text = Main.Global.系統語言字典[keyName + "01CS"];
            印.text = Main.Global.系統語言字典[keyName + "02CS"];
            簡.text = Main.Global.系統語言字典[keyName + "04CS"];
            選擇語言.text = Main.Global.系統語言字典[keyName + "03CS"];

            位置.text = Main.Global.系統語言字典[keyName + "29CS"];
            人員.text = Main.Global.系統語言字典[keyName + "30CS"];

        }
        else if (Main.Global.系統語言 == "English")
        {
            中.text = Main.Global.系統語言字典[keyName + "00EN"];
            英.text = Main.Global.系統語言字典[keyName + "01EN"];
            印.text = Main.Global.系統語言字典[keyName + "02EN"];
            簡.text = Main.Global.系統語言字典[keyName + "04EN"];
            選擇語言.text = Main.Global.系統語言字典[keyName + "03EN"];

            位置.text = Main.Global.系統語言字典[keyName + "29EN"];
            人員.text = Main.Global.系統語言字典[keyName + "30EN"];

        }
        else
        {
            中.text = Main.Global.系統語言字典[keyName + "00ID"];
            英.text = Main.Global.系統語言字典[keyName + "01ID"];
            印.text = Main.Global.系統語言字典[keyName + "02ID"];
            簡.text = Main.Global.系統語言字典[keyName + "04ID"];
            選擇語言.text = Main.Global.系統語言字典[keyName + "03ID"];

            位置.text = Main.Global.系統語言字典[keyName + "29ID"];
            人員.text = Main.Global.系統語言字典[keyName + "30ID"];
        }
    }
    /// <summary>
    /// Builds Main.Global.系統語言字典 from the "Tran" text resource, one entry per line after the first.
    /// The key joins characters 0–2, 4–5 and 7–8, skipping the separators at 3, 6 and 9, and the
    /// value is everything from character 10. Example: "H17,29,EN,Location" gives key "H1729EN" and
    /// value "Location". A line whose parsing or adding throws is skipped by the empty catch.
    /// </summary>
    private void 初始化系統語言()
    {
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            try
            {
                string 關鍵值 = Main.Global.系統語言資料[i].ToString().Substring(0, 3) + Main.Global.系統語言資料[i].ToString().Substring(4, 2) + Main.Global.系統語言資料[i].ToString().Substring(7, 2);
                Main.Global.系統語言字典.Add(關鍵值, Main.Global.系統語言資料[i].ToString().Substring(10));
            }
            catch
            {
            }
        }
    }
}
