/*
 * Runs the second-level purchase approval screen: it lists the orders awaiting approval, shows one
 * order's supplier, line items and totals, and sends approve or void requests, each as a GET
 * request to a shared base address with a comm command. Start fits the canvas to the device, then
 * launches separate coroutines for the update check, the signature list, the order list and a
 * default value. Clicking an order, or a pending jump target, starts the supplier, line-item and
 * signature-image loads and swaps 畫面一 for 畫面二. The line-item coroutine stores its rows in jsond;
 * the reference-price fetchers write into those rows, and the row buttons read them later. Buttons
 * created at run time are kept in copy and copy1 so each reload or return can destroy them first,
 * while Update polls for a system update every minute and leaves the scene after an idle period.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using TMPro;
using System;
using UnityEngine.SceneManagement;
using SimpleJSON;
using System.Collections;
using System.Collections.Generic;
using XCharts.Runtime;
using UnityEngine.Networking;

/// <summary>
/// Unity component behind the approval scene. Most requests add Main.Global.預設伺服器路徑 as the se
/// parameter to Main.Global.阿帕契路徑. Labels whose names end in s hold the selected order's values,
/// and the unsuffixed labels are headings that 系統語言轉換 fills.
/// </summary>
public class 採購二級核准 : MonoBehaviour
{
    /// <summary>
    /// List screen. It is active at start, after 上一頁, and after a successful approval or void.
    /// </summary>
    [SerializeField] private GameObject 畫面一;
    /// <summary>
    /// Detail screen for one order. It is shown only while 畫面一 is hidden.
    /// </summary>
    [SerializeField] private GameObject 畫面二;
    /// <summary>
    /// Message pop-up. Its text is 備註s, which holds approval or void results, errors, or one row's
    /// remarks.
    /// </summary>
    [SerializeField] private GameObject 彈出面板;
    /// <summary>
    /// Price-comparison pop-up that holds the bar chart filled by 料號比對價格.
    /// </summary>
    [SerializeField] private GameObject 彈出面板1;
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
    [SerializeField] private TextMeshProUGUI 選擇公司;
    [SerializeField] private TextMeshProUGUI 採購單號;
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
    [SerializeField] private TextMeshProUGUI 金額;
    [SerializeField] private TextMeshProUGUI 圖片;
    [SerializeField] private TextMeshProUGUI 備註;
    [SerializeField] private Text 平均單價;
    [SerializeField] private Text 上一次購買日期;
    [SerializeField] private TextMeshProUGUI 圖檔編號;
    [SerializeField] private TextMeshProUGUI 一級簽核;
    [SerializeField] private TextMeshProUGUI 二級簽核;
    /// <summary>
    /// The labels from here to 地址s show the selected order. 折扣s and PPNs hold raw server values
    /// that 採購一級明細表 later parses as numbers, and 折扣ss and PPNss hold the computed amounts.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 選擇公司s;
    [SerializeField] private TextMeshProUGUI 採購單號s;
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
    /// <summary>
    /// Name of the signature the approver will sign with. 核准 refuses to run while it is empty.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 簽名檔s;
    /// <summary>
    /// Order buttons created by 採購二級核准清單. DeletetextCopy destroys them before the list is rebuilt.
    /// </summary>
    private List<GameObject> copy = new List<GameObject>();
    /// <summary>
    /// Line-item rows created by 採購一級明細表. DeletetextCopy1 destroys them on return, reload or toggle
    /// change.
    /// </summary>
    private List<GameObject> copy1 = new List<GameObject>();
    /// <summary>
    /// Shows the approver's chosen signature image.
    /// </summary>
    [SerializeField] private RawImage rowImage;
    /// <summary>
    /// Shows the signature stored on the order itself (column 16 of the list row).
    /// </summary>
    [SerializeField] private RawImage rowImage1;
    /// <summary>
    /// toggleA and toggleB act as a pair with exactly one of them on. With A on, column 24 is
    /// filled with a weighted average; with B on, it is filled from the latest-date query.
    /// </summary>
    [SerializeField] private Toggle toggleA;
    [SerializeField] private Toggle toggleB;
    public GameObject buttonPrefab;
    public Transform buttonParent;
    public GameObject buttonceneter;
    public GameObject buttonPrefab1;
    public Transform buttonParent1;
    public GameObject buttonceneter1;
    public GameObject buttonPrefab2;
    public Transform buttonParent2;
    public GameObject buttonceneter2;
    /// <summary>
    /// Text components of the row being built. The field is overwritten for every row, so click
    /// handlers must capture their own references instead.
    /// </summary>
    private TextMeshProUGUI[] texts1;
    public Sprite 沒圖;
    private Button[] bts;
    public CanvasScaler canvasScaler;
    /// <summary>
    /// Seconds without input before Update loads scene 1, skipped when quick login is set.
    /// </summary>
    public float idleTime = 300f;
    private float timeSinceLastInteraction;
    [SerializeField]
    private GameObject bar;
    /// <summary>
    /// Seconds between update checks in Update.
    /// </summary>
    private float interval = 60f;
    private float timer = 0f;
    [SerializeField] private GameObject 讀取面板;
    [SerializeField] private TextMeshProUGUI 讀取;
    /// <summary>
    /// dotCount cycles 0 to 3 and loadingText holds the matching dots for AnimateText.
    /// </summary>
    private int dotCount = 0;
    private string loadingText = "";
    /// <summary>
    /// Supplier number of the selected order. It is set on click or jump and cleared by 上一頁.
    /// </summary>
    private string 供應商編號 = "";
    /// <summary>
    /// L, W and M are set per notification target from its flags, and they decide which channels
    /// LINE_搜尋符合通知對象 sends to.
    /// </summary>
    private bool L;
    private bool W;
    private bool M;
    /// <summary>
    /// Order matters here: scale, xbar and ybar must be computed before 網頁 uses them, and
    /// panelRectTransform must be read from panel before that call. The coroutines started here run
    /// side by side, so their completion order is not fixed.
    /// </summary>
    void Start()
    {
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        float width = Screen.width;
        float height = Screen.height;
        float deviceAspectRatio = width / height;
        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }
        // Compares the screen against the 1600x1000 design size, whose ratio is 1.6. Example:
        // 2400x1080 has a ratio of about 2.22, so the canvas matches height, scale = 1080/1000 =
        // 1.08 and xbar = (2400 − 1728)/2 = 336 pixels of side margin.
        if (deviceAspectRatio > 1.6)
        {
            // 寬螢幕，依高度縮放
            canvasScaler.matchWidthOrHeight = 1f;
        }
        else
        {
            // 標準螢幕，依寬度縮放
            canvasScaler.matchWidthOrHeight = 0f;
        }
        // 確定scale值
        if (canvasScaler.matchWidthOrHeight == 0)
        {
            // Width-matched case. Example: 1600x1200 has a ratio of 1.33, so scale = 1 and ybar =
            // (1200 − 1000)/2 = 100 pixels of top margin.
            scale = width / 1600f;
            // 更新xbar值
            xbar = 0;
            ybar = (height - 1000 * scale) / 2;
        }
        else
        {
            scale = height / 1000f;
            // 更新ybar值
            xbar = (width - 1600 * scale) / 2;
            ybar = 0;
        }
        panelRectTransform = panel.GetComponent<RectTransform>();
        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());
        // Labels are localized and the language buttons placed before either screen is shown.
        系統語言轉換();
        語言選擇按鈕();
        畫面一.SetActive(true);
        畫面二.SetActive(false);
        // Builds the help web view at once; it is shown only if 說明顯示查詢 decides so.
        網頁(panelRectTransform, scale, xbar, ybar);
        StartCoroutine(簽名檔清單());
        StartCoroutine(採購二級核准清單());
        StartCoroutine(系統預設值());
    }
    /// <summary>
    /// Fetches one system default and parses the whole response body as a long into 基數. A
    /// non-numeric body makes long.Parse throw, which ends this coroutine. A connection error
    /// leaves 基數 at 0.
    /// </summary>
    IEnumerator 系統預設值()
    {
        string comm = "系統預設值";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
        }
        else
        {
            string jsonString = www.downloadHandler.text;
            基數 = long.Parse(jsonString);
            Debug.Log(基數);
        }
        yield break;
    }
    /// <summary>
    /// Loops forever, appending 0 to 3 dots to the loading text captured at start. Every 0.5 s the
    /// suffix steps "", ".", "..", "...", then back to "", so one cycle takes 2 s.
    /// </summary>
    IEnumerator AnimateText()
    {
        string 慢慢 = 讀取.text.ToString();
        while (true)
        {
            yield return new WaitForSeconds(0.5f); // 每0.5秒增加一個点

            // The base text is read once before the loop, so dots never pile up on earlier dots.
            if (dotCount < 3)
            {
                loadingText += ".";
                dotCount++;
            }
            else
            {
                loadingText = ""; // 当达到三个点的时候，重置文本
                dotCount = 0;     // 重置计数器
            }
            讀取.text = 慢慢 + loadingText;
        }
    }
    /// <summary>
    /// Loads every signature row, with the signature name in column 0 and the owner in column 1. It
    /// picks the current user's default signature and builds one selectable button per row in
    /// buttonParent2. Loading its image is left to 簽名檔圖片.
    /// </summary>
    IEnumerator 簽名檔清單()
    {
        string comm = "簽名檔清單";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
        }
        else
        {
            string jsonString = www.downloadHandler.text;
            JSONNode json = JSON.Parse(jsonString);
            // At level "00" the first row becomes the default. Otherwise each row whose column 1
            // equals the login name is applied, so with several matches the label ends on the last
            // one.
            if (Main.Global.級別 == "00")
            {
                // Blank texture shown until the image request finishes.
                rowImage.texture = Texture2D.blackTexture;
                string 簽名檔 = json[0][0].ToString().Trim('\"');
                簽名檔s.text = 簽名檔;
                StartCoroutine(簽名檔圖片(簽名檔));
            }
            else
            {
                for (int i = 0; i < json.Count; i++)
                {
                    string 級別s = json[i][1].ToString().Trim('\"');
                    string 人員 = Main.Global.人員;
                    // One login name is lowercased before it is compared with column 1.
                    if (人員 == "USERA")
                    {
                        人員 = "usera";
                    }
                    if (人員 == 級別s)
                    {
                        string 簽名檔 = json[i][0].ToString().Trim('\"');
                        簽名檔s.text = 簽名檔;
                        StartCoroutine(簽名檔圖片(簽名檔));
                    }
                }
            }
            Debug.Log(json);
            // Buttons sit 40 units apart starting at y = 2. Example: with 3 rows, y ends at −2 +
            // 3·40 = 118, which becomes the scroll content height.
            float y = -2;
            for (int i = 0; i < json.Count; i++)
            {
                GameObject newButton = Instantiate(buttonPrefab2);
                RectTransform buttonRecttransform = newButton.GetComponent<RectTransform>();
                buttonRecttransform.anchoredPosition = new Vector2(2, -y); // 設置按鈕位置
                newButton.transform.SetParent(buttonParent2, false);
                Button button = newButton.GetComponentInChildren<Button>();
                TextMeshProUGUI buttonText = newButton.GetComponentInChildren<TextMeshProUGUI>();
                string 簽名檔 = json[i][0].ToString().Trim('\"');
                buttonText.text = 簽名檔;
                // The loop variable is shared by all iterations of a for loop, so a lambda
                // capturing i would read json.Count after the loop. Copying it into index gives
                // each button its own row.
                int index = i;
                button.onClick.AddListener(() =>
                {
                    rowImage.texture = Texture2D.blackTexture;
                    string 點選簽名檔 = json[index][0].ToString().Trim('\"');
                    簽名檔s.text = 點選簽名檔;
                    StartCoroutine(簽名檔圖片(點選簽名檔));
                });
                y += 40;
            }
            RectTransform buttonceneterRecttransform = buttonceneter2.GetComponent<RectTransform>();
            buttonceneterRecttransform.sizeDelta = new Vector2(buttonceneterRecttransform.sizeDelta.x, y);
            // On success this hides the loading panel that 採購二級核准清單 may have shown.
            讀取面板.SetActive(false);
        }
        yield break;
    }
    /// <summary>
    /// Same request as 簽名檔圖片, but the decoded image goes to rowImage1, the order's own signature,
    /// instead of the approver's.
    /// </summary>
    IEnumerator 簽名檔圖片1(string pa)
    {
        string comm = "簽名檔圖片";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}", comm, se, pa);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
        }
        else
        {
            string jsonString = www.downloadHandler.text;
            JSONNode json = JSON.Parse(jsonString);
            // Element 0 of the response holds base64 image bytes. ToString returns the JSON form
            // with quotes, so Trim removes them before decoding. LoadImage replaces the 2x2
            // placeholder size with the real size.
            string 圖片 = json[0].ToString().Trim('\"');
            byte[] bytes = System.Convert.FromBase64String(圖片);
            Texture2D texture = new Texture2D(2, 2);
            texture.LoadImage(bytes);
            rowImage1.texture = texture;
        }
    }
    /// <summary>
    /// Requests a signature image by name (PA4) and shows it in rowImage.
    /// </summary>
    IEnumerator 簽名檔圖片(string pa)
    {
        string comm = "簽名檔圖片";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}", comm, se, pa);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
        }
        else
        {
            string jsonString = www.downloadHandler.text;
            JSONNode json = JSON.Parse(jsonString);
            string 圖片 = json[0].ToString().Trim('\"');
            byte[] bytes = System.Convert.FromBase64String(圖片);
            Texture2D texture = new Texture2D(2, 2);
            texture.LoadImage(bytes);
            rowImage.texture = texture;
        }
    }

    /// <summary>
    /// Asks the server for its update state with no se parameter. Only an exact match of the body
    /// with the update marker loads scene 1; any other body or a connection error leaves the scene
    /// as it is. Start calls it once and Update calls it every interval seconds.
    /// </summary>
    IEnumerator 判斷更新()
    {
        string comm = "更新";
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}", comm);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
        }
        else
        {
            string at = www.downloadHandler.text.ToString();
            Debug.Log(at);
            if (at == "系統更新")
            {
                change_Secen(1);
            }
        }
        yield break;
    }
    /// <summary>
    /// Shows the loading panel, fetches the orders awaiting second-level approval, and rebuilds the
    /// order buttons. Each button opens its order the same way the jump branch below does.
    /// Approving and voiding call it again after success to refresh the list.
    /// </summary>
    IEnumerator 採購二級核准清單()
    {
        讀取面板.SetActive(true);
        string comm = "採購二級核准清單";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
        }
        else
        {
            string jsonString = www.downloadHandler.text;
            JSONNode json = JSON.Parse(jsonString);
            Debug.Log(json);
            // Old buttons are destroyed first so a reload does not stack new buttons on top of old
            // ones.
            if (copy != null)
            {
                DeletetextCopy();
            }
            // Buttons are 75 units apart starting at y = 3. Example: 4 orders give a content
            // height of 3 + 4·75 = 303.
            float y = 3;
            for (int i = 0; i < json.Count; i++)
            {
                GameObject newButton = Instantiate(buttonPrefab);
                RectTransform buttonRecttransform = newButton.GetComponent<RectTransform>();
                buttonRecttransform.anchoredPosition = new Vector2(2, -y); // 設置按鈕位置
                newButton.transform.SetParent(buttonParent, false);
                Button button = newButton.GetComponentInChildren<Button>();
                TextMeshProUGUI buttonText = newButton.GetComponentInChildren<TextMeshProUGUI>();
                string 採購單號 = json[i][0].ToString().Trim('\"');
                buttonText.text = 採購單號;
                // Copied so each click reads its own row; capturing i would give json.Count once
                // the loop ends.
                int index = i;
                button.onClick.AddListener(() =>
                {
                    // Assigning a node directly as text uses SimpleJSON's implicit string value,
                    // which has no quotes. The ToString().Trim form used elsewhere strips the
                    // quotes that ToString adds. Column 0 is the order number, 2 the required
                    // date, 3 the usage place, 13 the discount and 15 the PPN.
                    採購單號s.text = json[index][0];
                    需求日期s.text = json[index][2];
                    使用地點s.text = json[index][3];
                    折扣s.text = json[index][13];
                    PPNs.text = json[index][15];
                    string 單號 = json[index][0].ToString().Trim('\"');
                    // The company label depends only on the first three characters of the order
                    // number. Substring(0, 3) throws if the number is shorter than three
                    // characters.
                    if (單號.Substring(0, 3) == "PGS")
                    {
                        選擇公司s.text = "Northwind Holdings";
                    }
                    else
                    {
                        選擇公司s.text = "Contoso Works";
                    }
                    string 供應商編號 = json[index][1].ToString().Trim('\"');
                    this.供應商編號 = 供應商編號;
                    // The three loads start together. 採購一級明細表 runs up to its first yield right
                    // away, so it shows the loading panel again.
                    StartCoroutine(供應商資料(供應商編號));
                    StartCoroutine(採購一級明細表(單號));
                    string 簽名檔 = json[index][16].ToString().Trim('\"');
                    StartCoroutine(簽名檔圖片1(簽名檔));
                    畫面一.SetActive(false);
                    畫面二.SetActive(true);
                    讀取面板.SetActive(true);
                });
                // Each button is recorded in copy so the next reload can destroy it.
                y += 75;
                copy.Add(newButton);
            }
            RectTransform buttonceneterRecttransform = buttonceneter.GetComponent<RectTransform>();
            buttonceneterRecttransform.sizeDelta = new Vector2(buttonceneterRecttransform.sizeDelta.x, y);
            // A pending jump from another scene opens the order whose number equals
            // Main.Global.跳轉1 with the same steps as a click. The flag is then cleared so later
            // reloads stay on the list.
            if (Main.Global.跳轉)
            {
                for (int i = 0; i < json.Count; i++)
                {
                    if (json[i][0].ToString().Trim('\"') == Main.Global.跳轉1)
                    {
                        採購單號s.text = json[i][0];
                        需求日期s.text = json[i][2];
                        使用地點s.text = json[i][3];
                        折扣s.text = json[i][13];
                        PPNs.text = json[i][15];
                        string 採購單號 = json[i][0].ToString().Trim('\"');
                        if (採購單號.Substring(0, 3) == "PGS")
                        {
                            選擇公司s.text = "Northwind Holdings";
                        }
                        else
                        {
                            選擇公司s.text = "Contoso Works";
                        }
                        string 供應商編號 = json[i][1].ToString().Trim('\"');
                        this.供應商編號 = 供應商編號;
                        StartCoroutine(供應商資料(供應商編號));
                        StartCoroutine(採購一級明細表(採購單號));
                        string 簽名檔 = json[i][16].ToString().Trim('\"');
                        StartCoroutine(簽名檔圖片1(簽名檔));
                        畫面一.SetActive(false);
                        畫面二.SetActive(true);
                        讀取面板.SetActive(true);
                    }
                }
                Main.Global.跳轉 = false;
            }
            讀取面板.SetActive(false);
        }
        yield break;
    }
    /// <summary>
    /// Looks up one item number (PA3) and writes element 1 of the reply into column 24 of jsond row
    /// i, the reference price that 採購一級明細表 parses next. A connection error leaves column 24 as it
    /// was.
    /// </summary>
    IEnumerator 最近日期(string pa, int i)
    {
        string comm = "最近日期";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA3={2}", comm, se, pa);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
        }
        else
        {
            string jsonString = www.downloadHandler.text;
            JSONNode json1 = JSON.Parse(jsonString);
            jsond[i][24] = json1[1];
            if (json1 != null)
            {
                jsond[i][24] = json1[1];
            }
        }
    }
    /// <summary>
    /// Same contract as 最近日期 with a different command. Element 1 of the reply overwrites column 24
    /// of jsond row i and becomes the reference price.
    /// </summary>
    IEnumerator 加權平均(string pa, int i)
    {
        string comm = "加權平均";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA3={2}", comm, se, pa);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
        }
        else
        {
            string jsonString = www.downloadHandler.text;
            JSONNode json1 = JSON.Parse(jsonString);
            jsond[i][24] = json1[1];
            if (json1 != null)
            {
                jsond[i][24] = json1[1];
            }
        }
    }
    /// <summary>
    /// Line-item rows of the open order. It is written by 採購一級明細表, patched in column 24 by the two
    /// fetchers, and read later by the row click handlers.
    /// </summary>
    private JSONNode jsond;
    /// <summary>
    /// Fetches the lines of order pa, fills each row's reference price, builds one row per line and
    /// computes discount, PPN and the grand total. Rows are 100 units apart, so content height =
    /// 100 × line count. It relies on 折扣s and PPNs already holding numbers from the list click or
    /// jump.
    /// </summary>
    IEnumerator 採購一級明細表(string pa)
    {
        讀取面板.SetActive(true);
        string comm = "採購一級明細表";
        string se = Main.Global.預設伺服器路徑;
        string yy = "";
        // Simplified Chinese is sent as traditional Chinese in PA2; every other language is passed
        // as it is.
        if (Main.Global.系統語言 == "簡體中文")
        {
            yy = "繁體中文";
        }
        else
        {
            yy = Main.Global.系統語言;
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA2={3}", comm, se, pa, yy);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
        }
        else
        {
            string jsonString = www.downloadHandler.text;
            jsond = JSON.Parse(jsonString);
            int sum = 0;
            double total = 0;
            // Reference prices are fetched one line at a time and each is awaited, so every row
            // has column 24 before any row is drawn. If neither toggle is on, or both are, nothing
            // is fetched and the server's own column 24 is used.
            for (int i = 0; i < jsond.Count; i++)
            {
                string 料號s = jsond[i][12].ToString().Trim('\"');
                if (toggleB.isOn == false && toggleA.isOn == true)
                {
                    yield return StartCoroutine(加權平均(料號s, i));
                }
                if (toggleA.isOn == false && toggleB.isOn == true)
                {
                    yield return StartCoroutine(最近日期(料號s, i));
                }
            }
            for (int i = 0; i < jsond.Count; i++)
            {
                GameObject newButton = Instantiate(buttonPrefab1);
                RectTransform buttonRecttransform = newButton.GetComponent<RectTransform>();
                buttonRecttransform.anchoredPosition = new Vector2(0, -sum); // 設置按鈕位置
                newButton.transform.SetParent(buttonParent1, false);
                Button[] buttons = newButton.GetComponentsInChildren<Button>();
                Image[] allImages = newButton.GetComponentsInChildren<Image>();
                texts1 = newButton.GetComponentsInChildren<TextMeshProUGUI>();
                // The line number is zero-padded to two digits: i = 0 gives "01" and i = 9 gives
                // "10".
                if (i < 9)
                {
                    texts1[0].text = "0" + (i + 1).ToString();
                }
                else
                {
                    texts1[0].text = (i + 1).ToString();
                }
                texts1[1].text = jsond[i][2];
                texts1[2].text = jsond[i][3];
                texts1[3].text = jsond[i][4];
                texts1[9].text = jsond[i][5];
                // Column 6 is the quantity, rounded to a whole number. Columns 8 and 9 are the
                // unit price k and the amount m, and column 24 is the reference price o. Each is
                // shown rounded with thousands separators.
                int j = (int)Math.Round(double.Parse(jsond[i][6]), 0);
                texts1[4].text = j.ToString();
                double k = double.Parse(jsond[i][8]);
                int l = (int)Math.Round(k, 0);
                texts1[5].text = l.ToString("#,##0");
                double m = double.Parse(jsond[i][9]);
                int n = (int)Math.Round(m, 0);
                texts1[6].text = n.ToString("#,##0");
                double o = double.Parse(jsond[i][24]);
                int p = (int)Math.Round(o, 0);
                texts1[7].text = p.ToString("#,##0");
                // A unit price that rounds to 0 is shown as "0 % →" and skips the division below.
                if (l == 0)
                {
                    texts1[8].text = "0 % →";
                }
                else
                {
                    // Percentage change of the unit price relative to the reference, rounded away
                    // from zero. Example: k = 100 and o = 80 give (20/100)·100 = 20, shown as "20
                    // % ↗" with r = 20. k = 100 and o = 125 give −25, shown as "-25 % ↘".
                    int q = (int)Math.Round((((k - o) / k) * 100), MidpointRounding.AwayFromZero);
                    int r = Math.Abs(q);
                    if (q > 0)
                    {
                        texts1[8].text = q.ToString() + " % ↗";
                    }
                    else if (q < 0)
                    {
                        texts1[8].text = q.ToString() + " % ↘";
                    }
                    else if (q == 0)
                    {
                        texts1[8].text = "0 % →";
                    }
                    // The absolute change selects a row tint: 5 to 14 is green, 15 to 29 is light
                    // blue, and 30 or more is light red. Under 5 the prefab colours stay. Only
                    // images directly under the row root are tinted, not deeper ones.
                    if (r >= 5 && r < 15)
                    {
                        foreach (var image in allImages)
                        {
                            if (image.transform.parent == newButton.transform)
                            {
                                image.color = new Color32(160, 255, 160, 255);
                            }
                        }
                    }
                    else if (r >= 15 && r < 30)
                    {
                        foreach (var image in allImages)
                        {
                            if (image.transform.parent == newButton.transform)
                            {
                                image.color = new Color32(0, 200, 255, 255);
                            }
                        }
                    }
                    else if (r >= 30)
                    {
                        foreach (var image in allImages)
                        {
                            if (image.transform.parent == newButton.transform)
                            {
                                image.color = new Color32(255, 160, 160, 255);
                            }
                        }
                    }
                }
                // The unrounded amount is summed, so the total can differ slightly from adding up
                // the rounded row values.
                total += m;
                // Columns 14 to 20 are appended to the specification text, each non-empty one
                // after a "、". Example: specification "A" with only column 15 set to "B" shows
                // "A、B".
                for (int eug = 14; eug < 21; eug++)
                {
                    if (!string.IsNullOrEmpty(jsond[i][eug]))
                    {
                        string a = jsond[i][eug].ToString().Trim('\"');
                        texts1[3].text += "、" + a;
                    }
                }
                // The row image is looked up on disk as image/<column 27>_<column 28>.jpg under
                // persistentDataPath. If that file is missing, the 沒圖 sprite's texture is used.
                // The local byte array shadows the field, which is why the fallback uses this.沒圖.
                string 料號 = jsond[i][27].ToString().Trim('\"');
                string 編號 = jsond[i][28].ToString().Trim('\"');
                string filePath = Application.persistentDataPath + "/image/" + 料號 + "_" + 編號 + ".jpg";
                if (File.Exists(filePath))
                {
                    byte[] 沒圖 = File.ReadAllBytes(filePath);
                    Texture2D texture = new Texture2D(2, 2);
                    texture.LoadImage(沒圖);
                    newButton.GetComponentInChildren<RawImage>().texture = texture;
                }
                else
                {
                    newButton.GetComponentInChildren<RawImage>().texture = this.沒圖.texture;
                }
                // Captures this row's remark text, because texts1 will point to a later row by the
                // time the button is clicked.
                TextMeshProUGUI nineText = texts1[9];
                int index = i;
                // The first button opens the price chart for this line's item number (column 12),
                // and the second shows the line's remark in the message pop-up.
                buttons[0].onClick.AddListener(() =>
                {
                    彈出面板1.SetActive(true);
                    string 比對料號 = jsond[index][12].ToString().Trim('\"');
                    StartCoroutine(料號比對價格(比對料號));
                });
                buttons[1].onClick.AddListener(() =>
                {
                    彈出面板.SetActive(true);
                    備註s.text = nineText.text;
                });
                sum += 100;
                copy1.Add(newButton);
            }
            // The discount is applied as a fraction of the total and PPN as a percentage of the
            // discounted total. Example: total 1000, discount 0.1 and PPN 11 give a discount of
            // 100 and PPN (1000 − 100)·11/100 = 99, so the grand total is 999. A PPN of "0" gives
            // 0 and a total of 900. Non-numeric text in either label makes double.Parse throw.
            double 折扣 = double.Parse(折扣s.text);
            double PPN = double.Parse(PPNs.text);
            double 計算折扣 = 折扣 * total;
            double 計算PPN = 0;
            折扣ss.text = 計算折扣.ToString("#,##0");
            if (PPNs.text != "0")
            {
                // When the discount label reads "0", 計算折扣 is already 0, so both branches give the
                // same PPN.
                if (折扣s.text == "0")
                {
                    計算PPN = total * PPN / 100;
                    PPNss.text = 計算PPN.ToString("#,##0");
                }
                else
                {
                    計算PPN = (total - 計算折扣) * PPN / 100;
                    PPNss.text = 計算PPN.ToString("#,##0");
                }
            }
            else
            {
                PPNss.text = "0";
            }
            total = total - 計算折扣 + 計算PPN;
            總金額s.text = total.ToString("#,##0");
            RectTransform buttonceneterRecttransform = buttonceneter1.GetComponent<RectTransform>();
            buttonceneterRecttransform.sizeDelta = new Vector2(buttonceneterRecttransform.sizeDelta.x, sum);
            讀取面板.SetActive(false);
        }
        yield break;
    }
    /// <summary>
    /// Fills the bar chart with one bar per row of the reply: column 0 is the category label and
    /// column 3 the value, parsed as a float. ClearData runs first so reopening the pop-up does not
    /// add bars onto the previous chart.
    /// </summary>
    IEnumerator 料號比對價格(string pa)
    {
        string comm = "料號比對價格";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA5={2}", comm, se, pa);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
        }
        else
        {
            string jsonString = www.downloadHandler.text;
            JSONNode json = JSON.Parse(jsonString);
            Debug.Log(json);
            var Bar = bar.GetComponent<BarChart>();
            Bar.ClearData();
            // Blanks the chart title, creating the component if the chart has none.
            Bar.EnsureChartComponent<Title>().text = "";

            List<string> itemList = new List<string>();
            List<float> valueList = new List<float>();
            for (int i = 0; i < json.Count; i++)
            {
                itemList.Add(json[i][0].ToString().Trim('\"'));
                string yyy = json[i][3].ToString().Trim('\"');
                valueList.Add(float.Parse(yyy));
            }
            foreach (var item in itemList)
            {
                Bar.AddXAxisData(item);
            }
            foreach (var value in valueList)
            {
                Bar.AddData(0, value);
            }
        }
        yield break;
    }
    /// <summary>
    /// Loads the supplier by number (PA) and fills name, address, phone, fax and email from reply
    /// elements 0 to 4. A connection error leaves the previous supplier's values shown.
    /// </summary>
    IEnumerator 供應商資料(string pa)
    {
        string comm = "供應商資料";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, pa);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
        }
        else
        {
            string jsonString = www.downloadHandler.text;
            JSONNode json = JSON.Parse(jsonString);
            供應商s.text = json[0];
            地址s.text = json[1];
            電話s.text = json[2];
            傳真s.text = json[3];
            郵件s.text = json[4];
        }
    }
    /// <summary>
    /// Returns from the detail screen: clears every order label and the stored supplier number,
    /// resets 單據總價, destroys the line rows and shows the list again. The signature selection is
    /// kept.
    /// </summary>
    public void 上一頁()
    {
        選擇公司s.text = "";
        需求日期s.text = "";
        採購單號s.text = "";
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
        供應商編號 = "";
        單據總價 = 0;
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
    /// <summary>
    /// Keeps the toggle pair exclusive from A's side. If both are off, A is turned back on. If both
    /// are on, B is turned off and the open order is reloaded so column 24 is refetched as a
    /// weighted average. With exactly one on, nothing changes.
    /// </summary>
    public void toggleA_click()
    {
        if (toggleB.isOn == false && toggleA.isOn == false)
        {
            toggleA.isOn = true;
            toggleB.isOn = false;
        }
        else if (toggleB.isOn == true && toggleA.isOn == true)
        {
            toggleA.isOn = true;
            toggleB.isOn = false;
            if (copy1 != null)
            {
                DeletetextCopy1();
            }
            // The reload reads the order number back from the detail label, so it needs an order
            // to be open.
            string 採購單號 = this.採購單號s.text;
            StartCoroutine(採購一級明細表(採購單號));
        }
    }
    /// <summary>
    /// Mirror of toggleA_click that leaves B on. When both were on, it reloads the open order with
    /// latest-date reference prices.
    /// </summary>
    public void toggleB_click()
    {
        if (toggleB.isOn == false && toggleA.isOn == false)
        {
            toggleA.isOn = false;
            toggleB.isOn = true;
        }
        else if (toggleB.isOn == true && toggleA.isOn == true)
        {
            toggleA.isOn = false;
            toggleB.isOn = true;
            if (copy1 != null)
            {
                DeletetextCopy1();
            }
            string 採購單號 = this.採購單號s.text;
            StartCoroutine(採購一級明細表(採購單號));
        }
    }
    /// <summary>
    /// Destroys every tracked order button and empties the list so it can be refilled.
    /// </summary>
    public void DeletetextCopy()
    {
        foreach (GameObject text in copy)
        {
            Destroy(text);
        }
        copy.Clear();
    }
    /// <summary>
    /// Same as DeletetextCopy for the line-item rows.
    /// </summary>
    public void DeletetextCopy1()
    {
        foreach (GameObject text in copy1)
        {
            Destroy(text);
        }
        copy1.Clear();
    }
    /// <summary>
    /// Every interval seconds (60) it re-runs the update check. Unless quick login is set, it
    /// counts seconds without a key or mouse press and loads scene 1 once idleTime (300) is passed.
    /// Any press resets the count.
    /// </summary>
    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0f;
        }
        if (!Main.Global.快速登入)
        {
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
    /// Work slots for the approval code. Slots 0 to 3 hold two-character sources, and slots 4 to 11
    /// hold their single characters, which 轉換 may turn into letters.
    /// </summary>
    string[] QQW = new string[12];
    /// <summary>
    /// Builds an approval code from the signature and today's date and sends it through 採購二級核准1.
    /// The success text is set before the request; a connection error replaces it with the error.
    /// Nothing happens while no signature is chosen, and a signature shorter than two characters
    /// makes Substring throw.
    /// </summary>
    public void 核准()
    {
        string 簽名檔 = 簽名檔s.text;
        Debug.Log(簽名檔);
        if (簽名檔 != "")
        {
            // Slot 0 takes the last two characters of the signature, slot 1 the last two digits of
            // the year and slot 2 the first two. Slot 3 is month + 9, which is always two digits
            // (10 to 21), so its characters can be taken safely. Example: March gives "12".
            string year = DateTime.Now.Year.ToString();
            int month = DateTime.Now.Month;
            QQW[0] = 簽名檔.Substring(簽名檔.Length - 2);
            QQW[1] = year.Substring(year.Length - 2);
            QQW[2] = year.Substring(0, 2);
            QQW[3] = (month + 9).ToString();
            // Each pair is split into single characters, with the second character in the lower
            // slot. For example slot 4 is the last character of the signature and slot 5 the one
            // before it.
            QQW[4] = QQW[0].Substring(1, 1);
            QQW[5] = QQW[0].Substring(0, 1);
            QQW[6] = QQW[1].Substring(1, 1);
            QQW[7] = QQW[1].Substring(0, 1);
            QQW[8] = QQW[2].Substring(1, 1);
            QQW[9] = QQW[2].Substring(0, 1);
            QQW[10] = QQW[3].Substring(1, 1);
            QQW[11] = QQW[3].Substring(0, 1);
            int I;
            // For each of slots 4 to 11 a number from 1 to 4095 is drawn and reduced by 9 until it
            // is at most 9. Example: 4000 − 9·444 = 4. For a result of 1, 2, 4, 6, 8 or 9, 轉換
            // replaces a digit in that slot with a letter.
            for (int ii = 4; ii < 12; ii++)
            {
                System.Random random = new System.Random(DateTime.Now.Millisecond);
                I = random.Next(1, 4096);
                for (int i = 0; i <= 4096; i++)
                {
                    if (I > 9)
                    {
                        I = I - 9;
                    }
                    else if (I < 9)
                    {
                        i = 4096;
                    }
                }
                if (I == 1 || I == 2 || I == 4 || I == 6 || I == 8 || I == 9)
                {
                    轉換(ii);
                }
            }
            System.Random random1 = new System.Random(DateTime.Now.Millisecond);
            I = random1.Next(1, 4096);
            // The trailing number is reduced by 49 while it is above 99, so it ends between 1 and
            // 99. Example: 4000 − 49·80 = 80.
            for (int i = 0; i <= 4096; i++)
            {
                if (I > 99)
                {
                    I = I - 49;
                }
                else if (I < 99)
                {
                    i = 4096;
                }
            }
            // The code interleaves fixed digits with the slots: the month pair sits at both ends
            // (11 and 10), the century digits are slots 9 and 8, the year digits 7 and 6, and the
            // signature characters 5 and 4. The reduced number comes last.
            string auth = QQW[11] + "2" + QQW[9] + "7" + QQW[7] + "0" + QQW[5] + QQW[4] + "1" + QQW[6] + "3" + QQW[8] + "9" + QQW[10] + I.ToString();
            Debug.Log(auth);
            if (Main.Global.系統語言 == "繁體中文")
            {
                備註s.text = "核准成功";
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                備註s.text = "核准成功";
            }
            else if (Main.Global.系統語言 == "English")
            {
                備註s.text = "Approval Successful";
            }
            else
            {
                備註s.text = "Persetujuan Berhasil";
            }
            StartCoroutine(採購二級核准1(auth));
        }
    }
    /// <summary>
    /// Sends the approval with order number, user, today's date as yyyy/MM/dd, signature and code.
    /// On success it shows the pop-up, returns to the list and clears the line rows. If
    /// Main.Global.登入位置 is set, it notifies two fixed recipients under code CC204 in turn, then
    /// reloads the list. Each step is awaited, so the list refreshes last.
    /// </summary>
    IEnumerator 採購二級核准1(string pa4)
    {
        string comm = "採購二級核准";
        string se = Main.Global.預設伺服器路徑;
        string PA1 = 採購單號s.text;
        string PA7 = Main.Global.人員;
        string PA8 = DateTime.Now.ToString("yyyy/MM/dd");
        string PA9 = 簽名檔s.text;
        string PA10 = pa4;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA7={3}&PA8={4}&PA9={5}&PA10={6}", comm, se, PA1, PA7, PA8, PA9, PA10);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            備註s.text = www.error;
            彈出面板.SetActive(true);
        }
        else
        {
            彈出面板.SetActive(true);
            畫面一.SetActive(true);
            畫面二.SetActive(false);
            DeletetextCopy1();
            if (Main.Global.登入位置)
            {
                yield return StartCoroutine(LINE_搜尋符合通知對象("CC204", "王小明"));
                yield return StartCoroutine(LINE_搜尋符合通知對象("CC204", "USERA"));
            }
            yield return StartCoroutine(採購二級核准清單());
        }
        yield break;
    }
    /// <summary>
    /// Builds an 18-character serial: the 14-digit local timestamp yyyyMMddHHmmss followed by a
    /// random number below 1000 padded to 4 digits. Example: a draw of 7 ends the serial in "0007".
    /// </summary>
    public string SQL_LINE_RandomCode()
    {
        System.Random random = new System.Random();
        string calendar_year = DateTime.Now.Year.ToString().Trim().PadLeft(4, '0');
        string calendar_month = DateTime.Now.Month.ToString().Trim().PadLeft(2, '0');
        string calendar_day = DateTime.Now.Day.ToString().Trim().PadLeft(2, '0');
        string clock_hour = DateTime.Now.Hour.ToString().Trim().PadLeft(2, '0');
        string clock_minute = DateTime.Now.Minute.ToString().Trim().PadLeft(2, '0');
        string clock_second = DateTime.Now.Second.ToString().Trim().PadLeft(2, '0');
        string RANDCONT = random.Next(1000).ToString().Trim().PadLeft(4, '0');
        return calendar_year + calendar_month + calendar_day + clock_hour + clock_minute + clock_second + RANDCONT;
    }
    /// <summary>
    /// Looks up a notification target by code and name. From the reply it uses the token (1),
    /// language (2), up to three contacts (3 to 5) and channel flags (6 to 8). It then fetches the
    /// message template for the code and awaits one LINE_發送內容 call per enabled channel and
    /// non-empty contact.
    /// </summary>
    IEnumerator LINE_搜尋符合通知對象(string 代號, string 姓名)
    {
        string comm = "LINE_搜尋符合通知對象";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA9={2}&PA10={3}", comm, se, 代號, 姓名);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(www.error);
        }
        else
        {
            string jsonString = www.downloadHandler.text;
            JSONNode json = JSON.Parse(jsonString);
            // A body that does not parse as JSON gives null, and then nothing is sent.
            if (json != null)
            {
                string token = json[1].ToString().Trim('\"');
                string 語言 = json[2].ToString().Trim('\"');
                string comm1 = "LINE_通知內容";
                string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA9={2}", comm1, se, 代號);
                UnityWebRequest www1 = UnityWebRequest.Get(url1);
                yield return www1.SendWebRequest();
                if (www1.result == UnityWebRequest.Result.ConnectionError)
                {
                    Debug.Log(www1.error);
                }
                else
                {
                    string jsonString1 = www1.downloadHandler.text;
                    JSONNode json1 = JSON.Parse(jsonString1);
                    string 內容 = "";
                    // Only a template of type "A+X+B" builds a message: part 2, then the order
                    // number, then part 3. Any other type leaves 內容 empty, and the sends below
                    // still run with that empty text.
                    if (json1[1].ToString().Trim('\"') == "A+X+B")
                    {
                        string 採購單號 = this.採購單號s.text.ToString();
                        內容 = json1[2].ToString().Trim('\"') + 採購單號 + json1[3].ToString().Trim('\"');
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
                    // The Line channel sends once to the token. WhatsApp and Message each send
                    // once per non-empty contact, so up to seven sends per target.
                    if (L)
                    {
                        yield return StartCoroutine(LINE_發送內容(內容, token, 語言, "Line"));
                    }
                    string 行動1 = json[3].ToString().Trim('\"');
                    string 行動2 = json[4].ToString().Trim('\"');
                    string 行動3 = json[5].ToString().Trim('\"');
                    if (W)
                    {
                        if (行動1 != "")
                        {
                            yield return StartCoroutine(LINE_發送內容(內容, 行動1, 語言, "WhatsApp"));
                        }
                        if (行動2 != "")
                        {
                            yield return StartCoroutine(LINE_發送內容(內容, 行動2, 語言, "WhatsApp"));
                        }
                        if (行動3 != "")
                        {
                            yield return StartCoroutine(LINE_發送內容(內容, 行動3, 語言, "WhatsApp"));
                        }
                    }
                    if (M)
                    {
                        if (行動1 != "")
                        {
                            yield return StartCoroutine(LINE_發送內容(內容, 行動1, 語言, "Message"));
                        }
                        if (行動2 != "")
                        {
                            yield return StartCoroutine(LINE_發送內容(內容, 行動2, 語言, "Message"));
                        }
                        if (行動3 != "")
                        {
                            yield return StartCoroutine(LINE_發送內容(內容, 行動3, 語言, "Message"));
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Sends one notification: a2 is the target (PA4), a1 the text (PA5), a3 the language (PA7) and
    /// a4 the channel name (PA8), plus a fresh serial in PA6. A connection error is only logged.
    /// </summary>
    IEnumerator LINE_發送內容(string a1, string a2, string a3, string a4)
    {
        string num = SQL_LINE_RandomCode();
        string comm = "LINE_發送內容";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}&PA5={3}&PA6={4}&PA7={5}&PA8={6}", comm, se, a2, a1, num, a3, a4);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(www.error);
        }
    }
    private void 轉換(int II)
    {
        if (QQW[II] == "1")
        {
            QQW[II] = "A";
        }
        else if (QQW[II] == "2")
        {
            QQW[II] = "B";
        }
        else if (QQW[II] == "3")
        {
            QQW[II] = "C";
        }
        else if (QQW[II] == "4")
        {
            QQW[II] = "D";
        }
        else if (QQW[II] == "5")
        {
            QQW[II] = "E";
        }
        else if (QQW[II] == "6")
        {
            QQW[II] = "F";
        }
        else if (QQW[II] == "7")
        {
            QQW[II] = "G";
        }
        else if (QQW[II] == "8")
        {
            QQW[II] = "H";
        }
        else if (QQW[II] == "9")
        {
            QQW[II] = "I";
        }
        else if (QQW[II] == "0")
        {
            QQW[II] = "J";
        }
    }
    /// <summary>
    /// Shows the localized void message at once, then sends the void request. A connection error
    /// replaces the message with the error text.
    /// </summary>
    public void 作廢()
    {
        if (Main.Global.系統語言 == "繁體中文")
        {
            備註s.text = "作廢成功";
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            備註s.text = "作废成功";
        }
        else if (Main.Global.系統語言 == "English")
        {
            備註s.text = "Cancellation Successful";
        }
        else
        {
            備註s.text = "Pembatalan Berhasil";
        }
        彈出面板.SetActive(true);
        StartCoroutine(採購單控制表作廢());
    }
    private long 基數;
    private long 單據總價;
    /// <summary>
    /// Voids the open order in the name of the current user (PA6). On success it returns to the
    /// list, destroys the line rows and waits for the list to reload.
    /// </summary>
    IEnumerator 採購單控制表作廢()
    {
        string comm = "採購單控制表作廢";
        string se = Main.Global.預設伺服器路徑;
        string PA1 = 採購單號s.text;
        string PA6 = Main.Global.人員;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA6={3}", comm, se, PA1, PA6);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            備註s.text = www.error;
        }
        else
        {
            畫面一.SetActive(true);
            畫面二.SetActive(false);
            DeletetextCopy1();
            yield return StartCoroutine(採購二級核准清單());
        }
        yield break;
    }
    [SerializeField] private GameObject 網頁面板;
    /// <summary>
    /// Native web view created in 網頁. Its frame is in screen pixels, not canvas units.
    /// </summary>
    private UniWebView webView;
    public GameObject panel;
    private float scale;
    private float xbar;
    private float ybar;
    private RectTransform panelRectTransform;
    /// <summary>
    /// Places the web view over panel by turning the canvas position into pixels: x·scale + xbar
    /// and −y·scale + ybar, with y negated because anchored y grows upward while the frame grows
    /// downward. Example: scale 1.08, xbar 336 and a panel at (100, −50) sized 800x600 give the
    /// frame (444, 54, 864, 648).
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        GameObject uniWebViewObject = new GameObject("UniWebView");
        webView = uniWebViewObject.AddComponent<UniWebView>();
        webView.Frame = new Rect(panelRectTransform.anchoredPosition.x * scale + xbar, -panelRectTransform.anchoredPosition.y * scale + ybar, panelRectTransform.sizeDelta.x * scale, panelRectTransform.sizeDelta.y * scale);
        // Both Chinese variants load one help page; every other language loads the other one.
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            webView.Load("https://help.example/erp-app-15/");
        }
        else
        {
            webView.Load("https://help.example/erp-app-16/");
        }
        StartCoroutine(說明顯示查詢());
    }
    /// <summary>
    /// Decides whether the help page opens by itself, using a per-user, per-page,
    /// per-year-and-month counter on the server. With no record it shows the page and inserts A =
    /// 1, B = 1. After that a stored A below 3 shows it and bumps both, otherwise only A is bumped.
    /// So the page opens on the first three visits of a month.
    /// </summary>
    IEnumerator 說明顯示查詢()
    {
        string comm = "說明顯示查詢";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-15-16";
        DateTime calendar = DateTime.Now;
        int Y = calendar.Year;
        string PB5 = Y.ToString();
        int M = calendar.Month;
        string PB6 = "";
        // The month is zero-padded to two digits, so 3 is sent as "03".
        if (M < 10)
        {
            PB6 = "0" + M.ToString();
        }
        else
        {
            PB6 = M.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}", comm, se, PB1, PB2, PB5, PB6);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
        }
        else
        {
            string jsonString = www.downloadHandler.text;
            JSONNode json = JSON.Parse(jsonString);
            bool XX = false;
            int A;
            int B;
            if (json.Count > 0)
            {
                // Reply element 2 is the visit count A and element 3 the shown count B, both
                // parsed as floats and rounded.
                A = Mathf.RoundToInt(float.Parse(json[2].ToString().Trim('\"')));
                B = Mathf.RoundToInt(float.Parse(json[3].ToString().Trim('\"')));
                if (A < 3)
                {
                    網頁面板.SetActive(true);
                    webView.Show();
                    A++;
                    B++;
                }
                else
                {
                    A++;
                }
            }
            else
            {
                網頁面板.SetActive(true);
                webView.Show();
                A = 1;
                B = 1;
                XX = true;
            }
            if (XX)
            {
                yield return StartCoroutine(說明顯示新增(A, B));
            }
            else
            {
                yield return StartCoroutine(說明顯示修改(A, B));
            }
        }
    }
    /// <summary>
    /// Inserts the first counter record for this user, page and month. The reply is not checked.
    /// </summary>
    IEnumerator 說明顯示新增(int a1, int a2)
    {
        string comm = "說明顯示新增";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-15-16";
        string PB3 = a1.ToString();
        string PB4 = a2.ToString();
        DateTime calendar = DateTime.Now;
        int Y = calendar.Year;
        string PB5 = Y.ToString();
        int M = calendar.Month;
        string PB6 = "";
        if (M < 10)
        {
            PB6 = "0" + M.ToString();
        }
        else
        {
            PB6 = M.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PB1, PB2, PB3, PB4, PB5, PB6);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
        }
        else
        {
        }
        yield break;
    }
    /// <summary>
    /// Updates the counters for this user, page and month. The reply is ignored.
    /// </summary>
    IEnumerator 說明顯示修改(int a1, int a2)
    {
        string comm = "說明顯示修改";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-15-16";
        string PB3 = a1.ToString();
        string PB4 = a2.ToString();
        DateTime calendar = DateTime.Now;
        int Y = calendar.Year;
        string PB5 = Y.ToString();
        int M = calendar.Month;
        string PB6 = "";
        if (M < 10)
        {
            PB6 = "0" + M.ToString();
        }
        else
        {
            PB6 = M.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PB1, PB2, PB3, PB4, PB5, PB6);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
        }
        else
        {
        }
        yield break;
    }
    /// <summary>
    /// Hides both the Unity panel and the native view; the native view draws above the canvas, so
    /// hiding the panel alone would not remove it.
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
    /// Loads a scene by build index. Index 1 is used for updates and idle time, index 3 for home
    /// and exit.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }
    /// <summary>
    /// Also clears the message so the next pop-up does not show old text.
    /// </summary>
    public void 彈出面板關閉()
    {
        備註s.text = "";
        彈出面板.SetActive(false);
    }
    public void 彈出面板關閉1()
    {
        彈出面板1.SetActive(false);
    }
    public void 回首頁()
    {
        change_Secen(3);
    }
    public void 供應商資訊按鈕()
    {
        供應商資訊.SetActive(!供應商資訊.activeSelf);
    }
    /// <summary>
    /// Each language setter stores the language, relabels the screen, rearranges the language
    /// buttons, closes the picker and loads the help page for that language group.
    /// </summary>
    public void setting_中()
    {
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/erp-app-15/");
    }
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/erp-app-15/");
    }
    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/erp-app-16/");
    }
    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/erp-app-16/");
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
    /// <summary>
    /// Puts the current language's button last, at (1200, 1200) away from the row, and lays out the
    /// other three at x = 0, 300 and 600. Example: in English the row is Traditional, Simplified,
    /// Indonesian. Both branches build the same order; the second only clears the previous array
    /// first.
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
            RectTransform rectTransform = bts[i].GetComponent<RectTransform>();
            if (i == 3)
            {
                rectTransform.anchoredPosition = new Vector2(1200 * 1, 1200 * 1);
            }
            else
            {
                rectTransform.anchoredPosition = new Vector2(300 * i, 0);
            }
        }
    }
    /// <summary>
    /// Fills the headings from the shared dictionary. A key is window code, two-digit label number
    /// and language suffix; for example "H08" + "06" + "EN" gives "H0806EN" for the order-number
    /// heading. Any language other than the three named ones uses the ID suffix.
    /// </summary>
    void 系統語言轉換()
    {
        string 窗口 = "H08";
        if (Main.Global.系統語言 == "繁體中文")
        {
            中.text = Main.Global.系統語言字典[窗口 + "00CH"];
            英.text = Main.Global.系統語言字典[窗口 + "01CH"];
            印.text = Main.Global.系統語言字典[窗口 + "02CH"];
            簡.text = Main.Global.系統語言字典[窗口 + "04CH"];
            選擇語言.text = Main.Global.系統語言字典[窗口 + "03CH"];
            採購單號.text = Main.Global.系統語言字典[窗口 + "06CH"];
            選擇公司.text = Main.Global.系統語言字典[窗口 + "07CH"];
            需求日期.text = Main.Global.系統語言字典[窗口 + "08CH"];
            使用地點.text = Main.Global.系統語言字典[窗口 + "10CH"];
            總金額.text = Main.Global.系統語言字典[窗口 + "11CH"];
            電話.text = Main.Global.系統語言字典[窗口 + "12CH"];
            傳真.text = Main.Global.系統語言字典[窗口 + "13CH"];
            郵件.text = Main.Global.系統語言字典[窗口 + "14CH"];
            地址.text = Main.Global.系統語言字典[窗口 + "15CH"];
            項次.text = Main.Global.系統語言字典[窗口 + "17CH"];
            合約號.text = Main.Global.系統語言字典[窗口 + "23CH"];
            品名.text = Main.Global.系統語言字典[窗口 + "18CH"];
            規格.text = Main.Global.系統語言字典[窗口 + "19CH"];
            數量.text = Main.Global.系統語言字典[窗口 + "20CH"];
            單價.text = Main.Global.系統語言字典[窗口 + "21CH"];
            圖片.text = Main.Global.系統語言字典[窗口 + "22CH"];
            備註.text = Main.Global.系統語言字典[窗口 + "16CH"];
            金額.text = Main.Global.系統語言字典[窗口 + "24CH"];
            平均單價.text = Main.Global.系統語言字典[窗口 + "25CH"];
            上一次購買日期.text = Main.Global.系統語言字典[窗口 + "26CH"];
            圖檔編號.text = Main.Global.系統語言字典[窗口 + "27CH"];
            一級簽核.text = Main.Global.系統語言字典[窗口 + "28CH"];
            二級簽核.text = Main.Global.系統語言字典[窗口 + "29CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            中.text = Main.Global.系統語言字典[窗口 + "00CS"];
            英.text = Main.Global.系統語言字典[窗口 + "01CS"];
            印.text = Main.Global.系統語言字典[窗口 + "02CS"];
            簡.text = Main.Global.系統語言字典[窗口 + "04CS"];
            選擇語言.text = Main.Global.系統語言字典[窗口 + "03CS"];
            採購單號.text = Main.Global.系統語言字典[窗口 + "06CS"];
            選擇公司.text = Main.Global.系統語言字典[窗口 + "07CS"];
            需求日期.text = Main.Global.系統語言字典[窗口 + "08CS"];
            使用地點.text = Main.Global.系統語言字典[窗口 + "10CS"];
            總金額.text = Main.Global.系統語言字典[窗口 + "11CS"];
            電話.text = Main.Global.系統語言字典[窗口 + "12CS"];
            傳真.text = Main.Global.系統語言字典[窗口 + "13CS"];
            郵件.text = Main.Global.系統語言字典[窗口 + "14CS"];
            地址.text = Main.Global.系統語言字典[窗口 + "15CS"];
            項次.text = Main.Global.系統語言字典[窗口 + "17CS"];
            合約號.text = Main.Global.系統語言字典[窗口 + "23CS"];
            品名.text = Main.Global.系統語言字典[窗口 + "18CS"];
            規格.text = Main.Global.系統語言字典[窗口 + "19CS"];
            數量.text = Main.Global.系統語言字典[窗口 + "20CS"];
            單價.text = Main.Global.系統語言字典[窗口 + "21CS"];
            圖片.text = Main.Global.系統語言字典[窗口 + "22CS"];
            備註.text = Main.Global.系統語言字典[窗口 + "16CS"];
            金額.text = Main.Global.系統語言字典[窗口 + "24CS"];
            平均單價.text = Main.Global.系統語言字典[窗口 + "25CS"];
            上一次購買日期.text = Main.Global.系統語言字典[窗口 + "26CS"];
            圖檔編號.text = Main.Global.系統語言字典[窗口 + "27CS"];
            一級簽核.text = Main.Global.系統語言字典[窗口 + "28CS"];
            二級簽核.text = Main.Global.系統語言字典[窗口 + "29CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            中.text = Main.Global.系統語言字典[窗口 + "00EN"];
            英.text = Main.Global.系統語言字典[窗口 + "01EN"];
            印.text = Main.Global.系統語言字典[窗口 + "02EN"];
            簡.text = Main.Global.系統語言字典[窗口 + "04EN"];
            選擇語言.text = Main.Global.系統語言字典[窗口 + "03EN"];
            採購單號.text = Main.Global.系統語言字典[窗口 + "06EN"];
            選擇公司.text = Main.Global.系統語言字典[窗口 + "07EN"];
            需求日期.text = Main.Global.系統語言字典[窗口 + "08EN"];
            使用地點.text = Main.Global.系統語言字典[窗口 + "10EN"];
            總金額.text = Main.Global.系統語言字典[窗口 + "11EN"];
            電話.text = Main.Global.系統語言字典[窗口 + "12EN"];
            傳真.text = Main.Global.系統語言字典[窗口 + "13EN"];
            郵件.text = Main.Global.系統語言字典[窗口 + "14EN"];
            地址.text = Main.Global.系統語言字典[窗口 + "15EN"];
            項次.text = Main.Global.系統語言字典[窗口 + "17EN"];
            合約號.text = Main.Global.系統語言字典[窗口 + "23EN"];
            品名.text = Main.Global.系統語言字典[窗口 + "18EN"];
            規格.text = Main.Global.系統語言字典[窗口 + "19EN"];
            數量.text = Main.Global.系統語言字典[窗口 + "20EN"];
            單價.text = Main.Global.系統語言字典[窗口 + "21EN"];
            圖片.text = Main.Global.系統語言字典[窗口 + "22EN"];
            備註.text = Main.Global.系統語言字典[窗口 + "16EN"];
            金額.text = Main.Global.系統語言字典[窗口 + "24EN"];
            平均單價.text = Main.Global.系統語言字典[窗口 + "25EN"];
            上一次購買日期.text = Main.Global.系統語言字典[窗口 + "26EN"];
            圖檔編號.text = Main.Global.系統語言字典[窗口 + "27EN"];
            一級簽核.text = Main.Global.系統語言字典[窗口 + "28EN"];
            二級簽核.text = Main.Global.系統語言字典[窗口 + "29EN"];
        }
        else
        {
            中.text = Main.Global.系統語言字典[窗口 + "00ID"];
            英.text = Main.Global.系統語言字典[窗口 + "01ID"];
            印.text = Main.Global.系統語言字典[窗口 + "02ID"];
            簡.text = Main.Global.系統語言字典[窗口 + "04ID"];
            選擇語言.text = Main.Global.系統語言字典[窗口 + "03ID"];
            採購單號.text = Main.Global.系統語言字典[窗口 + "06ID"];
            選擇公司.text = Main.Global.系統語言字典[窗口 + "07ID"];
            需求日期.text = Main.Global.系統語言字典[窗口 + "08ID"];
            使用地點.text = Main.Global.系統語言字典[窗口 + "10ID"];
            總金額.text = Main.Global.系統語言字典[窗口 + "11ID"];
            電話.text = Main.Global.系統語言字典[窗口 + "12ID"];
            傳真.text = Main.Global.系統語言字典[窗口 + "13ID"];
            郵件.text = Main.Global.系統語言字典[窗口 + "14ID"];
            地址.text = Main.Global.系統語言字典[窗口 + "15ID"];
            項次.text = Main.Global.系統語言字典[窗口 + "17ID"];
            合約號.text = Main.Global.系統語言字典[窗口 + "23ID"];
            品名.text = Main.Global.系統語言字典[窗口 + "18ID"];
            規格.text = Main.Global.系統語言字典[窗口 + "19ID"];
            數量.text = Main.Global.系統語言字典[窗口 + "20ID"];
            單價.text = Main.Global.系統語言字典[窗口 + "21ID"];
            圖片.text = Main.Global.系統語言字典[窗口 + "22ID"];
            備註.text = Main.Global.系統語言字典[窗口 + "16ID"];
            金額.text = Main.Global.系統語言字典[窗口 + "24ID"];
            平均單價.text = Main.Global.系統語言字典[窗口 + "25ID"];
            上一次購買日期.text = Main.Global.系統語言字典[窗口 + "26ID"];
            圖檔編號.text = Main.Global.系統語言字典[窗口 + "27ID"];
            一級簽核.text = Main.Global.系統語言字典[窗口 + "28ID"];
            二級簽核.text = Main.Global.系統語言字典[窗口 + "29ID"];
        }
    }
    /// <summary>
    /// Reads the Tran text resource line by line, skipping the first line. Characters 0 to 2, 4 to
    /// 5 and 7 to 8 form the key, and the text from character 10 on is the value. Example: "H08 06
    /// EN Order" maps "H0806EN" to "Order". Any line that throws while being read or added is
    /// skipped by the empty catch.
    /// </summary>
    void 初始化系統語言()
    {
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            try
            {
                string serial = Main.Global.系統語言資料[i].ToString().Substring(0, 3) + Main.Global.系統語言資料[i].ToString().Substring(4, 2) + Main.Global.系統語言資料[i].ToString().Substring(7, 2);
                Main.Global.系統語言字典.Add(serial, Main.Global.系統語言資料[i].ToString().Substring(10));
            }
            catch
            {

            }
        }
    }
}
