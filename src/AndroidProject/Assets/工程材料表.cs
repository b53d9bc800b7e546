/*
 * Drives a landscape screen where the user picks a client, can filter by a supervisor, browses
 * that client's contracts and then opens one contract's summary and its line items. All data comes
 * as JSON from HTTP GET requests built from paths held in Global. Start computes the canvas scale
 * and letterbox offsets, applies the current language's labels and launches the update check, the
 * loading animation, both list loads and the embedded help web view. Three screen objects (畫面1–3)
 * act as steps: button callbacks move forward, 上一頁 moves back, and copy1/copy2 track spawned rows
 * so each reload starts empty. Update polls for a server update every 60 seconds and, unless
 * Global.快速登入 is set, returns to scene 1 after idleTime seconds without a key or mouse press.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Networking;
using SimpleJSON;
using TMPro;
using static Main;
using UnityEngine.SocialPlatforms.Impl;
using XCharts.Runtime;
using UnityEngine.Animations;
using UnityEngine.Rendering;
using static UnityEngine.GraphicsBuffer;
using ZXing;
using ZXing.Common;

/// <summary>
/// Start falls back to GetComponent&lt;CanvasScaler&gt;() when canvasScaler is unassigned, so the
/// component is meant to sit on the same object as the canvas scaler.
/// </summary>
public class 工程材料表 : MonoBehaviour
{
    [Header("=== 儲存 ===")]
    [Header("  儲存清單 - 複製Prefab")]
    public GameObject buttonPrefab0;
    [Header("  儲存清單 - 放置Prefab位置")]
    public Transform buttonParent0;
    [Header("  儲存清單 - 放置總位置")]
    public GameObject buttonceneter0;

    [Header("  專案清單 - 複製Prefab")]
    public GameObject buttonPrefab;
    [Header("  專案清單 - 放置Prefab位置")]
    public Transform buttonParent;
    [Header("  專案清單 - 放置總位置")]
    public GameObject buttonceneter;

    [Header("  用料清單 - 複製Prefab")]
    public GameObject buttonPrefab1;
    [Header("  用料清單 - 放置Prefab位置")]
    public Transform buttonParent1;
    [Header("  用料清單 - 放置總位置")]
    public GameObject buttonceneter1;
    TextMeshProUGUI[] texts1;

    [Header("  用料單 - 複製Prefab")]
    public GameObject buttonPrefab2;
    [Header("  用料單 - 放置Prefab位置")]
    public Transform buttonParent2;
    [Header("  用料單 - 放置總位置")]
    public GameObject buttonceneter2;
    TextMeshProUGUI[] texts2;


    [Header("=== 選擇框 ===")]
    [SerializeField]
    TextMeshProUGUI 選擇甲方;
    [SerializeField]
    TextMeshProUGUI 選擇合約;
    [SerializeField]
    TextMeshProUGUI 選擇主管;
    [SerializeField]
    TextMeshProUGUI 合約號;
    [SerializeField]
    TextMeshProUGUI 工程名;
    [SerializeField]
    TextMeshProUGUI 工期;
    [SerializeField]
    TextMeshProUGUI 立約;
    [SerializeField]
    TextMeshProUGUI 驗收;

    [SerializeField]
    TextMeshProUGUI 合約編號;
    [SerializeField]
    TextMeshProUGUI 客戶名稱;
    [SerializeField]
    TextMeshProUGUI 備註;
    [SerializeField]
    TextMeshProUGUI 工程名稱;
    [SerializeField]
    TextMeshProUGUI 立約日期;
    [SerializeField]
    TextMeshProUGUI 驗收開始;
    [SerializeField]
    TextMeshProUGUI 驗收完成;
    [SerializeField]
    TextMeshProUGUI 工程天數;
    [SerializeField]
    TextMeshProUGUI 合約工期;
    [SerializeField]
    TextMeshProUGUI 保固期限;
    [SerializeField]
    TextMeshProUGUI 日期差異;
    [SerializeField]
    Text 已驗收;
    [SerializeField]
    TextMeshProUGUI 合約;
    /// <summary>
    /// Detail-screen toggle, switched on exactly when column 30 of the selected contract is
    /// present, the same rule the list rows use for their own toggles.
    /// </summary>
    [SerializeField]
    Toggle t1;

    /// <summary>
    /// copy1 holds the contract rows spawned by 合約驗收清單 and copy2 the item rows spawned by 合約驗收明細表;
    /// each list is destroyed and cleared before its refill and when 上一頁 leaves the matching
    /// screen.
    /// </summary>
    private List<GameObject> copy1 = new List<GameObject>();
    private List<GameObject> copy2 = new List<GameObject>();

    /// <summary>
    /// Client name chosen on screen 1, kept so that picking a supervisor later reloads the contract
    /// list for the same client; 上一頁 resets it to empty.
    /// </summary>
    private string 甲方 = "";

    [Header("=== 顯示/隱藏 資訊 ===")]
    [SerializeField]
    TextMeshProUGUI 合約編號s;
    [SerializeField]
    TextMeshProUGUI 客戶名稱s;
    [SerializeField]
    TextMeshProUGUI 備註s;
    [SerializeField]
    TextMeshProUGUI 工程名稱s;
    [SerializeField]
    TextMeshProUGUI 立約日期s;
    [SerializeField]
    TextMeshProUGUI 驗收開始s;
    [SerializeField]
    TextMeshProUGUI 驗收完成s;
    [SerializeField]
    TextMeshProUGUI 工程天數s;
    [SerializeField]
    TextMeshProUGUI 合約工期s;
    [SerializeField]
    TextMeshProUGUI 保固期限s;
    [SerializeField]
    TextMeshProUGUI 日期差異s;

    [SerializeField]
    GameObject 合約資料;

    [Header("=== 系統語言 ===")]
    [SerializeField]
    TextMeshProUGUI 選擇主管s;

    [SerializeField]
    GameObject 語言選擇面板;

    [SerializeField]
    GameObject 選擇主管面板;

    [SerializeField]

    TextMeshProUGUI 選擇語言;
    [SerializeField]
    TextMeshProUGUI 中;
    [SerializeField]
    TextMeshProUGUI 英;
    [SerializeField]
    TextMeshProUGUI 印;

    [SerializeField]
    TextMeshProUGUI 簡;

    [SerializeField]
    Button 中按鈕;
    [SerializeField]
    Button 英按鈕;
    [SerializeField]
    Button 印按鈕;
    [SerializeField]
    Button 簡按鈕;

    [Header("=== 跳轉 ===")]
    [SerializeField]
    GameObject 畫面1;
    [SerializeField]
    GameObject 畫面2;
    [SerializeField]
    GameObject 畫面3;

    [SerializeField]
    GameObject 彈出面板;

    [SerializeField]
    TextMeshProUGUI 彈出面板s;

    public CanvasScaler canvasScaler;

    [Header("=== 計時器 ===")]
    public float idleTime = 300f;
    private float timeSinceLastInteraction;

    /// <summary>
    /// Seconds between server update polls; timer accumulates Time.deltaTime and is reset to 0
    /// after each poll.
    /// </summary>
    private float interval = 60f;
    private float timer;

    [Header("=== 讀取 ===")]
    [SerializeField]
    private GameObject 讀取面板;
    [SerializeField]
    private TextMeshProUGUI 讀取;

    /// <summary>
    /// Dots appended to the loading label; dotCount runs 0 to 3 and loadingText holds that many
    /// dots.
    /// </summary>
    private string loadingText = "";
    private int dotCount;

    /// <summary>
    /// Language buttons in layout order, with the current language's button always last so 語言選擇按鈕
    /// can move it off-screen.
    /// </summary>
    private Button[] bts;

    [Header("===後台網頁===")]
    [SerializeField]
    private GameObject 網頁面板;
    /// <summary>
    /// Created by 網頁 during Start; the show, hide and setting_ methods all call into it, so they
    /// rely on Start having run first.
    /// </summary>
    UniWebView webView;

    public GameObject panel;

    /// <summary>
    /// Pixels per reference unit for the 1600×1000 reference layout, plus the letterbox margin on
    /// whichever axis is not matched; used only to place the web view.
    /// </summary>
    private float scale;
    private float xbar;
    private float ybar;

    private RectTransform panelRectTransform;

    void Start()
    {
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        float currentWidth = Screen.width;
        float currentHeight = Screen.height;
        float currentRatio = currentWidth / currentHeight;

        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }

        // 1.6 is the reference aspect 1600/1000. A 2400×1080 screen (ratio 2.22) matches height:
        // scale = 1080/1000 = 1.08, xbar = (2400 − 1600·1.08)/2 = 336. A 1600×1200 screen (ratio
        // 1.33) matches width: scale = 1, ybar = (1200 − 1000)/2 = 100.
        if (currentRatio > 1.6)
        {
            canvasScaler.matchWidthOrHeight = 1;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0;
        }

        // Reads back the value set just above, so the scale and margins always follow the chosen
        // match mode.
        if (canvasScaler.matchWidthOrHeight == 0)
        {
            scale = currentWidth / 1600;
            xbar = 0;
            ybar = (currentHeight - 1000 * scale) / 2;
        }
        else
        {
            scale = currentHeight / 1000;
            xbar = (currentWidth - 1600 * scale) / 2;
            ybar = 0;
        }

        panelRectTransform = panel.GetComponent<RectTransform>();

        // Labels and the language-button order are set from Global.系統語言 before any list is loaded;
        // every label is looked up in Global.系統語言字典, which must already be filled.
        系統語言轉換();
        語言選擇按鈕();

        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());

        // The loading panel stays up until 甲方讀取 finishes or fails; 主管讀取 never touches it.
        讀取面板.SetActive(true);

        畫面1.SetActive(true);
        畫面2.SetActive(false);
        畫面3.SetActive(false);

        // Both lists load at the same time; neither waits for the other, so their rows can arrive
        // in either order.
        StartCoroutine(主管讀取());
        StartCoroutine(甲方讀取());

        // Passes the scale and margins computed above so 網頁 can turn the panel's reference-unit
        // rectangle into screen pixels.
        網頁(panelRectTransform, scale, xbar, ybar);
    }
    /// <summary>
    /// Captures the label's text once, so dots are always added to that original text and never
    /// pile up. Every half second the text cycles through one, two and three dots, then none, and
    /// the loop runs for as long as the object is alive.
    /// </summary>
    IEnumerator AnimateText()
    {
        string 內文 = 讀取.text.ToString();
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            if (dotCount < 3)
            {
                loadingText = loadingText + ".";
                dotCount++;
            }
            else
            {
                loadingText = "";
                dotCount = 0;
            }
            讀取.text = 內文 + loadingText;
        }
    }
    /// <summary>
    /// Only a connection error ends the check early; any other response body is compared as is, and
    /// only an exact match with the update marker loads scene 1. Update reruns this every interval
    /// seconds.
    /// </summary>
    IEnumerator 判斷更新()
    {
        string comm = "更新";
        string URL = string.Format(Global.阿帕契路徑 + "comm={0}", comm);
        UnityWebRequest request = UnityWebRequest.Get(URL);

        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        String info = request.downloadHandler.text.ToString();
        Debug.Log(info);

        if (info == "系統更新")
        {
            change_Secen(1);
        }
    }
    /// <summary>
    /// Builds the supervisor picker. Row i is placed at y = −(248 + 48·i), so the third row (i = 2)
    /// sits at −344. The position is set before SetParent with worldPositionStays false, so the
    /// anchored value is kept under the new parent.
    /// </summary>
    IEnumerator 主管讀取()
    {
        string comm = "執行主管下拉";

        string se = Global.預設伺服器路徑;

        string URL = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);

        UnityWebRequest request1 = UnityWebRequest.Get(URL);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        JSONNode json = JSON.Parse(request1.downloadHandler.text);

        for (int i = 0; i < json.Count; i++)
        {
            GameObject buttonInstance = Instantiate(buttonPrefab0);
            buttonInstance.GetComponent<RectTransform>().anchoredPosition = new Vector2(500, -(248 + 48 * i));
            buttonInstance.transform.SetParent(buttonParent0, false);

            Button button = buttonInstance.GetComponentInChildren<Button>();
            // The label uses the first column of each row with any surrounding quotes trimmed.
            string idname = json[i][0].ToString().Trim('"');
            buttonInstance.GetComponentInChildren<TextMeshProUGUI>().text = idname;
            int index = i;
            // A click sets the supervisor filter, reloads the contracts of the client currently
            // held in 甲方, and closes the picker.
            button.onClick.AddListener(delegate
            {
                選擇主管s.text = json[index][0];
                StartCoroutine(合約驗收清單(甲方));
                選擇主管面板.SetActive(false);
            });
        }

        // Added after the loop, so none of the clones made above receive this handler; clicking
        // the template object's own button clears the filter and reloads the unfiltered list.
        buttonPrefab0.GetComponentInChildren<Button>().onClick.AddListener(delegate
        {
            選擇主管s.text = "";
            StartCoroutine(合約驗收清單(甲方));
            選擇主管面板.SetActive(false);
        });
    }
    /// <summary>
    /// Builds the client grid, four per row, with cells 350 wide and 150 tall. For example, item i
    /// = 5 lands at column 1 and row 1, giving anchored position (100 + 350, −150) = (450, −150).
    /// </summary>
    IEnumerator 甲方讀取()
    {
        string comm = "甲方";

        string se = Global.預設伺服器路徑;

        string URL = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);

        UnityWebRequest request1 = UnityWebRequest.Get(URL);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode json = JSON.Parse(request1.downloadHandler.text);

        float delibn = 0;

        for (int i = 0; i < json.Count; i++)
        {
            GameObject buttonInstance = Instantiate(buttonPrefab);

            float posX = (i % 4) * 350;
            float posY = (i / 4) * -150;

            buttonInstance.GetComponent<RectTransform>().anchoredPosition = new Vector2(100 + posX, posY);
            buttonInstance.transform.SetParent(buttonParent, false);

            Button button = buttonInstance.GetComponentInChildren<Button>();

            // Each element is a bare value rather than an array, so the whole node's string, with
            // quotes trimmed, is the client name.
            string idname = json[i].ToString().Trim('"');

            buttonInstance.GetComponentInChildren<TextMeshProUGUI>().text = idname;

            // A click stores the client for later supervisor changes, moves to screen 2 and loads
            // that client's contracts.
            button.onClick.AddListener(delegate
            {
                甲方 = idname;

                畫面1.SetActive(false);
                畫面2.SetActive(true);
                畫面3.SetActive(false);

                StartCoroutine(合約驗收清單(idname));
            });

            // After the last item this holds the bottom edge of the grid. With five clients the
            // last row sits at −150, giving −300 and a container height of 300; with no clients it
            // stays 0.
            delibn = posY - 150;
        }

        讀取面板.SetActive(false);

        // Resizes the scroll content to the grid's height so every row can be reached; the width
        // is left unchanged.
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, -(delibn));
    }
    /// <summary>
    /// Loads the contracts for client pa. Old rows are destroyed first, so repeated calls replace
    /// the list instead of stacking rows.
    /// </summary>
    IEnumerator 合約驗收清單(string pa)
    {
        if (copy1 != null)
        {
            DeletetextCopy1();
        }

        讀取面板.SetActive(true);

        string comm = "合約驗收清單4";
        string se = Global.預設伺服器路徑;

        string URL = "";

        // The supervisor filter is taken from the label text; PA1 is added to the query only when
        // a supervisor has been chosen.
        string PA1 = 選擇主管s.text.ToString();

        if (PA1 == "")
        {
            URL = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, pa);
        }
        else
        {
            URL = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}", comm, se, pa, PA1);
        }

        Debug.Log(URL);

        UnityWebRequest request1 = UnityWebRequest.Get(URL);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode json = JSON.Parse(request1.downloadHandler.text);

        Debug.Log(json);

        // Rows start 3 units down and are spaced 75 apart, so the content height ends up as 3 +
        // 75·n, for example 303 for four contracts.
        float delibn = 75 * 0 + 3;

        for (int i = 0; i < json.Count; i++)
        {

            GameObject buttonInstance = Instantiate(buttonPrefab1);
            buttonInstance.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -delibn);
            buttonInstance.transform.SetParent(buttonParent1, false);

            TextMeshProUGUI[] texts = buttonInstance.GetComponentsInChildren<TextMeshProUGUI>();

            Button button = buttonInstance.GetComponentInChildren<Button>();
            Toggle tog = buttonInstance.GetComponentInChildren<Toggle>();

            int index = i;
            // The handler captures this response and the row index, so the detail screen is filled
            // from the data already downloaded, with no new request.
            button.onClick.AddListener(delegate
            {
                畫面1.SetActive(false);
                畫面2.SetActive(false);
                畫面3.SetActive(true);

                string idName = json[index][0].ToString().Trim('"');

                合約編號s.text = json[index][0].ToString().Trim('"');
                客戶名稱s.text = json[index][1].ToString().Trim('"');

                string 立約日 = json[index][24].ToString().Trim('"');
                string 驗收日 = "";

                // Column 32 goes to the note field; when it is absent the field is blanked so the
                // previous contract's note is not left behind.
                if (json[index][32] == null)
                {
                    備註s.text = "";
                }
                else
                {
                    備註s.text = json[index][32].ToString().Trim('"');
                }

                // Column 5 holds the name used for either Chinese setting and column 6 the name
                // for any other language; the choice is made when the button is clicked.
                if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
                {
                    工程名稱s.text = json[index][5].ToString().Trim('"');
                }
                else
                {
                    工程名稱s.text = json[index][6].ToString().Trim('"');
                }

                立約日期s.text = json[index][24].ToString().Trim('"');

                // With no value in column 29, today's date is used, so the day count runs up to
                // today. Today's date is written with the same format string that ParseExact uses
                // below, so the round trip works.
                if (json[index][29] == null)
                {
                    驗收開始s.text = System.DateTime.Today.ToString("yyyy/MM/dd");
                    驗收日 = System.DateTime.Today.ToString("yyyy/MM/dd");
                }
                else
                {
                    驗收開始s.text = json[index][29].ToString().Trim('"');
                    驗收日 = json[index][29].ToString().Trim('"');
                }

                if (json[index][33] == null)
                {
                    驗收完成s.text = System.DateTime.Today.ToString("yyyy/MM/dd");
                }
                else
                {
                    驗收完成s.text = json[index][33].ToString().Trim('"');
                }

                if (json[index][30] == null)
                {
                    t1.isOn = false;
                }
                else
                {
                    t1.isOn = true;
                }

                // Column 16 must parse as a number, or the click handler throws before the fields
                // below are set. N0 rounds for display while the cast to int below truncates, so
                // 120.6 shows as "121" but the difference uses 120.
                double 工期天數 = double.Parse(json[index][16]);
                合約工期s.text = 工期天數.ToString("N0");

                // Both dates must be in yyyy/MM/dd form. Both fall at midnight, so .Days is the
                // whole number of days between them.
                DateTime 開始日 = DateTime.ParseExact(立約日, "yyyy/MM/dd", null);
                TimeSpan 天數差 = DateTime.ParseExact(驗收日, "yyyy/MM/dd", null) - 開始日;

                int 工程天 = 天數差.Days;
                工程天數s.text = 工程天.ToString();

                // Contract days minus elapsed days: a 120-day contract whose acceptance started
                // 100 days after signing shows 20, and one that took 130 days shows −10.
                int 差異天 = (int)工期天數 - 工程天;
                日期差異s.text = 差異天.ToString();

                // The warranty is shown only when column 33 is present, and then it is read from
                // column 34.
                if (json[index][33] == null)
                {
                    保固期限s.text = "";
                }
                else
                {
                    double 保固 = double.Parse(json[index][34]);
                    保固期限s.text = 保固.ToString("N0");
                }

                // Loads the item table for this contract's number, which is column 0.
                StartCoroutine(合約驗收明細表(idName));
            });

            {
                // Column 0 goes in through the node's implicit string conversion; the other
                // columns use trimmed ToString. The texts indexes follow the order of the
                // TextMeshPro children in the prefab.
                texts[0].text = json[i][0]; //合約編號

                if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
                {
                    string a1 = json[i][5].ToString().Trim('"');
                    texts[1].text = a1; //工程名稱
                }
                else
                {
                    string a1 = json[i][6].ToString().Trim('"');
                    texts[1].text = a1; //工程名稱
                }

                // A non-numeric column 16 throws here and stops the coroutine, leaving the loading
                // panel up and later rows unbuilt.
                double 任意 = double.Parse(json[i][16]);
                texts[2].text = 任意.ToString("N0"); //工期

                texts[3].text = json[i][24]; //立約日期

                if (json[i][30] == null)
                {
                    tog.isOn = false;
                }
                else
                {
                    tog.isOn = true;
                }
            }

            delibn = delibn + 75;
            copy1.Add(buttonInstance);

        }

        // Unlike the client grid, the height is the running offset itself, which is already
        // positive.
        buttonceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter1.GetComponent<RectTransform>().sizeDelta.x, delibn);

        讀取面板.SetActive(false);
    }
    /// <summary>
    /// Loads the line items for contract number pa, sending the current language as PA3. Each row
    /// shows three text columns and a fourth numeric column formatted with N0, laid out like the
    /// contract list, 3 units down and 75 apart.
    /// </summary>
    IEnumerator 合約驗收明細表(string pa)
    {
        if (copy2 != null)
        {
            DeletetextCopy2();
        }

        讀取面板.SetActive(true);

        String comm = "合約驗收明細表";
        string g1 = Global.系統語言;
        string se = Global.預設伺服器路徑;

        string URL = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}&PA2={2}&PA3={3}", comm, se, pa, g1);

        Debug.Log(URL);

        UnityWebRequest request1 = UnityWebRequest.Get(URL);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode json = JSON.Parse(request1.downloadHandler.text);

        Debug.Log(json);

        float delibn = 75 * 0 + 3;

        for (int i = 0; i < json.Count; i++)
        {
            GameObject buttonInstance = Instantiate(buttonPrefab2);
            buttonInstance.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -delibn);
            buttonInstance.transform.SetParent(buttonParent2, false);

            TextMeshProUGUI[] texts = buttonInstance.GetComponentsInChildren<TextMeshProUGUI>();

            {
                texts[0].text = (string)json[i][0];
                texts[1].text = (string)json[i][1];
                texts[2].text = (string)json[i][2];

                // The fourth column must parse as a number, or the coroutine stops at this row.
                double a7 = double.Parse((string)json[i][3]);
                texts[3].text = a7.ToString("N0");
            }

            delibn = delibn + 75;
            copy2.Add(buttonInstance);

        }

        buttonceneter2.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter2.GetComponent<RectTransform>().sizeDelta.x, delibn);

        讀取面板.SetActive(false);
    }

    void Update()
    {
        timer += Time.deltaTime;

        // Starts a fresh update check each interval; the timer is reset afterwards, so the checks
        // do not drift.
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0f;
        }

        if (Global.快速登入 == false)
        {
            // anyKeyDown is true only in the frame a key or mouse button goes down, so holding a
            // key does not keep resetting the count.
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
    /// Destroy takes effect at the end of the frame, but the list is cleared at once, so a refill
    /// that follows in the same frame starts from an empty list.
    /// </summary>
    public void DeletetextCopy1()
    {
        foreach (var copy in copy1)
        {
            Destroy(copy);
        }
        copy1.Clear();
    }

    public void DeletetextCopy2()
    {
        foreach (var copy in copy2)
        {
            Destroy(copy);
        }
        copy2.Clear();
    }

    /// <summary>
    /// Goes back one step. The class keeps only one of the three screens active at a time, and the
    /// first branch deactivates screen 2 before screen 3 is checked, so each call moves back
    /// exactly one step.
    /// </summary>
    public void 上一頁()
    {
        if (畫面2.activeSelf == true)
        {
            甲方 = "";

            選擇主管s.text = "";

            畫面1.SetActive(true);
            畫面2.SetActive(false);
            畫面3.SetActive(false);

            // Leaving screen 2 drops the client, the supervisor filter and the contract rows, so
            // the next client starts clean.
            if (copy1 != null)
            {
                DeletetextCopy1();
            }
        }
        if (畫面3.activeSelf == true)
        {
            // Leaving screen 3 blanks every detail field and removes the item rows, but keeps the
            // contract rows, so screen 2 reappears without a new request.
            合約編號s.text = "";
            客戶名稱s.text = "";
            備註s.text = "";
            工程名稱s.text = "";
            立約日期s.text = "";
            驗收開始s.text = "";
            驗收完成s.text = "";
            工程天數s.text = "";
            合約工期s.text = "";
            保固期限s.text = "";
            日期差異s.text = "";

            合約資料.SetActive(false);

            畫面1.SetActive(false);
            畫面2.SetActive(true);
            畫面3.SetActive(false);

            if (copy2 != null)
            {
                DeletetextCopy2();
            }
        }
    }

    /// <summary>
    /// The frame is in screen pixels with y growing downwards, so anchoredPosition is treated as an
    /// offset from the reference canvas's top-left corner and its y is negated. With scale 1.08 and
    /// xbar 336, a panel at (100, −50) sized 800×600 becomes the frame (444, 54, 864, 648).
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        GameObject webViewObject = new GameObject("UniWebView");
        webView = webViewObject.AddComponent<UniWebView>();

        webView.Frame = new Rect(
            panelRectTransform.anchoredPosition.x * scale + xbar,
            -panelRectTransform.anchoredPosition.y * scale + ybar,
            panelRectTransform.sizeDelta.x * scale,
            panelRectTransform.sizeDelta.y * scale
        );

        // Both Chinese settings load one help page and every other language loads the other,
        // matching the choice the setting_ methods make.
        if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
        {
            webView.Load("https://help.example/app-37/");
        }
        else
        {
            webView.Load("https://help.example/app-38/");
        }

        // The view is not shown here; it appears only if 說明顯示查詢 decides to show it or the user
        // opens the panel.
        StartCoroutine(說明顯示查詢());
    }
    /// <summary>
    /// Shows the help page automatically at most three times per person per month. The query key is
    /// the person, a fixed page id, the year and a zero-padded month (March becomes "03").
    /// </summary>
    IEnumerator 說明顯示查詢()
    {
        string comm = "說明顯示查詢";
        string se = Global.預設伺服器路徑;
        string PB1 = Global.人員;
        string PB2 = "APP-37-38";

        DateTime dt = DateTime.Now;

        string PB5 = dt.Year.ToString();
        string PB6 = "";

        if (dt.Month < 10)
        {
            PB6 = "0" + ((dt.Month)).ToString();
        }
        else
        {
            PB6 = ((dt.Month)).ToString();
        }

        string URL = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}", comm, se, PB1, PB2, PB5, PB6);

        UnityWebRequest request1 = UnityWebRequest.Get(URL);

        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        JSONNode json = JSON.Parse(request1.downloadHandler.text);

        int a1;
        int a2;

        bool 新增 = false;

        // A non-empty reply is an existing record: element 2 counts visits and element 3 counts
        // times shown, each parsed as a float and rounded. The page shows while visits are below
        // 3, so a stored (2, 2) shows and saves (3, 3), while (3, 3) stays hidden and saves (4,
        // 3).
        if (json.Count > 0)
        {
            a1 = Mathf.RoundToInt(float.Parse(json[2].ToString().Trim('"')));
            a2 = Mathf.RoundToInt(float.Parse(json[3].ToString().Trim('"')));

            if (a1 < 3)
            {
                網頁面板.SetActive(true);
                webView.Show();

                a1 = a1 + 1;
                a2 = a2 + 1;
            }
            else
            {
                a1 = a1 + 1;
            }
        }
        else
        {
            網頁面板.SetActive(true);
            webView.Show();

            a1 = 1;
            a2 = 1;

            新增 = true;
        }

        // Waits for the insert or update to finish; its reply is not read.
        if (新增 == true)
        {
            yield return StartCoroutine(說明顯示新增(a1, a2));
        }
        else
        {
            yield return StartCoroutine(說明顯示修改(a1, a2));
        }
    }
    /// <summary>
    /// Sends the insert request with the same person, page id and year-month key as the query; the
    /// response is ignored.
    /// </summary>
    IEnumerator 說明顯示新增(int a1, int a2)
    {
        string comm = "說明顯示新增";
        string se = Global.預設伺服器路徑;
        string PB1 = Global.人員;
        string PB2 = "APP-37-38";
        string PB3 = a1.ToString();
        string PB4 = a2.ToString();

        DateTime dt = DateTime.Now;

        string PB5 = dt.Year.ToString();
        string PB6 = "";

        if (dt.Month < 10)
        {
            PB6 = "0" + ((dt.Month)).ToString();
        }
        else
        {
            PB6 = ((dt.Month)).ToString();
        }

        string URL = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PB1, PB2, PB3, PB4, PB5, PB6);

        UnityWebRequest request1 = UnityWebRequest.Get(URL);

        yield return request1.SendWebRequest();
    }
    /// <summary>
    /// Sends the update request with the new counters under the same key as the query; the response
    /// is ignored.
    /// </summary>
    IEnumerator 說明顯示修改(int a1, int a2)
    {
        string comm = "說明顯示修改";
        string se = Global.預設伺服器路徑;
        string PB1 = Global.人員;
        string PB2 = "APP-37-38";
        string PB3 = a1.ToString();
        string PB4 = a2.ToString();

        DateTime dt = DateTime.Now;

        string PB5 = dt.Year.ToString();
        string PB6 = "";

        if (dt.Month < 10)
        {
            PB6 = "0" + ((dt.Month)).ToString();
        }
        else
        {
            PB6 = ((dt.Month)).ToString();
        }

        string URL = string.Format(Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PB1, PB2, PB3, PB4, PB5, PB6);

        UnityWebRequest request1 = UnityWebRequest.Get(URL);

        yield return request1.SendWebRequest();
    }

    /// <summary>
    /// Toggles the contract data panel; 上一頁 always hides it again when leaving screen 3.
    /// </summary>
    public void 合約資料開關()
    {
        合約資料.SetActive(!合約資料.activeSelf);
    }

    public void 主管選擇面板開起()
    {
        選擇主管面板.SetActive(true);
    }

    /// <summary>
    /// Clears the popup text before hiding it, so the next popup does not start with stale text.
    /// </summary>
    public void 彈出面板關閉()
    {
        彈出面板s.text = "";
        彈出面板.SetActive(false);
    }

    /// <summary>
    /// The panel object and the native web view are hidden and shown separately, so both calls are
    /// needed to keep them in step.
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
    /// Each language setter follows the same order: store the language, relabel, reorder the
    /// buttons, close the picker and reload the matching help page. Rows already on screen keep
    /// their names until their list is reloaded.
    /// </summary>
    public void setting_中()
    {
        Global.系統語言 = "繁體中文";

        系統語言轉換();
        語言選擇按鈕();

        語言選擇面板.SetActive(false);

        webView.Load("https://help.example/app-37/");
    }

    public void setting_簡()
    {
        Global.系統語言 = "簡體中文";

        系統語言轉換();
        語言選擇按鈕();

        語言選擇面板.SetActive(false);

        webView.Load("https://help.example/app-37/");
    }

    public void setting_英()
    {
        Global.系統語言 = "English";

        系統語言轉換();
        語言選擇按鈕();

        語言選擇面板.SetActive(false);

        webView.Load("https://help.example/app-38/");
    }

    public void setting_印()
    {
        Global.系統語言 = "Indonesian";

        系統語言轉換();
        語言選擇按鈕();

        語言選擇面板.SetActive(false);

        webView.Load("https://help.example/app-38/");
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
    /// Loads by build index; scene 1 is the target of the update check and the idle timeout, and
    /// exit_click loads scene 3.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }

    //預設遞減
    private void 降冪(JSONNode json, int a)
    {
        // Copies every cell as a trimmed string, sorts the rows by column a read as a number, and
        // writes the cells back in place. For example, values 3, 10 and 2 order as 10, 3, 2, not
        // as text. A row whose column a is missing or non-numeric throws, and rows with equal keys
        // keep their order.
        List<List<string>> lists = new List<List<string>>();

        for (int i = 0; i < json.Count; i++)
        {
            List<string> temp = new List<string>();
            for (int j = 0; j < json[i].Count; j++)
            {
                temp.Add(json[i][j].ToString().Trim('"'));
            }
            lists.Add(temp);
        }

        lists = lists.OrderByDescending(row => double.Parse(row[a])).ToList();

        for (int i = 0; i < json.Count; i++)
        {
            for (int j = 0; j < json[i].Count; j++)
            {
                json[i][j] = lists[i][j];
            }
        }
    }

    //預設遞增
    private void 升冪(JSONNode json, int a)
    {
        // Same copy, sort and write-back as 降冪, but in ascending order, so 3, 10 and 2 become 2,
        // 3, 10. Each cell comes back as its trimmed string.
        List<List<string>> lists = new List<List<string>>();

        for (int i = 0; i < json.Count; i++)
        {
            List<string> temp = new List<string>();
            for (int j = 0; j < json[i].Count; j++)
            {
                temp.Add(json[i][j].ToString().Trim('"'));
            }
            lists.Add(temp);
        }

        lists = lists.OrderBy(row => double.Parse(row[a])).ToList();

        for (int i = 0; i < json.Count; i++)
        {
            for (int j = 0; j < json[i].Count; j++)
            {
                json[i][j] = lists[i][j];
            }
        }
    }

    /// <summary>
    /// Arranges the language buttons. The current language's button goes last and is parked at
    /// (1200, 1200), and the other three sit at x = 0, 300 and 600. For English, for example, 中 is
    /// at 0, 簡 at 300 and 印 at 600. Any value other than the three named languages is laid out as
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
            // On later calls the old array's slots are cleared before a new array replaces it; the
            // layout chosen is the same as on the first call.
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
    /// Every label key is the prefix plus a two-digit index plus a language suffix, CH, CS, EN or
    /// ID. Some pairs of labels share an index, such as 合約號 and 合約編號, so they always show the same
    /// text. Any unrecognised language uses the ID entries.
    /// </summary>
    private void 系統語言轉換()
    {
        string qqq = "H15";

        if (Global.系統語言 == "繁體中文")
        {
            中.text = Global.系統語言字典[qqq + "00CH"];
            英.text = Global.系統語言字典[qqq + "01CH"];
            印.text = Global.系統語言字典[qqq + "02CH"];
            簡.text = Global.系統語言字典[qqq + "04CH"];
            選擇語言.text = Global.系統語言字典[qqq + "03CH"];

            選擇甲方.text = Global.系統語言字典[qqq + "05CH"];
            選擇合約.text = Global.系統語言字典[qqq + "24CH"];
            選擇主管.text = Global.系統語言字典[qqq + "25CH"];

            合約號.text = Global.系統語言字典[qqq + "09CH"];
            工程名.text = Global.系統語言字典[qqq + "18CH"];
            工期.text = Global.系統語言字典[qqq + "15CH"];
            立約.text = Global.系統語言字典[qqq + "11CH"];
            驗收.text = Global.系統語言字典[qqq + "23CH"];

            合約編號.text = Global.系統語言字典[qqq + "09CH"];
            客戶名稱.text = Global.系統語言字典[qqq + "26CH"];
            備註.text = Global.系統語言字典[qqq + "14CH"];
            工程名稱.text = Global.系統語言字典[qqq + "18CH"];
            立約日期.text = Global.系統語言字典[qqq + "11CH"];
            驗收開始.text = Global.系統語言字典[qqq + "12CH"];
            驗收完成.text = Global.系統語言字典[qqq + "10CH"];
            工程天數.text = Global.系統語言字典[qqq + "13CH"];
            合約工期.text = Global.系統語言字典[qqq + "15CH"];
            保固期限.text = Global.系統語言字典[qqq + "17CH"];
            日期差異.text = Global.系統語言字典[qqq + "16CH"];

            已驗收.text = Global.系統語言字典[qqq + "23CH"];
            合約.text = Global.系統語言字典[qqq + "27CH"];
        }
        else if (Global.系統語言 == "簡體中文")
        {
            中.text = Global.系統語言字典[qqq + "00CS"];
            英.text = Global.系統語言字典[qqq + "01CS"];
            印.text = Global.系統語言字典[qqq + "02CS"];
            簡.text = Global.系統語言字典[qqq + "04CS"];
            選擇語言.text = Global.系統語言字典[qqq + "03CS"];

            選擇甲方.text = Global.系統語言字典[qqq + "05CS"];
            選擇合約.text = Global.系統語言字典[qqq + "24CS"];
            選擇主管.text = Global.系統語言字典[qqq + "25CS"];

            合約號.text = Global.系統語言字典[qqq + "09CS"];
            工程名.text = Global.系統語言字典[qqq + "18CS"];
            工期.text = Global.系統語言字典[qqq + "15CS"];
            立約.text = Global.系統語言字典[qqq + "11CS"];
            驗收.text = Global.系統語言字典[qqq + "23CS"];

            合約編號.text = Global.系統語言字典[qqq + "09CS"];
            客戶名稱.text = Global.系統語言字典[qqq + "26CS"];
            備註.text = Global.系統語言字典[qqq + "14CS"];
            工程名稱.text = Global.系統語言字典[qqq + "18CS"];
            立約日期.text = Global.系統語言字典[qqq + "11CS"];
            驗收開始.text = Global.系統語言字典[qqq + "12CS"];
            驗收完成.text = Global.系統語言字典[qqq + "10CS"];
            工程天數.text = Global.系統語言字典[qqq + "13CS"];
            合約工期.text = Global.系統語言字典[qqq + "15CS"];
            保固期限.text = Global.系統語言字典[qqq + "17CS"];
            日期差異.text = Global.系統語言字典[qqq + "16CS"];

            已驗收.text = Global.系統語言字典[qqq + "23CS"];
            合約.text = Global.系統語言字典[qqq + "27CS"];
        }
        else if (Global.系統語言 == "English")
        {
            中.text = Global.系統語言字典[qqq + "00EN"];
            英.text = Global.系統語言字典[qqq + "01EN"];
            印.text = Global.系統語言字典[qqq + "02EN"];
            簡.text = Global.系統語言字典[qqq + "04EN"];
            選擇語言.text = Global.系統語言字典[qqq + "03EN"];

            選擇甲方.text = Global.系統語言字典[qqq + "05EN"];
            選擇合約.text = Global.系統語言字典[qqq + "24EN"];
            選擇主管.text = Global.系統語言字典[qqq + "25EN"];

            合約號.text = Global.系統語言字典[qqq + "09EN"];
            工程名.text = Global.系統語言字典[qqq + "18EN"];
            工期.text = Global.系統語言字典[qqq + "15EN"];
            立約.text = Global.系統語言字典[qqq + "11EN"];
            驗收.text = Global.系統語言字典[qqq + "23EN"];

            合約編號.text = Global.系統語言字典[qqq + "09EN"];
            客戶名稱.text = Global.系統語言字典[qqq + "26EN"];
            備註.text = Global.系統語言字典[qqq + "14EN"];
            工程名稱.text = Global.系統語言字典[qqq + "18EN"];
            立約日期.text = Global.系統語言字典[qqq + "11EN"];
            驗收開始.text = Global.系統語言字典[qqq + "12EN"];
            驗收完成.text = Global.系統語言字典[qqq + "10EN"];
            工程天數.text = Global.系統語言字典[qqq + "13EN"];
            合約工期.text = Global.系統語言字典[qqq + "15EN"];
            保固期限.text = Global.系統語言字典[qqq + "17EN"];
            日期差異.text = Global.系統語言字典[qqq + "16EN"];

            已驗收.text = Global.系統語言字典[qqq + "23EN"];
            合約.text = Global.系統語言字典[qqq + "27EN"];
        }
        else
        {
            中.text = Global.系統語言字典[qqq + "00ID"];
            英.text = Global.系統語言字典[qqq + "01ID"];
            印.text = Global.系統語言字典[qqq + "02ID"];
            簡.text = Global.系統語言字典[qqq + "04ID"];
            選擇語言.text = Global.系統語言字典[qqq + "03ID"];

            選擇甲方.text = Global.系統語言字典[qqq + "05ID"];
            選擇合約.text = Global.系統語言字典[qqq + "24ID"];
            選擇主管.text = Global.系統語言字典[qqq + "25ID"];

            合約號.text = Global.系統語言字典[qqq + "09ID"];
            工程名.text = Global.系統語言字典[qqq + "18ID"];
            工期.text = Global.系統語言字典[qqq + "15ID"];
            立約.text = Global.系統語言字典[qqq + "11ID"];
            驗收.text = Global.系統語言字典[qqq + "23ID"];

            合約編號.text = Global.系統語言字典[qqq + "09ID"];
            客戶名稱.text = Global.系統語言字典[qqq + "26ID"];
            備註.text = Global.系統語言字典[qqq + "14ID"];
            工程名稱.text = Global.系統語言字典[qqq + "18ID"];
            立約日期.text = Global.系統語言字典[qqq + "11ID"];
            驗收開始.text = Global.系統語言字典[qqq + "12ID"];
            驗收完成.text = Global.系統語言字典[qqq + "10ID"];
            工程天數.text = Global.系統語言字典[qqq + "13ID"];
            合約工期.text = Global.系統語言字典[qqq + "15ID"];
            保固期限.text = Global.系統語言字典[qqq + "17ID"];
            日期差異.text = Global.系統語言字典[qqq + "16ID"];

            已驗收.text = Global.系統語言字典[qqq + "23ID"];
            合約.text = Global.系統語言字典[qqq + "27ID"];
        }
    }
    /// <summary>
    /// Reads the Tran text resource line by line, skipping the first line. The key is built from
    /// characters 0–2, 4–5 and 7–8, and the value is everything from index 10. A line like
    /// "ABC_01_EN_text" gives the key "ABC01EN" and the value "text". Any line that throws, such as
    /// one shorter than 9 characters, is skipped by the empty catch, and a trailing '\r' stays in
    /// the value.
    /// </summary>
    private void 初始化系統語言()
    {
        Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');


        for (int i = 1; i <= Global.系統語言資料.Length; i++)
        {
            try
            {
                string x = (Global.系統語言資料[i]).ToString().Substring(0, 3) + (Global.系統語言資料[i]).ToString().Substring(4, 2) + (Global.系統語言資料[i]).ToString().Substring(7, 2);
                string y = (Global.系統語言資料[i]).ToString().Substring(10);

                Global.系統語言字典.Add(x, y);

            }
            catch
            {
            }
        }
    }
}
