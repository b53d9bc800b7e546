/*
 * Shows warehouse document rows fetched over HTTP and filters them with review toggles and
 * inventory-status toggles. Each toggle handler builds an SQL-style condition string and passes it
 * to 倉儲單據狀態看板清單, which destroys the previous rows and creates one prefab per JSON row. The
 * condition is a review clause plus the PA3–PA9 status fragments, whose parentheses and AND/OR
 * joins 狀態() rewrites. Start fits the canvas to the screen, labels the UI from Main.Global.系統語言字典,
 * starts the update check and loading animation, and builds a UniWebView help page whose automatic
 * display is counted per user through 說明顯示查詢. Update polls for a system update every 60 seconds
 * and returns to scene 1 after idleTime seconds without input unless quick login is set.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Networking;
using SimpleJSON;
using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine.SceneManagement;
using System.Linq;


/// <summary>
/// Start falls back to GetComponent&lt;CanvasScaler&gt;() when canvasScaler is unassigned, so this
/// component is expected on the canvas object or must have the scaler assigned.
/// </summary>
public class 倉儲單據狀態看板 : MonoBehaviour
{
    /// <summary>
    /// Row prefab. Each instance is read in hierarchy order and needs at least two Button children
    /// and thirteen TextMeshProUGUI children.
    /// </summary>
    public GameObject buttonPrefab;
    /// <summary>
    /// Parent that every instantiated row is attached to.
    /// </summary>
    public Transform buttonParent;
    /// <summary>
    /// Scroll content whose height is set to the summed row height after each load, so the list can
    /// scroll over every row.
    /// </summary>
    public GameObject buttonceneter;
    public GameObject buttonPrefab1;
    public Transform buttonParent1;
    public GameObject buttonceneter1;
    /// <summary>
    /// 未審核_cb and 已作廢_cb keep the two review toggles exclusive and clear the seven status toggles.
    /// Each status toggle feeds one PA field.
    /// </summary>
    [SerializeField] Toggle 單據未審核;
    [SerializeField] Toggle 單據已作廢;
    [SerializeField] Toggle 驗收未入庫;
    [SerializeField] Toggle 退料未入庫;
    [SerializeField] Toggle 轉移未入庫;
    [SerializeField] Toggle 營盤未入庫;
    [SerializeField] Toggle 領料未出庫;
    [SerializeField] Toggle 轉移未出庫;
    [SerializeField] Toggle 營盤未出庫;
    /// <summary>
    /// Toggle captions relabelled by 系統語言轉換 on start and on every language change.
    /// </summary>
    [SerializeField] Text 單據未審核s;
    [SerializeField] Text 單據已作廢s;
    [SerializeField] Text 驗收未入庫s;
    [SerializeField] Text 退料未入庫s;
    [SerializeField] Text 轉移未入庫s;
    [SerializeField] Text 營盤未入庫s;
    [SerializeField] Text 領料未出庫s;
    [SerializeField] Text 轉移未出庫s;
    [SerializeField] Text 營盤未出庫s;
    /// <summary>
    /// Column header labels, also filled from the language dictionary.
    /// </summary>
    [SerializeField] TextMeshProUGUI 倉儲;
    [SerializeField] TextMeshProUGUI 倉庫;
    [SerializeField] TextMeshProUGUI 品名;
    [SerializeField] TextMeshProUGUI 入庫;
    [SerializeField] TextMeshProUGUI 出庫;
    [SerializeField] TextMeshProUGUI 申請人;
    [SerializeField] TextMeshProUGUI 申請日期;
    [SerializeField] TextMeshProUGUI 核准人;
    [SerializeField] TextMeshProUGUI 核准日期;
    [SerializeField] TextMeshProUGUI 使用工地;
    [SerializeField] TextMeshProUGUI 備註;
    /// <summary>
    /// Receives the cached document image, or the 沒圖 sprite's texture, from 倉儲圖檔.
    /// </summary>
    [SerializeField] RawImage 圖;
    [SerializeField] private GameObject 語言選擇面板;
    [SerializeField] TextMeshProUGUI 選擇語言;
    [SerializeField] TextMeshProUGUI 中;
    [SerializeField] TextMeshProUGUI 英;
    [SerializeField] TextMeshProUGUI 印;
    [SerializeField] TextMeshProUGUI 簡;
    [SerializeField] private Button 中按鈕;
    [SerializeField] private Button 英按鈕;
    [SerializeField] private Button 印按鈕;
    [SerializeField] private Button 簡按鈕;
    /// <summary>
    /// Popup whose text is column 6 of the clicked row; 彈出面板關閉 hides it and empties the text.
    /// </summary>
    [SerializeField] private GameObject 彈出面板;
    [SerializeField] TextMeshProUGUI 彈出面板s;
    public CanvasScaler canvasScaler;
    /// <summary>
    /// Seconds without a key or mouse press before the screen returns to scene 1.
    /// </summary>
    public float idleTime = 300f;
    private float timeSinceLastInteraction;
    /// <summary>
    /// Accumulates frame time toward interval; reaching 60 seconds triggers another update check.
    /// </summary>
    private float timer;
    private float interval = 60f;
    [SerializeField] GameObject 讀取面板;
    [SerializeField] TextMeshProUGUI 讀取;
    #region loading
    /// <summary>
    /// Dot suffix that AnimateText cycles and appends to the loading label.
    /// </summary>
    private string loadingText = "";
    private int dotCount = 0;
    /// <summary>
    /// Language buttons ordered so the current language's button sits last; 語言選擇按鈕 rebuilds it.
    /// </summary>
    Button[] bts;
    /// <summary>
    /// Fallback picture used when no cached image file exists for a document.
    /// </summary>
    public Sprite 沒圖;
    #endregion loading
    #region 網頁設置
    [SerializeField] GameObject 網頁面板;
    /// <summary>
    /// Created at runtime by 網頁 and reused by the show, hide and language handlers.
    /// </summary>
    UniWebView webView;
    /// <summary>
    /// Layout rectangle, in 1600x1000 reference units, that the web view's pixel frame is derived
    /// from.
    /// </summary>
    public GameObject panel;
    /// <summary>
    /// Reference-to-pixel factor; xbar and ybar are the letterbox margins. All three are computed
    /// in Start and passed to 網頁.
    /// </summary>
    private float scale;
    private float xbar;
    private float ybar;
    private RectTransform panelRectTransform;
    #endregion

    /// <summary>
    /// Each PA field is empty while its toggle is off. Otherwise it holds a condition fragment
    /// whose leading AND/OR and parentheses 狀態() chooses by its position among the set fields.
    /// </summary>
    private string PA3;//轉移出
    private string PA4;//盤損出
    private string PA5;//指定
    private string PA6;//退料入
    private string PA7;//轉移入
    private string PA8;//盤盈入
    private string PA9;//領料出
    private bool zx;
    private bool cv;
    private int z1;
    private int z2;
    /// <summary>
    /// Rows currently on screen, destroyed and cleared before every reload so results never stack.
    /// </summary>
    List<GameObject> copy = new List<GameObject>();
    List<GameObject> copy1 = new List<GameObject>();
    void Start()
    {
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        // Aspect ratio picks which axis the canvas matches, e.g. 2400/1080 ≈ 2.22.
        float screenRatio = screenWidth / screenHeight;
        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }
        // Screens wider than 1.6 (the 1600x1000 reference) match height; narrower ones match
        // width.
        if (screenRatio > 1.6)
        {
            canvasScaler.matchWidthOrHeight = 1;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0;
        }
        // Height match, 2400x1080: scale=1.08 and xbar=(2400−1728)/2=336. Width match, 1600x1200:
        // scale=1 and ybar=(1200−1000)/2=100.
        if (canvasScaler.matchWidthOrHeight == 0)
        {
            scale = screenWidth / 1600;
            xbar = 0;
            ybar = (screenHeight - 1000 * scale) / 2;
        }
        else
        {
            scale = screenHeight / 1000;
            xbar = (screenWidth - 1600 * scale) / 2;
            ybar = 0;
        }
        zx = true;
        cv = true;
        // Must be read before 網頁 below, which sizes the web view from this rectangle.
        panelRectTransform = panel.GetComponent<RectTransform>();
        系統語言轉換();
        語言選擇按鈕();
        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());
        // The list coroutine hides the loading panel again on success or failure.
        讀取面板.SetActive(true);
        網頁(panelRectTransform, scale, xbar, ybar);
        Debug.Log(單據未審核.isOn);
        Debug.Log(單據已作廢.isOn);
        // Initial filter keeps rows whose reviewer field is empty, the same condition 未審核_cb sends
        // for unreviewed documents.
        string pa = "AND (倉儲明細表.審核人 LIKE N'')";
        StartCoroutine(倉儲單據狀態看板清單(pa));
        // No status fragment is active at first, so the first status toggle pressed starts from a
        // clean combination.
        PA3 = "";
        PA4 = "";
        PA5 = "";
        PA6 = "";
        PA7 = "";
        PA8 = "";
        PA9 = "";
    }
    /// <summary>
    /// Loops for the life of this object, animating the loading label every half second.
    /// </summary>
    IEnumerator AnimateText()
    {
        // Base text is captured once, so the label is always rebuilt from this value plus the
        // current dots.
        string qqq = 讀取.text.ToString();
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            // Suffix cycles "", ".", "..", "..." and back, one step per 0.5 s, a full cycle every
            // 2 s.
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
    /// Asks the server whether an update is pending; Start and Update call it.
    /// </summary>
    IEnumerator 判斷更新()
    {
        string comm = "更新";
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}", comm);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
            // Only a connection error aborts; any other response body is compared as-is below.
            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }
            else
            {
                string json = request.downloadHandler.text.ToString();
                Debug.Log(json);
                // Only an exact "系統更新" body switches to scene 1; every other reply is ignored.
                switch (json)
                {
                    case "系統更新":
                        change_Secen(1);
                        break;
                    default:
                        break;
                }
            }
        }
    }
    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= interval)
        {
            // Counter resets after the check is started, giving one poll per 60-second interval.
            StartCoroutine(判斷更新());
            timer = 0f;
        }

        // With quick login set, the idle timeout is skipped entirely.
        if (!Main.Global.快速登入)
        {
            // Any key or mouse-button press restarts the idle count.
            if (Input.anyKeyDown)
            {
                timeSinceLastInteraction = 0f;
            }
            else
            {
                timeSinceLastInteraction += Time.deltaTime;
                // With the default 300, five minutes without a press loads scene 1.
                if (timeSinceLastInteraction > idleTime)
                {
                    change_Secen(1);
                }
            }
        }
    }

    /// <summary>
    /// Builds the request from the condition pa, clears the old rows, and creates one row prefab
    /// per JSON row. Content height grows by 100 per row.
    /// </summary>
    IEnumerator 倉儲單據狀態看板清單(string pa)
    {
        讀取面板.SetActive(true);
        // Old rows are destroyed before the request is sent.
        if (copy != null)
        {
            DeletetextCopy();
        }
        string url = "http://203.0.113.10:8080/wp-content/themes/event-star/tab.php";
        string post_comm = "倉儲單據狀態看板清單";
        string post_Service = "tw";
        string post_PA1 = "繁體中文";
        // Each value is URL-escaped because pa carries spaces, quotes, parentheses and %
        // wildcards.
        string apache_url = url + "?comm=" + UnityWebRequest.EscapeURL(post_comm)
            + "&se=" + UnityWebRequest.EscapeURL(post_Service)
            + "&PA=" + UnityWebRequest.EscapeURL(pa)
            + "&PA1=" + UnityWebRequest.EscapeURL(post_PA1);
        using (UnityWebRequest request = UnityWebRequest.Get(apache_url))
        {
            yield return request.SendWebRequest();  // 发送请求
            // Any non-success result logs the error, hides the loading panel and leaves the list
            // empty.
            if (request.result != UnityWebRequest.Result.Success)
            {
                Debug.Log(request.error);
                讀取面板.SetActive(false);
                yield break;
            }
            else
            {
                JSONNode json = JSON.Parse(request.downloadHandler.text);
                // An unparsable body yields null and ends the load with no rows.
                if (json == null)
                {
                    讀取面板.SetActive(false);
                    yield break;
                }

                // First row sits 3 units below the top and each later row 100 lower. Three rows
                // land at −3, −103 and −203, and the content height ends at 303.
                int height = 3;
                for (int i = 0; i < json.Count; i++)
                {
                    GameObject text = Instantiate(buttonPrefab);
                    // Position is set before SetParent; passing false keeps the local anchored
                    // value.
                    text.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -height);
                    text.transform.SetParent(buttonParent, false);
                    var texts = text.GetComponentsInChildren<TextMeshProUGUI>();
                    var buttons = text.GetComponentsInChildren<Button>();
                    // Copied per iteration so each listener refers to its own row; the for
                    // variable itself is shared by all iterations.
                    int index = i;
                    // First button looks up the document image using column 17 of this row, read
                    // from the captured json when clicked.
                    buttons[0].onClick.AddListener(() =>
                    {
                        string hang = json[index][17].ToString().Trim('"');
                        StartCoroutine(倉儲圖檔(hang, index));
                    });
                    // Second button shows column 6 in the popup, the same value written to
                    // texts[11].
                    buttons[1].onClick.AddListener(() =>
                    {
                        string y = json[index][6].ToString().Trim('"');
                        彈出面板s.text = y;
                        彈出面板.SetActive(true);
                    });
                    // Text slots map to JSON columns 1, 2, 3, 4, 5, 7, 9, 10, 11, 12, 16, 6 and
                    // 20, in that order.
                    texts[0].text = (string)json[i][1];
                    texts[1].text = (string)json[i][2];
                    texts[2].text = (string)json[i][3];
                    // ToString keeps JSON quotes, so they are trimmed first. Names longer than 30
                    // characters drop to font size 14.
                    if (json[i][3].ToString().Trim('"').Length > 30)
                    {
                        texts[2].fontSize = 14;
                    }
                    // Quantity columns are parsed as doubles and shown with grouping and no
                    // decimals, e.g. "1234.5" becomes "1,235" under a culture using commas.
                    double a = double.Parse((string)json[i][4]);
                    texts[3].text = a.ToString("N0");
                    double b = double.Parse((string)json[i][5]);
                    texts[4].text = b.ToString("N0");
                    texts[5].text = (string)json[i][7];
                    texts[6].text = (string)json[i][9];
                    texts[7].text = (string)json[i][10];
                    texts[8].text = (string)json[i][11];
                    texts[9].text = (string)json[i][12];
                    texts[10].text = (string)json[i][16];
                    texts[11].text = (string)json[i][6];
                    texts[12].text = (string)json[i][20];

                    height += 100;
                    copy.Add(text);
                }
                // Keeps the content's width and sets its height to the final running height.
                buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, height);
            }
        }
        讀取面板.SetActive(false);
    }

    /// <summary>
    /// Asks the server for the document type and number of row index's key, then shows a locally
    /// cached image for them.
    /// </summary>
    IEnumerator 倉儲圖檔(string pa, int index)
    {
        string comm = "倉儲圖檔";
        string se = Main.Global.預設伺服器路徑;
        string PA2 = pa;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}" + "&se={1}" + "&PA2={2}"
                , comm, se, PA2);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
            // Only a connection error aborts; other results go on to parse the body.
            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }
            else
            {
                JSONNode json = JSON.Parse(request.downloadHandler.text);
                // First two values of the reply are the document type and document number, with
                // JSON quotes trimmed.
                string 單別 = json[0].ToString().Trim('"');
                string 單號 = json[1].ToString().Trim('"');
                // Image path is persistentDataPath/image/type_number.jpg, e.g. type "X1" and
                // number "0005" give .../image/X1_0005.jpg.
                string path = Application.persistentDataPath + "/image/" + 單別 + "_" + 單號 + ".jpg";
                if (System.IO.File.Exists(path))
                {
                    byte[] imageBytes = System.IO.File.ReadAllBytes(path);
                    // 2x2 placeholder; LoadImage replaces its size with the decoded image's
                    // dimensions.
                    Texture2D texture = new Texture2D(2, 2);
                    texture.LoadImage(imageBytes);
                    圖.texture = texture;
                }
                else
                {
                    圖.texture = 沒圖.texture;
                }
            }
        }
    }



    /// <summary>
    /// Review-toggle handler that clears every status filter and toggle, then flips between
    /// unreviewed and voided and reloads.
    /// </summary>
    public void 未審核_cb()
    {
        zx = true;
        Debug.Log(zx);
        PA3 = "";
        PA4 = "";
        PA5 = "";
        PA6 = "";
        PA7 = "";
        PA8 = "";
        PA9 = "";
        驗收未入庫.isOn = false;
        退料未入庫.isOn = false;
        轉移未入庫.isOn = false;
        營盤未入庫.isOn = false;
        領料未出庫.isOn = false;
        轉移未出庫.isOn = false;
        營盤未出庫.isOn = false;
        // Unreviewed on switches to voided (reviewer starting with 作廢). Voided on, or neither on,
        // switches to unreviewed. Both on matches no branch and nothing reloads.
        if (單據未審核.isOn && 單據已作廢.isOn == false)
        {
            單據未審核.isOn = false;
            單據已作廢.isOn = true;
            string pa = " AND (倉儲明細表.審核人 LIKE N'作廢%')";
            StartCoroutine(倉儲單據狀態看板清單(pa));
        }
        else if (單據未審核.isOn == false && 單據已作廢.isOn)
        {
            單據未審核.isOn = true;
            單據已作廢.isOn = false;
            string pa = " AND (倉儲明細表.審核人 LIKE N'')";
            StartCoroutine(倉儲單據狀態看板清單(pa));
        }
        else if (單據未審核.isOn == false && 單據已作廢.isOn == false)
        {
            單據未審核.isOn = true;
            單據已作廢.isOn = false;
            string pa = " AND (倉儲明細表.審核人 LIKE N'')";
            StartCoroutine(倉儲單據狀態看板清單(pa));
        }
    }
    /// <summary>
    /// Mirror of 未審核_cb with the same swap rules, except that when neither toggle is on it selects
    /// voided instead of unreviewed.
    /// </summary>
    public void 已作廢_cb()
    {
        zx = true;
        Debug.Log(zx);
        PA3 = "";
        PA4 = "";
        PA5 = "";
        PA6 = "";
        PA7 = "";
        PA8 = "";
        PA9 = "";
        驗收未入庫.isOn = false;
        退料未入庫.isOn = false;
        轉移未入庫.isOn = false;
        營盤未入庫.isOn = false;
        領料未出庫.isOn = false;
        轉移未出庫.isOn = false;
        營盤未出庫.isOn = false;
        if (單據未審核.isOn && 單據已作廢.isOn == false)
        {
            單據未審核.isOn = false;
            單據已作廢.isOn = true;
            string pa = " AND (倉儲明細表.審核人 LIKE N'作廢%')";
            StartCoroutine(倉儲單據狀態看板清單(pa));
        }
        else if (單據未審核.isOn == false && 單據已作廢.isOn)
        {
            單據未審核.isOn = true;
            單據已作廢.isOn = false;
            string pa = " AND (倉儲明細表.審核人 LIKE N'')";
            StartCoroutine(倉儲單據狀態看板清單(pa));
        }
        else if (單據未審核.isOn == false && 單據已作廢.isOn == false)
        {
            單據未審核.isOn = false;
            單據已作廢.isOn = true;
            string pa = " AND (倉儲明細表.審核人 LIKE N'作廢%')";
            StartCoroutine(倉儲單據狀態看板清單(pa));
        }
    }
    /// <summary>
    /// Status handler: clears both review toggles, flips its own toggle, sets or empties PA3, lets
    /// 狀態() fix the joins and reloads.
    /// </summary>
    public void 未出庫轉移_cb()
    {
        單據未審核.isOn = false;
        單據已作廢.isOn = false;
        if (轉移未出庫.isOn)
        {
            轉移未出庫.isOn = false;
        }
        else
        {
            轉移未出庫.isOn = true;
        }
        // Base condition for every status filter: reviewer present and not beginning with 作廢, i.e.
        // reviewed and not voided.
        string pa = " AND (倉儲明細表.審核人 NOT LIKE N'') AND (倉儲明細表.審核人 NOT LIKE N'作廢%')";
        if (轉移未出庫.isOn)
        {
            // Provisional opening form; 狀態() rewrites it to match the other set fragments.
            PA3 = " AND ((倉儲明細表.狀態 LIKE N'轉移出庫')";
        }
        else
        {
            PA3 = "";
        }
        狀態();
        // Fragments are joined in fixed PA3→PA9 order, the same order 狀態() uses to decide which
        // one opens and which one closes the group.
        string Pa = PA3 + PA4 + PA5 + PA6 + PA7 + PA8 + PA9;
        pa += Pa;
        StartCoroutine(倉儲單據狀態看板清單(pa));
    }
    /// <summary>
    /// Same pattern as 未出庫轉移_cb for the 營盤未出庫 toggle and PA4.
    /// </summary>
    public void 未出庫盤損_cb()
    {
        單據未審核.isOn = false;
        單據已作廢.isOn = false;
        string pa = " AND (倉儲明細表.審核人 NOT LIKE N'') AND (倉儲明細表.審核人 NOT LIKE N'作廢%')";
        if (營盤未出庫.isOn)
        {
            營盤未出庫.isOn = false;
        }
        else
        {
            營盤未出庫.isOn = true;
        }
        if (營盤未出庫.isOn)
        {
            PA4 = " AND ((倉儲明細表.狀態 LIKE N'盤損出庫')";
        }
        else
        {
            PA4 = "";
        }
        狀態();
        string Pa = PA3 + PA4 + PA5 + PA6 + PA7 + PA8 + PA9;
        pa += Pa;
        StartCoroutine(倉儲單據狀態看板清單(pa));
    }
    /// <summary>
    /// Same pattern for the 驗收未入庫 toggle and PA5.
    /// </summary>
    public void 未入庫驗收()
    {
        單據未審核.isOn = false;
        單據已作廢.isOn = false;
        string pa = " AND (倉儲明細表.審核人 NOT LIKE N'') AND (倉儲明細表.審核人 NOT LIKE N'作廢%')";
        if (驗收未入庫.isOn)
        {
            驗收未入庫.isOn = false;
        }
        else
        {
            驗收未入庫.isOn = true;
        }
        if (驗收未入庫.isOn)
        {
            PA5 = " AND (倉儲明細表.狀態 LIKE N'指定入庫')";
        }
        else
        {
            PA5 = "";
        }
        狀態();
        string Pa = PA3 + PA4 + PA5 + PA6 + PA7 + PA8 + PA9;
        pa += Pa;
        StartCoroutine(倉儲單據狀態看板清單(pa));
    }
    /// <summary>
    /// Same pattern for the 退料未入庫 toggle and PA6.
    /// </summary>
    public void 未入庫退料()
    {
        單據未審核.isOn = false;
        單據已作廢.isOn = false;
        string pa = " AND (倉儲明細表.審核人 NOT LIKE N'') AND (倉儲明細表.審核人 NOT LIKE N'作廢%')";
        if (退料未入庫.isOn)
        {
            退料未入庫.isOn = false;
        }
        else
        {
            退料未入庫.isOn = true;
        }
        if (退料未入庫.isOn)
        {
            PA6 = " AND (倉儲明細表.狀態 LIKE N'退料入庫')";
        }
        else
        {
            PA6 = "";
        }
        狀態();
        string Pa = PA3 + PA4 + PA5 + PA6 + PA7 + PA8 + PA9;
        pa += Pa;
        StartCoroutine(倉儲單據狀態看板清單(pa));
    }
    /// <summary>
    /// Same pattern for the 轉移未入庫 toggle and PA7.
    /// </summary>
    public void 未入庫轉移()
    {
        單據未審核.isOn = false;
        單據已作廢.isOn = false;
        string pa = " AND (倉儲明細表.審核人 NOT LIKE N'') AND (倉儲明細表.審核人 NOT LIKE N'作廢%')";
        if (轉移未入庫.isOn)
        {
            轉移未入庫.isOn = false;
        }
        else
        {
            轉移未入庫.isOn = true;
        }
        if (轉移未入庫.isOn)
        {
            PA7 = " AND (倉儲明細表.狀態 LIKE N'轉移入庫')";
        }
        else
        {
            PA7 = "";
        }
        狀態();
        string Pa = PA3 + PA4 + PA5 + PA6 + PA7 + PA8 + PA9;
        pa += Pa;
        StartCoroutine(倉儲單據狀態看板清單(pa));
    }
    /// <summary>
    /// Same pattern for the 營盤未入庫 toggle and PA8.
    /// </summary>
    public void 未入庫營盤()
    {
        單據未審核.isOn = false;
        單據已作廢.isOn = false;
        string pa = " AND (倉儲明細表.審核人 NOT LIKE N'') AND (倉儲明細表.審核人 NOT LIKE N'作廢%')";
        if (營盤未入庫.isOn)
        {
            營盤未入庫.isOn = false;
        }
        else
        {
            營盤未入庫.isOn = true;
        }
        if (營盤未入庫.isOn)
        {
            PA8 = " AND (倉儲明細表.狀態 LIKE N'盤盈入庫')";
        }
        else
        {
            PA8 = "";
        }
        狀態();
        string Pa = PA3 + PA4 + PA5 + PA6 + PA7 + PA8 + PA9;
        pa += Pa;
        StartCoroutine(倉儲單據狀態看板清單(pa));
    }
    /// <summary>
    /// Same pattern for the 領料未出庫 toggle and PA9.
    /// </summary>
    public void 未出庫領料()
    {
        單據未審核.isOn = false;
        單據已作廢.isOn = false;
        string pa = " AND (倉儲明細表.審核人 NOT LIKE N'') AND (倉儲明細表.審核人 NOT LIKE N'作廢%')";
        if (領料未出庫.isOn)
        {
            領料未出庫.isOn = false;
        }
        else
        {
            領料未出庫.isOn = true;
        }
        if (領料未出庫.isOn)
        {
            PA9 = " AND (倉儲明細表.狀態 LIKE N'領料出庫')";
        }
        else
        {
            PA9 = "";
        }
        狀態();
        string Pa = PA3 + PA4 + PA5 + PA6 + PA7 + PA8 + PA9;
        pa += Pa;
        StartCoroutine(倉儲單據狀態看板清單(pa));
    }
    /// <summary>
    /// Rewrites each non-empty PA fragment by its place among the set ones. A lone fragment becomes
    /// " AND (x)"; otherwise the first opens with " AND ((", middle ones use " OR (", and the last
    /// closes with "))". PA3 plus PA9 gives " AND ((轉移出庫) OR (領料出庫))".
    /// </summary>
    void 狀態()
    {
        // PA3 is first in the order, so it only chooses between lone and opening forms.
        if (PA3 != "")
        {
            if (PA4 == "" && PA5 == "" && PA6 == "" && PA7 == "" && PA8 == "" && PA9 == "")
            {
                PA3 = " AND (倉儲明細表.狀態 LIKE N'轉移出庫')";
            }
            else
            {
                PA3 = " AND ((倉儲明細表.狀態 LIKE N'轉移出庫')";
            }
        }
        // PA4 is lone, closing (only PA3 before it), opening (only later ones set) or middle.
        if (PA4 != "")
        {
            if (PA3 == "" && PA5 == "" && PA6 == "" && PA7 == "" && PA8 == "" && PA9 == "")
            {
                PA4 = " AND (倉儲明細表.狀態 LIKE N'盤損出庫')";
            }
            else if (PA3 != "" && PA5 == "" && PA6 == "" && PA7 == "" && PA8 == "" && PA9 == "")
            {
                PA4 = " OR (倉儲明細表.狀態 LIKE N'盤損出庫'))";
            }
            else
            {
                if (PA3 == "" && (PA5 != "" || PA6 != "" || PA7 != "" || PA8 != "" || PA9 != ""))
                {
                    PA4 = " AND ((倉儲明細表.狀態 LIKE N'盤損出庫')";
                }
                else if (PA3 != "" && (PA5 != "" || PA6 != "" || PA7 != "" || PA8 != "" || PA9 != ""))
                {
                    PA4 = " OR (倉儲明細表.狀態 LIKE N'盤損出庫')";
                }
            }
        }
        // PA5 applies the same four-way choice, with PA3/PA4 as the fields before it and PA6–PA9
        // as the fields after it.
        if (PA5 != "")
        {
            if (PA3 == "" && PA4 == "" && PA6 == "" && PA7 == "" && PA8 == "" && PA9 == "")
            {
                PA5 = " AND (倉儲明細表.狀態 LIKE N'指定入庫')";
            }
            else
            {
                if ((PA3 != "" || PA4 != "") && (PA6 == "" && PA7 == "" && PA8 == "" && PA9 == ""))
                {
                    PA5 = " OR (倉儲明細表.狀態 LIKE N'指定入庫'))";
                }
                else if (PA3 == "" && PA4 == "" && (PA6 != "" || PA7 != "" || PA8 != "" || PA9 != ""))
                {
                    PA5 = " AND ((倉儲明細表.狀態 LIKE N'指定入庫')";
                }
                else if ((PA3 != "" || PA4 != "") && (PA6 != "" || PA7 != "" || PA8 != "" || PA9 != ""))
                {
                    PA5 = " OR (倉儲明細表.狀態 LIKE N'指定入庫')";
                }
            }
        }
        // PA6 applies it with PA3–PA5 before and PA7–PA9 after.
        if (PA6 != "")
        {
            if (PA3 == "" && PA4 == "" && PA5 == "" && PA7 == "" && PA8 == "" && PA9 == "")
            {
                PA6 = " AND (倉儲明細表.狀態 LIKE N'退料入庫')";
            }
            else
            {
                if ((PA3 != "" || PA4 != "" || PA5 != "") && (PA7 == "" && PA8 == "" && PA9 == ""))
                {
                    PA6 = " OR (倉儲明細表.狀態 LIKE N'退料入庫'))";
                }
                else if (PA3 == "" && PA4 == "" && PA5 == "" && (PA7 != "" || PA8 != "" || PA9 != ""))
                {
                    PA6 = " AND ((倉儲明細表.狀態 LIKE N'退料入庫')";
                }
                else if ((PA3 != "" || PA4 != "" || PA5 != "") && (PA7 != "" || PA8 != "" || PA9 != ""))
                {
                    PA6 = " OR (倉儲明細表.狀態 LIKE N'退料入庫')";
                }
            }
        }
        // PA7 applies it with PA3–PA6 before and PA8/PA9 after.
        if (PA7 != "")
        {
            if (PA3 == "" && PA4 == "" && PA5 == "" && PA6 == "" && PA8 == "" && PA9 == "")
            {
                PA7 = " AND (倉儲明細表.狀態 LIKE N'轉移入庫')";
            }
            else
            {
                if ((PA3 != "" || PA4 != "" || PA5 != "" || PA6 != "") && (PA8 == "" && PA9 == ""))
                {
                    PA7 = " OR (倉儲明細表.狀態 LIKE N'轉移入庫'))";
                }
                else if (PA3 == "" && PA4 == "" && PA5 == "" && PA6 == "" && (PA8 != "" || PA9 != ""))
                {
                    PA7 = " AND ((倉儲明細表.狀態 LIKE N'轉移入庫')";
                }
                else if ((PA3 != "" || PA4 != "" || PA5 != "" || PA6 != "") && (PA8 != "" || PA9 != ""))
                {
                    PA7 = " OR (倉儲明細表.狀態 LIKE N'轉移入庫')";
                }
            }
        }
        // PA8 applies it with PA3–PA7 before and only PA9 after.
        if (PA8 != "")
        {
            if (PA3 == "" && PA4 == "" && PA5 == "" && PA6 == "" && PA7 == "" && PA9 == "")
            {
                PA8 = " AND (倉儲明細表.狀態 LIKE N'盤盈入庫')";
            }
            else
            {
                if ((PA3 != "" || PA4 != "" || PA5 != "" || PA6 != "" || PA7 != "") && (PA9 == ""))
                {
                    PA8 = " OR (倉儲明細表.狀態 LIKE N'盤盈入庫'))";
                }
                else if (PA3 == "" && PA4 == "" && PA5 == "" && PA6 == "" && PA7 == "" && PA9 != "")
                {
                    PA8 = " AND ((倉儲明細表.狀態 LIKE N'盤盈入庫')";
                }
                else if ((PA3 != "" || PA4 != "" || PA5 != "" || PA6 != "" || PA7 != "") && (PA9 != ""))
                {
                    PA8 = " OR (倉儲明細表.狀態 LIKE N'盤盈入庫')";
                }
            }
        }
        // PA9 is last, so it is either lone or the closing fragment.
        if (PA9 != "")
        {
            if (PA3 == "" && PA4 == "" && PA5 == "" && PA6 == "" && PA7 == "" && PA8 == "")
            {
                PA9 = " AND (倉儲明細表.狀態 LIKE N'領料出庫')";
            }
            else
            {
                if ((PA3 != "" || PA4 != "" || PA5 != "" || PA6 != "" || PA7 != "" || PA8 != ""))
                {
                    PA9 = " OR (倉儲明細表.狀態 LIKE N'領料出庫'))";
                }
            }
        }
    }
    /// <summary>
    /// Creates the help web view over the panel's scaled rectangle, loads the page for the current
    /// language, then starts the display counter.
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        // 創建 WebView
        GameObject webViewObject = new GameObject("UniWebView");
        webView = webViewObject.AddComponent<UniWebView>();
        // Reference units become pixels plus the letterbox margin, with y negated. Panel at
        // (100,−50), size 800x600, scale 1.08, xbar 336 gives the frame (444, 54, 864, 648).
        webView.Frame = new Rect(panelRectTransform.anchoredPosition.x * scale + xbar, -panelRectTransform.anchoredPosition.y * scale + ybar, panelRectTransform.sizeDelta.x * scale, panelRectTransform.sizeDelta.y * scale);
        // Both Chinese variants get one help page; any other language gets the other.
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            webView.Load("https://help.example/2023/07/28/erp-app-43/");
        }
        else
        {
            webView.Load("https://help.example/2023/07/28/erp-app-44/");
        }
        StartCoroutine(說明顯示查詢());
    }
    /// <summary>
    /// Reads this user's display record for page code APP-43-44 and the current year and month. It
    /// decides whether to show the help and then inserts or updates the record.
    /// </summary>
    IEnumerator 說明顯示查詢()
    {
        string comm = "說明顯示查詢";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-43-44";
        string PB5 = DateTime.Now.Year.ToString();
        string PB6 = "";
        // Month is zero-padded to two digits, e.g. 7 becomes "07".
        if (DateTime.Now.Month < 10)
        {
            PB6 = "0" + DateTime.Now.Month.ToString();
        }
        else
        {
            PB6 = DateTime.Now.Month.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}" + "&se={1}" + "&PB1={2}" + "&PB2={3}" + "&PB5={4}" + "&PB6={5}",
            comm, se, PB1, PB2, PB5, PB6);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }
            else
            {
                JSONNode json = JSON.Parse(request.downloadHandler.text);
                int A1;
                int A2;
                bool isno = false;
                // With an existing record, fields 2 and 3 are read as floats and rounded to the
                // visit and shown counts.
                if (json.Count > 0)
                {
                    A1 = Mathf.RoundToInt(float.Parse((string)json[2].ToString().Trim('"')));
                    A2 = Mathf.RoundToInt(float.Parse((string)json[3].ToString().Trim('"')));
                    // Help opens only while fewer than three visits are recorded. A record of 2
                    // shows it and stores 3/3; the next visit, at 3, stays hidden and stores 4
                    // visits.
                    if (A1 < 3)
                    {
                        網頁面板.SetActive(true);
                        webView.Show();
                        A1 = A1 + 1;
                        A2 = A2 + 1;
                    }
                    else
                    {
                        A1 = A1 + 1;
                    }
                }
                else
                {
                    // Without a record the help is shown and both counts start at 1.
                    網頁面板.SetActive(true);
                    webView.Show();
                    A1 = 1;
                    A2 = 1;
                    isno = true;
                }
                // A new record is inserted; an existing one is updated with the incremented
                // counts.
                if (isno)
                {
                    yield return StartCoroutine(說明顯示新增(A1, A2));
                }
                else
                {
                    yield return StartCoroutine(說明顯示修改(A1, A2));
                }
            }
        }
    }
    /// <summary>
    /// Sends the initial counts for this user, page and month; the response is not read.
    /// </summary>
    IEnumerator 說明顯示新增(int a1, int a2)
    {
        string comm = "說明顯示新增";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-43-44";
        string PB3 = a1.ToString();
        string PB4 = a2.ToString();
        string PB5 = DateTime.Now.Year.ToString();
        string PB6 = "";
        if (DateTime.Now.Month < 10)
        {
            PB6 = "0" + DateTime.Now.Month.ToString();
        }
        else
        {
            PB6 = DateTime.Now.Month.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}" + "&se={1}" + "&PB1={2}" + "&PB2={3}" + "&PB3={4}" + "&PB4={5}" + "&PB5={6}" + "&PB6={7}",
            comm, se, PB1, PB2, PB3, PB4, PB5, PB6);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
        }
    }
    /// <summary>
    /// Sends the incremented counts; the response is not read.
    /// </summary>
    IEnumerator 說明顯示修改(int a1, int a2)
    {
        string comm = "說明顯示修改";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-43-44";
        string PB3 = a1.ToString();
        string PB4 = a2.ToString();
        string PB5 = DateTime.Now.Year.ToString();
        string PB6 = "";
        if (DateTime.Now.Month < 10)
        {
            PB6 = "0" + DateTime.Now.Month.ToString();
        }
        else
        {
            PB6 = DateTime.Now.Month.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}" + "&se={1}" + "&PB1={2}" + "&PB2={3}" + "&PB3={4}" + "&PB4={5}" + "&PB5={6}" + "&PB6={7}",
            comm, se, PB1, PB2, PB3, PB4, PB5, PB6);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
        }
    }
    /// <summary>
    /// Destroy takes effect at the end of the frame, while the list is emptied immediately.
    /// </summary>
    public void DeletetextCopy()
    {
        foreach (var item in copy)
        {
            Destroy(item);
        }
        copy.Clear();
    }
    public void 彈出面板關閉()
    {
        彈出面板.SetActive(false);
        彈出面板s.text = "";
    }
    /// <summary>
    /// Hides both the panel object and the native web view, which is drawn separately from the
    /// canvas.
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
    /// Each language setter updates the global language, relabels the UI, reorders the buttons,
    /// closes the picker and reloads the matching help page.
    /// </summary>
    public void setting_中()
    {
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/07/28/erp-app-43/");
    }
    /// <summary>
    /// Simplified Chinese shares the Traditional Chinese help page.
    /// </summary>
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/07/28/erp-app-43/");
    }
    /// <summary>
    /// English and Indonesian share the other help page.
    /// </summary>
    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/07/28/erp-app-44/");
    }
    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/07/28/erp-app-44/");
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
    /// Leaves for scene 3.
    /// </summary>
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
    /// <summary>
    /// Sorts the JSON rows in place, descending by column a parsed as a double. Rows are copied
    /// into string lists, sorted, and written back into the same node.
    /// </summary>
    void 降冪(JSONNode json, int a)
    {
        List<List<string>> data = new List<List<string>>();
        for (int i = 0; i < json.Count; i++)
        {
            List<string> row = new List<string>();
            for (int j = 0; j < json[i].Count; j++)
            {
                row.Add(json[i][j].ToString().Trim('"'));
            }
            data.Add(row);
        }
        // Sorting by "10", "2", "35" gives 35, 10, 2, since values compare numerically, not as
        // text. A non-numeric cell throws.
        data = data.OrderByDescending(row => double.Parse(row[a])).ToList();
        for (int i = 0; i < json.Count; i++)
        {
            for (int j = 0; j < json[i].Count; j++)
            {
                // Cells are written back as trimmed strings, so every value ends up a string node.
                json[i][j] = data[i][j];
            }
        }
    }
    /// <summary>
    /// Ascending counterpart of 降冪, with the same copy, sort and write-back steps.
    /// </summary>
    void 升冪(JSONNode json, int a)
    {
        List<List<string>> data = new List<List<string>>();
        for (int i = 0; i < json.Count; i++)
        {
            List<string> row = new List<string>();
            for (int j = 0; j < json[i].Count; j++)
            {
                row.Add(json[i][j].ToString().Trim('"'));
            }
            data.Add(row);
        }
        // LINQ OrderBy is stable, so rows with equal values keep their previous relative order.
        data = data.OrderBy(row => double.Parse(row[a])).ToList();
        for (int i = 0; i < json.Count; i++)
        {
            for (int j = 0; j < json[i].Count; j++)
            {
                json[i][j] = data[i][j];
            }
        }
    }
    /// <summary>
    /// Orders the four language buttons so the current language comes last. The other three are
    /// laid out in a row and the current one is moved to (1200,1200), away from that row.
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
            // Old entries are cleared before the array is replaced; both branches then build the
            // same arrangement.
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
            RectTransform xx = bts[i].GetComponent<RectTransform>();
            if (i == 3)
            {
                xx.anchoredPosition = new Vector2(1200, 1200);
            }
            else
            {
                // First three buttons sit 300 units apart at x = 0, 300 and 600.
                xx.anchoredPosition = new Vector2(300 * i, 0);
            }
        }
    }
    /// <summary>
    /// Fills every label from the dictionary using keys shaped "H16" + two-digit item + language
    /// suffix. Item 25 in Traditional Chinese reads "H1625CH".
    /// </summary>
    void 系統語言轉換()
    {
        string kind = "H16";
        if (Main.Global.系統語言 == "繁體中文")
        {
            中.text = Main.Global.系統語言字典[kind + "00CH"];
            英.text = Main.Global.系統語言字典[kind + "01CH"];
            印.text = Main.Global.系統語言字典[kind + "02CH"];
            簡.text = Main.Global.系統語言字典[kind + "04CH"];
            選擇語言.text = Main.Global.系統語言字典[kind + "03CH"];

            單據未審核s.text = Main.Global.系統語言字典[kind + "25CH"];
            單據已作廢s.text = Main.Global.系統語言字典[kind + "26CH"];
            驗收未入庫s.text = Main.Global.系統語言字典[kind + "27CH"];
            退料未入庫s.text = Main.Global.系統語言字典[kind + "28CH"];
            轉移未入庫s.text = Main.Global.系統語言字典[kind + "29CH"];
            營盤未入庫s.text = Main.Global.系統語言字典[kind + "30CH"];
            領料未出庫s.text = Main.Global.系統語言字典[kind + "31CH"];
            轉移未出庫s.text = Main.Global.系統語言字典[kind + "32CH"];
            營盤未出庫s.text = Main.Global.系統語言字典[kind + "33CH"];

            申請人.text = Main.Global.系統語言字典[kind + "21CH"];
            申請日期.text = Main.Global.系統語言字典[kind + "22CH"];
            核准人.text = Main.Global.系統語言字典[kind + "23CH"];
            核准日期.text = Main.Global.系統語言字典[kind + "24CH"];
            倉儲.text = Main.Global.系統語言字典[kind + "07CH"];
            品名.text = Main.Global.系統語言字典[kind + "14CH"];
            使用工地.text = Main.Global.系統語言字典[kind + "08CH"];
            倉庫.text = Main.Global.系統語言字典[kind + "10CH"];
            入庫.text = Main.Global.系統語言字典[kind + "16CH"];
            出庫.text = Main.Global.系統語言字典[kind + "17CH"];
            備註.text = Main.Global.系統語言字典[kind + "20CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            中.text = Main.Global.系統語言字典[kind + "00CS"];
            英.text = Main.Global.系統語言字典[kind + "01CS"];
            印.text = Main.Global.系統語言字典[kind + "02CS"];
            簡.text = Main.Global.系統語言字典[kind + "04CS"];
            選擇語言.text = Main.Global.系統語言字典[kind + "03CS"];

            單據未審核s.text = Main.Global.系統語言字典[kind + "25CS"];
            單據已作廢s.text = Main.Global.系統語言字典[kind + "26CS"];
            驗收未入庫s.text = Main.Global.系統語言字典[kind + "27CS"];
            退料未入庫s.text = Main.Global.系統語言字典[kind + "28CS"];
            轉移未入庫s.text = Main.Global.系統語言字典[kind + "29CS"];
            營盤未入庫s.text = Main.Global.系統語言字典[kind + "30CS"];
            領料未出庫s.text = Main.Global.系統語言字典[kind + "31CS"];
            轉移未出庫s.text = Main.Global.系統語言字典[kind + "32CS"];
            營盤未出庫s.text = Main.Global.系統語言字典[kind + "33CS"];

            申請人.text = Main.Global.系統語言字典[kind + "21CS"];
            申請日期.text = Main.Global.系統語言字典[kind + "22CS"];
            核准人.text = Main.Global.系統語言字典[kind + "23CS"];
            核准日期.text = Main.Global.系統語言字典[kind + "24CS"];
            倉儲.text = Main.Global.系統語言字典[kind + "07CS"];
            品名.text = Main.Global.系統語言字典[kind + "14CS"];
            使用工地.text = Main.Global.系統語言字典[kind + "08CS"];
            倉庫.text = Main.Global.系統語言字典[kind + "10CS"];
            入庫.text = Main.Global.系統語言字典[kind + "16CS"];
            出庫.text = Main.Global.系統語言字典[kind + "17CS"];
            備註.text = Main.Global.系統語言字典[kind + "20CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            中.text = Main.Global.系統語言字典[kind + "00EN"];
            英.text = Main.Global.系統語言字典[kind + "01EN"];
            印.text = Main.Global.系統語言字典[kind + "02EN"];
            簡.text = Main.Global.系統語言字典[kind + "04EN"];
            選擇語言.text = Main.Global.系統語言字典[kind + "03EN"];

            單據未審核s.text = Main.Global.系統語言字典[kind + "25EN"];
            單據已作廢s.text = Main.Global.系統語言字典[kind + "26EN"];
            驗收未入庫s.text = Main.Global.系統語言字典[kind + "27EN"];
            退料未入庫s.text = Main.Global.系統語言字典[kind + "28EN"];
            轉移未入庫s.text = Main.Global.系統語言字典[kind + "29EN"];
            營盤未入庫s.text = Main.Global.系統語言字典[kind + "30EN"];
            領料未出庫s.text = Main.Global.系統語言字典[kind + "31EN"];
            轉移未出庫s.text = Main.Global.系統語言字典[kind + "32EN"];
            營盤未出庫s.text = Main.Global.系統語言字典[kind + "33EN"];

            申請人.text = Main.Global.系統語言字典[kind + "21EN"];
            申請日期.text = Main.Global.系統語言字典[kind + "22EN"];
            核准人.text = Main.Global.系統語言字典[kind + "23EN"];
            核准日期.text = Main.Global.系統語言字典[kind + "24EN"];
            倉儲.text = Main.Global.系統語言字典[kind + "07EN"];
            品名.text = Main.Global.系統語言字典[kind + "14EN"];
            使用工地.text = Main.Global.系統語言字典[kind + "08EN"];
            倉庫.text = Main.Global.系統語言字典[kind + "10EN"];
            入庫.text = Main.Global.系統語言字典[kind + "16EN"];
            出庫.text = Main.Global.系統語言字典[kind + "17EN"];
            備註.text = Main.Global.系統語言字典[kind + "20EN"];
        }
        else
        {
            中.text = Main.Global.系統語言字典[kind + "00ID"];
            英.text = Main.Global.系統語言字典[kind + "01ID"];
            印.text = Main.Global.系統語言字典[kind + "02ID"];
            簡.text = Main.Global.系統語言字典[kind + "04ID"];
            選擇語言.text = Main.Global.系統語言字典[kind + "03ID"];

            單據未審核s.text = Main.Global.系統語言字典[kind + "25ID"];
            單據已作廢s.text = Main.Global.系統語言字典[kind + "26ID"];
            驗收未入庫s.text = Main.Global.系統語言字典[kind + "27ID"];
            退料未入庫s.text = Main.Global.系統語言字典[kind + "28ID"];
            轉移未入庫s.text = Main.Global.系統語言字典[kind + "29ID"];
            營盤未入庫s.text = Main.Global.系統語言字典[kind + "30ID"];
            領料未出庫s.text = Main.Global.系統語言字典[kind + "31ID"];
            轉移未出庫s.text = Main.Global.系統語言字典[kind + "32ID"];
            營盤未出庫s.text = Main.Global.系統語言字典[kind + "33ID"];

            申請人.text = Main.Global.系統語言字典[kind + "21ID"];
            申請日期.text = Main.Global.系統語言字典[kind + "22ID"];
            核准人.text = Main.Global.系統語言字典[kind + "23ID"];
            核准日期.text = Main.Global.系統語言字典[kind + "24ID"];
            倉儲.text = Main.Global.系統語言字典[kind + "07ID"];
            品名.text = Main.Global.系統語言字典[kind + "14ID"];
            使用工地.text = Main.Global.系統語言字典[kind + "08ID"];
            倉庫.text = Main.Global.系統語言字典[kind + "10ID"];
            入庫.text = Main.Global.系統語言字典[kind + "16ID"];
            出庫.text = Main.Global.系統語言字典[kind + "17ID"];
            備註.text = Main.Global.系統語言字典[kind + "20ID"];
        }
    }
    /// <summary>
    /// Builds the language dictionary from the Tran text resource, one entry per line after the
    /// first.
    /// </summary>
    void 初始化系統語言()
    {
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        // Starts at 1, so the first line of the file never becomes an entry.
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            // A short line, or a key already present, throws; the empty catch skips that line and
            // continues.
            try
            {
                // Key joins characters 0–2, 4–5 and 7–8, and the value is everything from index 10
                // on. "H16 25 CH Text" gives key "H1625CH" and value "Text".
                string key = Main.Global.系統語言資料[i].ToString().Substring(0, 3) +
                    Main.Global.系統語言資料[i].ToString().Substring(4, 2) +
                    Main.Global.系統語言資料[i].ToString().Substring(7, 2);
                string value = Main.Global.系統語言資料[i].ToString().Substring(10);
                Main.Global.系統語言字典.Add(key, value);
            }
            catch { }
        }
    }
}
