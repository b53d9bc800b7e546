/*
 * Drives a Unity screen where the user picks a party, then one of its contracts, and then reviews
 * that contract's quotation. It fetches header data, coefficients, quotation content and detail
 * rows from a server with GET requests, recomputes costs, prices, profit ratios, management fees,
 * tax and totals on the client, and draws the results as instantiated rows. The three screen roots
 * 畫面一, 畫面二 and 畫面三 switch as the user moves from the party list to the contract list to the
 * quotation. A loading panel stays up from each click until the last coroutine of a chain finishes
 * or hits a connection error. The contract chain 合約內容 → 合約報價係數 → 報價內容清單 → 報價明細清單 runs strictly in
 * sequence, because the calculations read all three JSON fields that the earlier steps store.
 * Start also sizes the canvas, opens a web view whose display count is kept on the server and
 * applies the label language; Update polls for an update signal and returns to scene 1 when the
 * user is idle.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using SimpleJSON;
using TMPro;
using System;
using System.Text.RegularExpressions;
using System.CodeDom.Compiler;

/// <summary>
/// All state lives on this one MonoBehaviour. The three JSONNode fields are filled by the contract
/// chain and then changed in place by the calculations, so entering the chain again replaces them
/// wholesale rather than merging.
/// </summary>
public class welnetro1 : MonoBehaviour
{
    /// <summary>
    /// Arrow objects used for paging the detail tables; 下一頁_click shows them and 上一頁_click hides
    /// them, so they are visible only while the detail panel is open.
    /// </summary>
    [SerializeField] GameObject next, back;

    /// <summary>
    /// If this is unset, Start takes the CanvasScaler on the same object, then sets
    /// matchWidthOrHeight from the screen's aspect ratio.
    /// </summary>
    public CanvasScaler canvasScaler;

    [SerializeField] GameObject 選擇面板;

    [SerializeField] TextMeshProUGUI 選擇語言, 中, 英, 印, 簡;

    /// <summary>
    /// 語言選擇按鈕 lays these out so that the button for the current language is moved out of the row
    /// and the other three sit side by side.
    /// </summary>
    [SerializeField] Button 中按鈕, 英按鈕, 印按鈕, 簡按鈕;

    [SerializeField] TextMeshProUGUI 合約報價單審核;

    /// <summary>
    /// Field labels; their text comes from the language dictionary in 系統語言轉換.
    /// </summary>
    [SerializeField] TextMeshProUGUI 合約編號, 客戶名稱, 負責人, 工程地點, 地址, 工程名稱_tb;
    /// <summary>
    /// 公司名稱, 負責人1 and 地址1 are labels set by 系統語言轉換; the remaining fields receive contract header
    /// values from 合約內容.
    /// </summary>
    [SerializeField] TextMeshProUGUI 公司名稱, 負責人1, 地址1, 地址_地址1, 負責人_名稱1, 公司名稱_名稱, 工程名稱_名稱, 地址_地址, 工程地點_地址, 負責人_名稱, 客戶名稱_名稱, 合約編號號碼;

    /// <summary>
    /// Labels for the summary figures, translated by 系統語言轉換.
    /// </summary>
    [SerializeField] TextMeshProUGUI 未折價前, 報價小計, 預估工資總成本, 預估材料總成本, 總成本, 預估工資總報價, 預估材料總報價, 總報價, 利潤比, 利潤比1, 利潤比2, 利潤比3, 預估利潤;
    /// <summary>
    /// Summary values written by 明細自動計算 and 總表自動計算; 折讓金額 is the exception, because it is a label
    /// that 系統語言轉換 sets.
    /// </summary>
    [SerializeField] TextMeshProUGUI 未折價前_錢, 報價小計_錢, 預估工資總成本_錢, 預估材料總成本_錢, 總成本_錢, 預估工資總報價_錢, 預估材料總報價_錢, 總報價_錢, 利潤比_錢, 利潤比1_錢, 利潤比2_錢, 利潤比3_錢, 預估利潤_錢, 折讓金額;
    [SerializeField] TextMeshProUGUI 總成本1, 總報價1;

    [SerializeField] TextMeshProUGUI 選擇甲方, 選擇合約;


    [SerializeField] GameObject 總價按鈕, 利潤表按鈕;

    [SerializeField] GameObject 報價;

    [SerializeField] GameObject image_row;

    /// <summary>
    /// Panels that 上一頁_click, 下一頁_click and 利潤_click toggle.
    /// </summary>
    [SerializeField] GameObject 面板_建立, 面板_明細, 下一頁, 上一頁, 面板_利潤, 面板_利潤表頭;

    /// <summary>
    /// The click handlers keep exactly one of these three screen roots active: 畫面一 for parties, 畫面二
    /// for contracts and 畫面三 for the quotation.
    /// </summary>
    [SerializeField] GameObject 畫面一, 畫面二, 畫面三;

    [SerializeField] GameObject 彈出面板;

    [SerializeField] TextMeshProUGUI 提示框;

    //讀取
    [SerializeField] GameObject 讀取面板;
    [SerializeField] TextMeshProUGUI 讀取;
    /// <summary>
    /// Dot suffix that AnimateText appends to the base loading text.
    /// </summary>
    private string loadingText = "";

    //待機
    public float idleTime = 300f; // 5 minutes
    /// <summary>
    /// Seconds since the last key or mouse-button press; it is reset in Update and compared against
    /// idleTime.
    /// </summary>
    private float timeSinceLastInteraction;

    private bool isTraditionalChinese;

    /// <summary>
    /// Polling period for 判斷更新, measured by the timer in Update.
    /// </summary>
    private float interval = 60f; // units: seconds

    private Image[] image;
    private Button[] bts;

    /// <summary>
    /// Each list owns the rows instantiated for one table, so that a redraw can destroy the
    /// previous set through DeleteCopies: copy0 holds the contract list, copy1 and copy2 the two
    /// detail tables, and copy3 the content table.
    /// </summary>
    private List<GameObject> copy = new List<GameObject>();
    private List<GameObject> copy0 = new List<GameObject>();
    private List<GameObject> copy1 = new List<GameObject>();
    private List<GameObject> copy2 = new List<GameObject>();
    private List<GameObject> copy3 = new List<GameObject>();
    /// <summary>
    /// Page size shared by both detail tables in 明細圖表 and by the page clamp in ChangePage.
    /// </summary>
    private int itemsPerPage = 6; // 每個page顯示的項目數目

    // Start is called before the first frame update
    void Start()
    {
        // Autorotation to portrait is turned off before the orientation is forced to
        // landscape-left.
        Screen.autorotateToPortrait = false; // 禁止幾類轉向
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        //計算分辨比例
        float width = Screen.width;
        float height = Screen.height;
        // For example, a 2436 x 1125 screen gives a ratio of about 2.17, which takes the
        // height-matching branch below, while 1600 x 1200 gives 1.33 and matches by width.
        float widthHeighRatio = width / height;

        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }

        // A ratio wider than 1.6 matches by height, so the full reference height fits and the
        // extra width becomes side margins; narrower screens match by width instead.
        if (widthHeighRatio > 1.6) // 判斷為Iphonex以上機型(含)
        {
            this.canvasScaler.matchWidthOrHeight = 1.0f; // 以Height算
        }
        else
        {
            this.canvasScaler.matchWidthOrHeight = 0.0f; // 以Width算
        }

        // scale converts reference units (a 1600 x 1000 layout) to pixels, and xbar and ybar are
        // the letterbox margins. For 2436 x 1125 matched by height: scale = 1.125 and xbar = (2436
        // - 1800) / 2 = 318. For 1600 x 1200 matched by width: scale = 1 and ybar = (1200 - 1000)
        // / 2 = 100.
        if (canvasScaler.matchWidthOrHeight == 0.0f)
        {
            scale = width / 1600;
            xbar = 0;
            ybar = (height - 1000 * scale) / 2;
        }
        else
        {
            scale = height / 1000;
            xbar = (width - 1600 * scale) / 2;
            ybar = 0;
        }

        // 網頁 maps this panel's rect into screen space using scale, xbar and ybar, so these values
        // must be computed before the call below.
        panelRectTransform = panel.GetComponent<RectTransform>();

        StartCoroutine(判斷更新());

        // Buttons and labels are laid out in the current language before the loading panel appears
        // and the party list request starts.
        語言選擇按鈕();
        系統語言轉換();
        StartCoroutine(AnimateText());

        讀取面板.SetActive(true);
        網頁(panelRectTransform, scale, xbar, ybar);
        StartCoroutine(採購甲方讀取());

    }

    //讀取

    IEnumerator AnimateText()
    {
        // The base text is captured once, so the dots always follow the text 讀取 held when the
        // coroutine started, even if the label is changed later.
        string qqq = ((讀取.text).ToString());
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            // The suffix cycles every 0.5 s through ".", "..", "...", "" and repeats. The loop has
            // no exit, so it runs for as long as this object lives.
            if (dotCount < 3)
            {
                loadingText += "."; // 添加一個點到文字的末尾
            dotCount++;
            }
            else
            {
                loadingText = ""; // 如果已經有三個或更多的點，則重置文字
            dotCount = 0;
            }
            讀取.text = qqq + loadingText; // 將完整的文字設置到文字控制項
        }
    }



    private int dotCount = 0;//讀取
    private float timer;
    // Update is called once per frame
    void Update()
    {
        //判斷更新
        timer += Time.deltaTime;
        // Every 60 seconds of accumulated frame time a new update check starts, and the timer
        // resets to zero.
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0f;
        }


        //如果不是快速登入
        if (!Main.Global.快速登入)
        {
            //待機
            if (Input.anyKeyDown)
            {
                // The early return skips the idle accumulation for the frame in which input
                // arrived.
                timeSinceLastInteraction = 0f; // 如果有輸入則重置計時器
                return;
            }
            timeSinceLastInteraction += Time.deltaTime;
            // Once idle for longer than idleTime (300 s by default), scene 1 is requested; this
            // repeats each frame until the scene actually changes.
            if (timeSinceLastInteraction > idleTime)
            {
                change_Secen(1);
            }
        }     
    }

    IEnumerator 判斷更新()
    {
        string opj = "更新";
        // The command name goes into the comm query parameter of the shared base path. Any reply
        // other than the exact text "系統更新" leaves the scene alone.
        string conn = string.Format(Main.Global.阿帕契路徑 + "comm={0}", opj);
        UnityWebRequest request = UnityWebRequest.Get(conn);
        yield return request.SendWebRequest();

        // Only a connection error ends the coroutine early; any other response is read as it
        // stands.
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        string result = ((request.downloadHandler.text).ToString());
        Debug.Log(result);

        if (result == "系統更新")
        {
            change_Secen(1);

        }
    }

    IEnumerator 採購甲方讀取()//採購甲方讀取
    {
        string opj = "採購甲方讀取";
        string serverPath = Main.Global.預設伺服器路徑;
        // Asks the server for the list of parties; the reply is a JSON array of strings, one
        // button per entry.
        string conn = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", opj, serverPath);
        UnityWebRequest request = UnityWebRequest.Get(conn);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        JSONNode json = JSON.Parse(request.downloadHandler.text);

        float 記錄 = 0;

        // Buttons are laid out in a grid of 4 columns, with columns 350 units apart and rows 150
        // units apart going downward.
        for (int i = 0; i < json.Count; i++)
        {
            GameObject button = Instantiate(buttonPrefab);

            // For example, entry i = 5 lands in column 1 of row 1, at x = 100 + 350 = 450 and y =
            // -150.
            float x = (i % 4) * 350;
            float y = (i / 4) * -150;
            button.GetComponent<RectTransform>().anchoredPosition = new Vector2(100 + x, y);

            button.transform.SetParent(buttonParent, false);

            Button btn = button.GetComponentInChildren<Button>();

            // ToString on a JSON string node keeps the surrounding quotes, and Trim removes them
            // for display.
            string result = json[i].ToString();
            result = result.Trim('"');

            TextMeshProUGUI txt = button.GetComponentInChildren<TextMeshProUGUI>();
            txt.text = result;

            // The loop index is copied into index so each listener reads its own entry rather than
            // the final value of i.
            int index = i;
            // A click loads that party's contracts and switches to the contract screen, with the
            // loading panel shown until 報價單清單 finishes.
            btn.onClick.AddListener(() => {

                string 訊息 = json[index].ToString().Trim('"');

                StartCoroutine(報價單清單(訊息));

                畫面一.SetActive(false);
                畫面二.SetActive(true);
                畫面三.SetActive(false);
                讀取面板.SetActive(true);
            });
            // 記錄 ends as the last button's y minus one row. With 9 entries the last one is i = 8,
            // so y = -300 and 記錄 = -450, giving a content height of 450. An empty list leaves the
            // height at 0.
            記錄 = y;
            記錄 -= 150;

        }
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, -記錄);
        讀取面板.SetActive(false);
    }

    /// <summary>
    /// Steps back one screen. The first branch turns 畫面二 off before the second test runs, so only
    /// the screen that was active on entry decides the move.
    /// </summary>
    public void 上一頁按鈕()
    {
        if (畫面二.activeSelf)
        {
            畫面一.SetActive(true);
            畫面二.SetActive(false);
            畫面三.SetActive(false);
        }
        if (畫面三.activeSelf)
        {
            畫面一.SetActive(false);
            畫面二.SetActive(true);
            畫面三.SetActive(false);
        }
    }


    /// <summary>
    /// First link of the contract chain. It reads the contract number that the list click stored in
    /// Main.Global.合約編號 and fills the header labels from a JSON array indexed by position.
    /// </summary>
    IEnumerator 合約內容()
    {
        string opj = "合約內容";
        string serialNumber = Main.Global.合約編號;
        string serverPath = Main.Global.預設伺服器路徑;
        string conn = string.Format(Main.Global.阿帕契路徑 + "comm={0}&字={1}&se={2}", opj, serialNumber, serverPath);
        UnityWebRequest request = UnityWebRequest.Get(conn);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode json = JSON.Parse(request.downloadHandler.text);

        合約編號號碼.text = (string)json[0];
        客戶名稱_名稱.text = (string)json[1];
        負責人_名稱.text = (string)json[2];
        工程地點_地址.text = (string)json[3];
        地址_地址.text = (string)json[4];
        // Both Chinese settings show the project name at index 5; every other language shows index
        // 6.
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

        // The next request starts only after the header is filled, which keeps the chain strictly
        // sequential.
        StartCoroutine(合約報價係數());
    }

    IEnumerator 合約報價係數()
    {
        string opj = "合約報價係數";
        string serverPath = Main.Global.預設伺服器路徑;
        string serialNumber = Main.Global.合約編號;
        string conn = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&編號={2}", opj, serverPath, serialNumber);
        UnityWebRequest request = UnityWebRequest.Get(conn);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        // The coefficient rows are kept for 明細自動計算 and SetTextValue1, which match a row by name at
        // [2] and read its value at [3] and its unit ("RP" or "%") at [4].
        報價係數 = JSON.Parse(request.downloadHandler.text);

        StartCoroutine(報價內容清單());
    }

    IEnumerator 報價內容清單()
    {
        string opj = "報價內容";
        string serverPath = Main.Global.預設伺服器路徑;
        string serialNumber = Main.Global.合約編號;
        string conn = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&編號={2}", opj, serverPath,serialNumber);
        UnityWebRequest request = UnityWebRequest.Get(conn);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        報價內容 = JSON.Parse(request.downloadHandler.text);

        // The content rows must be stored before the detail request, since 明細自動計算 reads 報價內容 for
        // the discount total.
        StartCoroutine(報價明細清單());

    }

    IEnumerator 報價明細清單()
    {
        string opj = "報價明細";
        string serverPath = Main.Global.預設伺服器路徑;
        string language = Main.Global.系統語言;
        string serialNumber = Main.Global.合約編號;

        string conn = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&編號={2}&語言={3}", opj, serverPath,serialNumber,language);
        UnityWebRequest request = UnityWebRequest.Get(conn);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        報價明細 = JSON.Parse(request.downloadHandler.text);

        // The detail calculation runs first, because 總表自動計算 copies detail column [6] values into
        // content rows.
        明細自動計算();
        總表自動計算();
        讀取面板.SetActive(false);

    }
    /// <summary>
    /// Raw JSON tables from the server; the calculation methods overwrite several of their columns
    /// with numbers formatted as strings.
    /// </summary>
    private JSONNode 報價係數;
    private JSONNode 報價明細;
    private JSONNode 報價內容;

    /// <summary>
    /// The bare prefab, parent and content set serve the party grid; suffix 0 serves the contract
    /// list, 1 and 2 the two detail tables, and 3 the content table. Each buttonceneter object has
    /// its height resized to fit the rows.
    /// </summary>
    public GameObject buttonPrefab;
    public Transform buttonParent;
    public GameObject buttonceneter;
    public GameObject buttonPrefab0;
    public Transform buttonParent0;
    public GameObject buttonceneter0;
    public GameObject buttonPrefab1;
    public Transform buttonParent1;
    public GameObject buttonceneter1;
    public GameObject buttonPrefab2;
    public Transform buttonParent2;
    public GameObject buttonceneter2;
    public GameObject buttonPrefab3;
    public Transform buttonParent3;
    public GameObject buttonceneter3;

    /// <summary>
    /// Fills the derived columns of every detail row from the coefficient table, then rolls rows up
    /// into "*" subtotal rows, and finally totals the "*" rows into the profit summary labels
    /// before redrawing the tables through 明細圖表. It needs 報價係數, 報價明細 and 報價內容 to be loaded.
    /// </summary>
    private void 明細自動計算() 
    {

        double 暫存_總計_工資成本 = 0;
        double 暫存_總計_工資報價 = 0;
        double 利潤 = 0;

        double 暫存_總計_工資成本_數量2 = 0;
        double 暫存_總計_工資報價_數量1 = 0;
        double 暫存_總計_工資報價_數量2 = 0;

        double 材料利潤 = 0;

        double 暫存_總計_材料成本 = 0;

        double 暫存_總計_材料報價 = 0;

        long 總成本_人工;
        long 總成本_材料;
        long 總報價_人工;
        long 總報價_材料;
        long 折扣;
        double 折扣合計;

        double 材料率 = 0;

        double 總利潤比;
        double 人工利潤比;
        double 材料利潤比;
        double 扣除折扣後利潤比;


        // Reads the default labour rate from the 工資利潤 row and the default material rate from the
        // 材料係數 row. The scan stops at the first 材料係數 row, so a 工資利潤 row listed after it is not
        // read and 利潤 stays 0.
        for (int j = 0; j < 報價係數.Count; j++)
        {
            if (報價係數[j][2].ToString().Trim('"') == "工資利潤")
            {
                利潤 = Double.Parse((string)報價係數[j][3]);
            }
            if (報價係數[j][2].ToString().Trim('"') == "材料係數")
            {
                材料利潤 = Double.Parse((string)報價係數[j][3]);
                break;
            }
        }

        for (int i = 0; i < 報價明細.Count; i++)
        {

            // Column [4] is the quantity that the first detail table displays, copied from [8],
            // which holds the quantity used in all the arithmetic below.
            報價明細[i][4] = 報價明細[i][8]; // 所有數量為8

          
            // If a coefficient whose name equals the row's [61] has unit RP, its value replaces
            // the labour price in [9]; with no match, [9] keeps the server's value.
            for (int j = 0; j < 報價係數.Count; j++)//工資報價RP
            {
                if (報價係數[j][2] == 報價明細[i][61] && 報價係數[j][4].ToString().Trim('"') == "RP")
                {
                    報價明細[i][9] = 報價係數[j][3];
                    break;
                }
                
            }

            double 明細_數量 = Double.Parse((string)報價明細[i][8]);
            double 明細_工資報價RP = Double.Parse((string)報價明細[i][9]);

            // [10] is quantity times labour price; for example, 2 x 500 = 1000.
            報價明細[i][10] = (明細_數量 * 明細_工資報價RP).ToString();

            // Rows whose [33] is nonzero get zero unit costs for labour here and for material
            // below, and zero for [5] and [6] further down.
            if (報價明細[i][33] == 0)
            {
                //工資成本  //=工資報價RP*工資類利潤
                if (報價明細[i][60] == "")
                {
                    // With no rate named in [60], the unit labour cost is the price times the
                    // default rate; for example, 500 x 60 / 100 = 300.
                    報價明細[i][11] = (明細_工資報價RP * 利潤 / 100).ToString();
                }
                else
                {
                    // A "%" coefficient named by [60] supplies its own rate, while an "RP" one
                    // falls back to the default rate. There is no break, so the last matching row
                    // wins, and with no match [11] keeps the server's value.
                    for (int j = 0; j < 報價係數.Count; j++)
                    {
                        if (報價明細[i][60] == 報價係數[j][2] && 報價係數[j][4].ToString().Trim('"') == "%")
                        {
                            double 數量 = Double.Parse((string)報價係數[j][3]);
                            報價明細[i][11] = (明細_工資報價RP * 數量 / 100).ToString();
                        }
                        else if (報價明細[i][60] == 報價係數[j][2] && 報價係數[j][4].ToString().Trim('"') == "RP")
                        {
                            報價明細[i][11] = (明細_工資報價RP * 利潤 / 100).ToString();
                        }
                    }
                }
            }
            else
            {
                報價明細[i][11] = "0";
            }

            // [12] is the unit labour cost times quantity; in the running example, 300 x 2 = 600.
            double 明細_工資成本 = Double.Parse((string)報價明細[i][11]);

            //工資成本  //=工資成本*數量 
            報價明細[i][12] = (明細_工資成本 * 明細_數量).ToString();

     
            // The material price in [13] is replaced the same way as the labour price, here keyed
            // by the row's [32].
            for (int j = 0; j < 報價係數.Count; j++)//材料報價RP
            {
                if (報價係數[j][2] == 報價明細[i][32] && 報價係數[j][4].ToString().Trim('"') == "RP")
                {
                    報價明細[i][13] = 報價係數[j][3];
                    break;
                }

            }

            // [14] becomes quantity times material price; for example, 2 x 200 = 400.
            double 明細_材料報價 = Double.Parse((string)報價明細[i][13]);

            //材料報價  //=數量*材料報價RP
            報價明細[i][14] = (明細_數量 * 明細_材料報價).ToString();

            // An empty [32] means a material rate of 100, so the cost equals the price. 材料率 is
            // declared outside the row loop, so a row whose [32] matches no coefficient keeps the
            // rate left by an earlier row.
            if (報價明細[i][32].ToString().Trim('"') == "")
            {
                材料率 = 100;
            }
            else
            {
                for (int j = 0; j < 報價係數.Count; j++)
                {
                    if (報價明細[i][32] == 報價係數[j][2] && 報價係數[j][4].ToString().Trim('"') == "%")
                    {
                        double 數量 = Double.Parse((string)報價係數[j][3]);
                        材料率 = (double)報價係數[j][3];
                        break;
                    }
                    else if (報價明細[i][32] == 報價係數[j][2] && 報價係數[j][4].ToString().Trim('"') == "RP")
                    {
                        材料率 = 材料利潤;
                    }
                }
            }

            // [15] is the material price times the rate over 100, and [16] is that times quantity;
            // for example, 200 x 50 / 100 = 100, and 100 x 2 = 200.
            if (報價明細[i][33] == 0)
            {
                //材料成本  //=材料報價*材料類利潤
                報價明細[i][15] = (明細_材料報價 * 材料率 / 100).ToString();
            }
            else
            {
                報價明細[i][15] = "0";
            }

            double 明細_材料成本 = Double.Parse((string)報價明細[i][15]);
            //材料成本  //=材料成本*數量 
            報價明細[i][16] = (明細_材料成本 * 明細_數量).ToString();

            // These four values feed [17] = [16] + [12] - [14] - [10]. In the running example this
            // gives 200 + 600 - 400 - 1000 = -600. The local names do not follow the columns they
            // read.
            double 明細_材料報價_數量 = Double.Parse((string)報價明細[i][12]);
            double 明細_材料成本_數量 = Double.Parse((string)報價明細[i][16]);

            double 明細_工資成本_數量 = Double.Parse((string)報價明細[i][14]);
            double 明細_工資報價_數量 = Double.Parse((string)報價明細[i][10]);

            //利潤0
            報價明細[i][17] = (明細_材料成本_數量 + 明細_材料報價_數量 - 明細_工資成本_數量 - 明細_工資報價_數量).ToString();

            //數量
            if (報價明細[i][33] == 0)
            {
                // [5] is the combined unit cost and [6] is that times quantity; in the example,
                // 300 + 100 = 400 and 400 x 2 = 800.
                報價明細[i][5] = (明細_工資成本 + 明細_材料成本).ToString();
                報價明細[i][6] = ((明細_工資成本 + 明細_材料成本) * 明細_數量).ToString();
            }
            else
            {
                報價明細[i][5] = "0";
                報價明細[i][6] = "0";
            }
            double 明細_數量_小計 = Double.Parse((string)報價明細[i][6]);
            double 明細_利潤 = Double.Parse((string)報價明細[i][17]);


            // Rows not marked "*" add their [6], [17], [16], [10], [12] and [14] into running
            // sums.
            if (報價明細[i][1].ToString().Trim('"') != "*")
            {
                暫存_總計_工資成本 += 明細_數量_小計;
                暫存_總計_工資報價 += 明細_利潤;
                暫存_總計_材料成本 += Double.Parse((string)報價明細[i][16]);

                暫存_總計_工資報價_數量1 += Double.Parse((string)報價明細[i][10]);
                暫存_總計_工資成本_數量2 += Double.Parse((string)報價明細[i][12]);
                暫存_總計_工資報價_數量2 += Double.Parse((string)報價明細[i][14]);
            }
            // A "*" row is a subtotal. Its own computed values for those six columns are
            // overwritten with the sums of the rows since the previous "*" row, and the sums
            // restart at zero. Rows after the last "*" row are not rolled into any subtotal.
            if (報價明細[i][1].ToString().Trim('"') == "*")
            {
                報價明細[i][6] = 暫存_總計_工資成本.ToString();
                暫存_總計_工資成本 = 0;
                報價明細[i][17] = 暫存_總計_工資報價.ToString();
                暫存_總計_工資報價 = 0;
                報價明細[i][16] = 暫存_總計_材料成本.ToString();
                暫存_總計_材料成本 = 0;

                報價明細[i][10] = 暫存_總計_工資報價_數量1.ToString();
                暫存_總計_工資報價_數量1 = 0;

                報價明細[i][12] = 暫存_總計_工資成本_數量2.ToString();
                暫存_總計_工資成本_數量2 = 0;

                報價明細[i][14] = 暫存_總計_工資報價_數量2.ToString();
                暫存_總計_工資報價_數量2 = 0;

            }

        }
        // The accumulators are reused for the summary pass, so they are zeroed first.
        暫存_總計_材料成本 = 0;
        暫存_總計_材料報價 = 0;
        暫存_總計_工資成本 = 0;
        暫存_總計_工資報價 = 0;

        //計算利潤表
        for (int i = 0; i < 報價明細.Count; i++)
        {
            // Only subtotal rows are summed here, which avoids counting each item twice.
            // 暫存_總計_工資成本 takes [10], 暫存_總計_工資報價 takes [12], 暫存_總計_材料成本 takes [14] and 暫存_總計_材料報價
            // takes [16].
            if (報價明細[i][1].ToString().Trim('"') == "*")
            {
                double 作用1 = Double.Parse((string)報價明細[i][12]);
                double 作用2 = Double.Parse((string)報價明細[i][16]);
                double 作用3 = Double.Parse((string)報價明細[i][14]);
                double 作用4 = Double.Parse((string)報價明細[i][10]);

                暫存_總計_材料成本 += 作用3;
                暫存_總計_工資成本 += 作用4;
                暫存_總計_材料報價 += 作用2;
                暫存_總計_工資報價 += 作用1;

            }
        }

        // Sums [6] of the content rows whose item text is exactly "折讓 Discount". These are the
        // server's values, because 總表自動計算 has not run yet at this point.
        折扣合計 = 0;
        for (int i = 0; i < 報價內容.Count; i++)
        {
            if (報價內容[i][2].ToString().Trim('"') == "折讓 Discount")
            {
                折扣合計 += Double.Parse((string)報價內容[i][6]);
            }
        }
        

        // Totals are rounded to whole numbers for display; Math.Round rounds a .5 to the nearest
        // even number, so 1234.5 becomes 1234.
        總成本_人工 = (long)Math.Round(暫存_總計_工資成本);
        總成本_材料 = (long)Math.Round(暫存_總計_材料成本);
        總報價_人工 = (long)Math.Round(暫存_總計_工資報價);
        總報價_材料 = (long)Math.Round(暫存_總計_材料報價);
        折扣 = (long)Math.Round(折扣合計);

        // Each ratio is one minus the first sum divided by the second, times 100. For example, 600
        // over 1000 gives 40, displayed as "40%". The last ratio adds the discount to the
        // denominator.
        人工利潤比 = (1 - 暫存_總計_工資成本 / 暫存_總計_工資報價) * 100;
        材料利潤比 = (1 - 暫存_總計_材料成本 / 暫存_總計_材料報價) * 100;
        總利潤比 = (1 - (暫存_總計_工資成本 + 暫存_總計_材料成本) / (暫存_總計_工資報價 + 暫存_總計_材料報價)) * 100;
        扣除折扣後利潤比 = (1 - (暫存_總計_工資成本 + 暫存_總計_材料成本) / (暫存_總計_工資報價 + 暫存_總計_材料報價 + 折扣合計)) * 100;

        // A 0/0 division (for example, no subtotal rows at all) gives NaN, which is shown as 0%.
        if (double.IsNaN(總利潤比)) 總利潤比 = 0;
        if (double.IsNaN(人工利潤比)) 人工利潤比 = 0;
        if (double.IsNaN(材料利潤比)) 材料利潤比 = 0;
        if (double.IsNaN(扣除折扣後利潤比)) 扣除折扣後利潤比 = 0;

        // The ratios are rounded to whole percentages for the four ratio labels.
        利潤比_錢.text = ((int)Math.Round(人工利潤比)).ToString() + "%";
        利潤比1_錢.text = ((int)Math.Round(材料利潤比)).ToString() + "%";
        利潤比2_錢.text = ((int)Math.Round(總利潤比)).ToString() + "%";
        利潤比3_錢.text = ((int)Math.Round(扣除折扣後利潤比)).ToString() + "%";

        // "#,##0" adds thousands separators and drops decimals; for example, 1234567 is shown as
        // 1,234,567.
        預估工資總成本_錢.text = 總成本_人工.ToString("#,##0");
        預估材料總成本_錢.text = 總成本_材料.ToString("#,##0");
        總成本_錢.text = (總成本_人工 + 總成本_材料).ToString("#,##0");

        預估工資總報價_錢.text = 總報價_人工.ToString("#,##0");
        預估材料總報價_錢.text = 總報價_材料.ToString("#,##0");
        總報價_錢.text = (總報價_人工 + 總報價_材料).ToString("#,##0");

        // The estimated profit is the rounded quote total minus the rounded cost total, with the
        // discount added back.
        預估利潤_錢.text = (總報價_人工 + 總報價_材料 - (總成本_人工 + 總成本_材料 - 折扣)).ToString("#,##0");
        明細圖表();

    }
    /// <summary>
    /// Redraws the current page of detail rows into two tables: the first shows quantity, unit
    /// cost, subtotal and coefficient names, and the second shows every derived price and cost
    /// column.
    /// </summary>
    private void 明細圖表() 
    {
        // Page p shows rows p*6 up to, but not including, (p+1)*6, capped at the row count. With
        // 13 rows, page 2 shows rows 12 to 12 only.
        int startIndex = currentPage * itemsPerPage;
        int endIndex = Mathf.Min((currentPage + 1) * itemsPerPage, 報價明細.Count);

        // The previous page's rows are destroyed and their list cleared before new rows are built.
        if (copy1 != null)
        {
            DeleteCopies(copy1);
        }

        // Rows start 2 units down and are spaced 100 apart, so 6 rows leave the counter at 602,
        // which becomes the content height.
        int counter = 2;
        for (int i = startIndex; i < endIndex; i++)
        {

            GameObject button = Instantiate(buttonPrefab1);

            button.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -counter);

            button.transform.SetParent(buttonParent1, false);

            // The text components are filled by their order in the prefab hierarchy, so that order
            // must match the columns written below.
            var tmpTextComponents = button.GetComponentsInChildren<TextMeshProUGUI>();

            tmpTextComponents[0].text = 報價明細[i][1].ToString().Trim('"');

            // Regex.Unescape turns any backslash escapes left in the trimmed item text into real
            // characters.
            var result = Regex.Unescape(報價明細[i][2].ToString().Trim('"'));

            tmpTextComponents[1].text = result;
            tmpTextComponents[2].text = 報價明細[i][3].ToString().Trim('"');

            // With the flag set, an exact "0" shows as blank, which hides zero cells such as rows
            // whose [33] is nonzero.
            SetTextValue(tmpTextComponents[3], (string)報價明細[i][4], true);
            SetTextValue(tmpTextComponents[4], (string)報價明細[i][5], true);
            SetTextValue(tmpTextComponents[5], (string)報價明細[i][6], true);
            tmpTextComponents[6].text = 報價明細[i][7].ToString().Trim('"');

            // The last three cells show a coefficient by name, formatted through SetTextValue1.
            SetTextValue1(tmpTextComponents[7], (string)報價明細[i][32]);
            SetTextValue1(tmpTextComponents[8], (string)報價明細[i][60]);
            SetTextValue1(tmpTextComponents[9], (string)報價明細[i][61]);

            counter += 100;
            copy1.Add(button);
        }
 
        buttonceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter1.GetComponent<RectTransform>().sizeDelta.x, counter);

        //copy2

        if (copy2 != null) { DeleteCopies(copy2); }


        int counter1 = 2;
        for (int i = startIndex; i < endIndex; i++)
        {

            GameObject button = Instantiate(buttonPrefab2);

            button.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -counter1);

            button.transform.SetParent(buttonParent2, false);

            var tmpTextComponents = button.GetComponentsInChildren<TextMeshProUGUI>();

            tmpTextComponents[0].text = 報價明細[i][1].ToString().Trim('"');

            var result = Regex.Unescape(報價明細[i][2].ToString().Trim('"'));

            tmpTextComponents[1].text = result;
            // Quantity is displayed with two decimals and thousands separators; for example,
            // 1234.5 becomes 1,234.50.
            double 數量 = Double.Parse((string)報價明細[i][8]);
            tmpTextComponents[2].text = 數量.ToString("#,##0.00");

            SetTextValue(tmpTextComponents[3], (string)報價明細[i][9], false);
            SetTextValue(tmpTextComponents[4], (string)報價明細[i][10], false);
            SetTextValue(tmpTextComponents[5], (string)報價明細[i][11], false);
            SetTextValue(tmpTextComponents[6], (string)報價明細[i][12], false);

            SetTextValue(tmpTextComponents[7], (string)報價明細[i][13], false);
            SetTextValue(tmpTextComponents[8], (string)報價明細[i][14], false);
            SetTextValue(tmpTextComponents[9], (string)報價明細[i][15], false);

            SetTextValue(tmpTextComponents[10], (string)報價明細[i][16], false);
            SetTextValue(tmpTextComponents[11], (string)報價明細[i][17], false);

            counter1 += 100;
            copy2.Add(button);
        }
        
        // The second table ends with the same height rule as the first: 2 units plus 100 per row.
        buttonceneter2.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter2.GetComponent<RectTransform>().sizeDelta.x, counter1);




    }

    /// <summary>
    /// Writes a numeric string rounded to a whole number with thousands separators. When 判斷 is
    /// true, an exact "0" is blanked instead; text such as "0.0" still shows as 0.
    /// </summary>
    private void SetTextValue(TextMeshProUGUI text, string value, bool 判斷)
    {
        if (判斷)
        {

            if (value.Trim('"') == "0")
            {
                text.text = "";
            }
            else
            {
                // For example, "1234.56" becomes 1235 and is shown as 1,235.
                long 一數 = (long)Math.Round(Double.Parse(value));
                text.text = 一數.ToString("#,##0");
            }
        }
        else
        {
            long 一數 = (long)Math.Round(Double.Parse(value));
            text.text = 一數.ToString("#,##0");
        }

       
    }

    /// <summary>
    /// Shows the coefficient named by value: a "%" coefficient appears as its value minus 100 (120
    /// becomes "20 %"), and an "RP" coefficient as its value followed by " RP". The last matching
    /// row wins. An empty value blanks the cell, and an unmatched name leaves the prefab's text in
    /// place.
    /// </summary>
    private void SetTextValue1(TextMeshProUGUI text, string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            text.text = "";
        }
        else
        {
            for (int i = 0; i < 報價係數.Count; i++)
            {
                if (value == 報價係數[i][2] && 報價係數[i][4].ToString().Trim('"') == "%")
                {
                    double 數量 = Double.Parse((string)報價係數[i][3]);
                    text.text = (數量 - 100).ToString() + " %";
                }
                else if (value == 報價係數[i][2] && 報價係數[i][4].ToString().Trim('"') == "RP")
                {
                    double 數量 = Double.Parse((string)報價係數[i][3]);
                    text.text = 數量.ToString() + " RP";
                }
            }
        }
    }



    //分頁

    private int currentPage = 0;
    private void ChangePage(int offset)
    {
        // Clamps the page to the range from 0 to ceil(count / 6) - 1 and then redraws. With 13
        // rows there are 3 pages, so next from page 2 stays on page 2.
        currentPage = Mathf.Clamp(currentPage + offset, 0, Mathf.CeilToInt((float)報價明細.Count / itemsPerPage) - 1);
        明細圖表();
       
    }

    /// <summary>
    /// Bound to UI buttons; each press moves one page and redraws both detail tables.
    /// </summary>
    public void 下一頁s()
    {
        ChangePage(1);
    }
    public void 上一頁s()
    {
        ChangePage(-1);
    }


    //分頁


    void 總表自動計算()
    {
        

        // Tags each content row by the first two characters of its item text in [2]: "^" for 管理,
        // "*" for 稅金, "$" for 小計, "@" for 總計 and "#" for 折讓. These tags then steer every sum
        // below, and they also appear in the first display column.
        for (int i = 0; i < 報價內容.Count; i++)
        {
            if(報價內容[i][2].ToString().Trim('"').Length >= 2)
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

            // A content row that carries a key in [8] takes its [5] from the detail row whose [18]
            // holds the same key. That row's [6] was already replaced by a subtotal if it is a "*"
            // row.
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

        // The pass below runs in row order, and each total only includes rows above the current
        // one, so the position of fee, subtotal, tax and total rows decides what they cover.
        double 結果_管理費合計 = 0;
        double 結果_小計總計 = 0;
        double 結果_稅金 = 0;

        for (int i = 0; i < 報價內容.Count; i++)
        {
            //單價*數量
            if (!(報價內容[i][1].ToString().Trim('"') == "*") &&
                !(報價內容[i][1].ToString().Trim('"') == "") &&
                !(報價內容[i][1].ToString().Trim('"') == "@") &&
                !(報價內容[i][1].ToString().Trim('"') == "^") &&
                !(報價內容[i][1].ToString().Trim('"') == "$")
                )
            {
                  // Missing unit values are treated as 0 before [6] = [4] x [5] is computed. This
                  // applies to untagged-by-symbol rows other than those tagged "", "*", "@", "^"
                  // or "$", including "#" discount rows.
                  if (報價內容[i][4] == null) 報價內容[i][4] = "0";
                if (報價內容[i][5] == null) 報價內容[i][5] = "0";
                double A = Double.Parse((string)報價內容[i][4]);
                double B = Double.Parse((string)報價內容[i][5]);
                報價內容[i][6] = (A * B).ToString();
            }

            if (!(報價內容[i][1].ToString().Trim('"') == "*") &&
                !(報價內容[i][1].ToString().Trim('"') == "") &&
                !(報價內容[i][1].ToString().Trim('"') == "@") &&
                !(報價內容[i][1].ToString().Trim('"') == "^") &&
                !(報價內容[i][2].ToString().Trim('"') == "折讓 Discount")
                )
            {
                // The base for management fees sums [6] of the rows seen so far, leaving out rows
                // tagged "*", "", "@" or "^" and the exact discount row.
                double hh = Double.Parse((string)報價內容[i][6]);
                結果_管理費合計 += hh;
            }

            // A row named "管理費 N%" for N from 0 to 10 gets N percent of the running base. For
            // example, a base of 200,000 with "管理費 5%" gives 10,000.
            string 品號1 = 報價內容[i][2].ToString().Trim('"');

            //管理費 0% 管理費 1% 管理費 2% 管理費 3% 管理費 4% 管理費 5% 管理費 6% 管理費 7% 管理費 8% 管理費 9% 管理費 10%
            if (品號1 == "管理費 0%")
            {
                報價內容[i][6] = (結果_管理費合計 * 0).ToString();
            }
            else if (品號1 == "管理費 1%")
            {
                報價內容[i][6] = (結果_管理費合計 * 0.01).ToString();
            }
            else if (品號1 == "管理費 2%")
            {
                報價內容[i][6] = (結果_管理費合計 * 0.02).ToString();
            }
            else if (品號1 == "管理費 3%")
            {
                報價內容[i][6] = (結果_管理費合計 * 0.03).ToString();
            }
            else if (品號1 == "管理費 4%")
            {
                報價內容[i][6] = (結果_管理費合計 * 0.04).ToString();
            }
            else if (品號1 == "管理費 5%")
            {
                報價內容[i][6] = (結果_管理費合計 * 0.05).ToString();
            }
            else if (品號1 == "管理費 6%")
            {
                報價內容[i][6] = (結果_管理費合計 * 0.06).ToString();
            }
            else if (品號1 == "管理費 7%")
            {
                報價內容[i][6] = (結果_管理費合計 * 0.07).ToString();
            }
            else if (品號1 == "管理費 8%")
            {
                報價內容[i][6] = (結果_管理費合計 * 0.08).ToString();
            }
            else if (品號1 == "管理費 9%")
            {
                報價內容[i][6] = (結果_管理費合計 * 0.09).ToString();
            }
            else if (品號1 == "管理費 10%")
            {
                報價內容[i][6] = (結果_管理費合計 * 0.1).ToString();
            }



            // The running subtotal adds [6] of every row not tagged "*", "$" or "@", so
            // management-fee rows, discount rows and rows with an empty tag all count.
            if (!(報價內容[i][1].ToString().Trim('"') == "*") &&
                !(報價內容[i][1].ToString().Trim('"') == "$") &&
                !(報價內容[i][1].ToString().Trim('"') == "@")
                )
            {
                double hh = Double.Parse((string)報價內容[i][6]);
                結果_小計總計 += hh;
            }


            //小計(未稅) Subtotal(Excluding Tax)//
            if (報價內容[i][2].ToString().Trim('"') == "小計(未稅) Subtotal(Excluding Tax)")
            {
                // The exact subtotal row shows the running subtotal at its position in the list.
                報價內容[i][6] = (結果_小計總計).ToString();
            }


            //▼設計稅金
            if (報價內容[i][2].ToString().Trim('"') == "稅金 10% Tax")
            {
                // Only the exact names "稅金 10% Tax" and "稅金 11% Tax" compute tax, as 10% or 11% of
                // the running subtotal. Tax rows are tagged "*", so their own amount never enters
                // the subtotal.
                結果_稅金 = 結果_小計總計 * 0.1;
                報價內容[i][6] = (結果_稅金).ToString();
            }
            else if (報價內容[i][2].ToString().Trim('"') == "稅金 11% Tax")
            {
                結果_稅金 = 結果_小計總計 * 0.11;
                報價內容[i][6] = (結果_稅金).ToString();
            }

            if (報價內容[i][2].ToString().Trim('"').Length >= 2)
            {
                if (報價內容[i][2].ToString().Trim('"').Substring(0, 2) == "總計")
                {
                    // The total is the subtotal plus the floored tax, truncated to a whole number.
                    // A remainder of 1 or 999 modulo 1000 is nudged to the round thousand; for
                    // example, 1,100,001 and 1,099,999 both become 1,100,000.
                    long 總計含稅 = (long)(結果_小計總計 + Math.Floor(結果_稅金));
                    long pa = 總計含稅 % 1000;
                    if (pa == 1)
                    {
                        總計含稅 -= 1;
                    }
                    else if (pa == 999)
                    {
                        總計含稅 += 1;
                    }
                    報價內容[i][6] = (總計含稅).ToString();
                }
            }
            
        }
        // After the pass, 暫存0 sums [6] over rows not tagged "*", "@" or "$", leaving out the
        // discount row, and 暫存1 sums the same rows with the discount included. They fill the two
        // summary labels.
        double 暫存0 = 0;
        double 暫存1 = 0;

        for (int i = 0; i < 報價內容.Count; i++)
        {
            if (!(報價內容[i][1].ToString().Trim('"') == "*") &&
                !(報價內容[i][1].ToString().Trim('"') == "@") &&
                !(報價內容[i][1].ToString().Trim('"') == "$") &&
                !(報價內容[i][2].ToString().Trim('"') == "折讓 Discount")
                )
            {
                double 數 = Double.Parse((string)報價內容[i][6]);
                暫存0 += 數;
            }

            if (!(報價內容[i][1].ToString().Trim('"') == "*") &&
                !(報價內容[i][1].ToString().Trim('"') == "@") &&
                !(報價內容[i][1].ToString().Trim('"') == "$")
                )
            {
                double 數 = Double.Parse((string)報價內容[i][6]);
                暫存1 += 數;
            }
        }

        long result0 = (long)Math.Round(暫存0);
        long result1 = (long)Math.Round(暫存1);

        未折價前_錢.text = result0.ToString("#,##0");
        報價小計_錢.text = result1.ToString("#,##0");
 
        //Copy3

        if (copy3 != null) { DeleteCopies(copy3); }

        // Content rows are drawn 75 units apart starting at 2, so n rows give a content height of
        // 2 + 75n.
        int counter = 2;
        for (int i = 0; i < 報價內容.Count; i++)
        {
            GameObject button = Instantiate(buttonPrefab3);

            button.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -counter);

            button.transform.SetParent(buttonParent3, false);

            var tmpTextComponents = button.GetComponentsInChildren<TextMeshProUGUI>();

            tmpTextComponents[0].text = 報價內容[i][1].ToString().Trim('"');

            var result = Regex.Unescape(報價內容[i][2].ToString().Trim('"'));

            tmpTextComponents[1].text = result;

            tmpTextComponents[2].text = 報價內容[i][3].ToString().Trim('"');

            SetTextValue(tmpTextComponents[3], (string)報價內容[i][4], true);
            SetTextValue(tmpTextComponents[4], (string)報價內容[i][5], true);
            SetTextValue(tmpTextComponents[5], (string)報價內容[i][6], true);
            tmpTextComponents[6].text = 報價內容[i][7].ToString().Trim('"');

            counter += 75;
            copy3.Add(button);
        }
        buttonceneter3.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter3.GetComponent<RectTransform>().sizeDelta.x, counter);

    }

    /// <summary>
    /// Lists the contracts for the party text pa, replacing any earlier list. Each button starts
    /// the contract chain.
    /// </summary>
    IEnumerator 報價單清單(string pa)
    {
        string opj = "報價單清單";
        string conn = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", opj, Main.Global.預設伺服器路徑, pa);
        UnityWebRequest request = UnityWebRequest.Get(conn);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        JSONNode json = JSON.Parse(request.downloadHandler.text);

        if (copy0 != null) { DeleteCopies(copy0); }

        int 記錄 = 0;

        for (int i = 0; i < json.Count; i++)
        {
            float 記錄1;
            GameObject button = Instantiate(buttonPrefab0);
            // Rows stack downward 75 units apart, starting at y = 0.
            button.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -記錄);

            button.transform.SetParent(buttonParent0, false);

            Button btn = button.GetComponentInChildren<Button>();

            int index = i;

            btn.onClick.AddListener(() => {

                // The chosen contract number is stored globally because every request in the chain
                // reads it from Main.Global. The page resets to 0 so the detail tables open at
                // their first page.
                Main.Global.合約編號 = json[index][0].ToString().Trim('"');

                currentPage = 0;
                StartCoroutine(合約內容());

                畫面一.SetActive(false);
                畫面二.SetActive(false);
                畫面三.SetActive(true);
                讀取面板.SetActive(true);
            });




            var tmpTextComponents = button.GetComponentsInChildren<TextMeshProUGUI>();

            // Chinese settings show the project name from index 1; the others show index 2.
            if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
            {
                tmpTextComponents[0].text = (string)json[i][0];//合約編號
                tmpTextComponents[1].text = (string)json[i][1];//專案名稱
            }
            else
            {
                tmpTextComponents[0].text = (string)json[i][0];//合約編號
                tmpTextComponents[1].text = (string)json[i][2];//專案名稱
            }

            記錄1 = 記錄;
            記錄1 += 75;
            記錄 = (int)記錄1;

            copy0.Add(button);
        }
        // 記錄 ends at 75 per row, so 4 contracts give a height of 300.
        buttonceneter0.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter0.GetComponent<RectTransform>().sizeDelta.x, 記錄);
        讀取面板.SetActive(false);
    }
    private float scale;
    private float xbar;
    private float ybar;

    [SerializeField]
    GameObject 網頁面板;
    UniWebView webView;

    /// <summary>
    /// Destroys every object in the list and empties it. Unity completes Destroy at the end of the
    /// frame, so the old rows vanish only once the new ones are already added.
    /// </summary>
    private void DeleteCopies(List<GameObject> copyList)
    {
        // 刪除列表中的所有複製物件
        foreach (GameObject copyObj in copyList)
        {
            Destroy(copyObj);
        }

        // 清空列表
        copyList.Clear();
    }

    public GameObject panel;
    private RectTransform panelRectTransform;
    /// <summary>
    /// Creates a fresh web view object and frames it over the panel. Canvas units are converted to
    /// pixels with scale, and the letterbox margins are added. y is negated so that a panel placed
    /// below its anchor gives a positive offset. For example, a panel at (100, -50) sized 800 x 600
    /// with scale 1.125 and xbar 318 gets frame x 430.5, y 56.25, width 900 and height 675.
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        GameObject webViewObject = new GameObject("UniWebView");
        webView = webViewObject.AddComponent<UniWebView>();

        // 設置網頁顯示的位置和大小
        webView.Frame = new Rect(panelRectTransform.anchoredPosition.x * scale + xbar,
                          -panelRectTransform.anchoredPosition.y * scale + ybar,
                          panelRectTransform.sizeDelta.x * scale,
                          panelRectTransform.sizeDelta.y * scale);
        // 載入網頁
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            webView.Load("https://guide.example/2023/06/15/app-17/");
        }
        else
        {
            webView.Load("https://guide.example/2023/06/15/app-18/");
        }

        // Whether the page is shown automatically is decided by the server-side count that the
        // next coroutine reads.
        StartCoroutine(說明顯示查詢());
    }
    /// <summary>
    /// Reads the stored display counts for this person and the tag "APP-17-18" for the current year
    /// and month, decides whether to show the web view, and then inserts or updates the counts.
    /// </summary>
    IEnumerator 說明顯示查詢()
    {
        string opj = "說明顯示查詢";
        string serverPath = Main.Global.預設伺服器路徑;
        string peopleID = Main.Global.人員;

        string APPname = "APP-17-18";
        string yearYY = DateTime.Now.Year.ToString();
        string monthMM = "";
        int month = DateTime.Now.Month;
        // Months are zero-padded to two digits; for example, 6 becomes "06".
        if (month < 10)
        {
            monthMM = "0" + month.ToString();
        }
        else
        {
            monthMM = month.ToString();
        }

        string conn = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}",
                                 opj, serverPath, peopleID, APPname, yearYY, monthMM);

        UnityWebRequest request = UnityWebRequest.Get(conn);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        JSONNode json = JSON.Parse(request.downloadHandler.text);

        int result1 = 0;
        int result2 = 0;
        bool defin = false;

        // A non-empty reply carries the two counts at indices 2 and 3, given as numeric strings
        // and rounded to ints.
        if (json.Count > 0) // 表示事先已經登錄過AP與PP
        {
            result1 = Mathf.RoundToInt(float.Parse(json[2].ToString().Trim('"')));
            result2 = Mathf.RoundToInt(float.Parse(json[3].ToString().Trim('"')));

            //表示不需要新登錄因為已經登錄過AP與PP
            if (result1 < 3)
            {
                // The page opens automatically while the first count is below 3, and then both
                // counts are incremented. Otherwise only the first count is incremented. With a
                // stored 2, the page shows and 3 is written, so it will not open automatically
                // next time.
                網頁面板.SetActive(true);
                // 顯示網頁
                webView.Show();
                result1++;
                result2++;
            }
            else
            {
                result1++;
            }
        }
        else // 表示從未登錄情況
        {
            網頁面板.SetActive(true);
            // 顯示網頁
            webView.Show();
            result1 = 1;
            result2 = 1;
            defin = true;
        }

        // A record that did not exist is inserted with both counts set to 1; an existing record is
        // updated.
        if (defin) //true表示從未登入過
        {
            yield return StartCoroutine(說明顯示新增(result1, result2));
        }
        else
        {
            yield return StartCoroutine(說明顯示修改(result1, result2));
        }
    }
    /// <summary>
    /// Sends the insert with the counts as PB3 and PB4 and the same person, tag, year and month as
    /// the query. The reply is not read.
    /// </summary>
    IEnumerator 說明顯示新增(int a1, int a2)
    {
        string opj = "說明顯示新增";
        string serverPath = Main.Global.預設伺服器路徑;
        string peopleID = Main.Global.人員;
        string APPname = "APP-17-18";
        string peopleAP = a1.ToString();
        string peoplePP = a2.ToString();
        string yearYY = DateTime.Now.Year.ToString();
        string monthMM = "";
        int month = DateTime.Now.Month;
        if (month < 10)
        {
            monthMM = "0" + month.ToString();
        }
        else
        {
            monthMM = month.ToString();
        }
        string conn = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}",
                                opj, serverPath, peopleID, APPname, peopleAP, peoplePP, yearYY, monthMM);
        UnityWebRequest request = UnityWebRequest.Get(conn);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }

    /// <summary>
    /// Same parameters as the insert, under the update command. The reply is ignored here too.
    /// </summary>
    IEnumerator 說明顯示修改(int a1, int a2)
    {
        string opj = "說明顯示修改";
        string serverPath = Main.Global.預設伺服器路徑;
        string peopleID = Main.Global.人員;
        string APPname = "APP-17-18";
        string peopleAP = a1.ToString();
        string peoplePP = a2.ToString();
        string yearYY = DateTime.Now.Year.ToString();
        string monthMM = "";
        int month = DateTime.Now.Month;
        if (month < 10)
        {
            monthMM = "0" + month.ToString();
        }
        else
        {
            monthMM = month.ToString();
        }
        string conn = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}",
                                opj, serverPath, peopleID, APPname, peopleAP, peoplePP, yearYY, monthMM);
        UnityWebRequest request = UnityWebRequest.Get(conn);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }



    /// <summary>
    /// Hides the panel and the web view together. webView is created in Start, so this must not run
    /// before Start.
    /// </summary>
    public void 網頁面板關閉()
    {
        網頁面板.SetActive(false);
        // 隱藏網頁
        webView.Hide();
    }



    /// <summary>
    /// Shows both the panel and the web view again, so the page can be reopened after it was
    /// closed.
    /// </summary>
    public void 網頁面板開啟()
    {
        網頁面板.SetActive(true);
        // 顯示網頁
        webView.Show();
    }

    public void setting_click()
    {
        選擇面板.SetActive(true);
    }

    /// <summary>
    /// Returns from the detail panel to the build panel, swapping the page arrows and the
    /// total/profit buttons back.
    /// </summary>
    public void 上一頁_click()
    {
        上一頁.SetActive(false);
        下一頁.SetActive(true);
        面板_建立.SetActive(true);
        面板_明細.SetActive(false);
        總價按鈕.SetActive(true);
        利潤表按鈕.SetActive(false);
        next.SetActive(false);
        back.SetActive(false);
    }
    /// <summary>
    /// Toggles the profit panel and its header independently; each keeps its own state rather than
    /// following the other.
    /// </summary>
    public void 利潤_click()
    {
        面板_利潤.SetActive(!面板_利潤.activeSelf);
        面板_利潤表頭.SetActive(!面板_利潤表頭.activeSelf);
    }

    /// <summary>
    /// Mirror of 上一頁_click: it opens the detail panel and shows the paging arrows.
    /// </summary>
    public void 下一頁_click()
    {
        上一頁.SetActive(true);
        下一頁.SetActive(false);
        面板_明細.SetActive(true);
        面板_建立.SetActive(false);
        總價按鈕.SetActive(false);
        利潤表按鈕.SetActive(true);
        next.SetActive(true);
        back.SetActive(true);
    }

    /// <summary>
    /// Each language setter stores the language globally, loads the matching web page, relabels the
    /// UI, reorders the language buttons and closes the chooser. The Chinese settings share one
    /// page, and English and Indonesian share the other.
    /// </summary>
    public void setting_中()
    {
        Main.Global.系統語言 = "繁體中文";

        webView.Load("https://guide.example/2023/06/15/app-17/");
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
    }
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        webView.Load("https://guide.example/2023/06/15/app-17/");

        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
    }


    public void setting_英()
    {
        Main.Global.系統語言 = "English";

        webView.Load("https://guide.example/2023/06/15/app-18/");

        系統語言轉換();
        語言選擇按鈕();

        選擇面板.SetActive(false);
    }
    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";

        webView.Load("https://guide.example/2023/06/15/app-18/");

        系統語言轉換();
        語言選擇按鈕();

        選擇面板.SetActive(false);
    }

    /// <summary>
    /// Orders the four buttons so that the current language's button is last. Any language other
    /// than the three named falls to the Indonesian order.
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
        // The first three buttons are placed at x = 0, 300 and 600. The fourth, the current
        // language, goes to (1200, 1200). For English this gives 中, 簡 and 印 in a row, with 英 moved
        // aside.
        for (int i = 0; i < bts.Length; i++)
        {
            RectTransform rect = bts[i].GetComponent<RectTransform>();
            if (i == 3)
            {
                rect.anchoredPosition = new Vector2(1200, 1200);
            }
            else
            {
                rect.anchoredPosition = new Vector2(300 * i, 0);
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

    public void 縮放_click()
    {
        image_row.SetActive(!image_row.activeSelf);
        報價.SetActive(false);
    }

    public void 總價_click()
    {
        報價.SetActive(!報價.activeSelf);
        image_row.SetActive(false);
    }


    /// <summary>
    /// Loads a scene by build index: 1 after an idle timeout or an update signal, and 3 from the
    /// exit button.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }

    /// <summary>
    /// Each label's dictionary key is "H04" plus a two-digit number and a suffix: CH, CS, EN, or ID
    /// for any other language. A missing key makes the Dictionary indexer throw.
    /// </summary>
    private void 系統語言轉換()
    {
        string product = "H04";

        switch (Main.Global.系統語言)
        {
            case "繁體中文":
                合約報價單審核.text = Main.Global.系統語言字典[product + "30CH"];
                合約編號.text = Main.Global.系統語言字典[product + "04CH"];
                客戶名稱.text = Main.Global.系統語言字典[product + "05CH"];
                負責人.text = Main.Global.系統語言字典[product + "06CH"];
                負責人1.text = Main.Global.系統語言字典[product + "06CH"];
                工程地點.text = Main.Global.系統語言字典[product + "07CH"];
                地址.text = Main.Global.系統語言字典[product + "08CH"];
                地址1.text = Main.Global.系統語言字典[product + "08CH"];
                工程名稱_tb.text = Main.Global.系統語言字典[product + "09CH"];
                公司名稱.text = Main.Global.系統語言字典[product + "10CH"];
                中.text = Main.Global.系統語言字典[product + "11CH"];
                英.text = Main.Global.系統語言字典[product + "12CH"];
                印.text = Main.Global.系統語言字典[product + "13CH"];
                簡.text = Main.Global.系統語言字典[product + "29CH"];

                選擇語言.text = Main.Global.系統語言字典[product + "14CH"];
                未折價前.text = Main.Global.系統語言字典[product + "15CH"];
                報價小計.text = Main.Global.系統語言字典[product + "16CH"];
                預估工資總成本.text = Main.Global.系統語言字典[product + "17CH"];
                預估材料總成本.text = Main.Global.系統語言字典[product + "18CH"];
                總成本.text = Main.Global.系統語言字典[product + "19CH"];
                總成本1.text = Main.Global.系統語言字典[product + "19CH"];
                預估工資總報價.text = Main.Global.系統語言字典[product + "20CH"];
                預估材料總報價.text = Main.Global.系統語言字典[product + "21CH"];
                總報價.text = Main.Global.系統語言字典[product + "22CH"];
                總報價1.text = Main.Global.系統語言字典[product + "22CH"];
                利潤比.text = Main.Global.系統語言字典[product + "23CH"];
                利潤比1.text = Main.Global.系統語言字典[product + "23CH"];
                利潤比2.text = Main.Global.系統語言字典[product + "24CH"];
                利潤比3.text = Main.Global.系統語言字典[product + "25CH"];
                預估利潤.text = Main.Global.系統語言字典[product + "26CH"];
                折讓金額.text = Main.Global.系統語言字典[product + "27CH"];

                選擇甲方.text = Main.Global.系統語言字典[product + "31CH"];
                選擇合約.text = Main.Global.系統語言字典[product + "32CH"];

                break;

            case "簡體中文":
                合約報價單審核.text = Main.Global.系統語言字典[product + "30CS"];
                合約編號.text = Main.Global.系統語言字典[product + "04CS"];
                客戶名稱.text = Main.Global.系統語言字典[product + "05CS"];
                負責人.text = Main.Global.系統語言字典[product + "06CS"];
                負責人1.text = Main.Global.系統語言字典[product + "06CS"];
                工程地點.text = Main.Global.系統語言字典[product + "07CS"];
                地址.text = Main.Global.系統語言字典[product + "08CS"];
                地址1.text = Main.Global.系統語言字典[product + "08CS"];
                工程名稱_tb.text = Main.Global.系統語言字典[product + "09CS"];
                公司名稱.text = Main.Global.系統語言字典[product + "10CS"];
                中.text = Main.Global.系統語言字典[product + "11CS"];
                英.text = Main.Global.系統語言字典[product + "12CS"];
                印.text = Main.Global.系統語言字典[product + "13CS"];
                簡.text = Main.Global.系統語言字典[product + "29CS"];

                選擇語言.text = Main.Global.系統語言字典[product + "14CS"];
                未折價前.text = Main.Global.系統語言字典[product + "15CS"];
                報價小計.text = Main.Global.系統語言字典[product + "16CS"];
                預估工資總成本.text = Main.Global.系統語言字典[product + "17CS"];
                預估材料總成本.text = Main.Global.系統語言字典[product + "18CS"];
                總成本.text = Main.Global.系統語言字典[product + "19CS"];
                總成本1.text = Main.Global.系統語言字典[product + "19CS"];
                預估工資總報價.text = Main.Global.系統語言字典[product + "20CS"];
                預估材料總報價.text = Main.Global.系統語言字典[product + "21CS"];
                總報價.text = Main.Global.系統語言字典[product + "22CS"];
                總報價1.text = Main.Global.系統語言字典[product + "22CS"];
                利潤比.text = Main.Global.系統語言字典[product + "23CS"];
                利潤比1.text = Main.Global.系統語言字典[product + "23CS"];
                利潤比2.text = Main.Global.系統語言字典[product + "24CS"];
                利潤比3.text = Main.Global.系統語言字典[product + "25CS"];
                預估利潤.text = Main.Global.系統語言字典[product + "26CS"];
                折讓金額.text = Main.Global.系統語言字典[product + "27CS"];

                選擇甲方.text = Main.Global.系統語言字典[product + "31CS"];
                選擇合約.text = Main.Global.系統語言字典[product + "32CS"];

                break;

            case "English":
                合約報價單審核.text = Main.Global.系統語言字典[product + "30EN"];
                合約編號.text = Main.Global.系統語言字典[product + "04EN"];
                客戶名稱.text = Main.Global.系統語言字典[product + "05EN"];
                負責人.text = Main.Global.系統語言字典[product + "06EN"];
                負責人1.text = Main.Global.系統語言字典[product + "06EN"];
                工程地點.text = Main.Global.系統語言字典[product + "07EN"];
                地址.text = Main.Global.系統語言字典[product + "08EN"];
                地址1.text = Main.Global.系統語言字典[product + "08EN"];
                工程名稱_tb.text = Main.Global.系統語言字典[product + "09EN"];
                公司名稱.text = Main.Global.系統語言字典[product + "10EN"];
                中.text = Main.Global.系統語言字典[product + "11EN"];
                英.text = Main.Global.系統語言字典[product + "12EN"];
                印.text = Main.Global.系統語言字典[product + "13EN"];
                簡.text = Main.Global.系統語言字典[product + "29EN"];

                選擇語言.text = Main.Global.系統語言字典[product + "14EN"];
                未折價前.text = Main.Global.系統語言字典[product + "15EN"];
                報價小計.text = Main.Global.系統語言字典[product + "16EN"];
                預估工資總成本.text = Main.Global.系統語言字典[product + "17EN"];
                預估材料總成本.text = Main.Global.系統語言字典[product + "18EN"];
                總成本.text = Main.Global.系統語言字典[product + "19EN"];
                總成本1.text = Main.Global.系統語言字典[product + "19EN"];
                預估工資總報價.text = Main.Global.系統語言字典[product + "20EN"];
                預估材料總報價.text = Main.Global.系統語言字典[product + "21EN"];
                總報價.text = Main.Global.系統語言字典[product + "22EN"];
                總報價1.text = Main.Global.系統語言字典[product + "22EN"];
                利潤比.text = Main.Global.系統語言字典[product + "23EN"];
                利潤比1.text = Main.Global.系統語言字典[product + "23EN"];
                利潤比2.text = Main.Global.系統語言字典[product + "24EN"];
                利潤比3.text = Main.Global.系統語言字典[product + "25EN"];
                預估利潤.text = Main.Global.系統語言字典[product + "26EN"];
                折讓金額.text = Main.Global.系統語言字典[product + "27EN"];

                選擇甲方.text = Main.Global.系統語言字典[product + "31EN"];
                選擇合約.text = Main.Global.系統語言字典[product + "32EN"];

                break;

            default:
                合約報價單審核.text = Main.Global.系統語言字典[product + "30ID"];
                合約編號.text = Main.Global.系統語言字典[product + "04ID"];
                客戶名稱.text = Main.Global.系統語言字典[product + "05ID"];
                負責人.text = Main.Global.系統語言字典[product + "06ID"];
                負責人1.text = Main.Global.系統語言字典[product + "06ID"];
                工程地點.text = Main.Global.系統語言字典[product + "07ID"];
                地址.text = Main.Global.系統語言字典[product + "08ID"];
                地址1.text = Main.Global.系統語言字典[product + "08ID"];
                工程名稱_tb.text = Main.Global.系統語言字典[product + "09ID"];
                公司名稱.text = Main.Global.系統語言字典[product + "10ID"];
                中.text = Main.Global.系統語言字典[product + "11ID"];
                英.text = Main.Global.系統語言字典[product + "12ID"];
                印.text = Main.Global.系統語言字典[product + "13ID"];
                簡.text = Main.Global.系統語言字典[product + "29ID"];

                選擇語言.text = Main.Global.系統語言字典[product + "14ID"];
                未折價前.text = Main.Global.系統語言字典[product + "15ID"];
                報價小計.text = Main.Global.系統語言字典[product + "16ID"];
                預估工資總成本.text = Main.Global.系統語言字典[product + "17ID"];
                預估材料總成本.text = Main.Global.系統語言字典[product + "18ID"];
                總成本.text = Main.Global.系統語言字典[product + "19ID"];
                總成本1.text = Main.Global.系統語言字典[product + "19ID"];
                預估工資總報價.text = Main.Global.系統語言字典[product + "20ID"];
                預估材料總報價.text = Main.Global.系統語言字典[product + "21ID"];
                總報價.text = Main.Global.系統語言字典[product + "22ID"];
                總報價1.text = Main.Global.系統語言字典[product + "22ID"];
                利潤比.text = Main.Global.系統語言字典[product + "23ID"];
                利潤比1.text = Main.Global.系統語言字典[product + "23ID"];
                利潤比2.text = Main.Global.系統語言字典[product + "24ID"];
                利潤比3.text = Main.Global.系統語言字典[product + "25ID"];
                預估利潤.text = Main.Global.系統語言字典[product + "26ID"];
                折讓金額.text = Main.Global.系統語言字典[product + "27ID"];

                選擇甲方.text = Main.Global.系統語言字典[product + "31ID"];
                選擇合約.text = Main.Global.系統語言字典[product + "32ID"];

                break;
        }
    }

    /// <summary>
    /// Builds 系統語言字典 from the "Tran" text resource, one entry per line, starting after the first
    /// line.
    /// </summary>
    private void 初始化系統語言()
    {
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            try
            {
                // The key is characters 0-2, 4-5 and 7-8, which skips the single characters at 3,
                // 6 and 9; the value is everything from character 10. For example,
                // "H04|30|CH|text" gives the key "H0430CH" and the value "text". Lines that are
                // too short, or that repeat a key, throw and are skipped by the empty catch.
                var id1 = Main.Global.系統語言資料[i].ToString().Substring(0, 3) + Main.Global.系統語言資料[i].ToString().Substring(4, 2) + Main.Global.系統語言資料[i].ToString().Substring(7, 2);
                Main.Global.系統語言字典.Add(id1, Main.Global.系統語言資料[i].ToString().Substring(10));
            }
            catch { }
        }
    }
}
