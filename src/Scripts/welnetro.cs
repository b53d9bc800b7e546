/*
 * Loads one contract's quotation from an HTTP server, recomputes its line items and summary in
 * memory, and renders both as rows of instantiated prefabs. Start fixes landscape orientation,
 * derives a scale and letterbox offset from a 1600×1000 reference layout, and then chains
 * coroutines: 審核清單 fetches the contract list, and 合約內容清單, 合約報價係數, 報價內容清單 and 報價明細清單 each start the
 * next once their request returns. The JSONNode fields hold the fetched data and are rewritten in
 * place by 明細自動計算 and then 總表自動計算. That order matters, because the summary copies column 6 of
 * detail rows. Editing a coefficient reruns both; 調整係數_存檔 and 報價放行 send changed coefficients back,
 * and Update polls the server and leaves the scene after an idle period.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using SimpleJSON;
using TMPro;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using UnityEngine.Events;

/// <summary>
/// Serialized fields are wired in the Unity inspector; the fetched quotation state lives in the
/// JSONNode fields further down, and shared settings such as language, server path and jump target
/// are read from Main.Global.
/// </summary>
public class welnetro : MonoBehaviour
{
    #region 彈跳參數-重要
    /// <summary>
    /// Confirmation popup shared by 審核_click and 作廢_click; the listeners on 是 and 否 are cleared and
    /// re-added each time the popup opens.
    /// </summary>
    [SerializeField] GameObject 彈跳面板;
    [SerializeField] TextMeshProUGUI 彈跳文字;
    [SerializeField] Button 彈跳叉;
    [SerializeField] Button 是;
    [SerializeField] Button 否;
    #endregion

    #region 基本參數
    /// <summary>
    /// Caption labels; 系統語言轉換 fills these from the language dictionary, while the matching _錢
    /// labels below receive the computed figures.
    /// </summary>
    [SerializeField] TextMeshProUGUI 標題;
    [SerializeField] TextMeshProUGUI 未折價前;
    [SerializeField] TextMeshProUGUI 報價小計;
    [SerializeField] TextMeshProUGUI 預估工資總成本;
    [SerializeField] TextMeshProUGUI 預估材料總成本;
    [SerializeField] TextMeshProUGUI 總成本;
    [SerializeField] TextMeshProUGUI 預估工資總報價;
    [SerializeField] TextMeshProUGUI 預估材料總報價;
    [SerializeField] TextMeshProUGUI 總報價;
    [SerializeField] TextMeshProUGUI 利潤比;
    [SerializeField] TextMeshProUGUI 利潤比1;
    [SerializeField] TextMeshProUGUI 利潤比2;
    [SerializeField] TextMeshProUGUI 利潤比3;
    [SerializeField] TextMeshProUGUI 預估利潤;

    /// <summary>
    /// Figure labels written by 明細自動計算 (cost, quote and profit ratios) and 總表自動計算 (未折價前_錢 and
    /// 報價小計_錢), formatted with thousands separators and no decimals.
    /// </summary>
    [SerializeField] TextMeshProUGUI 未折價前_錢;
    [SerializeField] TextMeshProUGUI 報價小計_錢;
    [SerializeField] TextMeshProUGUI 預估工資總成本_錢;
    [SerializeField] TextMeshProUGUI 預估材料總成本_錢;
    [SerializeField] TextMeshProUGUI 總成本_錢;
    [SerializeField] TextMeshProUGUI 預估工資總報價_錢;
    [SerializeField] TextMeshProUGUI 預估材料總報價_錢;
    [SerializeField] TextMeshProUGUI 總報價_錢;
    [SerializeField] TextMeshProUGUI 利潤比_錢;
    [SerializeField] TextMeshProUGUI 利潤比1_錢;
    [SerializeField] TextMeshProUGUI 利潤比2_錢;
    [SerializeField] TextMeshProUGUI 利潤比3_錢;
    [SerializeField] TextMeshProUGUI 預估利潤_錢;
    [SerializeField] TextMeshProUGUI 折讓金額;
    [SerializeField] TextMeshProUGUI 總成本1;
    [SerializeField] TextMeshProUGUI 總報價1;
    #endregion

    #region 系統參數-重要
    /// <summary>
    /// Panels and page controls toggled by the button handlers; 左按鈕, 右按鈕 and 重新整理 put all of them
    /// back into the first-page state before reloading.
    /// </summary>
    [SerializeField] GameObject 調整係數頁面;
    [SerializeField] GameObject 明細下一頁;
    [SerializeField] GameObject 明細上一頁;
    [SerializeField] GameObject 下一頁;
    [SerializeField] GameObject 上一頁;
    [SerializeField] GameObject 面板_建立;
    [SerializeField] GameObject 面板_明細;
    [SerializeField] GameObject 面板_利潤;
    [SerializeField] GameObject 面板_利潤表頭;
    [SerializeField] GameObject 報價;
    [SerializeField] GameObject image_row;
    [SerializeField] GameObject 左;
    [SerializeField] GameObject 右;
    /// <summary>
    /// Caption labels for the contract header; the s-suffixed labels below hold the values
    /// themselves.
    /// </summary>
    [SerializeField] TextMeshProUGUI 合約編號;
    [SerializeField] TextMeshProUGUI 工程名稱;
    [SerializeField] TextMeshProUGUI 客戶名稱;
    [SerializeField] TextMeshProUGUI 負責人;
    [SerializeField] TextMeshProUGUI 工程地點;
    [SerializeField] TextMeshProUGUI 地址;
    [SerializeField] TextMeshProUGUI 公司名稱;
    [SerializeField] TextMeshProUGUI 負責人1;
    [SerializeField] TextMeshProUGUI 地址1;

    /// <summary>
    /// Filled from 合約內容 by 合約內容清單 and blanked before each reload. 合約編號s.text is also read back as
    /// the contract number by 合約係數修改, 報價作廢 and 報價放行, so those depend on the header having loaded.
    /// </summary>
    [SerializeField] TextMeshProUGUI 合約編號s;
    [SerializeField] TextMeshProUGUI 工程名稱s;
    [SerializeField] TextMeshProUGUI 客戶名稱s;
    [SerializeField] TextMeshProUGUI 負責人s;
    [SerializeField] TextMeshProUGUI 工程地點s;
    [SerializeField] TextMeshProUGUI 地址s;
    [SerializeField] TextMeshProUGUI 公司名稱s;
    [SerializeField] TextMeshProUGUI 負責人1s;
    [SerializeField] TextMeshProUGUI 地址1s;
    #endregion

    #region 選單語言
    /// <summary>
    /// Language picker; 語言選擇按鈕 rearranges the four buttons so that the current language's button is
    /// moved out of the visible row.
    /// </summary>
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
    #endregion

    #region 表格參數
    /// <summary>
    /// If left unassigned in the inspector, Start looks it up on the same GameObject before setting
    /// matchWidthOrHeight.
    /// </summary>
    public CanvasScaler canvasScaler;
    //表格座標
    private float scale;
    /// <summary>
    /// Pixel offsets of the 1600×1000 reference area inside the screen, computed in Start and used
    /// by 網頁 to place the web view over panel.
    /// </summary>
    private float xbar;
    private float ybar;


    //閒置登出
    public float idleTime = 300f; // 設定閒置時間
    /// <summary>
    /// Update adds frame time to timer and starts 判斷更新 each time timer reaches this many seconds,
    /// then resets it.
    /// </summary>
    private float interval = 60f; //伺服器回應時間
    /// <summary>
    /// Reset to zero on any key or mouse press; when it exceeds idleTime the scene at build index 1
    /// is loaded.
    /// </summary>
    private float timeSinceLastInteraction;
    private float timer;

    //loading
    [SerializeField] GameObject 讀取面板;
    [SerializeField] TextMeshProUGUI 讀取;
    /// <summary>
    /// Animation state for AnimateText: dotCount counts appended dots and loadingText holds them.
    /// </summary>
    private int dotCount = 0;
    private string loadingText = "";

    //清單
    private UnityEngine.UI.Button[] bts;
    /// <summary>
    /// Index into 合約清單 of the contract on screen. 合約內容清單, 合約報價係數, 報價內容清單 and 報價明細清單 take their
    /// contract number from 合約清單[nd][0].
    /// </summary>
    private int nd;
    /// <summary>
    /// Parsed list of contracts; element 0 of each row is the contract number matched against
    /// Main.Global.跳轉1 and sent to the server.
    /// </summary>
    private JSONNode 合約清單;
    private JSONNode 合約內容;
    /// <summary>
    /// Coefficient rows. Column 1 is sent as PA4 when saving, column 2 is the item name matched
    /// against detail columns 32, 60 and 61, column 3 is the value, and column 4 is the unit,
    /// either "%" or "RP". Edits are written into column 3.
    /// </summary>
    private JSONNode 報價係數;
    /// <summary>
    /// Detail rows, addressed by column number; 明細自動計算 overwrites columns 4–6 and 9–17 on each run.
    /// Column 1 equal to "*" marks a subtotal row.
    /// </summary>
    private JSONNode 報價明細;
    /// <summary>
    /// Summary rows. Column 1 is a tag set by 總表自動計算, column 2 the label, columns 4 and 5 quantity
    /// and unit price, column 6 the amount, and column 8 a key matched against detail column 18.
    /// </summary>
    private JSONNode 報價內容;
    /// <summary>
    /// One JSONObject per distinct coefficient in use, built with keys 項目, 係數 and 單位 in that order
    /// and read back by position 0, 1 and 2.
    /// </summary>
    private JSONArray 調整係數;
    /// <summary>
    /// Second, independent parse of the same response as 報價係數. Comparing the two shows which
    /// coefficients the user changed since the load or the last save.
    /// </summary>
    private JSONNode 初始係數;


    //明細調整係數
    public GameObject buttonPrefab;
    public Transform buttonParent;
    public GameObject buttonceneter;
    /// <summary>
    /// Each list holds the rows last instantiated for its table, so that the next rebuild can pass
    /// it to DeleteCopies before creating new ones.
    /// </summary>
    private List<GameObject> copy = new List<GameObject>();


    //明細圖表
    public GameObject buttonPrefab1;
    public Transform buttonParent1;
    public GameObject buttonceneter1;
    /// <summary>
    /// Rows of the first detail table, rebuilt by 明細圖表 on each page change or recalculation.
    /// </summary>
    private List<GameObject> copy1 = new List<GameObject>();


    //明細圖表2
    public GameObject buttonPrefab2;
    public Transform buttonParent2;
    public GameObject buttonceneter2;
    /// <summary>
    /// Rows of the second detail table, built from the same page slice as copy1.
    /// </summary>
    private List<GameObject> copy2 = new List<GameObject>();


    //總表圖表
    public GameObject buttonPrefab3;
    public Transform buttonParent3;
    public GameObject buttonceneter3;
    /// <summary>
    /// Rows of the summary table, rebuilt at the end of 總表自動計算.
    /// </summary>
    private List<GameObject> copy3 = new List<GameObject>();

    //分頁數
    private int itemsPerPage = 6;  // 每次顯示的明細數量
    private int currentPage = 0;   // 當前頁碼
    #endregion

    #region 網頁
    [SerializeField] GameObject 網頁面板;
    /// <summary>
    /// Created at runtime by 網頁 on its own GameObject; the language setters and the panel open and
    /// close handlers use it afterwards.
    /// </summary>
    UniWebView webView;
    public GameObject panel;
    /// <summary>
    /// Set in Start before 網頁 reads its anchored position and size.
    /// </summary>
    private RectTransform panelRectTransform;
    #endregion

    #region 最主要

    /// <summary>
    /// Setup runs in order: orientation, canvas matching and scale, then the update check, dot
    /// animation, language layout and captions, the help web view, and finally the contract load
    /// chain.
    /// </summary>
    void Start()
    {
        Screen.autorotateToPortrait = false;  // 禁止自動旋轉到直向
        Screen.orientation = ScreenOrientation.LandscapeLeft; // 強制使用橫向

        // 獲取當前的寬度和高度
        float width = Screen.width;
        float height = Screen.height;

        // Screens wider than 1.6 match height, so the 1000-unit reference height fills the screen
        // and the sides are letterboxed; narrower screens match width instead.
        float widthAspect = (float)width / height;

        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }

        // 根据宽高比来调整CanvasScaler
        if (widthAspect > 1.6)  // 宽高比大于 16:10
        {
            // 1.0 means match height, so Canvas units scale by height / 1000.
            canvasScaler.matchWidthOrHeight = 1.0f;
        }
        else  // 宽高比小于或等于 16:10
        {
            // 0.0 means match width, so Canvas units scale by width / 1600.
            canvasScaler.matchWidthOrHeight = 0.0f;
        }

        // Example: 1920×1080 has an aspect of 1.78, so the match is 1, scale = 1.08, xbar = (1920
        // − 1728) / 2 = 96 and ybar = 0. A 1600×1200 screen (1.33) gives scale = 1, xbar = 0 and
        // ybar = (1200 − 1000) / 2 = 100.
        if (canvasScaler.matchWidthOrHeight == 0)
        {
            scale = width / 1600f;
            xbar = 0;
            ybar = (height - 1000 * scale) / 2;
        }
        else
        {
            scale = height / 1000f;
            xbar = (width - 1600 * scale) / 2;
            ybar = 0;
        }

        // Its rect, converted with scale, xbar and ybar, becomes the pixel frame of the web view.
        panelRectTransform = panel.GetComponent<RectTransform>();

        // Runs one update check right away; Update repeats it every interval seconds. AnimateText
        // runs for as long as this object stays active.
        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());

        // Button layout and captions are set before 網頁 picks the help page by the same
        // Main.Global.系統語言 value.
        語言選擇按鈕();
        系統語言轉換();
        網頁(panelRectTransform, scale, xbar, ybar);
        // Starts the fetch chain that ends in 報價明細清單, which builds the coefficient rows and runs
        // both calculations.
        StartCoroutine(審核清單());
    }

    // 審核清單
    IEnumerator 審核清單()
    {
        // The loading panel stays up across the whole chain. It is hidden at the end of 報價明細清單 or
        // when any step stops on a connection error; other failed results go on to parse the body.
        讀取面板.SetActive(true);
        string comm = "審核清單";
        string se = Main.Global.預設伺服器路徑;
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}", comm, se);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        // Replaces the previous list. nd is chosen against this new list, so indices from an
        // earlier list do not carry over except through the jump search below.
        合約清單 = JSON.Parse(www.downloadHandler.text);

        // Header labels are blanked so stale values from the previous contract are not shown while
        // the new one loads.
        合約編號s.text = "";
        客戶名稱s.text = "";
        負責人s.text = "";
        工程地點s.text = "";
        地址s.text = "";
        工程名稱s.text = "";
        公司名稱s.text = "";
        負責人1s.text = "";
        地址1s.text = "";

        // A pending jump selects the contract whose number equals Main.Global.跳轉1. The flag is
        // cleared afterwards, so the jump applies to one load only; if nothing matches, nd keeps
        // its current value.
        if (Main.Global.跳轉 == true)
        {
            //找合約位置
            for (int i = 0; i < 合約清單.Count; i++)
            {
                // ToString on a string node includes the JSON quotes, so they are trimmed before
                // comparing with the plain number.
                if (合約清單[i][0].ToString().Trim('"') == Main.Global.跳轉1)
                {
                    nd = i;
                    break;
                }
            }
            Main.Global.跳轉 = false;
            // Arrow visibility follows nd: 左 is hidden at index 0 and 右 at the last index.
            // Example: with 5 contracts and nd = 4, 4 > 3, so 左 shows and 右 hides.
            if (nd < 1)
            {
                左.SetActive(false);
                右.SetActive(合約清單.Count > 1);
            }
            else if (nd > 合約清單.Count - 2)
            {
                左.SetActive(true);
                右.SetActive(false);
            }
            else
            {
                左.SetActive(true);
                右.SetActive(true);
            }
        }
        else
        {
            // Without a jump the first contract is shown, and 右 appears only when there is more
            // than one contract.
            nd = 0;
            if (合約清單.Count <= 1)
            {
                左.SetActive(false);
                右.SetActive(false);
            }
            else
            {
                左.SetActive(false);
                右.SetActive(true);
            }
        }
        // A new contract starts its detail tables at page 0.
        currentPage = 0;
        // The chain continues from the header request, which reads 合約清單[nd].
        StartCoroutine(合約內容清單());
    }

    //表頭
    IEnumerator 合約內容清單()
    {
        // Entry point reused by 左按鈕, 右按鈕 and 重新整理 to reload everything for the current nd without
        // refetching the list.
        讀取面板.SetActive(true);
        string comm = "合約內容";
        // The same trimmed contract number is rebuilt independently by each later step of the
        // chain.
        string 字 = 合約清單[nd][0].ToString().Trim('"');
        string se = Main.Global.預設伺服器路徑;
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&字={1}&se={2}", comm, 字, se);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        合約內容 = JSON.Parse(www.downloadHandler.text);

        // 合約內容 is positional: indices 0–4 and 7–9 fill the header directly, and the project name
        // comes from index 5 for the two Chinese settings or from index 6 otherwise.
        合約編號s.text = (string)合約內容[0];
        客戶名稱s.text = (string)合約內容[1];
        負責人s.text = (string)合約內容[2];
        工程地點s.text = (string)合約內容[3];
        地址s.text = (string)合約內容[4];
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            工程名稱s.text = (string)合約內容[5];
        }
        else
        {
            工程名稱s.text = (string)合約內容[6];
        }
        公司名稱s.text = (string)合約內容[7];
        負責人1s.text = (string)合約內容[8];
        地址1s.text = (string)合約內容[9];

        // Coefficients are fetched next, because 報價明細清單 matches detail rows against them.
        StartCoroutine(合約報價係數());
    }

    //報價係數清單
    IEnumerator 合約報價係數()
    {
        string comm = "合約報價係數";
        string se = Main.Global.預設伺服器路徑;
        string 編號 = 合約清單[nd][0].ToString().Trim('"');
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}&編號={2}", comm, se, 編號);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        // Parsing the text twice yields two separate trees, so edits written into 報價係數 leave 初始係數
        // as the baseline for change detection.
        報價係數 = JSON.Parse(www.downloadHandler.text);
        初始係數 = JSON.Parse(www.downloadHandler.text);

        // Summary rows are needed before detail rows, because 明細自動計算 reads discount amounts from
        // 報價內容.
        StartCoroutine(報價內容清單());
    }

    //報價內容清單
    IEnumerator 報價內容清單()
    {
        string comm = "報價內容";
        string se = Main.Global.預設伺服器路徑;
        string 編號 = 合約清單[nd][0].ToString().Trim('"');
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}&編號={2}", comm, se, 編號);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        // Replaced wholesale on each load; 總表自動計算 later rewrites its tags and amounts in place.
        報價內容 = JSON.Parse(www.downloadHandler.text);

        StartCoroutine(報價明細清單());
    }

    //報價明細清單
    IEnumerator 報價明細清單()
    {
        string comm = "報價明細";
        string se = Main.Global.預設伺服器路徑;
        // The current language is sent with the request, so detail text comes back in that
        // language.
        string 語言 = Main.Global.系統語言;
        string 編號 = 合約清單[nd][0].ToString().Trim('"');
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}&編號={2}&語言={3}", comm, se, 編號, 語言);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        // Last fetch of the chain; everything below builds the coefficient editor and runs both
        // calculations.
        報價明細 = JSON.Parse(www.downloadHandler.text);

        // A coefficient is kept when its name appears in column 32, 60 or 61 of any detail row;
        // the HashSet keeps the first coefficient row with a given name. Example: an item named in
        // three detail rows produces one entry.
        調整係數 = new JSONArray();
        HashSet<string> uniqueCoefficientItems = new HashSet<string>();
        for (int i = 0; i < 報價係數.Count; i++)
        {
            for (int j = 0; j < 報價明細.Count; j++)
            {
                string 項目 = 報價係數[i][2].ToString().Trim('"');
                if (項目 == 報價明細[j][32].ToString().Trim('"') || 項目 == 報價明細[j][60].ToString().Trim('"') || 項目 == 報價明細[j][61].ToString().Trim('"'))
                {
                    if (uniqueCoefficientItems.Add(項目))
                    { // 避免重复项目
                        JSONNode adjustment = new JSONObject();
                        adjustment["項目"] = 項目;
                        adjustment["係數"] = 報價係數[i][3].ToString().Trim('"');
                        adjustment["單位"] = 報價係數[i][4].ToString().Trim('"');
                        調整係數.Add(adjustment);
                    }
                }

            }
        }

        // 刪除舊的調整係數
        if (copy != null)
        {
            // Old editor rows are destroyed before new ones are created, so repeated loads do not
            // stack rows.
            DeleteCopies(copy);
        }
        // 添加新的調整係數
        int n = 2;  // 初始表頭位置
        // Each row is placed 50 units below the previous one, starting at y = −2. Three
        // coefficients sit at −2, −52 and −102, and the content height ends at 152.
        for (int i = 0; i < 調整係數.Count; i++)
        {  //產生值為調整係數的數量

            // The anchored position is set first and SetParent keeps local values
            // (worldPositionStays false), so the offset applies inside buttonParent.
            GameObject copy_1 = Instantiate(buttonPrefab) as GameObject;
            // 設置位置
            copy_1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -n);
            copy_1.transform.SetParent(buttonParent, worldPositionStays: false);


            // 取得 TextMeshProUGUI 和 TMP_InputField 元件
            TextMeshProUGUI[] texts = copy_1.GetComponentsInChildren<TextMeshProUGUI>();
            TMP_InputField inputField = copy_1.GetComponentInChildren<TMP_InputField>();

            // texts[0] receives the item name and texts[2] the unit; the value goes to the input
            // field instead.
            texts[0].text = 調整係數[i][0].ToString().Trim('"');
            texts[2].text = 調整係數[i][2].ToString().Trim('"');
            // A fresh local per iteration is captured by the listener, so each row edits its own
            // coefficient rather than the one at the loop's final index.
            int index = i;
            // The "#.####" format shows at most four decimals and no forced digit, so 12.5 shows
            // as "12.5" and 0 shows as an empty field.
            inputField.text = double.Parse((string)調整係數[i][1]).ToString("#.####");
            // On submit, non-numeric text is ignored. Otherwise the text is written into column 3
            // of each 報價係數 row with that item name and both tables are recomputed. The change
            // stays local until 調整係數_存檔 or 報價放行 compares it with 初始係數.
            inputField.onSubmit.AddListener(inputText =>
            {
                if (!double.TryParse(inputText, out _))
                {
                    return;
                }
                讀取面板.SetActive(true);
                for (int k = 0; k < 報價係數.Count; k++)
                {
                    if (調整係數[index][0] == 報價係數[k][2])
                    {
                        報價係數[k][3] = inputText;
                    }
                }
                明細自動計算();
                總表自動計算();
                讀取面板.SetActive(false);
            });
            n = n + 50;
            copy.Add(copy_1);
        }
        // The scroll content height is set to the final offset, so all rows fit.
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, n);
        // Runs the detail calculation before the summary one, because the summary copies detail
        // column 6.
        明細自動計算();
        總表自動計算();
        讀取面板.SetActive(false);
    }

    #endregion

    #region 報價明細計算
    /// <summary>
    /// Recomputes every detail row from its quantity (column 8) and the coefficients, rolls rows up
    /// into the subtotal rows marked "*", sums those subtotals into the cost and quote figures, and
    /// derives four profit ratios.
    /// </summary>
    private void 明細自動計算()
    {
        double 小計材料總成本 = 0;
        double 小計工資總成本 = 0;
        double 工資利潤 = 0;
        double 選擇係數 = 0;
        double 小計工資總報價 = 0;
        double 加價工資總報價 = 0;
        double 材料係數 = 0;
        double 加價材料總報價 = 0;
        double 小計材料總報價 = 0;
        double 總成本 = 0;
        double 總報價 = 0;
        double 折讓 = 0;
        //工資利潤
        for (int i = 0; i < 報價係數.Count; i++)
        {
            // 工資利潤 and 材料係數 are looked up by name. The loop stops at 材料係數, so a 工資利潤 row listed
            // after it is not read and 工資利潤 stays 0.
            if (報價係數[i][2].ToString().Trim('"') == "工資利潤")
            {
                工資利潤 = double.Parse(報價係數[i][3]);
            }
            if (報價係數[i][2].ToString().Trim('"') == "材料係數")
            {
                材料係數 = double.Parse(報價係數[i][3]);
                break;
            }
        }
        // Worked row: quantity 2, price 100 and 工資利潤 120 give [10] = 200, [11] = 120 and [12] =
        // 240. With [13] = 50 and a 130 "%" coefficient, [14] = 100, [15] = 65, [16] = 130, [17] =
        // 130 + 240 − 100 − 200 = 70, [5] = 185 and [6] = 370.
        for (int i = 0; i < 報價明細.Count; i++)
        {
            // Column 4 mirrors the quantity for display in the first detail table.
            報價明細[i][4] = 報價明細[i][8];
            for (int j = 0; j < 報價係數.Count; j++)
            {
                // Column 9 is replaced by the first "RP" coefficient named in column 61; without a
                // match it keeps its loaded value.
                if (報價係數[j][2] == 報價明細[i][61] && 報價係數[j][4].ToString().Trim('"') == "RP")
                {
                    報價明細[i][9] = 報價係數[j][3];
                    break;
                }
            }

            // Quantity and price are read back as strings each time; a non-numeric cell throws
            // FormatException here.
            double 基本數量 = double.Parse(報價明細[i][8]);
            double 基本報價 = double.Parse(報價明細[i][9]);
            報價明細[i][10] = (基本數量 * 基本報價).ToString();
            // A row with column 33 equal to 0 is calculated; otherwise its unit amounts are forced
            // to "0".
            if (報價明細[i][33] == 0) //判斷是否需要計算
            {
                // With no coefficient named in column 60, the rate is 工資利潤. A named "%"
                // coefficient supplies its own rate, and a named "RP" one falls back to 工資利潤. If
                // column 60 names no coefficient, column 11 keeps its previous value.
                if (報價明細[i][60] == "")
                {
                    報價明細[i][11] = (基本報價 * 工資利潤 / 100).ToString();
                }
                else
                {
                    for (int j = 0; j < 報價係數.Count; j++)
                    {
                        if (報價明細[i][60] == 報價係數[j][2] && 報價係數[j][4].ToString().Trim('"') == "%")
                        {
                            double 工資利潤q = double.Parse(報價係數[j][3]);
                            報價明細[i][11] = (基本報價 * 工資利潤q / 100).ToString();
                        }
                        else if (報價明細[i][60] == 報價係數[j][2] && 報價係數[j][4].ToString().Trim('"') == "RP")
                        {
                            報價明細[i][11] = (基本報價 * 工資利潤 / 100).ToString();
                        }
                    }
                }

            }
            else
            {
                報價明細[i][11] = "0";    // 不需要計算時固定為0
            }
            // Column 12 is the column-11 unit amount times the quantity.
            double 小計金額 = double.Parse(報價明細[i][11]);
            報價明細[i][12] = (小計金額 * 基本數量).ToString();

            // Column 13 is replaced by the "RP" coefficient named in column 32, and column 14 is
            // that price times the quantity.
            for (int j = 0; j < 報價係數.Count; j++)
            {
                if (報價係數[j][2] == 報價明細[i][32] && 報價係數[j][4].ToString().Trim('"') == "RP")
                {
                    報價明細[i][13] = 報價係數[j][3];
                    break;
                }
            }
            double 加價原報價 = double.Parse(報價明細[i][13]);
            報價明細[i][14] = (基本數量 * 加價原報價).ToString();

            //係數
            if (報價明細[i][32].ToString().Trim('"') == "")
            {
                // An empty column 32 means a factor of 100, so column 15 equals column 13.
                選擇係數 = 100f;
            }
            else
            {
                // A "%" coefficient supplies its value and an "RP" one uses 材料係數. If nothing
                // matches, 選擇係數 keeps the value from the previous row, since it is declared
                // outside the row loop.
                for (int j = 0; j < 報價係數.Count; j++)
                {
                    if (報價明細[i][32] == 報價係數[j][2] && 報價係數[j][4].ToString().Trim('"') == "%")
                    {
                        double 百分比 = double.Parse(報價係數[j][3]);
                        選擇係數 = 報價係數[j][3];
                        break;
                    }
                    else if (報價明細[i][32] == 報價係數[j][2] && 報價係數[j][4].ToString().Trim('"') == "RP")
                    {
                        選擇係數 = 材料係數;
                    }
                }
            }
            // Column 15 is column 13 scaled by 選擇係數 percent: 50 × 130 / 100 = 65.
            if (報價明細[i][33] == 0) //判斷是否需要計算
            {
                報價明細[i][15] = (加價原報價 * 選擇係數 / 100).ToString();
            }
            else
            {
                報價明細[i][15] = "0";    // 不需要計算時固定為0
            }
            double 單價1 = double.Parse(報價明細[i][15]);
            報價明細[i][16] = (單價1 * 基本數量).ToString();

            double a1 = double.Parse(報價明細[i][12]);
            double a2 = double.Parse(報價明細[i][16]);
            double a3 = double.Parse(報價明細[i][14]);
            double a4 = double.Parse(報價明細[i][10]);
            // Column 17 = [16] + [12] − [14] − [10], the quoted amounts minus the two cost
            // columns.
            報價明細[i][17] = (a2 + a1 - a3 - a4).ToString();

            if (報價明細[i][33] == 0) //判斷是否需要計算
            {
                // Column 5 adds the two unit amounts, and column 6 is that sum times the quantity.
                報價明細[i][5] = (小計金額 + 單價1).ToString();
                報價明細[i][6] = ((小計金額 + 單價1) * 基本數量).ToString();
            }
            else
            {
                報價明細[i][5] = "0";    // 不需要計算時固定為0
                報價明細[i][6] = "0";    // 不需要計算時固定為0
            }
            double b1 = double.Parse(報價明細[i][6]);
            double b2 = double.Parse(報價明細[i][17]);

            // Non-subtotal rows add columns 6, 17, 10, 12, 14 and 16 into running sums.
            if (報價明細[i][1].ToString().Trim('"') != "*")
            {
                小計材料總成本 = 小計材料總成本 + b1;
                小計工資總成本 = 小計工資總成本 + b2;
                總成本 = 總成本 + a4;
                小計工資總報價 = 小計工資總報價 + a1;
                加價工資總報價 = 加價工資總報價 + a3;
                加價材料總報價 = 加價材料總報價 + a2;
            }
            // A "*" row receives the sums of the rows since the previous "*" row in the same
            // columns, and the sums restart from zero. Rows after the last "*" row are not carried
            // into any subtotal.
            if (報價明細[i][1].ToString().Trim('"') == "*")
            {
                報價明細[i][6] = 小計材料總成本.ToString();
                小計材料總成本 = 0;
                報價明細[i][17] = 小計工資總成本.ToString();
                小計工資總成本 = 0;
                報價明細[i][10] = 總成本.ToString();
                總成本 = 0;
                報價明細[i][12] = 小計工資總報價.ToString();
                小計工資總報價 = 0;
                報價明細[i][14] = 加價工資總報價.ToString();
                加價工資總報價 = 0;
                報價明細[i][16] = 加價材料總報價.ToString();
                加價材料總報價 = 0;
            }
        }
        // The totals are rebuilt from the "*" rows alone: column 10 feeds 總成本, 12 feeds 小計工資總報價,
        // 14 feeds 加價工資總報價 and 16 feeds 加價材料總報價.
        總成本 = 0;
        加價工資總報價 = 0;
        小計工資總報價 = 0;
        加價材料總報價 = 0;
        for (int i = 0; i < 報價明細.Count; i++)
        {
            if (報價明細[i][1].ToString().Trim('"') == "*")
            {
                double 總材料金額 = double.Parse(報價明細[i][12]);
                double 總加價材料 = double.Parse(報價明細[i][16]);
                double 總加價工資 = double.Parse(報價明細[i][14]);
                double 預算成本 = double.Parse(報價明細[i][10]);

                總成本 = 總成本 + 預算成本;
                小計工資總報價 = 小計工資總報價 + 總材料金額;
                加價工資總報價 = 加價工資總報價 + 總加價工資;
                加價材料總報價 = 加價材料總報價 + 總加價材料;
            }
        }
        //折讓
        for (int i = 0; i < 報價內容.Count; i++)
        {
            // Column 6 of rows labelled exactly "折讓 Discount" is read as it stands; 總表自動計算
            // rewrites those amounts only after this method returns.
            if (報價內容[i][2].ToString().Trim('"') == "折讓 Discount")
            {
                折讓 = 折讓 + double.Parse(報價內容[i][6]);
            }
        }

        // Math.Round defaults to banker's rounding, so 2.5 becomes 2 and 3.5 becomes 4 before the
        // amounts are shown.
        long 總成本1 = (long)Math.Round(總成本);
        long 加價總工資報價 = (long)Math.Round(加價工資總報價);
        long 小計總工資報價 = (long)Math.Round(小計工資總報價);
        long 加價總材料報價 = (long)Math.Round(加價材料總報價);
        long 折讓1 = (long)Math.Round(折讓);

        // Each ratio is one minus cost over quote, in percent. Example: 總成本 800 and 小計工資總報價 1000
        // give 利潤1 = 20.
        double 利潤1 = 1 - (總成本 / 小計工資總報價);
        double 利潤2 = 1 - (加價工資總報價 / 加價材料總報價);
        double 利潤3 = 1 - ((總成本 + 加價工資總報價) / (小計工資總報價 + 加價材料總報價));
        double 利潤4 = 1 - ((總成本 + 加價工資總報價) / (小計工資總報價 + 加價材料總報價 + 折讓));
        利潤1 = 利潤1 * 100;
        利潤2 = 利潤2 * 100;
        利潤3 = 利潤3 * 100;
        利潤4 = 利潤4 * 100;

        // 如果结果是 NaN，将其设置为 0
        if (double.IsNaN(利潤1)) {
            // Only NaN, which 0/0 produces when both sums are zero, is reset here.
            利潤1 = 0.0;
        }
        // 如果结果是 NaN，将其设置为 0
        if (double.IsNaN(利潤2)) {
            利潤2 = 0.0;
        }
        // 如果结果是 NaN，将其设置为 0
        if (double.IsNaN(利潤3)) {
            利潤3 = 0.0;
        }
        // 如果结果是 NaN，将其设置為 0
        if (double.IsNaN(利潤4)) {
            利潤4 = 0.0;
        }
        
        // The labels are filled by position from the rounded sums, as written below; 預估材料總成本_錢
        // receives the 加價工資總報價 sum.
        預估工資總成本_錢.text = 總成本1.ToString("#,##0");
        預估材料總成本_錢.text = 加價總工資報價.ToString("#,##0");
        總成本_錢.text = (總成本1 + 加價總工資報價).ToString("#,##0");
        預估工資總報價_錢.text = 小計總工資報價.ToString("#,##0");
        預估材料總報價_錢.text = 加價總材料報價.ToString("#,##0");
        總報價_錢.text = (小計總工資報價 + 加價總材料報價).ToString("#,##0");
        // Profit = total quote − (total cost − discount), using the rounded long values. Example:
        // quote 1500, cost 1100 and discount 50 give 450.
        預估利潤_錢.text = ((小計總工資報價 + 加價總材料報價) - (總成本1 + 加價總工資報價 - 折讓1)).ToString("#,##0");
        // The ratios are rounded to whole percents with banker's rounding and a "%" suffix is
        // added.
        利潤比_錢.text = ((int)Math.Round(利潤1)).ToString() + "%";
        利潤比1_錢.text = ((int)Math.Round(利潤2)).ToString() + "%";
        利潤比2_錢.text = ((int)Math.Round(利潤3)).ToString() + "%";
        利潤比3_錢.text = ((int)Math.Round(利潤4)).ToString() + "%";

        // The current page is redrawn so the visible rows show the new column values.
        明細圖表();
    }

    /// <summary>
    /// Draws the current page of 報價明細 twice: the first table shows columns 1–7 and the coefficient
    /// labels, and the second shows columns 8–17.
    /// </summary>
    private void 明細圖表()
    {
        // Example: 14 rows on page 1 give indices 6 to 11; page 2 gives 12 and 13.
        int startIndex = currentPage * itemsPerPage;
        int endIndex = Mathf.Min((currentPage + 1) * itemsPerPage, 報價明細.Count);

        //刪除複用物件
        if (copy1 != null)
        {
            // Rows from the previous page or calculation are destroyed before redrawing.
            DeleteCopies(copy1);
        }
        int n = 2;
        // Rows are spaced 100 units apart starting at −2, so a full page of six ends with a
        // content height of 602.
        for (int i = startIndex; i < endIndex; i++)
        {
            GameObject copy_1 = Instantiate(buttonPrefab1) as GameObject;
            // 設置位置
            copy_1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -n);
            copy_1.transform.SetParent(buttonParent1, worldPositionStays: false);

            TextMeshProUGUI[] texts = copy_1.GetComponentsInChildren<TextMeshProUGUI>();
            texts[0].text = 報價明細[i][1].ToString().Trim('"');
            // Regex.Unescape turns escape sequences in the stored name, such as \n, into real
            // characters before display.
            string 工程名稱 = Regex.Unescape(報價明細[i][2].ToString().Trim('"'));
            texts[1].text = 工程名稱;
            texts[2].text = 報價明細[i][3].ToString().Trim('"');
            // With the flag true, a value of exactly "0" is shown blank, so rows that are not
            // calculated leave these cells empty.
            SetTextValue(texts[3], 報價明細[i][4], true);
            SetTextValue(texts[4], 報價明細[i][5], true);
            SetTextValue(texts[5], 報價明細[i][6], true);
            texts[6].text = 報價明細[i][7].ToString().Trim('"');
            // Columns 32, 60 and 61 name coefficients; SetTextValue1 shows each as its value with
            // a unit.
            SetTextValue1(texts[7], 報價明細[i][32]);
            SetTextValue1(texts[8], 報價明細[i][60]);
            SetTextValue1(texts[9], 報價明細[i][61]);
            n = n + 100;
            copy1.Add(copy_1);
        }
        // The scroll height is set to the last row offset so the page fits.
        buttonceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter1.GetComponent<RectTransform>().sizeDelta.x, n);

        if (copy2 != null)
        {
            DeleteCopies(copy2);
        }
        int m = 2;
        // The second table uses the same slice, so both tables stay aligned row for row.
        for (int i = startIndex; i < endIndex; i++)
        {
            GameObject copy_1 = Instantiate(buttonPrefab2) as GameObject;
            // 設置位置
            copy_1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -m);
            copy_1.transform.SetParent(buttonParent2, worldPositionStays: false);

            TextMeshProUGUI[] texts = copy_1.GetComponentsInChildren<TextMeshProUGUI>();
            texts[0].text = 報價明細[i][1].ToString().Trim('"');
            string a = Regex.Unescape(報價明細[i][2].ToString().Trim('"'));
            texts[1].text = a;
            // The quantity keeps two decimals here, unlike the other figures, which are rounded to
            // whole numbers.
            double c = double.Parse(報價明細[i][8]);
            texts[2].text = c.ToString("#,##0.00");

            // With the flag false, zeros print as "0" instead of blank.
            SetTextValue(texts[3], 報價明細[i][9], false);
            SetTextValue(texts[4], 報價明細[i][10], false);
            SetTextValue(texts[5], 報價明細[i][11], false);
            SetTextValue(texts[6], 報價明細[i][12], false);

            SetTextValue(texts[7], 報價明細[i][13], false);
            SetTextValue(texts[8], 報價明細[i][14], false);
            SetTextValue(texts[9], 報價明細[i][15], false);
            SetTextValue(texts[10], 報價明細[i][16], false);
            SetTextValue(texts[11], 報價明細[i][17], false);
            m = m + 100;
            copy2.Add(copy_1);
        }
        // The same sizing rule as the first table, based on its own offset m.
        buttonceneter2.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter2.GetComponent<RectTransform>().sizeDelta.x, m);
    }
    #region 明細分頁
    /// <summary>
    /// Page buttons move one page forward or back; the page index is clamped, so extra presses at
    /// either end redraw the same page.
    /// </summary>
    public void 下一頁s()
    {
        ChangePage(1);
    }

    public void 上一頁s()
    {
        ChangePage(-1);
    }

    /// <summary>
    /// The upper bound is ceil(rows / 6) − 1. Example: 14 rows give ceil(2.33) − 1 = 2, so pages
    /// 0–2.
    /// </summary>
    private void ChangePage(int offset)
    {
        currentPage = Mathf.Clamp(currentPage + offset, 0, Mathf.CeilToInt((float)報價明細.Count / itemsPerPage) - 1);
        明細圖表();
    }

    #endregion

    //小數點判定
    private void SetTextValue(TextMeshProUGUI text, string value, bool 判斷)
    {
        // Values are rounded with banker's rounding to a long and formatted with thousands
        // separators; text that is not a number throws FormatException.
        if (判斷)
        {
            // Only the exact text "0" is blanked; "0.0" would still print as "0".
            if (value.Trim('"') == "0")
            {
                text.text = "";
            }
            else
            {
                long 金額 = (long)Math.Round(double.Parse(value));
                text.text = 金額.ToString("#,##0");
            }
        }
        else
        {
            long 金額 = (long)Math.Round(double.Parse(value));
            text.text = 金額.ToString("#,##0");
        }
    }

    /// <summary>
    /// Shows the coefficient named by value, looked up by name in 報價係數.
    /// </summary>
    private void SetTextValue1(TextMeshProUGUI text, string value)
    {
        // A row without a coefficient name gets a blank cell.
        if (string.IsNullOrEmpty(value))
        {
            text.text = "";
        }
        else
        {
            // Each matching row overwrites the text, so the last match wins. With no match, the
            // label keeps its prefab text.
            for (int i = 0; i < 報價係數.Count; i++)
            {
                if ((JSONNode)value == 報價係數[i][2] && 報價係數[i][4].ToString().Trim('"') == "%")
                {
                    double 百分比 = double.Parse(報價係數[i][3]);
                    // "%" coefficients are shown as an offset from 100, so 115 shows "15 %" and 90
                    // shows "-10 %".
                    百分比 = 百分比 - 100;
                    text.text = 百分比.ToString() + " %";
                }
                else if ((JSONNode)value == 報價係數[i][2] && 報價係數[i][4].ToString().Trim('"') == "RP")
                {
                    // "RP" coefficients are shown as their raw value with an " RP" suffix.
                    double 材料比 = double.Parse(報價係數[i][3]);
                    text.text = 材料比.ToString() + " RP";
                }
            }
        }
    }

    #endregion


    #region 報價總表計算
    /// <summary>
    /// Tags the summary rows by label, pulls unit prices from detail subtotals, and computes
    /// amounts, fees, subtotal, tax and grand total in one ordered pass. It then sums the two
    /// headline figures and redraws the summary table.
    /// </summary>
    private void 總表自動計算()
    {
        double 小計金額1 = 0.0;
        double 總金額 = 0.0;
        double 稅金 = 0.0;

        // First pass: tagging and price lookup. Tags drive every later condition, so this pass
        // must finish before any amount is computed.
        for (int i = 0; i < 報價內容.Count; i++)
        {
            // The first two characters of the label pick the tag: 管理 → "^", 稅金 → "*", 小計 → "$", 總計
            // → "@" and 折讓 → "#". Labels shorter than two characters keep their loaded tag.
            if (報價內容[i][2].ToString().Trim('"').Length >= 2)
            {
                if (報價內容[i][2].ToString().Trim('"').Substring(0, 2) == "管理")
                {
                    報價內容[i][1] = "^";
                }
                if (報價內容[i][2].ToString().Trim('"').Substring(0, 2) == "稅金")
                {
                    報價內容[i][1] = "*";
                }
                if (報價內容[i][2].ToString().Trim('"').Substring(0, 2) == "小計")
                {
                    報價內容[i][1] = "$";
                }
                if (報價內容[i][2].ToString().Trim('"').Substring(0, 2) == "總計")
                {
                    報價內容[i][1] = "@";
                }
                if (報價內容[i][2].ToString().Trim('"').Substring(0, 2) == "折讓")
                {
                    報價內容[i][1] = "#";
                }
            }

            // A non-empty column 8 links the row to the first detail row whose column 18 matches,
            // and column 5 becomes that row's column 6 total.
            if (報價內容[i][8].ToString().Trim('"') != "")
            {
                for (int j = 0; j < 報價明細.Count; j++)
                {
                    if (報價內容[i][8] == 報價明細[j][18])
                    {
                        報價內容[i][5] = 報價明細[j][6];
                        break;
                    }
                }
            }
        }
        // Second pass, in row order. Fees, the subtotal, tax and the total use sums accumulated
        // from the rows above them, so row order changes the results.
        for (int i = 0; i < 報價內容.Count; i++)
        {
            // Rows whose tag is not *, @, ^, $ or empty get amount = quantity × unit price, with
            // missing cells treated as "0".
            if (報價內容[i][1].ToString().Trim('"') != "*" && 報價內容[i][1].ToString().Trim('"') != "" && 報價內容[i][1].ToString().Trim('"') != "@" && 報價內容[i][1].ToString().Trim('"') != "^" && 報價內容[i][1].ToString().Trim('"') != "$")
            {
                if (報價內容[i][4] == null)
                {
                    報價內容[i][4] = "0";
                }
                if (報價內容[i][5] == null)
                {
                    報價內容[i][5] = "0";
                }
                double a = double.Parse(報價內容[i][4]);
                double b = double.Parse(報價內容[i][5]);
                報價內容[i][6] = (a * b).ToString();
            }
            // 小計金額1 adds column 6 of rows whose tag is not *, @, ^ or empty and whose label is not
            // exactly "折讓 Discount"; "$" rows are included.
            if (報價內容[i][1].ToString().Trim('"') != "*" && 報價內容[i][1].ToString().Trim('"') != "" && 報價內容[i][1].ToString().Trim('"') != "@" && 報價內容[i][1].ToString().Trim('"') != "^" && 報價內容[i][2].ToString().Trim('"') != "折讓 Discount")
            {
                double a = double.Parse(報價內容[i][6]);
                小計金額1 += a;
            }
            // A fee row's amount is a percentage of 小計金額1 up to this row. Example: 200,000 with
            // "管理費 5%" gives 10,000. Labels outside the listed cases keep their amount.
            string description = 報價內容[i][2].ToString().Trim('"');
            switch (description)
            {
                case "管理費 0%":
                    報價內容[i][6] = (小計金額1 * 0).ToString();
                    break;
                case "管理費 1%":
                    報價內容[i][6] = (小計金額1 * 0.01).ToString();
                    break;
                case "管理費 2%":
                    報價內容[i][6] = (小計金額1 * 0.02).ToString();
                    break;
                case "管理費 3%":
                    報價內容[i][6] = (小計金額1 * 0.03).ToString();
                    break;
                case "管理費 4%":
                    報價內容[i][6] = (小計金額1 * 0.04).ToString();
                    break;
                case "管理費 5%":
                    報價內容[i][6] = (小計金額1 * 0.05).ToString();
                    break;
                case "管理費 6%":
                    報價內容[i][6] = (小計金額1 * 0.06).ToString();
                    break;
                case "管理費 7%":
                    報價內容[i][6] = (小計金額1 * 0.07).ToString();
                    break;
                case "管理費 8%":
                    報價內容[i][6] = (小計金額1 * 0.08).ToString();
                    break;
                case "管理費 9%":
                    報價內容[i][6] = (小計金額1 * 0.09).ToString();
                    break;
                case "管理費 10%":
                    報價內容[i][6] = (小計金額1 * 0.10).ToString();
                    break;
                default:
                    break;
            }

            // 總金額 adds column 6 of every row not tagged *, $ or @, so fee rows, discount rows and
            // untagged rows all count.
            if (報價內容[i][1].ToString().Trim('"') != "*" && 報價內容[i][1].ToString().Trim('"') != "$" && 報價內容[i][1].ToString().Trim('"') != "@")
            {
                double a = double.Parse(報價內容[i][6]);
                總金額 += a;
            }


            // The subtotal row takes 總金額 as accumulated so far.
            if (報價內容[i][2].ToString().Trim('"') == "小計(未稅) Subtotal(Excluding Tax)")
            {
                報價內容[i][6] = (總金額).ToString();
            }
            // Tax is 10% or 11% of 總金額 so far, chosen by the exact label text.
            if (報價內容[i][2].ToString().Trim('"') == "稅金 10% Tax")
            {
                稅金 = 總金額 * 0.10;
                報價內容[i][6] = (稅金).ToString();
            }
            else if (報價內容[i][2].ToString().Trim('"') == "稅金 11% Tax")
            {
                稅金 = 總金額 * 0.11;
                報價內容[i][6] = (稅金).ToString();
            }

            if (報價內容[i][2].ToString().Trim('"').Length >= 2)
            {
                // The total row adds the tax, floored, to 總金額 and truncates to a long. A remainder
                // of 1 or 999 modulo 1000 is nudged to the round thousand: 105,001 becomes 105,000
                // and 104,999 becomes 105,000.
                if (報價內容[i][2].ToString().Trim('"').Substring(0, 2) == "總計")
                {
                    // A total row placed above the tax row uses the tax computed so far, which is
                    // 0 before any tax row.
                    long a = (long)(總金額 + Math.Floor(稅金));
                    long b = a % 1000;
                    if (b == 1)
                    {
                        a -= 1;
                    }
                    else if (b == 999)
                    {
                        a += 1;
                    }
                    報價內容[i][6] = a.ToString();
                }
            }
        }
        // Third pass: two headline sums that differ only in whether rows labelled "折讓 Discount"
        // are counted.
        double 未折價1 = 0.0;
        double 報價小計1 = 0.0;

        for (int i = 0; i < 報價內容.Count; i++)
        {
            // 未折價1 adds rows not tagged *, @ or $ and not labelled "折讓 Discount", which is the
            // amount before discount.
            if (報價內容[i][1].ToString().Trim('"') != "*" && 報價內容[i][1].ToString().Trim('"') != "@" && 報價內容[i][1].ToString().Trim('"') != "$" && 報價內容[i][2].ToString().Trim('"') != "折讓 Discount")
            {
                double a = double.Parse(報價內容[i][6]);
                未折價1 = 未折價1 + a;
            }
            // 報價小計1 uses the same rows plus the discount rows, so the gap between the two equals
            // the sum of the discount amounts.
            if (報價內容[i][1].ToString().Trim('"') != "*" && 報價內容[i][1].ToString().Trim('"') != "@" && 報價內容[i][1].ToString().Trim('"') != "$")
            {
                double b = double.Parse(報價內容[i][6]);
                報價小計1 = 報價小計1 + b;
            }
        }

        // Both headline figures use banker's rounding to whole units before formatting.
        long 未折價 = (long)Math.Round(未折價1);
        long 報價小計 = (long)Math.Round(報價小計1);

        未折價前_錢.text = 未折價.ToString("#,##0");
        報價小計_錢.text = 報價小計.ToString("#,##0");

        //刪除複用物件
        if (copy3 != null)
        {
            DeleteCopies(copy3);
        }
        // Summary rows are drawn in full, without paging, starting at −2.
        int n = 2; //初始表頭位置
        // Every summary row is drawn, 75 units apart, with columns 1–7; the quantity, price and
        // amount cells blank exact "0".
        for (int i = 0; i < 報價內容.Count; i++)
        {
            GameObject copy_1 = Instantiate(buttonPrefab3) as GameObject;
            // 設置位置
            copy_1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -n);
            copy_1.transform.SetParent(buttonParent3, worldPositionStays: false);

            TextMeshProUGUI[] texts = copy_1.GetComponentsInChildren<TextMeshProUGUI>();
            texts[0].text = 報價內容[i][1].ToString().Trim('"');
            string a = Regex.Unescape(報價內容[i][2].ToString().Trim('"'));
            texts[1].text = a;
            texts[2].text = 報價內容[i][3].ToString().Trim('"');
            SetTextValue(texts[3], 報價內容[i][4], true);
            SetTextValue(texts[4], 報價內容[i][5], true);
            SetTextValue(texts[5], 報價內容[i][6], true);
            texts[6].text = 報價內容[i][7].ToString().Trim('"');
            n = n + 75;
            copy3.Add(copy_1);
        }
        buttonceneter3.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter3.GetComponent<RectTransform>().sizeDelta.x, n);

    }
    #endregion

    #region 按鈕
    /// <summary>
    /// Returns from the detail page to the first page and hides the page buttons of the detail
    /// tables.
    /// </summary>
    public void 上一頁_click()
    {
        上一頁.SetActive(false);
        下一頁.SetActive(true);
        明細下一頁.SetActive(false);
        明細上一頁.SetActive(false);

        面板_建立.SetActive(true);
        面板_明細.SetActive(false);
    }
    /// <summary>
    /// Shows the detail page and its page buttons; the tables were already built by 明細圖表.
    /// </summary>
    public void 下一頁_click()
    {
        上一頁.SetActive(true);
        下一頁.SetActive(false);
        明細下一頁.SetActive(true);
        明細上一頁.SetActive(true);

        面板_明細.SetActive(true);
        面板_建立.SetActive(false);
    }

    //畫面左右按鈕
    public void 左按鈕()
    {
        // nd is not bounds-checked here. It stays in range only while 左 is hidden at index 0,
        // which the checks below keep up to date.
        nd = nd - 1;
        if (nd == 0)
        {
            左.SetActive(false);
        }
        else
        {
            左.SetActive(true);
        }
        if (nd == 合約清單.Count - 1)
        {
            右.SetActive(false);
        }
        else
        {
            右.SetActive(true);
        }

        // The header is blanked and every panel returns to its first-page state before the new
        // contract loads.
        合約編號s.text = "";
        客戶名稱s.text = "";
        負責人s.text = "";
        工程地點s.text = "";
        地址s.text = "";
        工程名稱s.text = "";
        公司名稱s.text = "";
        負責人1s.text = "";
        地址1s.text = "";

        面板_建立.SetActive(true);
        面板_明細.SetActive(false);
        面板_利潤.SetActive(false);
        面板_利潤表頭.SetActive(false);
        報價.SetActive(false);
        image_row.SetActive(false);
        上一頁.SetActive(false);
        下一頁.SetActive(true);
        明細下一頁.SetActive(false);
        明細上一頁.SetActive(false);
        // The page is reset so the new contract starts at its first detail page.
        currentPage = 0;
        // The chain restarts from the header; the contract list itself is not refetched.
        StartCoroutine(合約內容清單());
    }
    /// <summary>
    /// Reloads the current contract through the same path as the arrows, without changing nd.
    /// </summary>
    public void 重新整理()
    {
        合約編號s.text = "";
        客戶名稱s.text = "";
        負責人s.text = "";
        工程地點s.text = "";
        地址s.text = "";
        工程名稱s.text = "";
        公司名稱s.text = "";
        負責人1s.text = "";
        地址1s.text = "";

        面板_建立.SetActive(true);
        面板_明細.SetActive(false);
        面板_利潤.SetActive(false);
        面板_利潤表頭.SetActive(false);
        報價.SetActive(false);
        image_row.SetActive(false);
        上一頁.SetActive(false);
        下一頁.SetActive(true);
        明細下一頁.SetActive(false);
        明細上一頁.SetActive(false);
        currentPage = 0;
        StartCoroutine(合約內容清單());
    }
    public void 右按鈕()
    {
        // Mirror of 左按鈕: it moves to the next contract, relies on 右 being hidden at the last
        // index, and resets the views the same way.
        nd = nd + 1;
        if (nd == 合約清單.Count - 1)
        {
            右.SetActive(false);
        }
        else
        {
            右.SetActive(true);
        }
        if (nd == 0)
        {
            左.SetActive(false);
        }
        else
        {
            左.SetActive(true);
        }
        合約編號s.text = "";
        客戶名稱s.text = "";
        負責人s.text = "";
        工程地點s.text = "";
        地址s.text = "";
        工程名稱s.text = "";
        公司名稱s.text = "";
        負責人1s.text = "";
        地址1s.text = "";

        面板_建立.SetActive(true);
        面板_明細.SetActive(false);
        面板_利潤.SetActive(false);
        面板_利潤表頭.SetActive(false);
        報價.SetActive(false);
        image_row.SetActive(false);
        上一頁.SetActive(false);
        下一頁.SetActive(true);
        明細下一頁.SetActive(false);
        明細上一頁.SetActive(false);
        currentPage = 0;
        StartCoroutine(合約內容清單());
    }
    /// <summary>
    /// Cycles the loading label every half second through no dots, one, two and three dots, then
    /// back to none.
    /// </summary>
    private IEnumerator AnimateText()
    {
        // The base text is captured once, so changes made to 讀取 later are overwritten by this
        // loop.
        string qqq = 讀取.text.ToString();
        while (true)
        {
            yield return new WaitForSeconds(0.5f); // 半秒間隔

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
    /// Runs each frame: the periodic update check, then the idle logout when Main.Global.快速登入 is
    /// false.
    /// </summary>
    private void Update()
    {
        // timer is reset to zero after each check, so the checks run about every interval seconds
        // no matter how long the requests take.
        timer += Time.deltaTime;
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0;
        }
        // With 快速登入 set, the idle timer is not advanced and never triggers a scene change.
        if (Main.Global.快速登入 == false)
        {
            if (Input.anyKeyDown)
            {
                // 用户有交互，重新计时
                timeSinceLastInteraction = 0.0f;
            }
            else
            {
                // 用户没有交互，根据时间经过的时间进行处理
                timeSinceLastInteraction += Time.deltaTime;

                // After more than idleTime seconds without a key or mouse press, the scene at
                // build index 1 is loaded.
                if (timeSinceLastInteraction > idleTime)
                {
                    change_Secen(1);
                }
            }
        }
    }
    /// <summary>
    /// Asks the server for a status string and leaves the scene when told to.
    /// </summary>
    IEnumerator 判斷更新()
    {
        string comm = "更新";
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}", comm);

        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        string response = www.downloadHandler.text.ToString();

        Debug.Log(response);
        // Only the exact response "系統更新" triggers the scene change; any other body is only logged.
        if (response == "系統更新")
        {
            change_Secen(1);
        }

    }

    //存檔
    public void 調整係數_存檔()
    {
        // Saves the changed coefficients and recomputes both tables.
        讀取面板.SetActive(true);
        Debug.Log(報價係數);
        Debug.Log(初始係數);
        // A coefficient is sent when its value differs from the baseline row with the same name in
        // 初始係數.
        for (int i = 0; i < 報價係數.Count; i++)
        {
            for (int j = 0; j < 初始係數.Count; j++)
            {
                if (報價係數[i][2] == 初始係數[j][2] && 報價係數[i][3] != 初始係數[j][3])
                {
                    string pa1 = 報價係數[i][3].ToString().Trim('"');
                    string pa4 = 報價係數[i][1].ToString().Trim('"');
                    // Each request starts without waiting, so several changes go out in parallel
                    // and the panel closes before they finish.
                    StartCoroutine(合約係數修改(pa1, pa4));
                    // The baseline is updated at once, so a later comparison, such as the one in
                    // 報價放行, does not resend the same value.
                    初始係數[j][3] = pa1;
                }
            }
        }

        Debug.Log(報價係數);
        Debug.Log(初始係數);
        // The tables are recomputed after saving so the display matches the saved values.
        明細自動計算();
        總表自動計算();
        調整係數頁面.SetActive(false);
        讀取面板.SetActive(false);
    }

    //合約係數回傳
    IEnumerator 合約係數修改(string pa1, string pa4)
    {
        string comm = "合約係數修改";
        string se = Main.Global.預設伺服器路徑;
        // The contract number comes from the header label, not from 合約清單, so it is whatever 合約內容
        // last supplied.
        string PA3 = 合約編號s.text;
        // PA1 carries the new value and PA4 the coefficient row's column 1. Connection errors are
        // only logged, and the caller is not told.
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}&PA1={2}&PA3={3}&PA4={4}", comm, se, pa1, PA3, pa4);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(www.error);
            yield break;
        }
        Debug.Log(www.downloadHandler.text);
    }

    /// <summary>
    /// The detail image and the quote panel are exclusive: opening one hides the other.
    /// </summary>
    public void 縮放_click()
    {
        image_row.SetActive(!image_row.activeSelf);
        報價.SetActive(false);
    }

    public void 調整係數_click()
    {
        調整係數頁面.SetActive(true);
    }
    public void 調整係數關閉_click()
    {
        調整係數頁面.SetActive(false);
    }

    /// <summary>
    /// Toggles the quote panel and hides the detail image.
    /// </summary>
    public void 總價_click()
    {
        報價.SetActive(!報價.activeSelf);
        image_row.SetActive(false);
    }

    /// <summary>
    /// The profit panel and its header flip together; 左按鈕, 右按鈕 and 重新整理 set both off, which keeps
    /// them in step.
    /// </summary>
    public void 利潤_click()
    {
        面板_利潤.SetActive(!面板_利潤.activeSelf);
        面板_利潤表頭.SetActive(!面板_利潤表頭.activeSelf);
    }

    // 切換場景
    public void change_Secen(int _screenNum)
    {
        // Loads a scene by build index; this code uses 1 for updates or idle logout and 3 for
        // exit.
        SceneManager.LoadScene(_screenNum);
    }
    /// <summary>
    /// Listeners are cleared before adding, so reopening the popup does not stack handlers from
    /// earlier opens or from 作廢_click.
    /// </summary>
    public void 審核_click()
    {
        彈跳面板.SetActive(true);
        彈跳文字.text = "是否放行";
        彈跳叉.gameObject.SetActive(false);
        是.gameObject.SetActive(true);
        否.gameObject.SetActive(true);
        // Removing the listeners also drops any added from the inspector.
        是.onClick.RemoveAllListeners();
        否.onClick.RemoveAllListeners();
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
        是.onClick.RemoveAllListeners();
        否.onClick.RemoveAllListeners();
        是.onClick.AddListener(作廢是);
        否.onClick.AddListener(兩者否);
    }

    /// <summary>
    /// The popup stays open with only 彈跳叉 visible while 報價放行 writes its success or error text.
    /// </summary>
    void 審核是()
    {
        StartCoroutine(報價放行());
        彈跳叉.gameObject.SetActive(true);
        是.gameObject.SetActive(false);
        否.gameObject.SetActive(false);
    }
    /// <summary>
    /// Same popup handling as 審核是, but for the void request.
    /// </summary>
    void 作廢是()
    {
        StartCoroutine(報價作廢());
        彈跳叉.gameObject.SetActive(true);
        是.gameObject.SetActive(false);
        否.gameObject.SetActive(false);
        // The success text is set before the request returns; 報價作廢 replaces it with the error on a
        // connection error.
        彈跳文字.text = "作廢成功";
    }
    /// <summary>
    /// Closes the popup, hides all three buttons and clears the text.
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
    /// Voids the contract shown in the header and then reloads the list.
    /// </summary>
    IEnumerator 報價作廢()
    {
        string comm = "報價作廢";
        string se = Main.Global.預設伺服器路徑;
        string 編號 = 合約編號s.text;
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}&編號={2}", comm, se, 編號);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(www.error);
            彈跳文字.text = www.error;
            yield break;
        }
        // Waiting on 審核清單 restarts the whole load chain; with no jump pending, the first contract
        // is shown.
        yield return StartCoroutine(審核清單());
    }
    /// <summary>
    /// Releases the contract shown in the header, then sends any unsaved coefficient changes and
    /// reloads.
    /// </summary>
    IEnumerator 報價放行()
    {
        string comm = "報價放行";
        string se = Main.Global.預設伺服器路徑;
        string 編號 = 合約編號s.text;
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}&編號={2}", comm, se, 編號);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        // Any result other than Success stops here, unlike the other requests in this class, which
        // stop only on connection errors.
        if (www.result != UnityWebRequest.Result.Success)
        {
            Debug.Log(www.error);
            彈跳文字.text = www.error;
            yield break;
        }
        彈跳文字.text = "放行成功";
        // Changes are found by comparing against 初始係數, so values already sent by 調整係數_存檔 are not
        // resent.
        for (int i = 0; i < 報價係數.Count; i++)
        {
            for (int j = 0; j < 初始係數.Count; j++)
            {
                if (報價係數[i][2] == 初始係數[j][2] && 報價係數[i][3] != 初始係數[j][3])
                {
                    string pa1 = 報價係數[i][3].ToString().Trim('"');
                    string pa4 = 報價係數[i][1].ToString().Trim('"');
                    // Each update is awaited before the next, so the requests run one at a time in
                    // list order.
                    yield return StartCoroutine(合約係數修改(pa1, pa4));

                }
            }
        }
        // The reload returns to the first contract unless a jump is pending.
        yield return StartCoroutine(審核清單());
    }

    #region 選單按鈕單
    //退出按鈕
    public void exit_click()
    {
        // Leaves for the scene at build index 3.
        change_Secen(3);
    }

    //設定關閉按鈕
    public void setting_exit()
    {
        選擇面板.SetActive(false);
    }

    //設定開啟按鈕
    public void setting_click()
    {
        選擇面板.SetActive(true);
    }
    #endregion

    //網頁
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        // Creates the web view on a new GameObject, sizes it over panel, loads the help page for
        // the current language, and then asks the server whether to show it.
        GameObject webViewObject = new GameObject("UniWebView");
        webView = webViewObject.AddComponent<UniWebView>();
        // Frame in pixels: the anchored position and size times scale plus the letterbox offset,
        // with y negated. Example: panel at (100, −50) sized 800×600, scale 1.08 and xbar 96 give
        // x 204, y 54, width 864 and height 648.
        webView.Frame = new Rect(
            panelRectTransform.anchoredPosition.x * scale + xbar,
            -panelRectTransform.anchoredPosition.y * scale + ybar,
            panelRectTransform.sizeDelta.x * scale,
            panelRectTransform.sizeDelta.y * scale
        );
        // Both Chinese settings load one page and every other language loads the other; the
        // language setters use the same split.
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            webView.Load("https://help.example/guide/app-51/");
        }
        else
        {
            webView.Load("https://help.example/guide/app-52/");
        }


        // The view is created hidden; 說明顯示查詢 decides whether to show it.
        StartCoroutine(說明顯示查詢());
        
    }
    /// <summary>
    /// Reads this user's display counts for the current year and month and decides whether to show
    /// the help.
    /// </summary>
    IEnumerator 說明顯示查詢()
    {
        string comm = "說明顯示查詢";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-51-52";
        // The year is sent as is, and the month is zero-padded to two digits, so March becomes
        // "03".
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
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}", comm, se, PB1, PB2, PB5, PB6);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        // Positions 2 and 3 of the response hold the two counters.
        JSONNode qq3 = JSON.Parse(www.downloadHandler.text);
        int a1;
        int a2;
        bool c = false;
        // With a record, the help shows while the first counter is below 3, and both counters
        // rise. Otherwise only the first counter rises. A new record starts at 1, so the help
        // opens on the first three visits: no record, 1 and 2.
        if (qq3.Count > 0)
        {
            a1 = Mathf.RoundToInt(float.Parse(qq3[2].ToString().Trim('"')));
            a2 = Mathf.RoundToInt(float.Parse(qq3[3].ToString().Trim('"')));
            if (a1 < 3)
            {
                網頁面板.SetActive(true);
                webView.Show();
                a1 += 1;
                a2 += 1;
            }
            else
            {
                a1 += 1;
            }
        }
        else
        {
            // Without a record, the help is shown and a new record with counts 1 and 1 is created
            // instead of updated.
            網頁面板.SetActive(true);
            webView.Show();
            a1 = 1;
            a2 = 1;
            c = true;
        }
        // c separates creating a record from updating one; both requests carry the new counts.
        if (c)
        {

            yield return StartCoroutine(說明顯示新增(a1, a2));
        }
        else
        {
            yield return StartCoroutine(說明顯示修改(a1, a2));
        }

    }

    //說明顯示新增
    IEnumerator 說明顯示新增(int a1, int a2)
    {
        // Creates the record with PB3 and PB4 as the starting counts, keyed by user, fixed tag,
        // year and month. The response is not read.
        string comm = "說明顯示新增";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-51-52";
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
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PB1, PB2, PB3, PB4, PB5, PB6);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

    }
    //說明顯示修改
    IEnumerator 說明顯示修改(int a1, int a2)
    {
        // Same fields as 說明顯示新增, sent to the update command. The response is not read.
        string comm = "說明顯示修改";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-51-52";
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
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PB1, PB2, PB3, PB4, PB5, PB6);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

    }
    /// <summary>
    /// Hides both the panel and the native view; the web view is drawn separately from the panel,
    /// so both are set.
    /// </summary>
    public void 網頁面板關閉()
    {
        網頁面板.SetActive(false);
        webView.Hide();
    }
    /// <summary>
    /// Shows the panel and the native view again.
    /// </summary>
    public void 網頁面板開啟()
    {
        網頁面板.SetActive(true);
        webView.Show();
    }
    #endregion

    #region 選單語言功能
    // 语言选择-中
    public void setting_中()
    {
        // Each language setter stores the choice in Main.Global, refreshes captions and button
        // layout, closes the picker, and reloads the help page for that language.
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
        webView.Load("https://help.example/guide/app-51/");


    }

    // 语言选择-简
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
        webView.Load("https://help.example/guide/app-51/");
    }

    // 语言选择-英
    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
        webView.Load("https://help.example/guide/app-52/");
    }

    // 语言选择-印
    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
        webView.Load("https://help.example/guide/app-52/");
    }

    //語言選項位置重載
    public void 語言選擇按鈕()
    {
        // Builds the button order with the current language's button last. The two branches build
        // the same arrays; the second clears the old entries first.
        if (bts == null)
        {
            if (Main.Global.系統語言 == "繁體中文")
            {
                bts = new UnityEngine.UI.Button[] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                bts = new UnityEngine.UI.Button[] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }
            else if (Main.Global.系統語言 == "English")
            {
                bts = new UnityEngine.UI.Button[] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 };
            }
            else
            {
                bts = new UnityEngine.UI.Button[] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 };
            }
        }
        else
        {
            for (int j = 0; j < bts.Length; j++)
            {
                bts[j] = null;
            }
            if (Main.Global.系統語言 == "繁體中文")
            {
                bts = new UnityEngine.UI.Button[] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                bts = new UnityEngine.UI.Button[] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }
            else if (Main.Global.系統語言 == "English")
            {
                bts = new UnityEngine.UI.Button[] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 };
            }
            else
            {
                bts = new UnityEngine.UI.Button[] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 };
            }
        }
        // The first three buttons go to x = 0, 300 and 600, and the fourth, the current language,
        // moves to (1200, 1200). Example: for English, 中 sits at 0, 簡 at 300, 印 at 600, and 英 is
        // moved aside.
        for (int i = 0; i < bts.Length; i++)
        {
            RectTransform rectTransform = bts[i].GetComponent<RectTransform>();
            if (i == 3)
            {
                rectTransform.anchoredPosition = new Vector2(1200, 1200);
            }
            else
            {
                rectTransform.anchoredPosition = new Vector2(300 * i, 0);
            }
        }
    }

    //系統語言轉換
    private void 系統語言轉換()
    {
        // Keys are the prefix, a two-digit entry number and a language suffix. Example: "H04" +
        // "15" + "EN" gives "H0415EN".
        string code = "H04";
        if (Main.Global.系統語言 == "繁體中文")
        {
            // Several labels share an entry, such as 負責人 and 負責人1, or 利潤比 and 利潤比1.
            標題.text = Main.Global.系統語言字典[code + "00CH"];
            合約編號.text = Main.Global.系統語言字典[code + "04CH"];
            客戶名稱.text = Main.Global.系統語言字典[code + "05CH"];
            負責人.text = Main.Global.系統語言字典[code + "06CH"];
            負責人1.text = Main.Global.系統語言字典[code + "06CH"];
            工程地點.text = Main.Global.系統語言字典[code + "07CH"];
            地址.text = Main.Global.系統語言字典[code + "08CH"];
            地址1.text = Main.Global.系統語言字典[code + "08CH"];
            工程名稱.text = Main.Global.系統語言字典[code + "09CH"];
            公司名稱.text = Main.Global.系統語言字典[code + "10CH"];

            中.text = Main.Global.系統語言字典[code + "11CH"];
            英.text = Main.Global.系統語言字典[code + "12CH"];
            印.text = Main.Global.系統語言字典[code + "13CH"];
            簡.text = Main.Global.系統語言字典[code + "29CH"];
            選擇語言.text = Main.Global.系統語言字典[code + "14CH"];

            未折價前.text = Main.Global.系統語言字典[code + "15CH"];
            報價小計.text = Main.Global.系統語言字典[code + "16CH"];
            預估工資總成本.text = Main.Global.系統語言字典[code + "17CH"];
            預估材料總成本.text = Main.Global.系統語言字典[code + "18CH"];
            總成本.text = Main.Global.系統語言字典[code + "19CH"];
            總成本1.text = Main.Global.系統語言字典[code + "19CH"];
            預估工資總報價.text = Main.Global.系統語言字典[code + "20CH"];
            預估材料總報價.text = Main.Global.系統語言字典[code + "21CH"];
            總報價.text = Main.Global.系統語言字典[code + "22CH"];
            總報價1.text = Main.Global.系統語言字典[code + "22CH"];
            利潤比.text = Main.Global.系統語言字典[code + "23CH"];
            利潤比1.text = Main.Global.系統語言字典[code + "23CH"];
            利潤比2.text = Main.Global.系統語言字典[code + "24CH"];
            利潤比3.text = Main.Global.系統語言字典[code + "25CH"];
            預估利潤.text = Main.Global.系統語言字典[code + "26CH"];
            折讓金額.text = Main.Global.系統語言字典[code + "27CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            標題.text = Main.Global.系統語言字典[code + "00CS"];
            合約編號.text = Main.Global.系統語言字典[code + "04CS"];
            客戶名稱.text = Main.Global.系統語言字典[code + "05CS"];
            負責人.text = Main.Global.系統語言字典[code + "06CS"];
            負責人1.text = Main.Global.系統語言字典[code + "06CS"];
            工程地點.text = Main.Global.系統語言字典[code + "07CS"];
            地址.text = Main.Global.系統語言字典[code + "08CS"];
            地址1.text = Main.Global.系統語言字典[code + "08CS"];
            工程名稱.text = Main.Global.系統語言字典[code + "09CS"];
            公司名稱.text = Main.Global.系統語言字典[code + "10CS"];

            中.text = Main.Global.系統語言字典[code + "11CS"];
            英.text = Main.Global.系統語言字典[code + "12CS"];
            印.text = Main.Global.系統語言字典[code + "13CS"];
            簡.text = Main.Global.系統語言字典[code + "29CS"];
            選擇語言.text = Main.Global.系統語言字典[code + "14CS"];

            未折價前.text = Main.Global.系統語言字典[code + "15CS"];
            報價小計.text = Main.Global.系統語言字典[code + "16CS"];
            預估工資總成本.text = Main.Global.系統語言字典[code + "17CS"];
            預估材料總成本.text = Main.Global.系統語言字典[code + "18CS"];
            總成本.text = Main.Global.系統語言字典[code + "19CS"];
            總成本1.text = Main.Global.系統語言字典[code + "19CS"];
            預估工資總報價.text = Main.Global.系統語言字典[code + "20CS"];
            預估材料總報價.text = Main.Global.系統語言字典[code + "21CS"];
            總報價.text = Main.Global.系統語言字典[code + "22CS"];
            總報價1.text = Main.Global.系統語言字典[code + "22CS"];
            利潤比.text = Main.Global.系統語言字典[code + "23CS"];
            利潤比1.text = Main.Global.系統語言字典[code + "23CS"];
            利潤比2.text = Main.Global.系統語言字典[code + "24CS"];
            利潤比3.text = Main.Global.系統語言字典[code + "25CS"];
            預估利潤.text = Main.Global.系統語言字典[code + "26CS"];
            折讓金額.text = Main.Global.系統語言字典[code + "27CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            標題.text = Main.Global.系統語言字典[code + "00EN"];
            合約編號.text = Main.Global.系統語言字典[code + "04EN"];
            客戶名稱.text = Main.Global.系統語言字典[code + "05EN"];
            負責人.text = Main.Global.系統語言字典[code + "06EN"];
            負責人1.text = Main.Global.系統語言字典[code + "06EN"];
            工程地點.text = Main.Global.系統語言字典[code + "07EN"];
            地址.text = Main.Global.系統語言字典[code + "08EN"];
            地址1.text = Main.Global.系統語言字典[code + "08EN"];
            工程名稱.text = Main.Global.系統語言字典[code + "09EN"];
            公司名稱.text = Main.Global.系統語言字典[code + "10EN"];

            中.text = Main.Global.系統語言字典[code + "11EN"];
            英.text = Main.Global.系統語言字典[code + "12EN"];
            印.text = Main.Global.系統語言字典[code + "13EN"];
            簡.text = Main.Global.系統語言字典[code + "29EN"];
            選擇語言.text = Main.Global.系統語言字典[code + "14EN"];

            未折價前.text = Main.Global.系統語言字典[code + "15EN"];
            報價小計.text = Main.Global.系統語言字典[code + "16EN"];
            預估工資總成本.text = Main.Global.系統語言字典[code + "17EN"];
            預估材料總成本.text = Main.Global.系統語言字典[code + "18EN"];
            總成本.text = Main.Global.系統語言字典[code + "19EN"];
            總成本1.text = Main.Global.系統語言字典[code + "19EN"];
            預估工資總報價.text = Main.Global.系統語言字典[code + "20EN"];
            預估材料總報價.text = Main.Global.系統語言字典[code + "21EN"];
            總報價.text = Main.Global.系統語言字典[code + "22EN"];
            總報價1.text = Main.Global.系統語言字典[code + "22EN"];
            利潤比.text = Main.Global.系統語言字典[code + "23EN"];
            利潤比1.text = Main.Global.系統語言字典[code + "23EN"];
            利潤比2.text = Main.Global.系統語言字典[code + "24EN"];
            利潤比3.text = Main.Global.系統語言字典[code + "25EN"];
            預估利潤.text = Main.Global.系統語言字典[code + "26EN"];
            折讓金額.text = Main.Global.系統語言字典[code + "27EN"];
        }
        else
        {
            // Any language other than the three named above uses the ID entries.
            標題.text = Main.Global.系統語言字典[code + "00ID"];
            合約編號.text = Main.Global.系統語言字典[code + "04ID"];
            客戶名稱.text = Main.Global.系統語言字典[code + "05ID"];
            負責人.text = Main.Global.系統語言字典[code + "06ID"];
            負責人1.text = Main.Global.系統語言字典[code + "06ID"];
            工程地點.text = Main.Global.系統語言字典[code + "07ID"];
            地址.text = Main.Global.系統語言字典[code + "08ID"];
            地址1.text = Main.Global.系統語言字典[code + "08ID"];
            工程名稱.text = Main.Global.系統語言字典[code + "09ID"];
            公司名稱.text = Main.Global.系統語言字典[code + "10ID"];

            中.text = Main.Global.系統語言字典[code + "11ID"];
            英.text = Main.Global.系統語言字典[code + "12ID"];
            印.text = Main.Global.系統語言字典[code + "13ID"];
            簡.text = Main.Global.系統語言字典[code + "29ID"];
            選擇語言.text = Main.Global.系統語言字典[code + "14ID"];

            未折價前.text = Main.Global.系統語言字典[code + "15ID"];
            報價小計.text = Main.Global.系統語言字典[code + "16ID"];
            預估工資總成本.text = Main.Global.系統語言字典[code + "17ID"];
            預估材料總成本.text = Main.Global.系統語言字典[code + "18ID"];
            總成本.text = Main.Global.系統語言字典[code + "19ID"];
            總成本1.text = Main.Global.系統語言字典[code + "19ID"];
            預估工資總報價.text = Main.Global.系統語言字典[code + "20ID"];
            預估材料總報價.text = Main.Global.系統語言字典[code + "21ID"];
            總報價.text = Main.Global.系統語言字典[code + "22ID"];
            總報價1.text = Main.Global.系統語言字典[code + "22ID"];
            利潤比.text = Main.Global.系統語言字典[code + "23ID"];
            利潤比1.text = Main.Global.系統語言字典[code + "23ID"];
            利潤比2.text = Main.Global.系統語言字典[code + "24ID"];
            利潤比3.text = Main.Global.系統語言字典[code + "25ID"];
            預估利潤.text = Main.Global.系統語言字典[code + "26ID"];
            折讓金額.text = Main.Global.系統語言字典[code + "27ID"];
        }
    }

    // 初始化系统语言，词条从TXT文件load
    private void 初始化系統語言()
    {
        // Loads the "Tran" text asset and splits it on line feeds; the entries start at index 1.
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int iii = 1; iii <= Main.Global.系統語言資料.Length; iii++)
        {
            try
            {
                // The key joins characters 0–2, 4–5 and 7–8, and the text starts at character 10.
                // Example: "H04-15-EN-Text" gives the key "H0415EN" and the value "Text".
                string msgcode = Main.Global.系統語言資料[iii].ToString().Substring(0, 3) + Main.Global.系統語言資料[iii].ToString().Substring(4, 2) + Main.Global.系統語言資料[iii].ToString().Substring(7, 2);
                // Lines that are too short, or whose key is already in the dictionary, throw here,
                // and the empty catch skips them.
                Main.Global.系統語言字典.Add(msgcode, Main.Global.系統語言資料[iii].ToString().Substring(10));
            }
            catch
            {
                ;
            }
        }
    }
    #endregion

    /// <summary>
    /// Clears one table's rows so the same list can be reused for the next rebuild.
    /// </summary>
    private void DeleteCopies(List<GameObject> copyList)
    {
        foreach (GameObject c1 in copyList)
        {
            // Destroy takes effect at the end of the frame, so new rows built in the same frame
            // briefly exist alongside the old ones.
            Destroy(c1);
        }

        // The list is emptied right away, so it holds only the rows created after this call.
        copyList.Clear();
    }
}
