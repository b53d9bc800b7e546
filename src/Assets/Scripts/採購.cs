/*
 * Drives a two-screen landscape UI that fetches approval lists from a web endpoint built on
 * Global.阿帕契路徑 and turns each record into a button. A click on one of those buttons loads that
 * record's line items plus a second record keyed by its column 1, and shows both on 畫面二. 採購單明細
 * depends on the click handler having already written 折扣s and PPNs, because it parses those texts
 * to derive the totals. List buttons live in copy and detail rows in copy1 until DeletetextCopy or
 * DeletetextCopy1 destroys them. Start also sizes a UniWebView help page whose display is counted
 * through three further requests, and applies labels from Global.系統語言字典. Update polls the update
 * endpoint every minute and returns to scene 1 after idleTime seconds without input.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.Android;
using System;
using System.Globalization;
using SimpleJSON;
using static Main;
using ZXing;
using UnityEngine.SocialPlatforms;
public class 採購 : MonoBehaviour
{
    /// <summary>
    /// Buttons built by 採購單核准清單1 and 採購單核准清單2; DeletetextCopy destroys and empties them before each
    /// rebuild.
    /// </summary>
    List<GameObject> copy = new List<GameObject>();
    /// <summary>
    /// Line-item rows built by 採購單明細; only DeletetextCopy1, reached through 上一頁, destroys them.
    /// </summary>
    List<GameObject> copy1 = new List<GameObject>();
    /// <summary>
    /// Seconds without a key or mouse press before Update loads scene 1; counted only while
    /// Global.快速登入 is false.
    /// </summary>
    public float idleTime = 300.0f;
    /// <summary>
    /// Seconds between update checks started from Update.
    /// </summary>
    private float interval = 60f;
    [SerializeField] private GameObject 畫面一;
    [SerializeField] private GameObject 畫面二;

    [SerializeField] private GameObject 彈出面板;
    [SerializeField] private TextMeshProUGUI 備註s;
    [SerializeField] private GameObject 語言選擇面板;
    [SerializeField] private GameObject 供應商資訊;


    [SerializeField] private TextMeshProUGUI 選擇語言;
    [SerializeField] private TextMeshProUGUI 中;
    [SerializeField] private TextMeshProUGUI 英;
    [SerializeField] private TextMeshProUGUI 印;
    [SerializeField] private TextMeshProUGUI 簡;
    [SerializeField] private Button 中按鈕;
    [SerializeField] private Button 英按鈕;
    [SerializeField] private Button 印按鈕;
    [SerializeField] private Button 簡按鈕;



    [SerializeField] private TextMeshProUGUI 選擇公司單號;
    [SerializeField] private TextMeshProUGUI 合約編號;
    [SerializeField] private TextMeshProUGUI 選擇公司;
    [SerializeField] private TextMeshProUGUI 需求日期;
    [SerializeField] private TextMeshProUGUI 使用地點;
    [SerializeField] private TextMeshProUGUI 總金額;
    [SerializeField] private TextMeshProUGUI 電話;
    [SerializeField] private TextMeshProUGUI 傳真;
    [SerializeField] private TextMeshProUGUI 郵件;
    [SerializeField] private TextMeshProUGUI 地址;
    [SerializeField] private TextMeshProUGUI 項次;
    [SerializeField] private TextMeshProUGUI 合約號;
    [SerializeField] private TextMeshProUGUI 品名;
    [SerializeField] private TextMeshProUGUI 規格;
    [SerializeField] private TextMeshProUGUI 數量;
    [SerializeField] private TextMeshProUGUI 單價;
    [SerializeField] private TextMeshProUGUI 圖片;
    [SerializeField] private TextMeshProUGUI 備註;

    [SerializeField] private TextMeshProUGUI 選擇公司s;
    [SerializeField] private TextMeshProUGUI 需求日期s;
    [SerializeField] private TextMeshProUGUI 使用地點s;
    [SerializeField] private TextMeshProUGUI 供應商s;
    [SerializeField] private TextMeshProUGUI 折扣s;
    [SerializeField] private TextMeshProUGUI 折扣ss;
    [SerializeField] private TextMeshProUGUI PPNs;
    [SerializeField] private TextMeshProUGUI PPNss;
    [SerializeField] private TextMeshProUGUI 總金額s;
    [SerializeField] private TextMeshProUGUI 電話s;
    [SerializeField] private TextMeshProUGUI 傳真s;
    [SerializeField] private TextMeshProUGUI 郵件s;
    [SerializeField] private TextMeshProUGUI 地址s;





    public GameObject buttonPrefab;
    public Transform buttonParent;
    public GameObject buttonceneter;

    public GameObject buttonPrefab1;
    public Transform buttonParent1;
    public GameObject buttonceneter1;
    /// <summary>
    /// Text components of the row currently being built; overwritten for every row, so click
    /// handlers capture their own reference instead of reading this field.
    /// </summary>
    private TextMeshProUGUI[] texts1;
    public Sprite 沒圖;


    /// <summary>
    /// Language buttons in layout order; the last slot always holds the currently selected
    /// language, which 語言選擇按鈕 moves out of the row.
    /// </summary>
    private Button[] bts;
    public CanvasScaler canvasScaler;

    private float timeSinceLastInteraction;
    private float timer;

    [SerializeField] private GameObject 讀取面板;
    [SerializeField] private TextMeshProUGUI 讀取;
    /// <summary>
    /// AnimateText state: dotCount cycles 0 to 3 and loadingText holds that many dots.
    /// </summary>
    private int dotCount = 0;
    private string loadingText = "";

    [SerializeField] private GameObject 網頁面板;
    private UniWebView webView;
    public GameObject panel;

    /// <summary>
    /// Pixel scale and letterbox offsets that map the 1600 by 1000 reference layout onto the
    /// screen; computed in Start and used only to place the web view.
    /// </summary>
    private float scale;
    private float xbar;
    private float ybar;

    private RectTransform panelRectTransform;
    void Start()
    {
        Global.qwe = true;
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        float ratio = (float)screenWidth / (float)screenHeight;

        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }

        // Screens wider than 1.6 match height, others match width. Example: 2400x1080 gives ratio
        // 2.22, so height is matched, scale = 1080/1000 = 1.08 and xbar = (2400 − 1600×1.08)/2 =
        // 336 pixels of side margin.
        if (ratio > 1.6)
        {
            canvasScaler.matchWidthOrHeight = 1f;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0f;
        }

        // In width mode the 1600 reference width fills the screen and the spare height splits top
        // and bottom; e.g. 1600x1200 gives scale 1 and ybar = (1200 − 1000)/2 = 100.
        if (canvasScaler.matchWidthOrHeight == 0f)
        {
            scale = screenWidth / 1600f;
            xbar = 0f;
            ybar = (screenHeight - 1000f * scale) / 2f;
        }
        else
        {
            scale = screenHeight / 1000f;
            xbar = (screenWidth - 1600f * scale) / 2f;
            ybar = 0f;
        }
        // panel must be assigned in the Inspector; its rect decides where the web view sits.
        panelRectTransform = panel.GetComponent<RectTransform>();

        // 網頁 needs scale, xbar and ybar, so it runs only after they are computed above.
        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());
        網頁(panelRectTransform, scale, xbar, ybar);
       

        // Labels are filled before the buttons are arranged; both read Global.系統語言.
        系統語言轉換();
        語言選擇按鈕();
    }

    /// <summary>
    /// Appends one, two, three dots and then none to the base text every half second, forever. The
    /// base is read once here, so any later change to 讀取.text is overwritten on the next tick.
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
    /// Sets the heading, clears the old list buttons at once so the list is empty while 讀取面板 covers
    /// the wait, then starts the first list request.
    /// </summary>
    public void PGS清單()
    {
        選擇公司s.text = "Sample Company A";
        if (copy != null)
        {
            DeletetextCopy();
        }
        讀取面板.SetActive(true);
        StartCoroutine(採購單核准清單1());
    }
    /// <summary>
    /// Same flow as PGS清單, with the second heading and 採購單核准清單2.
    /// </summary>
    public void HXI清單()
    {
        選擇公司s.text = "Sample Company B";
        if (copy != null)
        {
            DeletetextCopy();
        }
        讀取面板.SetActive(true);
        StartCoroutine(採購單核准清單2());
    }
    /// <summary>
    /// Asks the server whether an update is pending; a response exactly equal to the compared text
    /// loads scene 1. Only a connection error stops early; other request failures fall through to
    /// the comparison.
    /// </summary>
    IEnumerator 判斷更新()
    {
        string comm = "更新"; //WEB 的 Function
        string uri_Clip = string.Format(Global.阿帕契路徑 + "comm={0}", comm);
        UnityWebRequest request = UnityWebRequest.Get(uri_Clip);
        yield return request.SendWebRequest();  // 網路要求開始

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        string response = request.downloadHandler.text.ToString().ToString();
        Debug.Log(response);
        if (response == "系統更新")
        {
            change_Secen(1);
        }

    }
    /// <summary>
    /// Sends 採購單核准清單1 with Global.預設伺服器路徑 and builds one button per element of the returned JSON
    /// array. On a connection error it only hides the loading panel, so the list stays empty.
    /// </summary>
    IEnumerator 採購單核准清單1()
    {
        string comm = "採購單核准清單1"; //WEB 的 Function
        string se = Global.預設伺服器路徑;

        string uri_Clip = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);
        UnityWebRequest request1 = UnityWebRequest.Get(uri_Clip);
        yield return request1.SendWebRequest();  // 網路要求開始

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode Json1 = JSON.Parse((request1.downloadHandler.text).ToString());
        Debug.Log(Json1);
        // Buttons that an earlier response added during this wait are removed here, before this
        // response's buttons are built.
        if (copy != null)
        {
            DeletetextCopy();
        }

        // Each button sits 75 units below the previous one; e.g. four records give offsets 0, −75,
        // −150 and −225 and a content height of 300.
        int valueY = 0;
        for (int i = 0; i < Json1.Count; i++)
        {
            GameObject newObject = Instantiate(buttonPrefab);
            newObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(2f, -valueY);
            newObject.transform.SetParent(buttonParent, false);

            Button newButton = newObject.GetComponentInChildren<Button>();
            TextMeshProUGUI textComponent = newObject.GetComponentInChildren<TextMeshProUGUI>();
            // Column 0 is both the button label and the order number; Trim strips the quotes that
            // JSONNode.ToString puts around strings.
            string text = Json1[i][0].ToString().Trim('"');
            textComponent.text = text;


            string idname = Json1[i][1].ToString().Trim('"');
            // index copies i so that each listener reads its own record rather than the loop
            // variable's final value.
            int index = i;
            // Fills header fields from columns 2, 3, 13 and 15, starts the detail and column-1
            // lookups, and switches screens. 折扣s and PPNs are set here before 採購單明細 reaches the
            // point where it parses them.
            newButton.onClick.AddListener(() =>
            {
                需求日期s.text = (string)Json1[index][2];
                使用地點s.text = (string)Json1[index][3];
                折扣s.text = (string)Json1[index][13];
                PPNs.text = (string)Json1[index][15];
                string orderNo = Json1[index][0].ToString().Trim('"');
                Debug.Log(orderNo);
                StartCoroutine(採購單明細(orderNo));
                StartCoroutine(供應商資料(idname));
                畫面一.SetActive(false);
                畫面二.SetActive(true);
                讀取面板.SetActive(true);
            });
            valueY += 75;
            copy.Add(newObject);
        }
        // Content height equals the stacked row height, so the scroll area fits every button.
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, valueY);
        讀取面板.SetActive(false);
    }
    /// <summary>
    /// Mirror of 採購單核准清單1 for the second server command; it does not log the JSON but otherwise
    /// builds and wires the buttons the same way.
    /// </summary>
    IEnumerator 採購單核准清單2()
    {
        string comm = "採購單核准清單2"; //WEB 的 Function
        string se = Global.預設伺服器路徑;

        string uri_Clip = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);
        UnityWebRequest request1 = UnityWebRequest.Get(uri_Clip);
        yield return request1.SendWebRequest();  // 網路要求開始

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode Json1 = JSON.Parse((request1.downloadHandler.text).ToString());
        int valueY = 0;
        if (copy != null)
        {
            DeletetextCopy();
        }
        for (int i = 0; i < Json1.Count; i++)
        {
            GameObject newObject = Instantiate(buttonPrefab);
            newObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(2f, -valueY);
            newObject.transform.SetParent(buttonParent, false);

            Button newButton = newObject.GetComponentInChildren<Button>();
            TextMeshProUGUI textComponent = newObject.GetComponentInChildren<TextMeshProUGUI>();
            string text = Json1[i][0].ToString().Trim('"');
            textComponent.text = text;


            string idname = Json1[i][1].ToString().Trim('"');
            int index = i;
            newButton.onClick.AddListener(() =>
            {
                需求日期s.text = (string)Json1[index][2];
                使用地點s.text = (string)Json1[index][3];
                折扣s.text = (string)Json1[index][13];
                PPNs.text = (string)Json1[index][15];
                string orderNo = Json1[index][0].ToString().Trim('"');
                Debug.Log(orderNo);
                StartCoroutine(採購單明細(orderNo));
                StartCoroutine(供應商資料(idname));
                畫面一.SetActive(false);
                畫面二.SetActive(true);
                讀取面板.SetActive(true);
            });
            valueY += 75;
            copy.Add(newObject);
        }
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, valueY);
        讀取面板.SetActive(false);
    }
    /// <summary>
    /// Requests line items for order pa in language Global.系統語言, builds one row per item under
    /// buttonParent1, sums column 9 and fills 折扣ss, PPNss and 總金額s. Rows are added to copy1 without
    /// clearing it here; 上一頁 is where they are destroyed.
    /// </summary>
    IEnumerator 採購單明細(string pa)
    {
        string comm = "採購單明細"; //WEB 的 Function
        string se = Global.預設伺服器路徑;
        string pa1 = Global.系統語言;
        string uri_Clip = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA2={3}", comm, se, pa, pa1);
        UnityWebRequest request1 = UnityWebRequest.Get(uri_Clip);
        yield return request1.SendWebRequest();  // 網路要求開始

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        JSONNode Json1 = JSON.Parse((request1.downloadHandler.text).ToString());
        Debug.Log(Json1);

        int valueY = 0;
        double sumt = 0;
        for (int i = 0; i < Json1.Count; i++)
        {
            GameObject newObject = Instantiate(buttonPrefab1);
            newObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -valueY);
            newObject.transform.SetParent(buttonParent1, false);

            Button newButton = newObject.GetComponentInChildren<Button>();
            texts1 = newObject.GetComponentsInChildren<TextMeshProUGUI>();
            // Two-digit item number: i = 0 gives "01", and i = 9 gives "10".
            if (i < 9)
            {
                texts1[0].text = "0" + (i + 1).ToString();
            }
            else
            {
                texts1[0].text = (i + 1).ToString();
            }


            texts1[1].text = (string)Json1[i][2];
            texts1[2].text = (string)Json1[i][3];
            texts1[3].text = (string)Json1[i][4];
            texts1[6].text = (string)Json1[i][5];
            // Parsed with the invariant culture so that "2.5" reads the same under any device
            // locale, then rounded half to even, so 2.5 shows as 2.
            int zxx = (int)Math.Round(double.Parse((string)Json1[i][6], CultureInfo.InvariantCulture));
            texts1[4].text = zxx.ToString();
            // Column 8 is rounded to a whole number and digit-grouped; e.g. "12345.6" shows as
            // "12,346". The sum below uses column 9 unrounded.
            int price = (int)Math.Round(double.Parse((string)Json1[i][8], CultureInfo.InvariantCulture));
            texts1[5].text = price.ToString("#,##0");


            double dd1 = double.Parse((string)Json1[i][9], CultureInfo.InvariantCulture);
            sumt = sumt + dd1;


            // Each non-empty value in columns 17 to 23 is appended to the column-4 text after a
            // "、" separator.
            for (int ii = 17; ii < 24; ii++)
            {
                if (!string.IsNullOrEmpty((string)Json1[i][ii]))
                {
                    string text = Json1[i][ii].ToString().Trim('"'); // 取得Json數據中的內容並轉換為字符串，並去除前後的引號
                    texts1[3].text = texts1[3].text + "、" + text;

                }
            }

            string post = Json1[i][25].ToString().Trim('"');
            string piclist = Json1[i][26].ToString().Trim('"');
            // An image cached under persistentDataPath/image, named from columns 25 and 26, is
            // used if present; otherwise the 沒圖 sprite's texture is used. LoadImage resizes the
            // 2x2 placeholder texture to the image's size.
            string picfile = Application.persistentDataPath + "/image/" + post + "_" + piclist + ".jpg";
            if (File.Exists(picfile))
            {
                byte[] bytes1 = File.ReadAllBytes(picfile);
                Texture2D texture = new Texture2D(2, 2);
                texture.LoadImage(bytes1);
                newObject.GetComponentInChildren<RawImage>().texture = texture;
            }
            else
            {
                newObject.GetComponentInChildren<RawImage>().texture = 沒圖.texture;
            }
            // Captured per row because texts1 moves on to the next row; clicking this row's button
            // shows this row's column-5 text in the popup.
            TextMeshProUGUI fiveText = texts1[6];
            newButton.onClick.AddListener(() =>
            {
                彈出面板.SetActive(true);
                備註s.text = fiveText.text;
            });
            valueY += 100;
            copy1.Add(newObject);
        }

        // 折扣s is multiplied into the subtotal and subtracted, and PPNs is a percentage of what
        // remains, which is then added. Example: sumt 1000, 折扣s "0.1" and PPNs "11" give 折扣ss 100,
        // PPNss (900×11)/100 = 99 and 總金額s 999. If either text fails to parse as a number, this
        // throws before the totals or the loading panel are updated.
        double dd = double.Parse(折扣s.text, CultureInfo.InvariantCulture);
        double dd3 = double.Parse(PPNs.text, CultureInfo.InvariantCulture);
        double dd4 = dd * sumt;
        double dd5 = 0;
        折扣ss.text = dd4.ToString("#,##0");
        // Only a PPNs text of exactly "0" skips this amount; "0.0" still computes it, and the
        // result is zero.
        if (PPNs.text != "0")
        {
            if (折扣s.text == "0")
            {
                dd5 = (sumt * dd3) / 100;
                PPNss.text = dd5.ToString("#,##0");
            }
            else
            {
                dd5 = ((sumt - dd4) * dd3) / 100;
                PPNss.text = dd5.ToString("#,##0");
            }
        }
        else
        {
            PPNss.text = "0";
        }
        sumt = sumt - dd4 + dd5;
        總金額s.text = sumt.ToString("#,##0");
        buttonceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter1.GetComponent<RectTransform>().sizeDelta.x, valueY);
        讀取面板.SetActive(false);
    }
    /// <summary>
    /// Fetches the record for pa, the column-1 value of the clicked list entry, and writes its
    /// first five values into 供應商s, 地址s, 電話s, 傳真s and 郵件s. A connection error leaves those texts
    /// unchanged.
    /// </summary>
    IEnumerator 供應商資料(string pa)
    {
        string comm = "供應商資料"; //WEB 的 Function
        string se = Global.預設伺服器路徑;

        string uri_Clip = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, pa);
        UnityWebRequest request1 = UnityWebRequest.Get(uri_Clip);
        yield return request1.SendWebRequest();  // 網路要求開始

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        JSONNode Json1 = JSON.Parse((request1.downloadHandler.text).ToString());

        供應商s.text = (string)Json1[0];
        地址s.text = (string)Json1[1];
        電話s.text = (string)Json1[2];
        傳真s.text = (string)Json1[3];
        郵件s.text = (string)Json1[4];
    }
    /// <summary>
    /// Creates a UniWebView on a new GameObject and sets its frame in screen pixels from panel's
    /// rect: position and size are multiplied by scale, y is negated, and the bars are added.
    /// Example: anchored (100, −50), size 800x600, scale 1.08 and xbar 336 give x 444, y 54, width
    /// 864 and height 648. The two Chinese settings load one help page and every other language
    /// loads the second; the view becomes visible only through 說明顯示查詢 or 網頁面板開啟.
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar) //一般會員啟動網頁
    {
        GameObject go = new GameObject("UniWebView");
        webView = go.AddComponent<UniWebView>();
        webView.Frame = new Rect(
        panelRectTransform.anchoredPosition.x * scale + xbar,
        -panelRectTransform.anchoredPosition.y * scale + ybar,
        panelRectTransform.sizeDelta.x * scale,
        panelRectTransform.sizeDelta.y * scale
        );
        if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
        {
            webView.Load("https://help.example/guide-13/");
        }
        else
        {
            webView.Load("https://help.example/guide-14/");
        }
        StartCoroutine(說明顯示查詢());

    }

    /// <summary>
    /// Looks up the display record for Global.人員 under a fixed key, sending the year and the
    /// zero-padded month (7 becomes "07"). Reply values 2 and 3 are counts, and the page opens only
    /// while the first count is below 3.
    /// </summary>
    IEnumerator 說明顯示查詢()
    {
        string comm = "說明顯示查詢"; //WEB 的 Function
        string se = Global.預設伺服器路徑;
        string pb1 = Global.人員;
        string pb2 = "APP-13-14";
        DateTime bjt = DateTime.Now;
        int y = bjt.Year;
        string pb5 = y.ToString();
        int month = bjt.Month;
        string pb6 = "";

        if (month < 10)
        {
            pb6 = "0" + month.ToString();
        }
        else
        {
            pb6 = month.ToString();
        }
        string uri_Clip = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}", comm, se, pb1, pb2, pb5, pb6);
        UnityWebRequest request1 = UnityWebRequest.Get(uri_Clip);
        yield return request1.SendWebRequest();  // 網路要求開始

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        JSONNode Json1 = JSON.Parse((request1.downloadHandler.text).ToString());
        int ct2;
        int ct3;
        bool isnew = false;
        // Example: value 2 equal to 2 shows the page and sends 3 for both counts' first value;
        // once it reaches 3 the page stays hidden and only that count keeps rising, while the
        // other count rises only on visits where the page is shown. An empty reply shows the page
        // and creates the record with both counts at 1.
        if (Json1.Count > 0)
        {
            ct3 = Mathf.RoundToInt(float.Parse(Json1[2].ToString().Trim('"')));
            ct2 = Mathf.RoundToInt(float.Parse(Json1[3].ToString().Trim('"')));
            if (ct3 < 3)
            {
                網頁面板.SetActive(true);
                webView.Show();
                ct3++;
                ct2++;

            }
            else
            {
                ct3++;
            }
        }
        else
        {
            網頁面板.SetActive(true);
            webView.Show();
            ct3 = 1;
            ct2 = 1;
            isnew = true;
        }
        // Waits for the write to finish, so this coroutine ends only after the counts have been
        // sent.
        if (isnew)
        {
            yield return StartCoroutine(說明顯示新增(ct3, ct2));
        }
        else
        {
            yield return StartCoroutine(說明顯示修改(ct3, ct2));
        }

    }
    /// <summary>
    /// Creates the display record with counts a1 and a2 for the current user, key, year and month;
    /// the reply is not read.
    /// </summary>
    IEnumerator 說明顯示新增(int a1, int a2)
    {
        string comm = "說明顯示新增"; //WEB 的 Function
        string se = Global.預設伺服器路徑;
        string pb1 = Global.人員;
        string pb2 = "APP-13-14";
        string pb3 = a1.ToString();
        string pb4 = a2.ToString();
        DateTime bjt = DateTime.Now;
        int y = bjt.Year;
        string pb5 = y.ToString();
        int month = bjt.Month;
        string pb6 = "";

        if (month < 10)
        {
            pb6 = "0" + month.ToString();
        }
        else
        {
            pb6 = month.ToString();
        }
        string uri_Clip = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, pb1, pb2, pb3, pb4, pb5, pb6);
        UnityWebRequest request1 = UnityWebRequest.Get(uri_Clip);
        yield return request1.SendWebRequest();  // 網路要求開始

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }
    /// <summary>
    /// Same request as 説明顯示新增, but under the update command, carrying the incremented counts.
    /// </summary>
    IEnumerator 說明顯示修改(int a1, int a2)
    {
        string comm = "說明顯示修改"; //WEB 的 Function
        string se = Global.預設伺服器路徑;
        string pb1 = Global.人員;
        string pb2 = "APP-13-14";
        string pb3 = a1.ToString();
        string pb4 = a2.ToString();

        DateTime bjt = DateTime.Now;
        int y = bjt.Year;
        string pb5 = y.ToString();
        int month = bjt.Month;
        string pb6 = "";

        if (month < 10)
        {
            pb6 = "0" + month.ToString();
        }
        else
        {
            pb6 = month.ToString();
        }
        string uri_Clip = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, pb1, pb2, pb3, pb4, pb5, pb6);
        UnityWebRequest request1 = UnityWebRequest.Get(uri_Clip);
        yield return request1.SendWebRequest();  // 網路要求開始

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }
    /// <summary>
    /// The panel and the web view are toggled together so that neither stays visible without the
    /// other.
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
    /// Destroy takes effect at the end of the frame, so the objects can still exist for the rest of
    /// this frame after the list is emptied.
    /// </summary>
    public void DeletetextCopy()
    {
        foreach (var g in copy)
        {
            Destroy(g);
        }
        copy.Clear();
    }
    public void DeletetextCopy1()
    {
        foreach (var g in copy1)
        {
            Destroy(g);
        }
        copy1.Clear();
    }
    /// <summary>
    /// Starts another update check every interval seconds. Idle time resets on any key or mouse
    /// press and accumulates otherwise; exceeding idleTime loads scene 1.
    /// </summary>
    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0f; // 重置計時器
        }
        if (Global.快速登入 == false)
        {
            if (Input.anyKeyDown)
                timeSinceLastInteraction = 0f;
            else
                timeSinceLastInteraction += Time.deltaTime;

            if (timeSinceLastInteraction > idleTime)
                change_Secen(1);
        }
    }
    /// <summary>
    /// Loads by build index: 1 after an update notice or an idle timeout, and 3 from 回首頁.
    /// </summary>
    public void change_Secen(int _screenNum) //切換場景
    {
        SceneManager.LoadScene(_screenNum);
    }
    /// <summary>
    /// Clears the popup text before hiding it, so the next row's popup starts empty.
    /// </summary>
    public void 彈出面板關閉()
    {
        備註s.text = "";
        彈出面板.SetActive(false);
    }
    public void 回首頁()
    {
        change_Secen(3);
    }
    /// <summary>
    /// Clears every 畫面二 value field and destroys the detail rows so the next order starts empty,
    /// then returns to 畫面一 if 畫面二 is showing. The list buttons in copy are kept.
    /// </summary>
    public void 上一頁()
    {
        需求日期s.text = "";
        使用地點s.text = "";
        折扣s.text = "";
        折扣ss.text = "";
        PPNs.text = "";
        PPNss.text = "";
        總金額s.text = "";
        供應商s.text = "";
        電話s.text = "";
        傳真s.text = "";
        郵件s.text = "";
        地址s.text = "";
        if (copy1 != null)
        {
            DeletetextCopy1();
        }

        if (畫面二.activeSelf)
        {
            畫面一.SetActive(true);
            畫面二.SetActive(false);
        }
    }
    public void 供應商資訊按鈕()
    {
        供應商資訊.SetActive(!供應商資訊.activeSelf);
    }
    /// <summary>
    /// Each language setter stores the choice, reapplies the labels, rearranges the buttons, closes
    /// the panel and reloads the help page for that language's group, as 網頁 chooses it.
    /// </summary>
    public void setting_中()
    {
        Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/guide-13/");
    }
    public void setting_簡()
    {
        Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/guide-13/");
    }
    public void setting_英()
    {
        Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/guide-14/");
    }
    public void setting_印()
    {
        Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/guide-14/");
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
    /// Orders the buttons so the current language comes last, then places slots 0 to 2 at x = 0,
    /// 300 and 600 and moves the last one to (1200, 1200). Example: English puts 中 at 0, 簡 at 300
    /// and 印 at 600, and moves 英 aside. Any language other than the three named ones is arranged as
    /// Indonesian.
    /// </summary>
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
            for (int ii = 0; ii < bts.Length; ii++)
            {
                bts[ii] = null;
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
    /// <summary>
    /// Each key is "H08", then a two-digit item number, then a two-letter suffix chosen by
    /// Global.系統語言; e.g. "H08" + "05" + "CH". Any value other than the three named languages uses
    /// the ID suffix, and every key looked up must exist in Global.系統語言字典.
    /// </summary>
    private void 系統語言轉換()
    {
        string a = "H08";
        if (Global.系統語言 == "繁體中文")
        {
            中.text = Global.系統語言字典[a + "00CH"];
            英.text = Global.系統語言字典[a + "01CH"];
            印.text = Global.系統語言字典[a + "02CH"];
            簡.text = Global.系統語言字典[a + "04CH"];
            選擇語言.text = Global.系統語言字典[a + "03CH"];
            選擇公司單號.text = Global.系統語言字典[a + "05CH"];
            合約編號.text = Global.系統語言字典[a + "06CH"];
            選擇公司.text = Global.系統語言字典[a + "07CH"];
            需求日期.text = Global.系統語言字典[a + "08CH"];
            使用地點.text = Global.系統語言字典[a + "10CH"];
            總金額.text = Global.系統語言字典[a + "11CH"];
            電話.text = Global.系統語言字典[a + "12CH"];
            傳真.text = Global.系統語言字典[a + "13CH"];
            郵件.text = Global.系統語言字典[a + "14CH"];
            地址.text = Global.系統語言字典[a + "15CH"];
            項次.text = Global.系統語言字典[a + "17CH"];
            合約號.text = Global.系統語言字典[a + "23CH"];
            品名.text = Global.系統語言字典[a + "18CH"];
            規格.text = Global.系統語言字典[a + "19CH"];
            數量.text = Global.系統語言字典[a + "20CH"];
            單價.text = Global.系統語言字典[a + "21CH"];
            圖片.text = Global.系統語言字典[a + "22CH"];
            備註.text = Global.系統語言字典[a + "16CH"];
        }
        else if (Global.系統語言 == "簡體中文")
        {
            中.text = Global.系統語言字典[a + "00CS"];
            英.text = Global.系統語言字典[a + "01CS"];
            印.text = Global.系統語言字典[a + "02CS"];
            簡.text = Global.系統語言字典[a + "04CS"];
            選擇語言.text = Global.系統語言字典[a + "03CS"];
            選擇公司單號.text = Global.系統語言字典[a + "05CS"];
            合約編號.text = Global.系統語言字典[a + "06CS"];
            選擇公司.text = Global.系統語言字典[a + "07CS"];
            需求日期.text = Global.系統語言字典[a + "08CS"];
            使用地點.text = Global.系統語言字典[a + "10CS"];
            總金額.text = Global.系統語言字典[a + "11CS"];
            電話.text = Global.系統語言字典[a + "12CS"];
            傳真.text = Global.系統語言字典[a + "13CS"];
            郵件.text = Global.系統語言字典[a + "14CS"];
            地址.text = Global.系統語言字典[a + "15CS"];
            項次.text = Global.系統語言字典[a + "17CS"];
            合約號.text = Global.系統語言字典[a + "23CS"];
            品名.text = Global.系統語言字典[a + "18CS"];
            規格.text = Global.系統語言字典[a + "19CS"];
            數量.text = Global.系統語言字典[a + "20CS"];
            單價.text = Global.系統語言字典[a + "21CS"];
            圖片.text = Global.系統語言字典[a + "22CS"];
            備註.text = Global.系統語言字典[a + "16CS"];
        }
        else if (Global.系統語言 == "English")
        {
            中.text = Global.系統語言字典[a + "00EN"];
            英.text = Global.系統語言字典[a + "01EN"];
            印.text = Global.系統語言字典[a + "02EN"];
            簡.text = Global.系統語言字典[a + "04EN"];
            選擇語言.text = Global.系統語言字典[a + "03EN"];
            選擇公司單號.text = Global.系統語言字典[a + "05EN"];
            合約編號.text = Global.系統語言字典[a + "06EN"];
            選擇公司.text = Global.系統語言字典[a + "07EN"];
            需求日期.text = Global.系統語言字典[a + "08EN"];
            使用地點.text = Global.系統語言字典[a + "10EN"];
            總金額.text = Global.系統語言字典[a + "11EN"];
            電話.text = Global.系統語言字典[a + "12EN"];
            傳真.text = Global.系統語言字典[a + "13EN"];
            郵件.text = Global.系統語言字典[a + "14EN"];
            地址.text = Global.系統語言字典[a + "15EN"];
            項次.text = Global.系統語言字典[a + "17EN"];
            合約號.text = Global.系統語言字典[a + "23EN"];
            品名.text = Global.系統語言字典[a + "18EN"];
            規格.text = Global.系統語言字典[a + "19EN"];
            數量.text = Global.系統語言字典[a + "20EN"];
            單價.text = Global.系統語言字典[a + "21EN"];
            圖片.text = Global.系統語言字典[a + "22EN"];
            備註.text = Global.系統語言字典[a + "16EN"];
        }
        else
        {
            中.text = Global.系統語言字典[a + "00ID"];
            英.text = Global.系統語言字典[a + "01ID"];
            印.text = Global.系統語言字典[a + "02ID"];
            簡.text = Global.系統語言字典[a + "04ID"];
            選擇語言.text = Global.系統語言字典[a + "03ID"];
            選擇公司單號.text = Global.系統語言字典[a + "05ID"];
            合約編號.text = Global.系統語言字典[a + "06ID"];
            選擇公司.text = Global.系統語言字典[a + "07ID"];
            需求日期.text = Global.系統語言字典[a + "08ID"];
            使用地點.text = Global.系統語言字典[a + "10ID"];
            總金額.text = Global.系統語言字典[a + "11ID"];
            電話.text = Global.系統語言字典[a + "12ID"];
            傳真.text = Global.系統語言字典[a + "13ID"];
            郵件.text = Global.系統語言字典[a + "14ID"];
            地址.text = Global.系統語言字典[a + "15ID"];
            項次.text = Global.系統語言字典[a + "17ID"];
            合約號.text = Global.系統語言字典[a + "23ID"];
            品名.text = Global.系統語言字典[a + "18ID"];
            規格.text = Global.系統語言字典[a + "19ID"];
            數量.text = Global.系統語言字典[a + "20ID"];
            單價.text = Global.系統語言字典[a + "21ID"];
            圖片.text = Global.系統語言字典[a + "22ID"];
            備註.text = Global.系統語言字典[a + "16ID"];
        }
    }
    /// <summary>
    /// Splits the Tran text resource into lines and starts from the second line. A key is
    /// characters 0–2, 4–5 and 7–8 of a line, and its value starts at character 10, so the
    /// characters at positions 3, 6 and 9 are dropped. Any exception from a line, such as one too
    /// short for these substrings, is swallowed by the empty catch and that line is skipped.
    /// </summary>
    private void 初始化系統語言()
    {
        Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int ii = 1; ii <= Global.系統語言資料.Length; ii++)
        {
            try
            {
                string key = Global.系統語言資料[ii].ToString().Substring(0, 3) + Global.系統語言資料[ii].ToString().Substring(4, 2) + Global.系統語言資料[ii].ToString().Substring(7, 2);
                Global.系統語言字典.Add(key, Global.系統語言資料[ii].ToString().Substring(10));
            }
            catch
            {
            }
        }
    }
}
