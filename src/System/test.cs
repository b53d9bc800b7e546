/*
 * Drives a contract quotation review screen. Start fixes the screen to landscape, picks the
 * CanvasScaler match mode from the aspect ratio, loads the translation table into
 * Main.Global.系統語言字典, applies the labels and starts 審核清單. Loading runs as a chain of coroutines:
 * 審核清單 fills 合約清單 and starts 合約內容, which fills the header fields and starts 合約報價系數, which rebuilds
 * myArray and starts 報價內容, which builds the row prefabs and the totals. Every request is a GET to
 * Main.Global.阿帕契路徑 with a comm parameter. Instantiated rows are kept in the textcopy lists and
 * destroyed by DeletetextCopies before a reload. Update re-runs 判斷更新 every interval and leaves for
 * scene 1 after idleTime without input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Networking;
using SimpleJSON;
using System.Text.RegularExpressions;
using System.Linq;
using UnityEngine.SceneManagement;

/// <summary>
/// MonoBehaviour for the review scene. It holds the serialized UI references and the per-contract
/// state (nd, 合約清單, myArray and the textcopy lists) that its coroutines read and write in turn.
/// </summary>
public class test : MonoBehaviour
{
    /// <summary>
    /// Each summary row from the 報價內容 response is instantiated from textPrefab under textParent.
    /// textceneter's height is then set to the total height of those rows.
    /// </summary>
    public GameObject textPrefab;
    public Transform textParent;

    public GameObject textceneter;
    /// <summary>
    /// textPrefab1 rows write texts3[0..7], so the prefab needs at least eight TextMeshProUGUI
    /// children. textPrefab2 rows write texts4[0..11], so that prefab needs at least twelve.
    /// </summary>
    public GameObject textPrefab1;
    public Transform textParent1;
    public GameObject textceneter1;
    public GameObject textPrefab2;
    public Transform textParent2;
    public GameObject textceneter2;
    /// <summary>
    /// If this is left unassigned, Start takes the CanvasScaler from the same GameObject before
    /// using it.
    /// </summary>
    public CanvasScaler canvasScaler;
    // 浪費電強制進入主畫面時間
    public float idleTime = 300f;

    /// <summary>
    /// 左 and 右 are shown or hidden from nd, so 左 is hidden on the first contract and 右 on the last.
    /// </summary>
    [SerializeField] private GameObject 左;
    [SerializeField] private GameObject 右;
    [SerializeField] private GameObject 選擇面板;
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
    /// These label fields get their text from 系統語言轉換. The matching _錢 and _名稱 fields get values
    /// from the server responses.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 合約報價單審核;
    [SerializeField] private TextMeshProUGUI 合約清單_tb;
    [SerializeField] private TextMeshProUGUI 合約編號;
    [SerializeField] private TextMeshProUGUI 客戶名稱;
    [SerializeField] private TextMeshProUGUI 負責人;
    [SerializeField] private TextMeshProUGUI 工程地點;
    [SerializeField] private TextMeshProUGUI 地址;
    [SerializeField] private TextMeshProUGUI 工程名稱_tb;
    [SerializeField] private TextMeshProUGUI 公司名稱;
    [SerializeField] private TextMeshProUGUI 負責人1;
    [SerializeField] private TextMeshProUGUI 地址1;
    [SerializeField] private TextMeshProUGUI 地址_地址1;
    [SerializeField] private TextMeshProUGUI 負責人_名稱1;
    [SerializeField] private TextMeshProUGUI 公司名稱_名稱;
    [SerializeField] private TextMeshProUGUI 工程名稱_名稱;
    [SerializeField] private TextMeshProUGUI 地址_地址;
    [SerializeField] private TextMeshProUGUI 工程地點_地址;
    [SerializeField] private TextMeshProUGUI 負責人_名稱;
    [SerializeField] private TextMeshProUGUI 客戶名稱_名稱;
    [SerializeField] private TextMeshProUGUI 合約編號號碼;
    /// <summary>
    /// Start gathers text1..text8 into texts and text11..text81 into texts2.
    /// </summary>
    [SerializeField] private TextMeshProUGUI text1;
    [SerializeField] private TextMeshProUGUI text2;
    [SerializeField] private TextMeshProUGUI text3;
    [SerializeField] private TextMeshProUGUI text4;
    [SerializeField] private TextMeshProUGUI text5;
    [SerializeField] private TextMeshProUGUI text6;
    [SerializeField] private TextMeshProUGUI text7;
    [SerializeField] private TextMeshProUGUI text8;
    [SerializeField] private TextMeshProUGUI text11;
    [SerializeField] private TextMeshProUGUI text21;
    [SerializeField] private TextMeshProUGUI text31;
    [SerializeField] private TextMeshProUGUI text41;
    [SerializeField] private TextMeshProUGUI text51;
    [SerializeField] private TextMeshProUGUI text61;
    [SerializeField] private TextMeshProUGUI text71;
    [SerializeField] private TextMeshProUGUI text81;
    [SerializeField] private TextMeshProUGUI 未折價前;
    [SerializeField] private TextMeshProUGUI 報價小計;
    [SerializeField] private TextMeshProUGUI 預估工資總成本;
    [SerializeField] private TextMeshProUGUI 預估材料總成本;
    [SerializeField] private TextMeshProUGUI 總成本;
    [SerializeField] private TextMeshProUGUI 預估工資總報價;
    [SerializeField] private TextMeshProUGUI 預估材料總報價;
    [SerializeField] private TextMeshProUGUI 總報價;
    [SerializeField] private TextMeshProUGUI 利潤比;
    [SerializeField] private TextMeshProUGUI 利潤比1;
    [SerializeField] private TextMeshProUGUI 利潤比2;
    [SerializeField] private TextMeshProUGUI 利潤比3;
    [SerializeField] private TextMeshProUGUI 預估利潤;
    [SerializeField] private TextMeshProUGUI 未折價前_錢;
    [SerializeField] private TextMeshProUGUI 報價小計_錢;
    [SerializeField] private TextMeshProUGUI 預估工資總成本_錢;
    [SerializeField] private TextMeshProUGUI 預估材料總成本_錢;
    [SerializeField] private TextMeshProUGUI 總成本_錢;
    [SerializeField] private TextMeshProUGUI 預估工資總報價_錢;
    [SerializeField] private TextMeshProUGUI 預估材料總報價_錢;
    [SerializeField] private TextMeshProUGUI 總報價_錢;
    [SerializeField] private TextMeshProUGUI 利潤比_錢;
    [SerializeField] private TextMeshProUGUI 利潤比1_錢;
    [SerializeField] private TextMeshProUGUI 利潤比2_錢;
    [SerializeField] private TextMeshProUGUI 利潤比3_錢;
    [SerializeField] private TextMeshProUGUI 預估利潤_錢;
    [SerializeField] private TextMeshProUGUI 折讓金額;
    [SerializeField] private TextMeshProUGUI 總成本1;
    [SerializeField] private TextMeshProUGUI 總報價1;
    /// <summary>
    /// Shows the outcome message inside 放行面板, in the current 系統語言.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 放行結果;
    [SerializeField] private GameObject 放行面板;
    [SerializeField] private GameObject 放行頁面關閉;
    [SerializeField] private GameObject 放行頁面回到主畫面;
    [SerializeField] private GameObject 總價按鈕;
    [SerializeField] private GameObject 利潤表按鈕;
    [SerializeField] private GameObject 報價;
    [SerializeField] private GameObject image_row;
    [SerializeField] private GameObject 面板_建立;
    [SerializeField] private GameObject 面板_明細;
    [SerializeField] private GameObject 下一頁;
    [SerializeField] private GameObject 上一頁;
    [SerializeField] private GameObject 面板_利潤;
    [SerializeField] private GameObject 面板_利潤表頭;

    /// <summary>
    /// Own the rows instantiated from textPrefab, textPrefab1 and textPrefab2 respectively.
    /// DeletetextCopies destroys every object in them and empties all three lists.
    /// </summary>
    private List<GameObject> textcopy = new List<GameObject>();
    private List<GameObject> textcopy1 = new List<GameObject>();
    private List<GameObject> textcopy2 = new List<GameObject>();
    // 自動刷新
    private float interval = 1*60; // 一分鐘
    /// <summary>
    /// Holds one list per row of the 合約報價係數 response, with columns from index 2 onward. 報價內容
    /// matches element [0] against detail column 32, then reads [1] as a number and [2] as a
    /// suffix.
    /// </summary>
    private List<List<string>> myArray = new List<List<string>>(); // 锯齿数组存储
    /// <summary>
    /// The dots AnimateText appends after the base loading text; it holds zero to three of them.
    /// </summary>
    private string loadingText = "";
    // 不操作時間進入
    private float timeSinceLastInteraction = 0f;
    // 判斷繁體中文
    private bool isTraditionalChinese;
    //----
    private TextMeshProUGUI[] texts;
    /// <summary>
    /// texts1, texts3 and texts4 are reassigned to the child texts of the row just instantiated, so
    /// they are valid only while that row is being filled.
    /// </summary>
    private TextMeshProUGUI[] texts1;
    private TextMeshProUGUI[] texts2;
    private TextMeshProUGUI[] texts3;
    private TextMeshProUGUI[] texts4;
    private Image[] image;
    /// <summary>
    /// The language buttons in layout order. 語言選擇按鈕 always puts the current language's button last.
    /// </summary>
    private Button[] bts;

    /// <summary>
    /// Seconds since the last scheduled 判斷更新 call; Update sets it back to zero each time it reaches
    /// interval.
    /// </summary>
    private float timer = 0f;
    /// <summary>
    /// Contract numbers from 審核清單, in response order. The current one is 合約清單[nd-1].
    /// </summary>
    private List<string> 合約清單 = new List<string>();
    [SerializeField] private GameObject 讀取面板;
    [SerializeField] private TextMeshProUGUI 讀取;
    /// <summary>
    /// 1-based position of the current contract in 合約清單. A release resets it to 1.
    /// </summary>
    int nd = 1;
    private int dotCount = 0;
    JSONNode jsond;

    /// <summary>
    /// Order matters here. 初始化系統語言 must fill the dictionary before 系統語言轉換 looks keys up, and 系統語言
    /// must be set before 語言選擇按鈕 and 系統語言轉換 read it.
    /// </summary>
    void Start()
    {
        // 禁用自动旋转（Android 专用）
        Screen.autorotateToPortrait = false;
        // Portrait autorotation is switched off and the orientation is fixed to LandscapeLeft.
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        texts = new TextMeshProUGUI[] { text1, text2, text3, text4, text5, text6, text7, text8 };
        texts2 = new TextMeshProUGUI[] { text11, text21, text31, text41, text51, text61, text71, text81 };
        // 获取屏幕的宽度和高度
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;

        // 计算屏幕的长宽比
        float screenRatio = screenWidth / screenHeight;
        // Falls back to a CanvasScaler on the same GameObject; if none exists, the lines below
        // fail.
        if (canvasScaler == null)
        {
            // 获取Canvas Scaler组件
            canvasScaler = GetComponent<CanvasScaler>();
        }
        // 为了确保UI在实体设备上显示良好，我们需要设置Canvas Scaler的reference resolution和matchWidthOrHeight
        if (screenRatio > 1.6) // 宽屏设备
        {
            // For example, 1920×1080 gives 1.78, which is over 1.6, so the scaler matches width
            // (1). 1024×768 gives 1.33, so it matches height (0).
            canvasScaler.matchWidthOrHeight = 1.0f; // 按宽度匹配
        }
        else // 高屏设备
        {
            canvasScaler.matchWidthOrHeight = 0.0f; // 按高度匹配
        }
        // Base URL ending in '?'. Every request appends "comm=..." plus its own parameters to it.
        Main.Global.阿帕契路徑 = "http://203.0.113.10:8080/wp-content/themes/event-star/tab.php?";
        // Runs the update check once now; Update repeats it every interval.
        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());
        //---
        初始化系統語言();
        // Sent as the se parameter on the contract requests.
        Main.Global.預設伺服器路徑 = "tw";
        Main.Global.系統語言 = "繁體中文";
        語言選擇按鈕();
        系統語言轉換();
        StartCoroutine(審核清單());
    }

    /// <summary>
    /// Steps back one contract. It recomputes both arrows for the new nd, then reloads. With three
    /// contracts, going from nd 2 to 1 hides 左, shows 右 and loads 合約清單[0].
    /// </summary>
    public void 左按鈕()
    {
        nd--;
        if (nd == 1)
        {
            左.SetActive(false);
        }
        else
        {
            左.SetActive(true);
        }
        if(nd== 合約清單.Count)
        {
            右.SetActive(false);
        }
        else
        {
            右.SetActive(true);
        }
        // The loading panel stays up until 報價內容 finishes, or until a request in the chain fails to
        // connect.
        讀取面板.SetActive(true);
        Main.Global.合約編號 = 合約清單[nd-1];
        StartCoroutine(合約內容());
    }

    /// <summary>
    /// Steps forward one contract. With three contracts, going from nd 2 to 3 hides 右, shows 左 and
    /// loads 合約清單[2].
    /// </summary>
    public void 右按鈕()
    {
        nd++;
        if(nd== 合約清單.Count)
        {
            右.SetActive(false);
        }
        else
        {
            右.SetActive(true);
        }
        if (nd == 1)
        {
            左.SetActive(false);
        }
        else
        {
            左.SetActive(true);
        }
        讀取面板.SetActive(true);
        Main.Global.合約編號 = 合約清單[nd-1];
        StartCoroutine(合約內容());
    }

    /// <summary>
    /// Runs for the component's lifetime. Every 0.5 s it cycles the suffix through ".", "..", "..."
    /// and back to empty, so one cycle takes 2 s.
    /// </summary>
    IEnumerator AnimateText()
    {
        // The base text is captured once, so any later change to 讀取.text is overwritten on the
        // next tick.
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
    /// Handles two timers: the periodic update check and the idle return to scene 1.
    /// </summary>
    private void Update()
    {
        timer += Time.deltaTime;
        // With interval at 60, 判斷更新 starts about once a minute, in addition to the call from
        // Start.
        if (timer >= interval)
        {
            // 在这里调用函数
            StartCoroutine(判斷更新());
            timer = 0f; // 重置计时器
        }
        // The idle timeout applies only when Main.Global.快速登入 is false.
        if (Main.Global.快速登入 == false)
        {
            // Any key or mouse button press on this frame resets the idle counter; frames without
            // one add their deltaTime.
            if (Input.anyKeyDown)
            {
                timeSinceLastInteraction = 0f;
            }
            else
            {
                timeSinceLastInteraction += Time.deltaTime;
                if (timeSinceLastInteraction > idleTime)
                {
                    // Scene index 1 replaces this scene, which ends this component and its
                    // coroutines.
                    change_Secen(1);
                }
            }
        }
    }

    /// <summary>
    /// Clears the previous rows, then requests 合約內容 for Main.Global.合約編號. It fills the header
    /// fields from fixed array positions 0 to 9, then continues the chain with 合約報價系數.
    /// </summary>
    IEnumerator 合約內容()
    {
        if (textcopy != null)
        {
            DeletetextCopies();
        }
        讀取面板.SetActive(true);
        string comm = "合約內容";
        string ser = Main.Global.合約編號;
        string se = Main.Global.預設伺服器路徑;
        // For example, this builds base + "comm=合約內容&字=<contract number>&se=tw".
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&字={1}&se={2}", comm, ser,se);
        UnityWebRequest request = UnityWebRequest.Get(uri);
        //GET request
        yield return request.SendWebRequest();

        // Only ConnectionError stops here; any other result goes on to parsing the body.
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        //---
        JSONNode json = JSON.Parse(request.downloadHandler.text);
        // The response must be a JSON array with at least ten elements, read by position.
        合約編號號碼.text = (string)json[0];
        客戶名稱_名稱.text = (string)json[1];
        負責人_名稱.text = (string)json[2];
        工程地點_地址.text = (string)json[3];
        地址_地址.text = (string)json[4];
        // The two Chinese settings take the project name from element 5; English and Indonesian
        // take it from element 6.
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            工程名稱_名稱.text = (string)json[5];
        }
        else
        {
            工程名稱_名稱.text = (string)json[6];
        }
        公司名稱_名稱.text = (string)json[7];
        負責人_名稱1.text = (string)json[8];
        地址_地址1.text = (string)json[9];
        // Continues the chain; 報價內容 is reached only through this call.
        if (textcopy != null)
        {
            StartCoroutine(合約報價系數());
        }
    }
    /// <summary>
    /// Requests 合約報價係數 for the current contract and rebuilds myArray from it. For example, a row
    /// ["a","b","K","115","x"] becomes ["K","115","x"]. 報價內容 later shows that as 115 − 100 followed
    /// by "x", i.e. "15x".
    /// </summary>
    IEnumerator 合約報價系數()
    {
        // 合約報價系數
        string comm = "合約報價係數";
        string ser = Main.Global.預設伺服器路徑;
        string num = Main.Global.合約編號;
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&編號={2}", comm, ser, num);
        UnityWebRequest request = UnityWebRequest.Get(uri);
        //GET request
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        //---
        JSONNode json = JSON.Parse(request.downloadHandler.text);
        // Cleared so that entries from the previous contract cannot match the new detail rows.
        if (myArray != null)
        {
            myArray.Clear();
        }
        // An empty response leaves myArray empty, so no column-32 cell gets filled later.
        if (json.Count != 0)
        {
            for (int i = 0; i < json.Count; i++)
            {
                List<string> innerArray = new List<string>();
                // The column count comes from the first row, and the loop starts at index 2, so
                // the first two columns are dropped.
                for (int j = 2; j < json[0].Count; j++)
                {
                    string cleanItem = (string)json[i][j];
                    // Strips surrounding double quotes so the key compares equal to the trimmed
                    // column-32 value in 報價內容.
                    cleanItem = cleanItem.Trim('"');
                    innerArray.Add(cleanItem);
                }
                myArray.Add(innerArray); // 将内部List添加到锯齿数组中
            }
        }
        // Starts 報價內容 whether or not any rows were read.
        StartCoroutine(報價內容());
    }

    /// <summary>
    /// Makes two requests: 報價內容 gives the summary rows (json), and 報價明細 with 語言 gives the detail
    /// rows (json1). It builds the detail rows first, then the summary rows, then fills the ratio
    /// and total labels and hides the loading panel. A value that double.Parse rejects throws and
    /// ends the coroutine, leaving the loading panel shown.
    /// </summary>
    IEnumerator 報價內容()
    {
        //---
        string comm = "報價內容";
        string se = Main.Global.預設伺服器路徑;
        string num = Main.Global.合約編號;
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&編號={2}", comm, se, num);
        UnityWebRequest request1 = UnityWebRequest.Get(uri);
        //GET request
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        JSONNode json = JSON.Parse(request1.downloadHandler.text);
        //---
        string comm1 = "報價明細";
        string language = Main.Global.系統語言;
        // 語言 is sent exactly as stored in 系統語言, e.g. "English" or "繁體中文".
        string uri2 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&編號={2}&語言={3}", comm1, se, num, language);
        UnityWebRequest request2 = UnityWebRequest.Get(uri2);
        //GET request
        yield return request2.SendWebRequest();

        if (request2.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode json1 = JSON.Parse(request2.downloadHandler.text);

        // The 預估 values sum the per-row products over all detail rows for the labels below. The 計算
        // values are this row's products. The 計算Base values are running sums that a "*" row resets
        // at column 17.
        double 預估工資總成本 = 0;
        double 預估材料總成本 = 0;
        double 預估工資總報價 = 0;
        double 預估材料總報價 = 0;
        // Vertical offset of the next detail row. It grows by 100 per row and becomes the content
        // height at the end.
        int innum = 0;
        double 計算工資總成本 = 0;
        double 計算Base工資總成本 = 0;
        double 計算材料總成本 = 0;
        double 計算Base材料總成本 = 0;
        double 計算工資總報價 = 0;
        double 計算Base工資總報價 = 0;
        double 計算材料總報價 = 0;
        double 計算Base材料總報價 = 0;
        //---
        for (int i = 0; i < json1.Count; i++)
        {
            GameObject newText1 = Instantiate(textPrefab1);
            RectTransform rectTransform1 = newText1.GetComponent<RectTransform>();
            rectTransform1.anchoredPosition = new Vector2(0, -innum);
            // worldPositionStays is false, so the anchoredPosition set above is kept relative to
            // the new parent.
            newText1.transform.SetParent(textParent1, false);
            texts3 = newText1.GetComponentsInChildren<TextMeshProUGUI>();
            //---
            GameObject newText2 = Instantiate(textPrefab2);
            RectTransform rectTransform2 = newText2.GetComponent<RectTransform>();
            rectTransform2.anchoredPosition = new Vector2(0, -innum);
            newText2.transform.SetParent(textParent2, false);
            texts4 = newText2.GetComponentsInChildren<TextMeshProUGUI>();
            //---
            for (int j = 0; j < json1[0].Count; j++)
            {
                // Column 1 in its JSON text form. Whether it contains "*" decides if later cells
                // show running Base sums or just this row's product.
                string 明細1 = json1[i][1].ToString();
                if (j == 1)
                {
                    texts3[0].text = (string)json1[i][j];
                    texts4[0].text = (string)json1[i][j];
                }
                if (j == 2)
                {
                    texts3[1].text = (string)json1[i][j];
                    texts4[1].text = (string)json1[i][j];
                }
                if (j == 3)
                {
                    texts3[2].text = (string)json1[i][j];
                }
                if (j == 4)
                {
                    // Columns 4 to 6 are rounded to whole numbers with thousands separators, e.g.
                    // "12345.6" becomes "12,346".
                    int 物件討論 = (int)Math.Round(double.Parse((string)json1[i][j]));
                    texts3[3].text = 物件討論.ToString("#,##0");
                }
                if (j == 5)
                {
                    int NextText5 = (int)Math.Round(double.Parse((string)json1[i][j]));
                    texts3[4].text = NextText5.ToString("#,##0");
                }
                if (j == 6)
                {
                    int NextText6 = (int)Math.Round(double.Parse((string)json1[i][j]));
                    texts3[5].text = NextText6.ToString("#,##0");
                }
                if (j == 7)
                {
                    texts3[6].text = (string)json1[i][j];
                }
                // Column 32 is a key into myArray. On a match, texts3[7] shows round(value) − 100
                // followed by the suffix. If several entries match, the last one wins; with no
                // match, the prefab's own text stays.
                if (j == 32)
                {
                    if (json1[i][j] != null && json1[i][j] != "")
                    {
                        string json32 = (string)json1[i][j];
                        json32 = json32.Trim('"');
                        for (int k = 0; k < myArray.Count; k++)
                        {
                            if (myArray[k][0] == json32)
                            {
                                int options32 = Mathf.RoundToInt(Mathf.Round(float.Parse(myArray[k][1])) - 100.0f);
                                string Title32 = options32.ToString() + myArray[k][2];
                                texts3[7].text = Title32;
                            }
                        }
                    }
                }
                // Column 8 multiplies columns 9, 11, 13 and 15 (j+1, j+3, j+5, j+7). For example,
                // 2 × 300 in column 9 gives 600. Column 8 itself is shown unformatted in
                // texts4[2].
                if (j == 8)
                {
                    double off_text8 = double.Parse((string)json1[i][j]);
                    texts4[2].text = off_text8.ToString();
                    計算工資總成本 = double.Parse((string)json1[i][j]) * double.Parse((string)json1[i][j + 1]);
                    計算材料總成本 = double.Parse((string)json1[i][j]) * double.Parse((string)json1[i][j + 3]);
                    計算工資總報價 = double.Parse((string)json1[i][j]) * double.Parse((string)json1[i][j + 5]);
                    計算材料總報價 = double.Parse((string)json1[i][j]) * double.Parse((string)json1[i][j + 7]);
                    //---
                    預估工資總成本 += 計算工資總成本;
                    預估材料總成本 += 計算工資總報價;
                    預估工資總報價 += 計算材料總成本;
                    預估材料總報價 += 計算材料總報價;
                    計算Base工資總成本 += 計算工資總成本;
                    計算Base材料總成本 += 計算材料總成本;
                    計算Base工資總報價 += 計算工資總報價;
                    計算Base材料總報價 += 計算材料總報價;
                }
                // A missing or null value in columns 9, 11, 13 or 15 shows as 0; any other value
                // is rounded.
                if (j == 9)
                {
                    int NextText9;
                    if (json1[i][j] == null)
                    {
                        NextText9 = 0;
                    }
                    else
                    {
                        NextText9 = (int)Math.Round(double.Parse((string)json1[i][j]));
                    }
                    texts4[3].text = NextText9.ToString("#,##0");

                }
                // For a "*" row, the Base sum covers this row plus every non-"*" row since the
                // previous "*" row. For example, rows A (600), B (400) and C* (100) make C show
                // 1,100.
                if (j == 10)
                {
                    if (明細1.Contains("*"))
                    {
                        int NextText10 = (int)Math.Round(計算Base工資總成本);
                        texts4[4].text = NextText10.ToString("#,##0");
                    }
                    else
                    {
                        int NextText10 = (int)Math.Round(計算工資總成本);
                        texts4[4].text = NextText10.ToString("#,##0");
                    }
                }
                if (j == 11)
                {
                    int NextText11;
                    if (json1[i][j] == null)
                    {
                        NextText11 = 0;
                    }
                    else
                    {
                        NextText11 = (int)Math.Round(double.Parse((string)json1[i][j]));
                    }
                    texts4[5].text = NextText11.ToString("#,##0");
                }
                if (j == 12)
                {
                    if (明細1.Contains("*"))
                    {
                        int NextText12 = (int)Math.Round(計算Base材料總成本);
                        texts4[6].text = NextText12.ToString("#,##0");
                    }
                    else
                    {
                        int NextText12 = (int)Math.Round(計算材料總成本);
                        texts4[6].text = NextText12.ToString("#,##0");
                    }
                }
                if (j == 13)
                {
                    int NextText13;
                    if (json1[i][j] == null)
                    {
                        NextText13 = 0;
                    }
                    else
                    {
                        NextText13 = (int)Math.Round(double.Parse((string)json1[i][j]));
                    }
                    texts4[7].text = NextText13.ToString("#,##0");
                }
                if (j == 14)
                {
                    if (明細1.Contains("*"))
                    {
                        int NextText14 = (int)Math.Round(計算Base工資總報價);
                        texts4[8].text = NextText14.ToString("#,##0");
                    }
                    else
                    {
                        int NextText14 = (int)Math.Round(計算工資總報價);
                        texts4[8].text = NextText14.ToString("#,##0");
                    }
                }
                if (j == 15)
                {
                    int NextText15;
                    if (json1[i][j] == null)
                    {
                        NextText15 = 0;
                    }
                    else
                    {
                        NextText15 = (int)Math.Round(double.Parse((string)json1[i][j]));
                    }
                    texts4[9].text = NextText15.ToString("#,##0");
                }
                if (j == 16)
                {
                    if (明細1.Contains("*"))
                    {
                        int NextText16 = (int)Math.Round(計算Base材料總報價);
                        texts4[10].text = NextText16.ToString("#,##0");
                    }
                    else
                    {
                        int NextText16 = (int)Math.Round(計算材料總報價);
                        texts4[10].text = NextText16.ToString("#,##0");
                    }
                }
                // Shows 材料總成本 + 材料總報價 − 工資總成本 − 工資總報價 for the row, or for the Base sums on a "*"
                // row. For example, 200 + 300 − 100 − 150 = 250. A "*" row then zeroes the Base
                // sums for the next group.
                if (j == 17)
                {
                    if (明細1.Contains("*"))
                    {
                        int NextText17 = (int)Math.Round(計算Base材料總成本 + 計算Base材料總報價 - 計算Base工資總成本 - 計算Base工資總報價);
                        texts4[11].text = NextText17.ToString("#,##0");
                        計算Base工資總成本 = 0;
                        計算Base材料總成本 = 0;
                        計算Base工資總報價 = 0;
                        計算Base材料總報價 = 0;
                    }
                    else
                    {
                        int NextText17 = (int)Math.Round(計算材料總成本 + 計算材料總報價 - 計算工資總成本 - 計算工資總報價);
                        texts4[11].text = NextText17.ToString("#,##0");
                    }
                }
            }
            // Detail rows sit 100 units apart, so row i is at y = −100·i.
            innum += 100;
            textcopy1.Add(newText1);
            textcopy2.Add(newText2);
        }

        //---
        int innum1 = 0;
        // _totalPrice is the total before discount, _totalPrice_折讓 the total after it, and
        // off_total3 the discount amount used in the ratios and profit below.
        long _totalPrice = 0;
        long _totalPrice_折讓 = 0; //總折讓價格
        long off_total3 = 0;
        //---
        for (int i = 0; i < json.Count; i++)
        {
            GameObject newText = Instantiate(textPrefab);
            RectTransform rectTransform = newText.GetComponent<RectTransform>();
            rectTransform.anchoredPosition = new Vector2(0, -innum1);
            newText.transform.SetParent(textParent, false);
            texts1 = newText.GetComponentsInChildren<TextMeshProUGUI>();
            //---
            for (int j = 0; j < json[0].Count - 2; j++)
            {
                // True when column 1 contains at least one character in the range U+4E00 to
                // U+9FA5. It is recomputed on every j but gives the same result throughout a row.
                string pattern = @"[\u4e00-\u9fa5]+";
                isTraditionalChinese = Regex.IsMatch(json[i][1].ToString(), pattern);
                //---
                string off = json[i][2].ToString();
                // j 3 shows column 4 truncated to a whole number. j 5 takes column 6, formats it
                // and may add it to the totals.
                if (j == 3 || j == 5)
                {
                    long _SubtotalPrice = (long)(double.Parse((string)json[i][j + 1]));//總價
                    if (j == 5)
                    {
                        // The checks are independent. For example, an item row of 10,000 with Han
                        // text in column 1, plus a 折讓 row of −1,000 without any, gives 10,000
                        // before discount, 9,000 after it, and off_total3 = −1,000. off_total3
                        // keeps only the last 折讓 row.
                        if (isTraditionalChinese)
                        {
                            _totalPrice += _SubtotalPrice;
                            _totalPrice_折讓 += _SubtotalPrice;
                        }
                        if (off.Contains("管理費"))
                        {
                            _totalPrice += _SubtotalPrice;
                            _totalPrice_折讓 += _SubtotalPrice;
                        }
                        if (off.Contains("折讓"))
                        {
                            _totalPrice_折讓 += _SubtotalPrice; //折讓後
                            off_total3 = _SubtotalPrice; //折讓金額
                        }
                        texts1[j].text = _SubtotalPrice.ToString("#,##0");
                    }
                    else
                    {
                        texts1[j].text = _SubtotalPrice.ToString();
                    }
                }
                else if (j == 4)
                {
                    // Column 5 is rounded to the nearest whole number, not truncated like column
                    // 4.
                    long _NewSubtotalPrice = (long)Math.Round(double.Parse((string)json[i][j + 1]));
                    texts1[j].text = _NewSubtotalPrice.ToString("#,##0");
                }
                else
                {
                    texts1[j].text = (string)json[i][j + 1];
                }
            }
            textcopy.Add(newText);
            // Summary rows sit 75 units apart.
            innum1 += 75;
        }

        //---
        long 材料總成本 = (long)Math.Round(預估工資總成本);
        long 材料總報價 = (long)Math.Round(預估工資總報價);
        long 工資總成本 = (long)Math.Round(預估材料總成本);
        long 工資總報價 = (long)Math.Round(預估材料總報價);
        // Each ratio is (1 − cost / quote) × 100. For example, cost 800 over quote 1000 gives 20.
        // Zero cost over zero quote gives NaN, which the checks below replace with 0.
        double 利潤比 = 1 - (預估工資總成本 / 預估工資總報價);
        利潤比 = 利潤比 * 100;
        double 利潤比1 = 1 - (預估材料總成本 / 預估材料總報價);
        利潤比1 = 利潤比1 * 100;
        double 利潤比2 = 1 - ((預估工資總成本 + 預估材料總成本) / (預估工資總報價 + 預估材料總報價));
        利潤比2 = 利潤比2 * 100;
        // Like 利潤比2, but off_total3 is added to the quote total in the denominator.
        double 利潤比3 = 1 - ((預估工資總成本 + 預估材料總成本) / (預估工資總報價 + 預估材料總報價 + (off_total3)));
        利潤比3 = 利潤比3 * 100;
        if (double.IsNaN(利潤比))
        {
            利潤比 = 0;
        }
        if (double.IsNaN(利潤比1))
        {
            利潤比1 = 0;
        }
        if (double.IsNaN(利潤比2))
        {
            利潤比2 = 0;
        }
        if (double.IsNaN(利潤比3))
        {
            利潤比3 = 0;
        }

        // Each ratio is rounded to a whole percent and shown with "%".
        利潤比_錢.text = ((int)Math.Round(利潤比)).ToString() + "%";
        利潤比1_錢.text = ((int)Math.Round(利潤比1)).ToString() + "%";
        利潤比2_錢.text = ((int)Math.Round(利潤比2)).ToString() + "%";
        利潤比3_錢.text = ((int)Math.Round(利潤比3)).ToString() + "%";
        未折價前_錢.text = _totalPrice.ToString("#,##0");
        報價小計_錢.text = _totalPrice_折讓.ToString("#,##0");
        預估工資總成本_錢.text = 材料總成本.ToString("#,##0");
        預估材料總成本_錢.text = 工資總成本.ToString("#,##0");
        總成本_錢.text = (材料總成本 + 工資總成本).ToString("#,##0");
        預估工資總報價_錢.text = 材料總報價.ToString("#,##0");
        預估材料總報價_錢.text = 工資總報價.ToString("#,##0");
        總報價_錢.text = (工資總報價 + 材料總報價).ToString("#,##0");
        // Shows the total quote minus (total cost − off_total3). For example, quotes of 1,000,
        // costs of 700 and off_total3 of −50 give 1,000 − 750 = 250.
        預估利潤_錢.text = (工資總報價 + 材料總報價 - (工資總成本 + 材料總成本 - off_total3)).ToString("#,##0");
        // Content heights are set to the accumulated offsets, e.g. five summary rows give 375.
        textceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(1420f, innum1);
        textceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(1420f, innum);
        textceneter2.GetComponent<RectTransform>().sizeDelta = new Vector2(976, innum);
        // On success, the loading panel is hidden only here, after all rows and labels are filled.
        讀取面板.SetActive(false);
    }

    /// <summary>
    /// Requests comm=更新. A body of exactly "系統更新" loads scene 1; any other body, and any
    /// ConnectionError, leaves the screen as it is.
    /// </summary>
    IEnumerator 判斷更新()
    {
        //---
        string comm = "更新";
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}", comm);
        UnityWebRequest request = UnityWebRequest.Get(uri);
        //GET request
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        string 更新 = request.downloadHandler.text.ToString();
        Debug.Log(更新);
        if (更新 == "系統更新")
        {
            change_Secen(1);
        }
    }

    /// <summary>
    /// Fetches the pending contract list. If it is not empty, the list is stored, the first
    /// contract is selected and loading continues with 合約內容. If it is empty, the screen waits 2 s
    /// and then shows 放行面板 with a "none pending" message and the back-to-main button.
    /// </summary>
    IEnumerator 審核清單()
    {
        讀取面板.SetActive(true);
        string comm = "審核清單";
        string se = Main.Global.預設伺服器路徑;
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);
        UnityWebRequest request = UnityWebRequest.Get(uri);
        //GET request
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        //---
        JSONNode json = JSON.Parse(request.downloadHandler.text);
        // The top-level response must be a JSON array; the first column of each row is the
        // contract number.
        JSONArray rows = json.AsArray;
        int rowsCount = rows.Count;
        if (rowsCount > 0)
        {
            放行頁面關閉.SetActive(true);
            放行頁面回到主畫面.SetActive(false);
            // Cleared before refilling so the list matches this response only.
            合約清單.Clear();
            for (int i = 0; i < rowsCount; i++)
            {
                string cleanItem = (string)json[i][0];
                cleanItem = cleanItem.Trim('"');
                合約清單.Add(cleanItem);
            }
            Main.Global.合約編號 = 合約清單[0];
            Debug.Log(Main.Global.合約編號);
            // With one contract both arrows are hidden. Otherwise the screen starts at the first
            // contract, so only 右 shows.
            if(合約清單.Count == 1) { 左.SetActive(false); 右.SetActive(false); }
            else { 左.SetActive(false); 右.SetActive(true); }
            StartCoroutine(合約內容());
        }
        else
        {
            讀取面板.SetActive(false);
            // The wait gives the loading panel time to close before the result panel opens.
            yield return new WaitForSeconds(2);
            放行頁面關閉.SetActive(false);
            放行頁面回到主畫面.SetActive(true);
            放行面板.SetActive(true);
            if(Main.Global.系統語言 == "繁體中文") { 放行結果.text = "目前沒有未審核的合約!!"; }
            else if(Main.Global.系統語言 == "簡體中文") { 放行結果.text = "目前没有待审核的合约!!"; }
            else if(Main.Global.系統語言 == "English") { 放行結果.text = "There are no pending contracts!!"; }
            else { 放行結果.text = "Saat ini tidak ada kontrak yang belum diverifikasi!!"; }
        }
    }

    /// <summary>
    /// Sends 報價放行 for the current contract. Any result other than Success shows "error!!" and
    /// changes nothing else. On success it shows a message in the current language, clears 合約編號,
    /// destroys the rows, resets nd to 1 and fetches the list again.
    /// </summary>
    IEnumerator 報價放行寫入()
    {
        //---
        string comm = "報價放行";
        string se = Main.Global.預設伺服器路徑;
        string num = Main.Global.合約編號;
        string uri = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&編號={2}", comm, se, num);
        UnityWebRequest request = UnityWebRequest.Get(uri);
        //GET request
        yield return request.SendWebRequest();

        if (request.result != UnityWebRequest.Result.Success)
        {
            放行結果.text = "error!!";
        }
        else
        {
            if (Main.Global.系統語言 == "繁體中文") { 放行結果.text = "合約" + Main.Global.合約編號 + "放行成功!!"; }
            else if (Main.Global.系統語言 == "簡體中文") { 放行結果.text = "合同" + Main.Global.合約編號 + "放行成功!!"; }
            else if (Main.Global.系統語言 == "English") { 放行結果.text = "Contract" + Main.Global.合約編號 + "Release successful!!"; }
            else { 放行結果.text = "Kontrak" + Main.Global.合約編號 + " Rilis dengan sukses!!"; }
            Main.Global.合約編號 = "";
            if (textcopy != null)
            {
                DeletetextCopies();
            }
            nd = 1;
            StartCoroutine(審核清單());
        }
    }

    /// <summary>
    /// An empty or null 合約編號 shows the "no contract selected" message in the current language;
    /// otherwise the release request is sent.
    /// </summary>
    public void 放行面板開啟()
    {
        放行面板.SetActive(true);
        if (Main.Global.合約編號 == "" || Main.Global.合約編號 == null)
        {
            if (Main.Global.系統語言 == "繁體中文") { 放行結果.text = "沒有選擇合約!!"; }
            else if (Main.Global.系統語言 == "簡體中文") { 放行結果.text = "没有选择合同!!"; }
            else if (Main.Global.系統語言 == "English") { 放行結果.text = "No contract selected!!";  }
            else { 放行結果.text = "Silakan pilih kontrak!!"; }
        }
        else
        {
            StartCoroutine(報價放行寫入());
        }
    }
    public void 放行面板開啟關閉()
    {
        放行面板.SetActive(false);
    }

    /// <summary>
    /// Scene index 3 replaces this scene.
    /// </summary>
    public void 放行面板回到主畫面()
    {
        change_Secen(3);
    }

    public void setting_click()
    {
        選擇面板.SetActive(true);
    }

    /// <summary>
    /// Switches back from the detail panel to 面板_建立. 下一頁_click does the reverse, so exactly one of
    /// each pair is active after either call.
    /// </summary>
    public void 上一頁_click()
    {
        上一頁.SetActive(false);
        下一頁.SetActive(true);
        面板_建立.SetActive(true);
        面板_明細.SetActive(false);
        總價按鈕.SetActive(true);
        利潤表按鈕.SetActive(false);
    }
    /// <summary>
    /// Flips each object separately, so they stay in step only if they start in the same state.
    /// </summary>
    public void 利潤_click()
    {
        面板_利潤.SetActive(!面板_利潤.activeSelf);
        面板_利潤表頭.SetActive(!面板_利潤表頭.activeSelf);
    }
    /// <summary>
    /// Reloads the current contract when 合約編號 is not null. An empty string, as left after a
    /// release, still passes this check.
    /// </summary>
    public void 重新整理()
    {
        if(Main.Global.合約編號 != null)
        {
            if (textcopy != null)
            {
                DeletetextCopies();
            }
            StartCoroutine(合約內容());
        }
    }
    public void 下一頁_click()
    {
        上一頁.SetActive(true);
        下一頁.SetActive(false);
        面板_明細.SetActive(true);
        面板_建立.SetActive(false);
        總價按鈕.SetActive(false);
        利潤表按鈕.SetActive(true);
    }

    /// <summary>
    /// Sets the language, relabels the UI, re-lays the buttons, closes the panel and reloads the
    /// contract. The reload refreshes the language-dependent parts: the project-name element and
    /// the 語言 parameter of 報價明細. The other setting_ methods follow the same order.
    /// </summary>
    public void setting_中()
    {
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
        StartCoroutine(合約內容());
    }

    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
        StartCoroutine(合約內容());
    }
    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
        StartCoroutine(合約內容());
    }
    public void setting_印()
    {
        // Any value other than the three checked elsewhere falls to the Indonesian branches of the
        // language checks.
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
        StartCoroutine(合約內容());
    }

    /// <summary>
    /// Builds bts with the current language's button last. The first three buttons go to x = 0, 300
    /// and 600 on the row, and the last goes to (1200, 1200). For English, that puts 中 at 0, 簡 at
    /// 300, 印 at 600 and 英 at (1200, 1200).
    /// </summary>
    public void 語言選擇按鈕()
    {
        if (bts == null)
        {
            if (Main.Global.系統語言 == "繁體中文") { bts = new Button[] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 }; }
            else if (Main.Global.系統語言 == "簡體中文") { bts = new Button[] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 }; }
            else if (Main.Global.系統語言 == "English") { bts = new Button[] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 }; }
            else { bts = new Button[] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 }; }
        }
        else
        {
            // Only the references in the old array are cleared; the Button objects themselves are
            // untouched.
            for (int i = 0; i < bts.Length; i++)
            {
                bts[i] = null; // 清除指定索引的成员变量
            }
            if (Main.Global.系統語言 == "繁體中文") { bts = new Button[] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 }; }
            else if (Main.Global.系統語言 == "簡體中文") { bts = new Button[] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 }; }
            else if (Main.Global.系統語言 == "English") { bts = new Button[] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 }; }
            else { bts = new Button[] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 }; }
        }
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

    public void setting_exit()
    {
        選擇面板.SetActive(false);
    }

    public void exit_click()
    {
        change_Secen(3);
    }

    /// <summary>
    /// Destroy takes effect after the current frame, but the lists are cleared at once, so rows
    /// built afterwards go into empty lists.
    /// </summary>
    public void DeletetextCopies()
    {
        foreach (GameObject textObj in textcopy)
        {
            Destroy(textObj);
        }
        foreach (GameObject textObj1 in textcopy1)
        {
            Destroy(textObj1);
        }
        foreach (GameObject textObj2 in textcopy2)
        {
            Destroy(textObj2);
        }
        textcopy.Clear();
        textcopy1.Clear();
        textcopy2.Clear();
    }
    //--------------------------------------------------------------
    public void 縮放_click()
    {
        // Toggles image_row and always hides 報價. 總價_click mirrors this, so after either click at
        // most one of the two is visible.
        image_row.SetActive(!image_row.activeSelf);
        報價.SetActive(false);
    }
    public void 總價_click()
    {
        報價.SetActive(!報價.activeSelf);
        image_row.SetActive(false);
    }
    //--------------------------------------------------------------

    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }

    /// <summary>
    /// Each key is "H04" + a two-digit id + a language suffix (CH, CS, EN or ID), e.g. "H04" + "04"
    /// + "EN". Some labels share an id, such as 負責人 and 負責人1, which both use 06. Any language value
    /// other than the three checked uses ID.
    /// </summary>
    void 系統語言轉換()
    {
        string t3 = "H04";
        if (Main.Global.系統語言 == "繁體中文")
        {
            合約報價單審核.text = Main.Global.系統語言字典[t3 + "00CH"];
            合約編號.text = Main.Global.系統語言字典[t3 + "04CH"];
            客戶名稱.text = Main.Global.系統語言字典[t3 + "05CH"];
            負責人.text = Main.Global.系統語言字典[t3 + "06CH"];
            負責人1.text = Main.Global.系統語言字典[t3 + "06CH"];
            工程地點.text = Main.Global.系統語言字典[t3 + "07CH"];
            地址.text = Main.Global.系統語言字典[t3 + "08CH"];
            地址1.text = Main.Global.系統語言字典[t3 + "08CH"];
            工程名稱_tb.text = Main.Global.系統語言字典[t3 + "09CH"];
            公司名稱.text = Main.Global.系統語言字典[t3 + "10CH"];
            中.text = Main.Global.系統語言字典[t3 + "11CH"];
            英.text = Main.Global.系統語言字典[t3 + "12CH"];
            印.text = Main.Global.系統語言字典[t3 + "13CH"];
            簡.text = Main.Global.系統語言字典[t3 + "29CH"];
            選擇語言.text = Main.Global.系統語言字典[t3 + "14CH"];
            未折價前.text = Main.Global.系統語言字典[t3 + "15CH"];
            報價小計.text = Main.Global.系統語言字典[t3 + "16CH"];
            預估工資總成本.text = Main.Global.系統語言字典[t3 + "17CH"];
            預估材料總成本.text = Main.Global.系統語言字典[t3 + "18CH"];
            總成本.text = Main.Global.系統語言字典[t3 + "19CH"];
            總成本1.text = Main.Global.系統語言字典[t3 + "19CH"];
            預估工資總報價.text = Main.Global.系統語言字典[t3 + "20CH"];
            預估材料總報價.text = Main.Global.系統語言字典[t3 + "21CH"];
            總報價.text = Main.Global.系統語言字典[t3 + "22CH"];
            總報價1.text = Main.Global.系統語言字典[t3 + "22CH"];
            利潤比.text = Main.Global.系統語言字典[t3 + "23CH"];
            利潤比1.text = Main.Global.系統語言字典[t3 + "23CH"];
            利潤比2.text = Main.Global.系統語言字典[t3 + "24CH"];
            利潤比3.text = Main.Global.系統語言字典[t3 + "25CH"];
            預估利潤.text = Main.Global.系統語言字典[t3 + "26CH"];
            折讓金額.text = Main.Global.系統語言字典[t3 + "27CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            合約報價單審核.text = Main.Global.系統語言字典[t3 + "00CS"];
            合約編號.text = Main.Global.系統語言字典[t3 + "04CS"];
            客戶名稱.text = Main.Global.系統語言字典[t3 + "05CS"];
            負責人.text = Main.Global.系統語言字典[t3 + "06CS"];
            負責人1.text = Main.Global.系統語言字典[t3 + "06CS"];
            工程地點.text = Main.Global.系統語言字典[t3 + "07CS"];
            地址.text = Main.Global.系統語言字典[t3 + "08CS"];
            地址1.text = Main.Global.系統語言字典[t3 + "08CS"];
            工程名稱_tb.text = Main.Global.系統語言字典[t3 + "09CS"];
            公司名稱.text = Main.Global.系統語言字典[t3 + "10CS"];
            中.text = Main.Global.系統語言字典[t3 + "11CS"];
            英.text = Main.Global.系統語言字典[t3 + "12CS"];
            印.text = Main.Global.系統語言字典[t3 + "13CS"];
            簡.text = Main.Global.系統語言字典[t3 + "29CS"];
            選擇語言.text = Main.Global.系統語言字典[t3 + "14CS"];
            未折價前.text = Main.Global.系統語言字典[t3 + "15CS"];
            報價小計.text = Main.Global.系統語言字典[t3 + "16CS"];
            預估工資總成本.text = Main.Global.系統語言字典[t3 + "17CS"];
            預估材料總成本.text = Main.Global.系統語言字典[t3 + "18CS"];
            總成本.text = Main.Global.系統語言字典[t3 + "19CS"];
            總成本1.text = Main.Global.系統語言字典[t3 + "19CS"];
            預估工資總報價.text = Main.Global.系統語言字典[t3 + "20CS"];
            預估材料總報價.text = Main.Global.系統語言字典[t3 + "21CS"];
            總報價.text = Main.Global.系統語言字典[t3 + "22CS"];
            總報價1.text = Main.Global.系統語言字典[t3 + "22CS"];
            利潤比.text = Main.Global.系統語言字典[t3 + "23CS"];
            利潤比1.text = Main.Global.系統語言字典[t3 + "23CS"];
            利潤比2.text = Main.Global.系統語言字典[t3 + "24CS"];
            利潤比3.text = Main.Global.系統語言字典[t3 + "25CS"];
            預估利潤.text = Main.Global.系統語言字典[t3 + "26CS"];
            折讓金額.text = Main.Global.系統語言字典[t3 + "27CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            合約報價單審核.text = Main.Global.系統語言字典[t3 + "00EN"];
            合約編號.text = Main.Global.系統語言字典[t3 + "04EN"];
            客戶名稱.text = Main.Global.系統語言字典[t3 + "05EN"];
            負責人.text = Main.Global.系統語言字典[t3 + "06EN"];
            負責人1.text = Main.Global.系統語言字典[t3 + "06EN"];
            工程地點.text = Main.Global.系統語言字典[t3 + "07EN"];
            地址.text = Main.Global.系統語言字典[t3 + "08EN"];
            地址1.text = Main.Global.系統語言字典[t3 + "08EN"];
            工程名稱_tb.text = Main.Global.系統語言字典[t3 + "09EN"];
            公司名稱.text = Main.Global.系統語言字典[t3 + "10EN"];
            中.text = Main.Global.系統語言字典[t3 + "11EN"];
            英.text = Main.Global.系統語言字典[t3 + "12EN"];
            印.text = Main.Global.系統語言字典[t3 + "13EN"];
            簡.text = Main.Global.系統語言字典[t3 + "29EN"];
            選擇語言.text = Main.Global.系統語言字典[t3 + "14EN"];
            未折價前.text = Main.Global.系統語言字典[t3 + "15EN"];
            報價小計.text = Main.Global.系統語言字典[t3 + "16EN"];
            預估工資總成本.text = Main.Global.系統語言字典[t3 + "17EN"];
            預估材料總成本.text = Main.Global.系統語言字典[t3 + "18EN"];
            總成本.text = Main.Global.系統語言字典[t3 + "19EN"];
            總成本1.text = Main.Global.系統語言字典[t3 + "19EN"];
            預估工資總報價.text = Main.Global.系統語言字典[t3 + "20EN"];
            預估材料總報價.text = Main.Global.系統語言字典[t3 + "21EN"];
            總報價.text = Main.Global.系統語言字典[t3 + "22EN"];
            總報價1.text = Main.Global.系統語言字典[t3 + "22EN"];
            利潤比.text = Main.Global.系統語言字典[t3 + "23EN"];
            利潤比1.text = Main.Global.系統語言字典[t3 + "23EN"];
            利潤比2.text = Main.Global.系統語言字典[t3 + "24EN"];
            利潤比3.text = Main.Global.系統語言字典[t3 + "25EN"];
            預估利潤.text = Main.Global.系統語言字典[t3 + "26EN"];
            折讓金額.text = Main.Global.系統語言字典[t3 + "27EN"];
        }
        else
        {
            合約報價單審核.text = Main.Global.系統語言字典[t3 + "00ID"];
            合約編號.text = Main.Global.系統語言字典[t3 + "04ID"];
            客戶名稱.text = Main.Global.系統語言字典[t3 + "05ID"];
            負責人.text = Main.Global.系統語言字典[t3 + "06ID"];
            負責人1.text = Main.Global.系統語言字典[t3 + "06ID"];
            工程地點.text = Main.Global.系統語言字典[t3 + "07ID"];
            地址.text = Main.Global.系統語言字典[t3 + "08ID"];
            地址1.text = Main.Global.系統語言字典[t3 + "08ID"];
            工程名稱_tb.text = Main.Global.系統語言字典[t3 + "09ID"];
            公司名稱.text = Main.Global.系統語言字典[t3 + "10ID"];
            中.text = Main.Global.系統語言字典[t3 + "11ID"];
            英.text = Main.Global.系統語言字典[t3 + "12ID"];
            印.text = Main.Global.系統語言字典[t3 + "13ID"];
            簡.text = Main.Global.系統語言字典[t3 + "29ID"];
            選擇語言.text = Main.Global.系統語言字典[t3 + "14ID"];
            未折價前.text = Main.Global.系統語言字典[t3 + "15ID"];
            報價小計.text = Main.Global.系統語言字典[t3 + "16ID"];
            預估工資總成本.text = Main.Global.系統語言字典[t3 + "17ID"];
            預估材料總成本.text = Main.Global.系統語言字典[t3 + "18ID"];
            總成本.text = Main.Global.系統語言字典[t3 + "19ID"];
            總成本1.text = Main.Global.系統語言字典[t3 + "19ID"];
            預估工資總報價.text = Main.Global.系統語言字典[t3 + "20ID"];
            預估材料總報價.text = Main.Global.系統語言字典[t3 + "21ID"];
            總報價.text = Main.Global.系統語言字典[t3 + "22ID"];
            總報價1.text = Main.Global.系統語言字典[t3 + "22ID"];
            利潤比.text = Main.Global.系統語言字典[t3 + "23ID"];
            利潤比1.text = Main.Global.系統語言字典[t3 + "23ID"];
            利潤比2.text = Main.Global.系統語言字典[t3 + "24ID"];
            利潤比3.text = Main.Global.系統語言字典[t3 + "25ID"];
            預估利潤.text = Main.Global.系統語言字典[t3 + "26ID"];
            折讓金額.text = Main.Global.系統語言字典[t3 + "27ID"];
        }
    }

    /// <summary>
    /// Reads the "Tran" TextAsset from Resources, split on '\n', skipping entry 0. Each key is
    /// taken from characters 0–2, 4–5 and 7–8, and the value is everything from character 10
    /// onward. For example, "H04|04|EN|Contract No." gives key "H0404EN" and value "Contract No.".
    /// </summary>
    void 初始化系統語言()
    {
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            // Any line that throws, whether too short or rejected by Add, is skipped by the empty
            // catch, and the loop moves on.
            try
            {
                string str = Main.Global.系統語言資料[i].ToString().Substring(0, 3) +
                    Main.Global.系統語言資料[i].ToString().Substring(4, 2) +
                    Main.Global.系統語言資料[i].ToString().Substring(7, 2);
                Main.Global.系統語言字典.Add(str, Main.Global.系統語言資料[i].ToString().Substring(10));
                // 使用字符串作為鍵值存取字典項
            }
            catch { }
        }
    }

}
