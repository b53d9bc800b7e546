/*
 * Builds a layered purchase payment report screen. Start sizes the canvas, starts the update poll,
 * the loading animation and the help web view, then runs 合約甲方, which chains into 採購清單讀取. That
 * coroutine loads four JSON tables and calls 計算1. 計算1 derives net amounts and fills 彙總1, 計算2 folds
 * the unpaid and paid lists into 彙總3 and draws the chart, and 採購清單讀取1 renders the 彙總2 breakdown.
 * Row buttons drill into 計算3 or 採購一級明細表, and 判斷 remembers which table to return to. The JSON
 * fields are rewritten in place as strings, so each step depends on the columns the earlier steps
 * filled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using XCharts.Runtime;
using static Main;
using SimpleJSON;

public class 採購付款狀態報表 : MonoBehaviour
{


    /// <summary>
    /// Paid rows from the second request. 計算1 writes derived deduction and addition amounts into
    /// columns 6 and 7 and may blank column 11, and 計算2 then reads those columns.
    /// </summary>
    private JSONNode 已付款清單;
    /// <summary>
    /// Unpaid rows, with the same layout as 已付款清單. Column 5 minus column 6 plus column 7 is the net
    /// amount behind 總和 and every unpaid total on screen.
    /// </summary>
    private JSONNode 未付款清單;
    /// <summary>
    /// 彙總1 rows match unpaid column 0, 彙總2 rows match unpaid column 1, and 彙總3 rows match column 11
    /// of both lists. Each table's numeric columns are overwritten in place with strings before
    /// rendering.
    /// </summary>
    private JSONNode 彙總1, 彙總2, 彙總3;
    /// <summary>
    /// Key sent to 採購清單讀取1 when no 彙總1 row has been chosen; it is used at start-up and by 公司名清除.
    /// </summary>
    private string 公司名 = "";
    /// <summary>
    /// Copies of the 彙總3 rows whose column 3 equals a clicked name. It is rebuilt on each such
    /// click and read by 計算3, 繪圖1 and the row listeners created in 計算3.
    /// </summary>
    private JSONArray newjson;
    /// <summary>
    /// Detail rows for one 彙總3 key. 加權平均 fills column 24 of each row before 採購一級明細表 renders them.
    /// </summary>
    private JSONNode jsond;
    public GameObject 表格, 表格1, 表格2, 表格3, 圖表;
    public GameObject 圖表上一頁,表格上一頁;
    //複製到的清單些層
    private List<GameObject> copy1 = new List<GameObject>();
    /// <summary>
    /// Rows created by 計算3. They are destroyed only by 表格上頁 through DeletetextCopy4, so each 計算3
    /// call adds to whatever is still listed.
    /// </summary>
    private List<GameObject> copy4 = new List<GameObject>();
    /// <summary>
    /// Detail rows created by 採購一級明細表, destroyed by 明細關閉 before the user returns to a table.
    /// </summary>
    private List<GameObject> copy5 = new List<GameObject>();
    public GameObject buttonPrefab;//清單複製Prefab
    public Transform buttonParent;//清單複製位置
    /// <summary>
    /// Content container whose height is set after each render to 3 plus 50 per row, so it covers
    /// every instantiated row.
    /// </summary>
    public GameObject buttonceneter;
    [SerializeField] TextMeshProUGUI 彙總1合計;
    [SerializeField] TextMeshProUGUI 彙總1合計1;
    public GameObject buttonPrefab1;//清單複製Prefab
    public Transform buttonParent1;//清單複製位置
    public GameObject buttonceneter1;
    [SerializeField] TextMeshProUGUI 彙總2合計;
    [SerializeField] TextMeshProUGUI 彙總2合計1;
    public GameObject buttonPrefab2;//清單複製Prefab
    public Transform buttonParent2;//清單複製位置
    public GameObject buttonPrefab21;//清單複製Prefab
    public Transform buttonParent21;//清單複製位置
    public GameObject buttonPrefab3;//清單複製Prefab
    public Transform buttonParent3;//清單複製位置
    public GameObject buttonceneter3;//清單複製位置
    public GameObject buttonPrefab4;//清單複製Prefab
    public Transform buttonParent4;//清單複製位置
    public GameObject buttonceneter4;//清單複製位置
    public GameObject buttonPrefab5;//清單複製Prefab
    public Transform buttonParent5;//清單複製位置
    public GameObject buttonceneter5;//清單複製位置

    //供應商第一份表格的設置
    [SerializeField] TextMeshProUGUI 合約號;
    [SerializeField] TextMeshProUGUI 材料成本;
    [SerializeField] TextMeshProUGUI 已使用;
    [SerializeField] TextMeshProUGUI 使用比;
    [SerializeField] TextMeshProUGUI 超額;
    [SerializeField] TextMeshProUGUI 未付款;
    [SerializeField] TextMeshProUGUI 已付款;
    [SerializeField] TextMeshProUGUI 付款比;
    [SerializeField] TextMeshProUGUI 無合約號採購;
    [SerializeField] TextMeshProUGUI 合計;

    //合約號第一份表格的設置
    [SerializeField] TextMeshProUGUI 合約號1;
    [SerializeField] TextMeshProUGUI 材料成本1;
    [SerializeField] TextMeshProUGUI 已使用1;
    [SerializeField] TextMeshProUGUI 使用比1;
    [SerializeField] TextMeshProUGUI 超額1;
    [SerializeField] TextMeshProUGUI 未付款1;
    [SerializeField] TextMeshProUGUI 已付款1;
    [SerializeField] TextMeshProUGUI 付款比1;
    [SerializeField] TextMeshProUGUI 合計1;

    //合約號第二份表格的設置
    [SerializeField] TextMeshProUGUI 供應商類別;
    [SerializeField] TextMeshProUGUI 未付款21;
    [SerializeField] TextMeshProUGUI 百分比;
    [SerializeField] TextMeshProUGUI 公司名稱;
    [SerializeField] TextMeshProUGUI 未付款22;
    [SerializeField] TextMeshProUGUI 百分比1;
    [SerializeField] TextMeshProUGUI 合計21;
    [SerializeField] TextMeshProUGUI 合計22;

    //合約號第三份表格的設置
    [SerializeField] TextMeshProUGUI 項次;
    [SerializeField] TextMeshProUGUI 合約號2;
    [SerializeField] TextMeshProUGUI 品名;
    [SerializeField] TextMeshProUGUI 規格;
    [SerializeField] TextMeshProUGUI 數量;
    [SerializeField] TextMeshProUGUI 單價;
    [SerializeField] TextMeshProUGUI 總價;
    [SerializeField] TextMeshProUGUI 圖片;
    [SerializeField] TextMeshProUGUI 備註;
    [SerializeField] TextMeshProUGUI 採購清單;

    [SerializeField] Image image1;
    [SerializeField] Image image2;
    [SerializeField] Image image3;
    [SerializeField] Image image4;
    [SerializeField] Image image5;
    [SerializeField] Image image6;
    [SerializeField] Image image7;
    [SerializeField] Image image8;

    //語言選擇panel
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

    [SerializeField] TextMeshProUGUI text1;
    [SerializeField] TextMeshProUGUI text2;
    [SerializeField] TextMeshProUGUI text3;
    [SerializeField] TextMeshProUGUI text4;
    [SerializeField] TextMeshProUGUI text5;
    [SerializeField] TextMeshProUGUI text6;
    [SerializeField] TextMeshProUGUI text7;
    [SerializeField] TextMeshProUGUI text11;
    [SerializeField] TextMeshProUGUI text12;
    [SerializeField] TextMeshProUGUI text13;
    [SerializeField] TextMeshProUGUI text14;
    [SerializeField] TextMeshProUGUI text15;
    [SerializeField] TextMeshProUGUI text16;
    [SerializeField] TextMeshProUGUI text17;
    [SerializeField] TextMeshProUGUI text21;
    [SerializeField] TextMeshProUGUI text22;
    [SerializeField] TextMeshProUGUI text23;
    [SerializeField] TextMeshProUGUI text24;
    [SerializeField] TextMeshProUGUI text25;
    [SerializeField] TextMeshProUGUI text26;
    [SerializeField] TextMeshProUGUI text27;

    [SerializeField] GameObject 彈出面板;
    [SerializeField] TextMeshProUGUI 備註s;

    /// <summary>
    /// Grand net of all unpaid rows, accumulated by 計算1 with += rather than assigned. It is the
    /// denominator for the 彙總1 shares and for the breakdown shown when 公司名 is empty.
    /// </summary>
    private double 總和;
    /// <summary>
    /// Set to 1 when the detail table is opened from a 計算2 row (表格1) and to 2 when it is opened
    /// from a 計算3 row (表格2). 明細關閉 uses it to reactivate the right table, then resets it to 0.
    /// </summary>
    private int 判斷;

    public Sprite 沒圖;

    [SerializeField] GameObject bar;

    [SerializeField] private RectTransform panelRectTransform1;

    public CanvasScaler canvasScaler;

    /// <summary>
    /// Seconds without a key or mouse button press before Update loads scene 1. This is checked
    /// only while Global.快速登入 is false.
    /// </summary>
    public float idleTime = 300f;
    /// <summary>
    /// Seconds between 判斷更新 polls. timer counts up toward this value and is reset to 0 after each
    /// poll starts.
    /// </summary>
    private float interval = 60f;
    private float timeSinceLastInteraction;
    private float timer;

    // Start is called before the first frame update
    void Start()
    {
        //固定橫向畫面顯示
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        //調整畫面

        float width = Screen.width;
        float height = Screen.height;

        // Aspect ratio of the screen, compared with 1.6, which is the ratio of the 1600 by 1000
        // reference layout used below.
        float yeye = width / height;

        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }
        // Wider screens match height and narrower ones match width. For example, 2400×1200 gives
        // 2.0 and so height (1), while 1600×1200 gives 1.33 and so width (0).
        if (yeye > 1.6f)
        {
            canvasScaler.matchWidthOrHeight = 1;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0;
        }

        //用寬作為基準
        if (canvasScaler.matchWidthOrHeight == 0)
        {
            // Width is matched, so the reference 1000 units of height may leave spare pixels,
            // split evenly above and below. For example, on 1600×1200 the scale is 1, and ybar =
            // (1200 − 1000) / 2 = 100.
            scale = width / 1600f;
            xbar = 0;
            ybar = (height - 1000f * scale) / 2;
        }
        else//用長作為基準
        {
            // Height is matched, so the spare horizontal pixels are split into left and right
            // bars. For example, on 2400×1200 the scale is 1.2, and xbar = (2400 − 1920) / 2 =
            // 240.
            scale = height / 1000f;
            xbar = (width - 1600f * scale) / 2;
            ybar = 0;
        }

        // Must be set before 網頁, which reads this panel's position and size to place the native
        // web view.
        panelRectTransform = panel.GetComponent<RectTransform>();

        // Labels and language button order are set before any request, so the headers show in the
        // chosen language while data is still loading.
        系統語言轉換();
        語言選擇按鈕();
        //自動更新功能演出
        StartCoroutine(判斷更新());
        //loading演出
        StartCoroutine(AnimateText());
        讀取面板.SetActive(true);
        網頁(panelRectTransform, scale, xbar, ybar);
        // Starts the data chain. 讀取面板 stays visible until 採購清單讀取 finishes or one of its requests
        // hits a connection error.
        StartCoroutine(合約甲方());
    }
    IEnumerator AnimateText()
    {
        // The base text is captured once, so each tick replaces the dots instead of appending to
        // earlier ones. Starting from dotCount 0, the suffix runs ".", "..", "...", "" every half
        // second and repeats while the object lives.
        var qqq = 讀取.text.ToString();
        while (true)
        {
            yield return new WaitForSeconds(0.5f);       // 每 0.5 秒更新一次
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
    IEnumerator 判斷更新()
    {
        string comm = "更新";
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}", comm);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();           // 等待傳輸完成
            // Only a connection error ends the check early. Any other response body is compared
            // with "系統更新", and only that exact text loads scene 1.
            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }

            if (request.downloadHandler.text.ToString() == "系統更新") { 
                change_Secen(1);
            }
        }
    }


    void Update()
    {
        // Polls for an update every interval seconds, counted in frame time.
        timer += Time.deltaTime;
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0;
        }

        // Idle logout is skipped for the fast-login path. Otherwise any key press resets the
        // counter, and each frame without one adds its delta time until idleTime is passed.
        if (!Global.快速登入)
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
    IEnumerator 合約甲方()
    {
        讀取面板.SetActive(true);
        string comm = "合約甲方";
        string se = Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);
        using (UnityWebRequest request1 = UnityWebRequest.Get(url))
        {
            yield return request1.SendWebRequest();     // 等待傳輸完成
            if (request1.result == UnityWebRequest.Result.ConnectionError)
            {
                讀取面板.SetActive(false);
                yield break;
            }

            JSONNode json = JSONNode.Parse(request1.downloadHandler.text);

            // rows is the number of buttons per line, and both branches equal ceil(max / 2), so
            // the names fill two lines. With zero names neither loop runs, so the width division
            // below is never reached.
            int max = json.Count; // 總數量
            int rows = 0;   // 一列兩行 行數
            if (max % 2 == 0)
            {
                rows = max / 2;
            }
            else
            {
                rows = (int)Math.Ceiling((double)(max) / 2);
            }
            for (int i = 0; i < json.Count; i++)
            {
                GameObject go = GameObject.Instantiate(buttonPrefab2);

                // For example, with 5 names rows is 3 and each button is 500 wide. Index 4 lands
                // at x = (4 % 3) × 500 = 500 and y = (4 / 3) × −50 = −50.
                var itemWidth = 1500f / rows; //  按鈕寬度
                float x = (i % rows * itemWidth); 
                float y = i / rows * -50; 
                go.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
                go.GetComponent<RectTransform>().sizeDelta = new Vector2(itemWidth, go.GetComponent<RectTransform>().sizeDelta.y);
                go.transform.SetParent(buttonParent2, false);
                Button btnReportUnit = go.GetComponentInChildren<Button>();
                // Trim removes the quotes that ToString adds around a string node.
                string 合約甲方 = json[i].ToString().Trim('"');
                go.GetComponentInChildren<TextMeshProUGUI>().text = 合約甲方;
                // A per-iteration copy, because a for-loop variable is shared by every closure.
                // Without it, each listener would read the final value of i.
                int index = i;
                btnReportUnit.onClick.AddListener(delegate ()
                {
                    // Picks the 彙總3 rows whose column 3 equals the clicked name. 彙總3 must already
                    // have been loaded by 採購清單讀取, which only starts after these buttons exist.
                    string pa = json[index].ToString().Trim('"');
                    newjson = new JSONArray(); 
                
                    for (var p=0;p<彙總3.Count;p++)
                    {
                        string bbbb = 彙總3[p][3].ToString().Trim('"');
                        if (pa==bbbb)
                        {
                            // Parsing row 0's text yields a new node with row 0's shape. Columns 0
                            // to 11 are then overwritten with row p's values as strings, so
                            // newjson holds copies that share no nodes with 彙總3.
                            var node = JSONNode.Parse(彙總3[0].ToString());
                            node[0] = 彙總3[p][0].ToString().Trim('"');
                            node[1] = 彙總3[p][1].ToString().Trim('"');
                            node[2] = 彙總3[p][2].ToString().Trim('"');
                            node[3] = 彙總3[p][3].ToString().Trim('"');
                            node[4] = 彙總3[p][4].ToString().Trim('"');
                            node[5] = 彙總3[p][5].ToString().Trim('"');
                            node[6] = 彙總3[p][6].ToString().Trim('"');
                            node[7] = 彙總3[p][7].ToString().Trim('"');
                            node[8] = 彙總3[p][8].ToString().Trim('"');
                            node[9] = 彙總3[p][9].ToString().Trim('"');
                            node[10] = 彙總3[p][10].ToString().Trim('"');
                            node[11] = 彙總3[p][11].ToString().Trim('"');
                            newjson.Add(node);
                        }
                        圖表上一頁.SetActive(true);
                        繪圖1();
                    }
                });
            }

            for (int j = 0; j < json.Count; j++)
            {
                // Second strip, 1400 wide, under buttonParent21. Its buttons switch 表格1 to 表格2 and
                // render the filtered rows through 計算3 instead of the chart.
                GameObject go1 = GameObject.Instantiate(buttonPrefab21);
                var itemWidth = 1400f / rows; //  按鈕寬度
                float x = (j % rows * itemWidth);
                float y = j / rows * -50;
                go1.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
                go1.GetComponent<RectTransform>().sizeDelta = new Vector2(itemWidth, go1.GetComponent<RectTransform>().sizeDelta.y);
                go1.transform.SetParent(buttonParent21, false);
                Button btnReportUnit = go1.GetComponentInChildren<Button>();
                string 合約甲方1 = json[j].ToString().Trim('"');
                go1.GetComponentInChildren<TextMeshProUGUI>().text = 合約甲方1;
                int index = j;
                btnReportUnit.onClick.AddListener(delegate ()
                {
                    // The loading panel shown here is hidden at the end of 計算3.
                    表格1.SetActive(false);
                    表格2.SetActive(true);
                    讀取面板.SetActive(true);
                    string pa = json[index].ToString().Trim('"');
                    newjson = new JSONArray();

                    for (var p = 0; p < 彙總3.Count; p++)
                    {
                        string bbbb = 彙總3[p][3].ToString().Trim('"');
                        if (pa == bbbb)
                        {
                            var node = JSONNode.Parse(彙總3[0].ToString());
                            node[0] = 彙總3[p][0].ToString().Trim('"');
                            node[1] = 彙總3[p][1].ToString().Trim('"');
                            node[2] = 彙總3[p][2].ToString().Trim('"');
                            node[3] = 彙總3[p][3].ToString().Trim('"');
                            node[4] = 彙總3[p][4].ToString().Trim('"');
                            node[5] = 彙總3[p][5].ToString().Trim('"');
                            node[6] = 彙總3[p][6].ToString().Trim('"');
                            node[7] = 彙總3[p][7].ToString().Trim('"');
                            node[8] = 彙總3[p][8].ToString().Trim('"');
                            node[9] = 彙總3[p][9].ToString().Trim('"');
                            node[10] = 彙總3[p][10].ToString().Trim('"');
                            node[11] = 彙總3[p][11].ToString().Trim('"');
                            newjson.Add(node);
                        }
                    }
                    Debug.Log(newjson.ToString());
                    計算3();
                });
            }
            // Starts only after both button strips are built. The listeners above read 彙總3, which
            // this coroutine fills.
            base.StartCoroutine(採購清單讀取());
        }
    }
    IEnumerator 採購清單讀取()
    {
        string comm = "採購未付款清單1";
        string se = Global.預設伺服器路徑;
        string PA = "";
        // 簡體中文 is sent to the server as 繁體中文; any other language value is passed unchanged.
        if (Main.Global.系統語言 == "簡體中文")
        {
            PA = "繁體中文";
        }
        else
        {
            PA = Main.Global.系統語言;
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, PA);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();           // 等待傳輸完成
            // A connection error at any of the four requests hides the loading panel and stops the
            // chain, so 計算1 and everything after it do not run.
            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                讀取面板.SetActive(false);
                yield break;
            }
            未付款清單 = JSON.Parse(request.downloadHandler.text);
        }
        comm = "採購已付款清單1";
        url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, PA);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();           // 等待傳輸完成
            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                讀取面板.SetActive(false);
                yield break;
            }
            已付款清單 = JSON.Parse(request.downloadHandler.text);
        }

        comm = "採購付款彙總1";
        url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, PA);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();           // 等待傳輸完成
            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                讀取面板.SetActive(false);
                yield break;
            }
            彙總1 = JSON.Parse(request.downloadHandler.text);
        }
        comm = "採購付款彙總3";
        // 彙總3 is requested without the language parameter, unlike the three requests before it.
        url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();           // 等待傳輸完成
            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                讀取面板.SetActive(false);
                yield break;
            }
            彙總3 = JSON.Parse(request.downloadHandler.text);
            Debug.Log(彙總3);
        }
        // Runs only once all four tables are loaded, because 計算1 and 計算2 read every one of them.
        計算1();
        讀取面板.SetActive(false);
    }
    //供應商計算
    void 計算1()
    {
        for (int a = 0; a < 未付款清單.Count; a++)
        {
            // Column 5 is the amount and columns 2 and 3 are percentages. d4 = d1 × d2 / 100 and
            // d5 = (d1 − d4) × d3 / 100. For example, 1000 at 10 and 5 gives d4 = 100, d5 = 45 and
            // a net of 945.
            double d1 = double.Parse((string)未付款清單[a][5], CultureInfo.InvariantCulture);
            double d2 = double.Parse((string)未付款清單[a][2], CultureInfo.InvariantCulture);
            double d3 = double.Parse((string)未付款清單[a][3], CultureInfo.InvariantCulture);
            double d4 = d1 / 100 * d2;
            double d5 = (d1 - d4) / 100 * d3;
            未付款清單[a][6] = d4.ToString();
            未付款清單[a][7] = d5.ToString();

            //判斷是否是母項次
            string f2 = 未付款清單[a][11].ToString().Trim('"');
            if (f2.Length > 0) 
            {
                if ((f2.Substring(0,1)!="H")&& (f2.Substring(0,1) != "P")) { 
                    未付款清單[a][11] = "";
                }
            }

            // Only unpaid nets build 總和; the paid loop below derives the same columns but adds
            // nothing to it.
            總和 += (d1 - d4 + d5);

        }
        for (int b = 0; b < 已付款清單.Count; b++)
        {
            double d1 = double.Parse((string)已付款清單[b][5]);
            double d2 = double.Parse((string)已付款清單[b][2]);
            double d3 = double.Parse((string)已付款清單[b][3]);
            double d4 = d1 / 100 * d2;
            double d5 = (d1 - d4) / 100 * d3;
            已付款清單[b][6] = d4.ToString();
            已付款清單[b][7] = d5.ToString();

            //判斷是否是母項次
            string f2 = 已付款清單[b][11].ToString().Trim('"');

            if (f2.Length > 0)
            {
                if ((f2.Substring(0, 1) != "H") && (f2.Substring(0, 1) != "P"))
                {
                    已付款清單[b][11] = "";
                }
            }
        }
        Debug.Log(已付款清單);
        double num3 = 0;
        double num4 = 0;
        for (int c = 0; c < 彙總1.Count; c++)
        {
            // Columns 1 and 2 are reset to "0" before summing, so values from the server or an
            // earlier pass are discarded.
            彙總1[c][1] = "0";
            彙總1[c][2] = "0";
            for (int d = 0; d < 未付款清單.Count; d++)
            {
                string d1 = 彙總1[c][0].ToString().Trim('"');
                string d2 = 未付款清單[d][0].ToString().Trim('"');
                // Every unpaid row whose column 0 equals this row's column 0 adds its net (column
                // 5 − column 6 + column 7) to column 1.
                if (d1 == d2)
                {
                    double d3 = double.Parse((string)彙總1[c][1]);
                    double d4 = double.Parse((string)未付款清單[d][5]);
                    double d5 = double.Parse((string)未付款清單[d][6]);
                    double d6 = double.Parse((string)未付款清單[d][7]);

                    d3 += (d4 - d5 + d6);

                    彙總1[c][1] = d3.ToString();
                }
                else
                {
                    continue;
                }
            }
            double d7 = double.Parse((string)彙總1[c][1]);
            // Share of 總和 in percent. For example, a row net of 945 against a 總和 of 3780 gives 25.
            double d8 = (d7 / 總和) * 100;
            彙總1[c][2] = d8.ToString();
            num3 += d7;
            num4 += d8;

        }
        // The share total is 100.00% when each unpaid row's column 0 matches exactly one 彙總1 row.
        彙總1合計.text = num3.ToString("N0");
        彙總1合計1.text = num4.ToString("F2") + "%";
        // The header bar is drawn full width, 136, which is what 100% gives with the 1.36 factor
        // used for rows.
        image1.color = new Color32(255, 120, 120, 255);
        var value1 = image1.GetComponent<RectTransform>();
        value1.sizeDelta = new Vector2(136f, value1.sizeDelta.y);

        // Rows are placed at y = −3, −53, −103 and so on. After n rows, high is 3 + 50n, which
        // becomes the container height.
        int high = 3;
        // Sorting in place before the loop means the listener's 彙總1[index] is the same row that is
        // displayed at that position.
        降冪(彙總1, 1);
        for (int j = 0; j < 彙總1.Count; j++)
        {
            GameObject go = GameObject.Instantiate(buttonPrefab);
            //設置每幾列顯示
            float x = 2;
            float y = -high;
            go.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
            go.transform.SetParent(buttonParent, false);

            TextMeshProUGUI[] texts = go.GetComponentsInChildren<TextMeshProUGUI>();
            Button btnReportUnit = go.GetComponentInChildren<Button>();
            Image[] childImage = go.GetComponentsInChildren<Image>();
            Image[] locateImage = new Image[1];
            // The bar is the child Image whose width is 0 in the prefab. If several match, the
            // last one in hierarchy order is used.
            foreach (Image image in childImage)
            {
                if (image.rectTransform.sizeDelta.x == 0)
                {
                    locateImage[0] = image;
                }
            }
            int index = j;
            // Shows the back button and loads the 彙總2 breakdown for this row, with the row's net
            // as the denominator, so the shares describe this row alone.
            btnReportUnit.onClick.AddListener(delegate ()
            {                
                string a = 彙總1[index][0].ToString().Trim('"');
                double d7 = double.Parse((string)彙總1[index][1]);
                表格上一頁.SetActive(true);
                StartCoroutine(採購清單讀取1(a, d7));
            });
            texts[0].text = (string)彙總1[j][0];
            double d1 = double.Parse((string)彙總1[j][1]);
            texts[1].text = d1.ToString("N0");
            double d11 = double.Parse((string)彙總1[j][2]);
            texts[2].text = d11.ToString("F2")+"%";
            // Shares above 66 are red, above 33 up to 66 green, and 33 or less cyan. For example,
            // 25 is cyan and 50 is green.
            if (d11>66)
            {
                locateImage[0].color = new Color32(255, 120, 120, 255);
            }
            else if(d11 <= 66&& d11 > 33)
            {
                locateImage[0].color = new Color32(120, 255, 120, 255);
            }
            else if (d11 <= 33)
            {
                locateImage[0].color = new Color32(110, 255, 255, 255);
            }

            // Width is share × 1.36 with no cap; for example, 25% gives 34.
            float d3 = (float)((d11) * 1.36);
            var value = locateImage[0].GetComponent<RectTransform>();
            value.sizeDelta = new Vector2(d3, value.sizeDelta.y);
            high += 50;

        }
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, high);
        // 計算2 must run after the loops above, because it reads the unpaid and paid columns 6, 7
        // and 11 that those loops wrote.
        計算2();
        // With 公司名 empty, this first breakdown uses the grand total 總和 as its denominator.
        StartCoroutine(採購清單讀取1(公司名, 總和));
    }
    //合約號計算
    void 計算2()
    {
        //計算供應商合計
        for (int i = 0; i < 彙總3.Count; i++)
        {
            // Column 6 becomes unpaid plus paid, column 9 unpaid only, and column 10 paid only,
            // each rebuilt from zero.
            彙總3[i][6] = "0";
            彙總3[i][9] = "0";
            彙總3[i][10] = "0";
            for (int j = 0; j < 未付款清單.Count; j++)
            {
                string d1 = 彙總3[i][0].ToString().Trim('"');
                // Matches on the column 11 key, which 計算1 has already blanked unless it starts
                // with H or P.
                string d2 = 未付款清單[j][11].ToString().Trim('"');
                if (d1 == d2)
                {
                    double d3 = double.Parse((string)彙總3[i][6]);
                    double d31 = double.Parse((string)彙總3[i][9]);
                    double d4 = double.Parse((string)未付款清單[j][5]);
                    double d5 = double.Parse((string)未付款清單[j][6]);
                    double d6 = double.Parse((string)未付款清單[j][7]);

                    d3 += (d4 - d5 + d6);
                    d31 += (d4 - d5 + d6);

                    彙總3[i][6] = d3.ToString();
                    彙總3[i][9] = d31.ToString();
                }
                else
                {
                    continue;
                }
            }
        }
        //計算無合約號採購
        double num2 = 0;
        double num21 = 0;
        double num12 = 0;
        double num7 = 0;
        double num5 = 0;
        double num6 = 0;
        double num14 = 0;
        for (int i = 0; i < 未付款清單.Count; i++)
        {
            string d1 = 未付款清單[i][11].ToString().Trim('"');
            if (d1 == "")
            {
                double d2 = double.Parse((string)未付款清單[i][5]);
                double d3 = double.Parse((string)未付款清單[i][6]);
                double d4 = double.Parse((string)未付款清單[i][7]);
                num2 += (d2 - d3 + d4);
                num21 += (d2 - d3 + d4);
                num5 += (d2 - d3 + d4);
            }
            else
            {
                continue;
            }
        }
        // Paid nets with a matching key add to column 6 and column 10, completing the used amount
        // started by the unpaid pass.
        for (int j = 0; j < 彙總3.Count; j++)
        {
            for (int i = 0; i < 已付款清單.Count; i++)
            {

                string d1 = 彙總3[j][0].ToString().Trim('"');
                string d2 = 已付款清單[i][11].ToString().Trim('"');
                if (d1 == d2)
                {
                    double d3 = double.Parse((string)彙總3[j][6]);
                    double d31 = double.Parse((string)彙總3[j][10]);
                    double d4 = double.Parse((string)已付款清單[i][5]);
                    double d5 = double.Parse((string)已付款清單[i][6]);
                    double d6 = double.Parse((string)已付款清單[i][7]);
                    d3 += (d4 - d5 + d6);
                    d31 += (d4 - d5 + d6);
                    彙總3[j][6] = d3.ToString();
                    彙總3[j][10] = d31.ToString();
                }
                else
                {
                    continue;
                }
            }
        }
        for (int i = 0; i < 已付款清單.Count; i++)
        {
            string d1 = 已付款清單[i][11].ToString().Trim('"');
            if (d1 == "")
            {
                double d2 = double.Parse((string)已付款清單[i][5]);
                double d3 = double.Parse((string)已付款清單[i][6]);
                double d4 = double.Parse((string)已付款清單[i][7]);
                num2 += (d2 - d3 + d4);
                num21 += (d2 - d3 + d4);
                num6 += (d2 - d3 + d4);
                Debug.Log(d2);
                Debug.Log(d3);
                Debug.Log(d4);
                Debug.Log(num6);
            }
            else
            {
                continue;
            }
        }
        double num3 = 0;
        double num4 = 0;
        double num10 = 0;
        double num13 = 0;
        double num8 = 0;
        double num9 = 0;
        double num11 = 0;
        for (int i = 0; i < 彙總3.Count; i++)
        {
            //材料成本
            double d4 = double.Parse((string)彙總3[i][4]);
            double d5 = double.Parse((string)彙總3[i][5]);
            double d6 = double.Parse((string)彙總3[i][6]);
            double d61 = (d5 - d6);
            if (d61 < 0)
            {
                彙總3[i][7] = (-d61).ToString();
            }
            else
            {
                彙總3[i][7] = "0";
            }

            // A zero budget stores 0% instead of dividing. For example, budget 1000 and used 1200
            // give 120 in column 8.
            if (d5 == 0)
            {
                彙總3[i][8] = "0";
            }
            else
            {
                double d7 = (d6) / d5 * 100;
                彙總3[i][8] = d7.ToString();
            }

            //付款比
            double d51 = double.Parse((string)彙總3[i][9]);
            double d61s = double.Parse((string)彙總3[i][10]);
            // Column 11 is paid / unpaid × 100. For example, unpaid 400 and paid 100 give 25. With
            // nothing unpaid, any paid amount counts as 100 and no amounts count as 0.
            if ((d51 == 0) && (d61s > 0))
            {
                彙總3[i][11] = "100";
            }
            else if ((d51 == 0) && (d61s == 0))
            {
                彙總3[i][11] = "0";
            }
            else
            {
                double d7 = (d61s / d51) * 100;
                彙總3[i][11] = d7.ToString();
            }

            double d8 = double.Parse((string)彙總3[i][7]);
            num3 += (d5);
            num4 += (d6);
            num13 += (d8);            
            num8 += (d51);
            num9 += (d61s);
        }
        // The blank-key sums are added to the per-row sums, so the grand totals include rows
        // without a contract number.
        num3 = num3 + num2;
        num4 = num4 + num21 ;
        num13 = num13 + num7;
        num8 = num8 + num5;
        num9 = num9 + num6;
        // Overall usage percent, computed from the combined totals above.
        num10 = num4 / num3 * 100;
        if ((num8 == 0) && (num9 > 0))
        {
            num11 = 100;
        }
        else if ((num8 == 0) && (num9 == 0))
        {
            num11 = 0;
        }
        else
        {
            num11 = (num9 / num8) * 100;
        }
        

        //無合約號採購
        num12 = (num2 == 0) ? 0 : num21 / num2 * 100;
        if ((num5 == 0) && (num6 > 0))
        {
            num14 = 100;
        }
        else if ((num5 == 0) && (num6 == 0))
        {
            num14 = 0;
        }
        else
        {
            num14 = (num6 / num5) * 100;
        }

        int high = 3;
        for (int j = 0; j < 彙總3.Count; j++)
        {
            GameObject go = GameObject.Instantiate(buttonPrefab3);
            //設置每幾列顯示
            float x = 2;
            float y = -high;
            go.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
            go.transform.SetParent(buttonParent3, false);

            TextMeshProUGUI[] texts = go.GetComponentsInChildren<TextMeshProUGUI>();
            Button btnReportUnit = go.GetComponentInChildren<Button>();
            Image[] childImage = go.GetComponentsInChildren<Image>();
            // The prefab's zero-width images are taken in hierarchy order: the first becomes the
            // usage bar and the second the payment bar. The array holds exactly two.
            Image[] locateImage = new Image[2];
            int childindex = 0;
            foreach (Image image in childImage)
            {
                if (image.rectTransform.sizeDelta.x == 0)
                {
                    locateImage[childindex] = image;
                    childindex++;
                }
            }
            int index = j;
            // 判斷 = 1 makes 明細關閉 return to 表格1 after the detail table opened here.
            btnReportUnit.onClick.AddListener(delegate ()
            {
                表格1.SetActive(false);
                表格3.SetActive(true);
                string paText = 彙總3[index][0].ToString().Trim('"');
                判斷 = 1;
                StartCoroutine(採購一級明細表(paText));
            });
            high += 50;

            // d4 is column 8 (usage %) and d3 is column 7 (overspend). The texts follow display
            // order, so index 3 shows the percentage and index 4 the overspend.
            double d1 = double.Parse((string)彙總3[j][5]);
            double d2 = double.Parse((string)彙總3[j][6]);
            double d4 = double.Parse((string)彙總3[j][8]);
            double d3 = double.Parse((string)彙總3[j][7]);
            double d5 = double.Parse((string)彙總3[j][9]);
            double d6 = double.Parse((string)彙總3[j][10]);
            double d7 = double.Parse((string)彙總3[j][11]);
            texts[0].text = (string)彙總3[j][0];
            texts[1].text = d1.ToString("N0");
            texts[2].text = d2.ToString("N0");
            texts[3].text = d4.ToString("F2");
            texts[4].text = d3.ToString("N0");
            texts[5].text = d5.ToString("N0");
            texts[6].text = d6.ToString("N0");
            texts[7].text = d7.ToString("F2");
            if (d4 > 66)
            {
                locateImage[0].color = new Color32(255, 120, 120, 255);
            }
            else if (d4 <= 66 && d4 > 33)
            {
                locateImage[0].color = new Color32(120, 255, 120, 255);
            }
            else if (d4 <= 33)
            {
                locateImage[0].color = new Color32(110, 255, 255, 255);
            }

            float da1 = 0;
            // Width is percent × 1.1, capped at 110 for anything above 100. For example, 80 gives
            // 88 and 150 gives 110, so a full bar means 100% or more.
            if (d4 > 100)
            {
                da1 = (float)(110);
            }
            else
            {
                da1 = (float)((d4) * 1.1);
            }
            var value = locateImage[0].GetComponent<RectTransform>();
            value.sizeDelta = new Vector2(da1, value.sizeDelta.y);

            if (d7 > 66)
            {
                locateImage[1].color = new Color32(255, 120, 120, 255);
            }
            else if (d7 <= 66 && d7 > 33)
            {
                locateImage[1].color = new Color32(120, 255, 120, 255);
            }
            else if (d7 <= 33)
            {
                locateImage[1].color = new Color32(110, 255, 255, 255);
            }

            float da2 = 0;
            if (d7 > 100)
            {
                da2 = (float)(110);
            }
            else
            {
                da2 = (float)((d7) * 1.1);
            }
            var value1 = locateImage[1].GetComponent<RectTransform>();
            value1.sizeDelta = new Vector2(da2, value1.sizeDelta.y);
        }
        buttonceneter3.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter3.GetComponent<RectTransform>().sizeDelta.x, high);
        // Summary line for all rows including the blank-key ones. text3 is the usage percent and
        // text4 the overspend.
        text1.text = num3.ToString("N0");
        text2.text = num4.ToString("N0");
        text4.text = num13.ToString("N0");
        text3.text = num10.ToString("F2");
        text5.text = num8.ToString("N0");
        text6.text = num9.ToString("N0");
        text7.text = num11.ToString("F2");
        if (num10 > 66)
        {
            image3.color = new Color32(255, 120, 120, 255);
        }
        else if (num10 <= 66 && num10 > 33)
        {
            image3.color = new Color32(120, 255, 120, 255);
        }
        else if (num10 <= 33)
        {
            image3.color = new Color32(110, 255, 255, 255);
        }

        float de1 = 0;
        if (num10 > 100)
        {
            de1 = (float)(110);
        }
        else
        {
            de1 = (float)((num10) * 1.1);
        }
        var va1 = image3.GetComponent<RectTransform>();
        va1.sizeDelta = new Vector2(de1, va1.sizeDelta.y);


        if (num11 > 66)
        {
            image4.color = new Color32(255, 120, 120, 255);
        }
        else if (num11 <= 66 && num11 > 33)
        {
            image4.color = new Color32(120, 255, 120, 255);
        }
        else if (num11 <= 33)
        {
            image4.color = new Color32(110, 255, 255, 255);
        }

        float de2 = 0;
        if (num11 > 100)
        {
            de2 = (float)(110);
        }
        else
        {
            de2 = (float)((num11) * 1.1);
        }
        var va2 = image4.GetComponent<RectTransform>();
        va2.sizeDelta = new Vector2(de2, va2.sizeDelta.y);

        // Blank-key summary line. text14 shows num7, and text13 shows num12, which is 100 or 0 as
        // described above.
        text11.text = num2.ToString("N0");
        text12.text = num21.ToString("N0");
        text14.text = num7.ToString("N0");
        text13.text = num12.ToString("F2");
        text15.text = num5.ToString("N0");
        text16.text = num6.ToString("N0");
        text17.text = num14.ToString("F2");

        if (num12 > 66)
        {
            image5.color = new Color32(255, 120, 120, 255);
        }
        else if (num12 <= 66 && num12 > 33)
        {
            image5.color = new Color32(120, 255, 120, 255);
        }
        else if (num12 <= 33)
        {
            image5.color = new Color32(110, 255, 255, 255);
        }

        float dee1 = 0;
        if (num12 > 100)
        {
            dee1 = (float)(110);
        }
        else
        {
            dee1 = (float)((num12) * 1.1);
        }
        var vaa1 = image5.GetComponent<RectTransform>();
        vaa1.sizeDelta = new Vector2(dee1, vaa1.sizeDelta.y);

        if (num14 > 66)
        {
            image6.color = new Color32(255, 120, 120, 255);
        }
        else if (num14 <= 66 && num14 > 33)
        {
            image6.color = new Color32(120, 255, 120, 255);
        }
        else if (num14 <= 33)
        {
            image6.color = new Color32(110, 255, 255, 255);
        }

        float dee2 = 0;
        if (num14 > 100)
        {
            dee2 = (float)(110);
        }
        else
        {
            dee2 = (float)((num14) * 1.1);
        }
        var vaa2 = image6.GetComponent<RectTransform>();
        vaa2.sizeDelta = new Vector2(dee2, vaa2.sizeDelta.y);

        // Drawn last, after columns 5, 6, 9 and 10 of 彙總3 hold their final values.
        繪圖();
    }
    IEnumerator 採購清單讀取1(string PA1, double dee)
    {
        //二級明細表
        string comm = "採購付款彙總2";
        string se = Global.預設伺服器路徑;
        string PA2 = "";
        if (Main.Global.系統語言 == "簡體中文")
        {
            PA2 = "繁體中文";
        }
        else
        {
            PA2 = Main.Global.系統語言;
        }
        // PA1 is the chosen row key, or empty for the breakdown against 總和. PA is the language,
        // mapped the same way as in 採購清單讀取.
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}", comm, se, PA2, PA1);
        using (UnityWebRequest request3 = UnityWebRequest.Get(url))
        {
            yield return request3.SendWebRequest();           // 等待傳輸完成
            if (request3.result == UnityWebRequest.Result.ConnectionError)
            {
                // Returning here, before DeletetextCopy1, leaves the previous breakdown rows on
                // screen.
                yield break;
            }
            彙總2 = JSON.Parse(request3.downloadHandler.text);
        }
        // copy1 is created with the object, so this condition holds and old rows are destroyed
        // before new ones are added.
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
        double d1 = 0;
        double d11 = 0;
        for (int i = 0; i < 彙總2.Count; i++)
        {
            彙總2[i][1] = "0";
            彙總2[i][2] = "0";
            for (int j = 0; j < 未付款清單.Count; j++)
            {
                string item = 彙總2[i][0].ToString().Trim('"');
                // Here the unpaid rows match on column 1, not on the column 0 used for 彙總1.
                string cgno = 未付款清單[j][1].ToString().Trim('"');
                if (item == cgno)
                {
                    double d2 = double.Parse((string)彙總2[i][1]);
                    double d3 = double.Parse((string)未付款清單[j][5]);
                    double d4 = double.Parse((string)未付款清單[j][6]);
                    double d5 = double.Parse((string)未付款清單[j][7]);
                    d2 += (d3 - d4 + d5);
                    彙總2[i][1] = d2.ToString();
                }
                else
                {
                    continue;
                }
            }
            double d1s = double.Parse((string)彙總2[i][1]);
            // Share of the given denominator. For example, dee 945 and a row net of 315 give
            // 33.33.
            double d11s = (d1s / dee) * 100;
            彙總2[i][2] = d11s.ToString();
            d1 += d1s;
            d11 += d11s;

        }
        彙總2合計.text = d1.ToString("N0");
        彙總2合計1.text = d11.ToString("F2") + "%";
        image2.color = new Color32(255, 120, 120, 255);
        var value1 = image2.GetComponent<RectTransform>();
        value1.sizeDelta = new Vector2(136f, value1.sizeDelta.y);

        降冪(彙總2,1);

        int high = 3;

        // Same layout as the 彙總1 rows, except that these rows get no click listener and are
        // recorded in copy1 for the next refresh.
        for (int j = 0; j < 彙總2.Count; j++)
        {
            GameObject go = GameObject.Instantiate(buttonPrefab1);
            //設置每幾列顯示
            float x = 2;
            float y = -high;
            go.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
            go.transform.SetParent(buttonParent1, false);

            TextMeshProUGUI[] texts = go.GetComponentsInChildren<TextMeshProUGUI>();
            Image[] childImage = go.GetComponentsInChildren<Image>();
            Image[] locateImage = new Image[1];

            foreach (Image image in childImage)
            {
                if (image.rectTransform.sizeDelta.x == 0)
                {
                    locateImage[0] = image;
                }
            }
            
            texts[0].text = (string)彙總2[j][0];
            double d3 = double.Parse((string)彙總2[j][1]);
            texts[1].text = d3.ToString("N0");
            double d4 = double.Parse((string)彙總2[j][2]);
            texts[2].text = d4.ToString("F2") + "%";
            if (d4 > 66)
            {
                locateImage[0].color = new Color32(255, 120, 120, 255);
            }
            else if (d4 <= 66 && d4 > 33)
            {
                locateImage[0].color = new Color32(120, 255, 120, 255);
            }
            else if (d4 <= 33)
            {
                locateImage[0].color = new Color32(110, 255, 255, 255);
            }

            float d3s = (float)((d4) * 1.36);
            var value = locateImage[0].GetComponent<RectTransform>();
            value.sizeDelta = new Vector2(d3s, value.sizeDelta.y);
            copy1.Add(go);
            high += 50;

        }
        buttonceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter1.GetComponent<RectTransform>().sizeDelta.x, high);
    }
    //供應商明細計算
    void 計算3()
    {
        //計算合計
        double num3 = 0;
        double num4 = 0;
        double num41 = 0;
        double num6 = 0;
        double num61 = 0;
        int high = 3;
        // Renders newjson rows under buttonParent4 and records them in copy4. Nothing is removed
        // here, so earlier rows stay until 表格上頁 clears them.
        for (int i = 0; i < newjson.Count; i++)
        {
            GameObject go = GameObject.Instantiate(buttonPrefab4);
            float x = 2;
            float y = -high;
            go.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
            go.transform.SetParent(buttonParent4, false);

            TextMeshProUGUI[] texts = go.GetComponentsInChildren<TextMeshProUGUI>();
            Button btnReportUnit = go.GetComponentInChildren<Button>();
            Image[] childImage = go.GetComponentsInChildren<Image>();
            Image[] locateImage = new Image[2];
            int childindex = 0;
            foreach (Image image in childImage)
            {
                if (image.rectTransform.sizeDelta.x == 0)
                {
                    locateImage[childindex] = image;
                    childindex++;
                }
            }
            int index = i;
            // 判斷 = 2 makes 明細關閉 return to 表格2.
            btnReportUnit.onClick.AddListener(delegate ()
            {
                表格2.SetActive(false);
                表格3.SetActive(true);
                string a = newjson[index][0].ToString().Trim('"');
                判斷 = 2;
                StartCoroutine(採購一級明細表(a));
            });
            // Same columns as in 計算2: 5 budget, 6 used, 8 usage %, 7 overspend, 9 unpaid, 10 paid,
            // 11 payment ratio.
            double d1 = double.Parse((string)newjson[i][5]);
            double d2 = double.Parse((string)newjson[i][6]);
            double d3 = double.Parse((string)newjson[i][8]);
            double d4 = double.Parse((string)newjson[i][7]);
            double d5 = double.Parse((string)newjson[i][9]);
            double d6 = double.Parse((string)newjson[i][10]);
            double d7 = double.Parse((string)newjson[i][11]);
            num3 += d1;
            num4 += d2;
            num61 += d4;
            num41 += d5;
            num6 += d6;
            texts[0].text = (string)newjson[i][0];
            texts[1].text = d1.ToString("N0");
            texts[2].text = d2.ToString("N0");
            texts[3].text = d3.ToString("F2");
            texts[4].text = d4.ToString("N0");
            texts[5].text = d5.ToString("N0");
            texts[6].text = d6.ToString("N0");
            texts[7].text = d7.ToString("F2");
            if (d3 > 66)
            {
                locateImage[0].color = new Color32(255, 120, 120, 255);
            }
            else if (d3 <= 66 && d3 > 33)
            {
                locateImage[0].color = new Color32(120, 255, 120, 255);
            }
            else if (d3 <= 33)
            {
                locateImage[0].color = new Color32(110, 255, 255, 255);
            }

            float de1 = 0;
            if (d3 > 100)
            {
                de1 = (float)(110);
            }
            else
            {
                de1 = (float)((d3) * 1.1);
            }
            var value = locateImage[0].GetComponent<RectTransform>();
            value.sizeDelta = new Vector2(de1, value.sizeDelta.y);

            if (d7 > 66)
            {
                locateImage[1].color = new Color32(255, 120, 120, 255);
            }
            else if (d7 <= 66 && d7 > 33)
            {
                locateImage[1].color = new Color32(120, 255, 120, 255);
            }
            else if (d7 <= 33)
            {
                locateImage[1].color = new Color32(110, 255, 255, 255);
            }

            float de2 = 0;
            if (d7 > 100)
            {
                de2 = (float)(110);
            }
            else
            {
                de2 = (float)((d7) * 1.1);
            }
            var value1 = locateImage[1].GetComponent<RectTransform>();
            value1.sizeDelta = new Vector2(de2, value1.sizeDelta.y);
            copy4.Add(go);
            high += 50;
        }

        // Totals over the filtered rows only. qq1 is used / budget, and qq2 follows the same
        // zero-unpaid rules as column 11.
        double qq1 = num4 / num3 * 100;
        double qq2 = 0;
        if ((num41 == 0) && (num6 > 0))
        {
            qq2 = 100;
        }
        else if ((num41 == 0) && (num6 == 0))
        {
            qq2 = 0;
        }
        else
        {
            qq2 = (num6 / num41) * 100;
        }
        text21.text = num3.ToString("N0");
        text22.text = num4.ToString("N0");
        text23.text = qq1.ToString("F2");
        text24.text = num61.ToString("N0");
        text25.text = num41.ToString("N0");
        text26.text = num6.ToString("N0");
        text27.text = qq2.ToString("F2");

        if (qq1 > 66)
        {
            image7.color = new Color32(255, 120, 120, 255);
        }
        else if (qq1 <= 66 && qq1 > 33)
        {
            image7.color = new Color32(120, 255, 120, 255);
        }
        else if (qq1 <= 33)
        {
            image7.color = new Color32(110, 255, 255, 255);
        }

        float ff1 = 0;
        if (qq1 > 100)
        {
            ff1 = (float)(110);
        }
        else
        {
            ff1 = (float)((qq1) * 1.1);
        }
        var vb1 = image7.GetComponent<RectTransform>();
        vb1.sizeDelta = new Vector2(ff1, vb1.sizeDelta.y);

        if (qq2 > 66)
        {
            image8.color = new Color32(255, 120, 120, 255);
        }
        else if (qq2 <= 66 && qq2 > 33)
        {
            image8.color = new Color32(120, 255, 120, 255);
        }
        else if (qq2 <= 33)
        {
            image8.color = new Color32(110, 255, 255, 255);
        }

        float ff2 = 0;
        if (qq2 > 100)
        {
            ff2 = (float)(110);
        }
        else
        {
            ff2 = (float)((qq2) * 1.1);
        }
        var vb2 = image8.GetComponent<RectTransform>();
        vb2.sizeDelta = new Vector2(ff2, vb2.sizeDelta.y);
        // Hides the loading panel that the 表格1 strip listener showed before calling this method.
        讀取面板.SetActive(false);
        buttonceneter4.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter4.GetComponent<RectTransform>().sizeDelta.x, high);
    }

    #region 繪圖重製

    public void 繪圖()
    {
        int high = 彙總3.Count;
        //視窗大小
        panelRectTransform1.anchoredPosition = new Vector2(0, 0);

        // Fewer than 6 rows keep a 1500-wide chart; otherwise each row gets 300. For example, 8
        // rows give 2400.
        if (high < 6)
        {
            panelRectTransform1.sizeDelta = new Vector2(1500, 800);
            high = 1500;
        }
        else
        {
            panelRectTransform1.sizeDelta = new Vector2(high * 300, 800);
            high = high * 300;
        }

        BarChart barChart = bar.GetComponent<BarChart>();
        var grid = barChart.EnsureChartComponent<GridCoord>();
        grid.left = 150;
        grid.right = 10;
        grid.top = 150;
        grid.bottom = 80;
        barChart.SetSize(high, 800);

        barChart.EnsureChartComponent<Title>().text = "";

        List<string> 品號 = new List<string>();//横軸資料
        List<long> 合約金額1 = new List<long>();
        List<long> 付款金額 = new List<long>();
        List<long> 超額 = new List<long>();
        List<long> 成本 = new List<long>();

        for (int i = 0; i < 彙總3.Count; i++)
        {
            品號.Add(彙總3[i][0].ToString().Trim('"'));
            // Amounts are divided by one million and rounded, so the chart shows whole millions.
            // For example, 12,600,000 gives 13. Math.Round rounds halves to even, so 2,500,000
            // gives 2.
            long data1 = (long)(Math.Round(double.Parse((string)彙總3[i][5]) / 1000000));
            合約金額1.Add(data1);
            long data2 = (long)(Math.Round(double.Parse((string)彙總3[i][6]) / 1000000));
            付款金額.Add(data2);
            long data3 = (long)(Math.Round(double.Parse((string)彙總3[i][9]) / 1000000));
            超額.Add(data3);
            long data4 = (long)(Math.Round(double.Parse((string)彙總3[i][10]) / 1000000));
            成本.Add(data4);
        }

        //清除数据
        barChart.RemoveData();

        string name1 = "";
        string name2 = "";
        string name3 = "";
        string name4 = "";
        string comm = "H13";

        // Legend names reuse the header keys 06, 07, 10 and 11 with the language suffix. Any
        // language other than the three named uses the ID suffix.
        if (Main.Global.系統語言 == "繁體中文")
        {
            name1 = Main.Global.系統語言字典[comm + "06CH"];
            name2 = Main.Global.系統語言字典[comm + "07CH"];
            name3 = Main.Global.系統語言字典[comm + "10CH"];
            name4 = Main.Global.系統語言字典[comm + "11CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            name1 = Main.Global.系統語言字典[comm + "06CS"];
            name2 = Main.Global.系統語言字典[comm + "07CS"];
            name3 = Main.Global.系統語言字典[comm + "10CS"];
            name4 = Main.Global.系統語言字典[comm + "11CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            name1 = Main.Global.系統語言字典[comm + "06EN"];
            name2 = Main.Global.系統語言字典[comm + "07EN"];
            name3 = Main.Global.系統語言字典[comm + "10EN"];
            name4 = Main.Global.系統語言字典[comm + "11EN"];
        }
        else
        {
            name1 = Main.Global.系統語言字典[comm + "06ID"];
            name2 = Main.Global.系統語言字典[comm + "07ID"];
            name3 = Main.Global.系統語言字典[comm + "10ID"];
            name4 = Main.Global.系統語言字典[comm + "11ID"];
        }
        // The AddData indices 0 to 3 refer to the series in the order they are added after
        // RemoveData: column 5 as a line, then columns 6, 9 and 10 as bars.
        barChart.AddSerie<Line>(name1);
        foreach (var item in 合約金額1)
        {
            barChart.AddData(0, item);
        }

        barChart.AddSerie<Bar>(name2);
        foreach (var item in 付款金額)
        {
            barChart.AddData(1, item);
        }
        barChart.AddSerie<Bar>(name3);
        foreach (var item in 超額)
        {
            barChart.AddData(2, item);
        }
        barChart.AddSerie<Bar>(name4);
        foreach (var item in 成本)
        {
            barChart.AddData(3, item);
        }

        // X-axis categories are column 0, in the same order as the series values.
        foreach (var item in 品號)
        {
            barChart.AddXAxisData(item);
        }
        var legends = barChart.EnsureChartComponent<Legend>();
        legends.show = true;
        legends.location = new Location
        {
            align = Location.Align.TopLeft,
            top = 70,
            left = 100
        };
        //// 開啟chart標籤並修改
        var tooltip = barChart.EnsureChartComponent<Tooltip>();
        tooltip.show = true;
        tooltip.fixedY = -100;
        // Values are already in millions, so the format only adds thousands grouping and an M.
        tooltip.numericFormatter = "0,0M";

        var YAxis = barChart.GetOrAddChartComponent<YAxis>();

        YAxis.axisLabel.numericFormatter = "0,0M";
    }    
    /// <summary>
    /// Same chart as 繪圖, but built from newjson. It therefore shows only the rows chosen through
    /// the first name strip.
    /// </summary>
    public void 繪圖1()
    {
        int high = newjson.Count;
        //視窗大小
        panelRectTransform1.anchoredPosition = new Vector2(0, 0);

        if (high < 6)
        {
            panelRectTransform1.sizeDelta = new Vector2(1500, 800);
            high = 1500;
        }
        else
        {
            panelRectTransform1.sizeDelta = new Vector2(high * 300, 800);
            high = high * 300;
        }

        BarChart barChart = bar.GetComponent<BarChart>();
        var grid = barChart.EnsureChartComponent<GridCoord>();
        grid.left = 150;
        grid.right = 10;
        grid.top = 150;
        grid.bottom = 80;
        barChart.SetSize(high, 800);

        barChart.EnsureChartComponent<Title>().text = "";

        List<string> 品號 = new List<string>();//横軸資料
        List<long> 合約金額1 = new List<long>();
        List<long> 付款金額 = new List<long>();
        List<long> 超額 = new List<long>();
        List<long> 成本 = new List<long>();

        for (int i = 0; i < newjson.Count; i++)
        {
            品號.Add(newjson[i][0].ToString().Trim('"'));
            long data1 = (long)(Math.Round(double.Parse((string)newjson[i][5]) / 1000000));
            合約金額1.Add(data1);
            long data2 = (long)(Math.Round(double.Parse((string)newjson[i][6]) / 1000000));
            付款金額.Add(data2);
            long data3 = (long)(Math.Round(double.Parse((string)newjson[i][9]) / 1000000));
            超額.Add(data3);
            long data4 = (long)(Math.Round(double.Parse((string)newjson[i][10]) / 1000000));
            成本.Add(data4);
        }

        //清除数据
        barChart.RemoveData();

        string name1 = "";
        string name2 = "";
        string name3 = "";
        string name4 = "";
        string comm = "H13";

        if (Main.Global.系統語言 == "繁體中文")
        {
            name1 = Main.Global.系統語言字典[comm + "06CH"];
            name2 = Main.Global.系統語言字典[comm + "07CH"];
            name3 = Main.Global.系統語言字典[comm + "10CH"];
            name4 = Main.Global.系統語言字典[comm + "11CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            name1 = Main.Global.系統語言字典[comm + "06CS"];
            name2 = Main.Global.系統語言字典[comm + "07CS"];
            name3 = Main.Global.系統語言字典[comm + "10CS"];
            name4 = Main.Global.系統語言字典[comm + "11CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            name1 = Main.Global.系統語言字典[comm + "06EN"];
            name2 = Main.Global.系統語言字典[comm + "07EN"];
            name3 = Main.Global.系統語言字典[comm + "10EN"];
            name4 = Main.Global.系統語言字典[comm + "11EN"];
        }
        else
        {
            name1 = Main.Global.系統語言字典[comm + "06ID"];
            name2 = Main.Global.系統語言字典[comm + "07ID"];
            name3 = Main.Global.系統語言字典[comm + "10ID"];
            name4 = Main.Global.系統語言字典[comm + "11ID"];
        }
        barChart.AddSerie<Line>(name1);
        foreach (var item in 合約金額1)
        {
            barChart.AddData(0, item);
        }

        barChart.AddSerie<Bar>(name2);
        foreach (var item in 付款金額)
        {
            barChart.AddData(1, item);
        }
        barChart.AddSerie<Bar>(name3);
        foreach (var item in 超額)
        {
            barChart.AddData(2, item);
        }
        barChart.AddSerie<Bar>(name4);
        foreach (var item in 成本)
        {
            barChart.AddData(3, item);
        }

        foreach (var item in 品號)
        {
            barChart.AddXAxisData(item);
        }
        var legends = barChart.EnsureChartComponent<Legend>();
        legends.show = true;
        legends.location = new Location
        {
            align = Location.Align.TopLeft,
            top = 70,
            left = 100
        };
        //// 開啟chart標籤並修改
        var tooltip = barChart.EnsureChartComponent<Tooltip>();
        tooltip.show = true;
        tooltip.fixedY = -100;
        tooltip.numericFormatter = "0,0M";

        var YAxis = barChart.GetOrAddChartComponent<YAxis>();

        YAxis.axisLabel.numericFormatter = "0,0M";
    }
    #endregion    
    IEnumerator 採購一級明細表(string paText)
    {
        讀取面板.SetActive(true);
        string comm = "採購一級明細表1";
        string se = Global.預設伺服器路徑;
        string PA2 = "";
        if (Main.Global.系統語言 == "簡體中文")
        {
            PA2 = "繁體中文";
        }
        else
        {
            PA2 = Main.Global.系統語言;
        }
        string PA1 = paText;
        // Unlike the other requests, the language goes in PA2 and the key in PA1.
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA2={3}", comm, se, PA1, PA2);
        using (UnityWebRequest request1 = UnityWebRequest.Get(url))
        {
            yield return request1.SendWebRequest();           // 等待傳輸完成
            if (request1.result == UnityWebRequest.Result.ConnectionError)
            {
                讀取面板.SetActive(false);
                yield break;
            }
            jsond = JSON.Parse(request1.downloadHandler.text);
            Debug.Log(jsond);
        }
        int sum = 0;
        // Each row's request runs and finishes before the next one starts. Rendering therefore
        // begins only after every row has had its column 24 set.
        for (int i = 0; i < jsond.Count; i++)
        {
            string pa = jsond[i][12].ToString().Trim('"');
            yield return StartCoroutine(加權平均(pa, i));  // 等待協程執行完畢

        }

        //修整資料
        for (int i = 0; i < jsond.Count; i++)
        {
            GameObject go = GameObject.Instantiate(buttonPrefab5);
            go.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -sum);
            go.transform.SetParent(buttonParent5, false);

            Button[] btnReportUnit = go.GetComponentsInChildren<Button>();
            Image[] childImage = go.GetComponentsInChildren<Image>();
            TextMeshProUGUI[] texts = go.GetComponentsInChildren<TextMeshProUGUI>();

            // Two-digit row numbers: i = 0 gives "01" and i = 9 gives "10".
            if (i < 9)
            { texts[0].text = "0" + (i + 1); }
            else
            { texts[0].text = (i + 1).ToString(); }

            // Columns 2 to 4 go to the first three text fields and column 5 to texts[9], which the
            // popup shows. Column 6, rounded, is shown in texts[4].
            texts[1].text = (string)jsond[i][2];
            texts[2].text = (string)jsond[i][3];
            texts[3].text = (string)jsond[i][4];
            texts[9].text = (string)jsond[i][5];

            int c6 = (int)(Math.Round(double.Parse((string)jsond[i][6])));

            texts[4].text = c6.ToString();
            double c8 = double.Parse((string)jsond[i][8]);
            int c82 = (int)(Math.Round(c8));
            texts[5].text = c82.ToString("#,##0");
            int c9 = (int)(Math.Round(double.Parse((string)jsond[i][9])));
            texts[6].text = c9.ToString("#,##0");
            double c10 = double.Parse((string)jsond[i][24]);
            int c10s = (int)Math.Round(c10);
            texts[7].text = c10s.ToString("#,##0");
            // When column 8 rounds to 0, no deviation is computed and the row keeps its prefab
            // colors.
            if (c82 == 0)
            {
                texts[8].text = "0 % →";
            }
            else
            {
                // Deviation of column 8 from column 24, as a percent of column 8, rounded away
                // from zero. For example, 100 and 80 give "20 % ↗", and 100 and 120 give "-20 %
                // ↘".
                int b1 = (int)Math.Round(((c8 - c10) / c8 * 100), MidpointRounding.AwayFromZero);
                int b2 = Math.Abs(b1);
                if (b1 > 0)
                {
                    texts[8].text = b1.ToString() + " % ↗";
                }
                else if (b1 < 0)
                {
                    texts[8].text = b1.ToString() + " % ↘";

                }
                else if (b1 == 0)
                {
                    texts[8].text = "0 % →";
                }

                // Size of the deviation picks the row color: below 5 no change, 5 to under 15
                // light green, 15 to under 30 blue, and 30 or more pink.
                if ((b2 >= 5) && (b2 < 15))
                {
                    foreach (Image image in childImage)
                    {
                        // Only images directly under the row root are recolored, so nested images
                        // inside buttons keep their colors.
                        if (image.transform.parent == go.transform)
                        {
                            image.color = new Color32(160, 255, 160, 255);
                        }
                    }
                }
                else if ((b2 >= 15) && (b2 < 30))
                {
                    foreach (Image image in childImage)
                    {
                        if (image.transform.parent == go.transform)
                        {
                            image.color = new Color32(0, 200, 255, 255);
                        }
                    }
                }
                else if ((b2 >= 30))
                {
                    foreach (Image image in childImage)
                    {
                        if (image.transform.parent == go.transform)
                        {
                            image.color = new Color32(255, 160, 160, 255);
                        }
                    }
                }
            }

            //接收單號
            for (int j = 14; j < 21; j++)
            {
                if (!string.IsNullOrEmpty((string)jsond[i][j]))
                {
                    string pa = jsond[i][j].ToString().Trim('"');
                    texts[3].text += "、" + pa;
                }
            }

            
            string a1 = jsond[i][27].ToString().Trim('"');
            string a2 = jsond[i][28].ToString().Trim('"');

            // The picture is only read from the local cache folder using columns 27 and 28. When
            // no file exists, the 沒圖 sprite's texture is shown instead.
            string filePath1 = Application.persistentDataPath + "/image/" + a1 + "_" + a2 + ".jpg";

            if (File.Exists(filePath1))
            {
                //如果圖片已存在，直接使用緩存圖片
                byte[] 圖片1 = File.ReadAllBytes(filePath1);
                // The 2×2 size is a placeholder; LoadImage replaces it with the JPEG's dimensions.
                Texture2D tex1 = new Texture2D(2, 2);
                tex1.LoadImage(圖片1);
                go.GetComponentInChildren<RawImage>().texture = tex1;
            }
            else
            {
                //如果本地沒有保存該張圖檔
                go.GetComponentInChildren<RawImage>().texture = 沒圖.texture;
            }

            // Captured per row, so each row's button opens the popup with its own note text.
            TextMeshProUGUI nineText =texts[9];
            // The second Button found in hierarchy order opens the popup; the first is not wired
            // here.
            Button ItemText = btnReportUnit[1]; // 取第二項按鈕
            ItemText.onClick.AddListener(() =>
            {
                彈出面板.SetActive(true);
                備註s.text = nineText.text;
            });

            // Detail rows are 100 apart, and the final sum becomes the container height.
            sum += 100;
            copy5.Add(go);
        }
        buttonceneter5.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter5.GetComponent<RectTransform>().sizeDelta.x, sum);
        讀取面板.SetActive(false);
    }
    private IEnumerator 最近日期(string pa, int i)
    {
        string comm = "最近日期";
        string se = Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA3={2}", comm, se, pa);
        using (UnityWebRequest request1 = UnityWebRequest.Get(url))
        {
            yield return request1.SendWebRequest();           // 等待傳輸完成
            if (request1.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }

            JSONNode json = JSONNode.Parse(request1.downloadHandler.text);
            jsond[i][24] = json[1];
        }
    }
    private IEnumerator 加權平均(string pa, int i)
    {
        string comm = "加權平均";
        string se = Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA3={2}", comm, se, pa);
        using (UnityWebRequest request1 = UnityWebRequest.Get(url))
        {
            yield return request1.SendWebRequest();           // 等待傳輸完成
            if (request1.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }

            JSONNode json = JSONNode.Parse(request1.downloadHandler.text);
            // A null parse result stores "0". Otherwise element 1 of the reply becomes column 24,
            // the comparison value used for the deviation. A connection error leaves column 24
            // untouched.
            if (json == null)
            {
                jsond[i][24] = "0";
            }
            else
            {                
                jsond[i][24] = json[1];
            }
        }
    }
    /// <summary>
    /// Resets the breakdown to the grand total view and hides the back button that a 彙總1 row click
    /// showed.
    /// </summary>
    public void 公司名清除()
    {
        表格上一頁.SetActive(false);
        公司名 = "";
        StartCoroutine(採購清單讀取1(公司名, 總和));

    }
    /// <summary>
    /// Sorts the rows of json in place, descending by column a read as a number. Every value is
    /// written back as a string.
    /// </summary>
    private void 降冪(JSONNode json, int a)
    {
        List<List<string>> combinedList = new List<List<string>>();
        for (int i = 0; i < json.Count; i++)
        {
            // 建立第二維度的 List
            List<string> row = new List<string>();

            // 依次將子層的值新增到第二維度的 List 中
            for (int j = 0; j < json[i].Count; j++)
            {
                row.Add(json[i][j].ToString().Trim('"'));
            }

            // 將第二維度的 List 新增到第一維度的 List 中
            combinedList.Add(row);
        }
        // OrderByDescending is stable, so tied rows keep their server order. For example, column
        // values 10, 30 and 20 become 30, 20, 10. A non-numeric value in column a makes
        // double.Parse throw.
        combinedList = combinedList
         .OrderByDescending(row =>
         {
             // 解析需要比較的值
             return double.Parse(row[a]);
         })
         .ToList();
        // The rows are copied back position by position, so the same nodes stay in the caller's
        // table and listeners indexing it see the new order.
        for (int i = 0; i < json.Count; i++)
        {
            for (int j = 0; j < json[i].Count; j++)
            {
                json[i][j] = combinedList[i][j];

            }
        }
    }

    #region 網頁讀取
    [SerializeField] private GameObject 網頁面板;
    UniWebView webView;
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        GameObject webViewObject = new GameObject("UniWebView");
        webView = webViewObject.AddComponent<UniWebView>();
        // Converts the panel's reference-unit rectangle to screen pixels, and negates y because
        // anchored y grows upward while the frame's y grows downward. For example, anchored (100,
        // −50), size 800×600, scale 1.2 and xbar 240 give a frame of (360, 60, 960, 720).
        webView.Frame = new Rect(panelRectTransform.anchoredPosition.x * scale + xbar,
                    -panelRectTransform.anchoredPosition.y * scale + ybar,
                    panelRectTransform.sizeDelta.x * scale,
                    panelRectTransform.sizeDelta.y * scale);
        // Both Chinese settings load one help page and every other language loads the other;
        // setting_* repeats this mapping.
        if ((Main.Global.系統語言 == "繁體中文") || (Main.Global.系統語言 == "簡體中文"))
        { webView.Load("https://help.example/2023/07/12/erp-app-29/", false); }
        else
        { webView.Load("https://help.example/2023/07/12/erp-app-30/", false); }
        StartCoroutine(說明顯示查詢());
    }
    private IEnumerator 說明顯示查詢()
    {
        string comm = "說明顯示查詢";
        string se = Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-29-30";
        // The record is keyed by person, page id, year and two-digit month. For example, month 7
        // is sent as "07".
        DateTime currentDate = DateTime.Now;
        int year = currentDate.Year;
        string PB5 = year.ToString();//YYYY
        int month = currentDate.Month;//MM
        string PB6 = "";
        if (month < 10)
        {
            PB6 = "0" + month.ToString();
        }
        else
        {
            PB6 = month.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}", comm, se, PB1, PB2, PB5, PB6);
        using (UnityWebRequest request1 = UnityWebRequest.Get(url))
        {
            yield return request1.SendWebRequest();           // 等待傳輸完成
            if (request1.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }
            JSONNode json0 = JSONNode.Parse(request1.downloadHandler.text);
            int a1;
            int a2;
            bool b1 = false;
            // An existing record supplies counter a1 from element 2 and a2 from element 3. The
            // page is shown while a1 is below 3, and then both counters go up; otherwise only a1
            // goes up. For example, a1 = 2 shows the page and stores 3, and the next visit only
            // stores 4.
            if (json0.Count > 0)
            {
                a1 = Mathf.RoundToInt(float.Parse(json0[2].ToString().Trim('"')));  // 四捨五入為最接近的整數
                a2=Mathf.RoundToInt(float.Parse(json0[3].ToString().Trim('"')));// 四捨五入為最接近的整數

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
                // With no record for this month, the page is shown and both counters start at 1,
                // so the record is created rather than updated.
                網頁面板.SetActive(true);
                webView.Show();
                a1 = 1;
                a2 = 1;
                b1 = true;
            }
            // Waits for the insert or update to finish so this coroutine ends after the counters
            // are stored.
            if (b1)
            {
                yield return StartCoroutine(說明顯示新增(a1, a2));
            }
            else
            {
                yield return StartCoroutine(說明顯示修改(a1, a2));
            }
        }
    }
    /// <summary>
    /// Creates this month's counter record; the response is only checked for a connection error.
    /// </summary>
    IEnumerator 說明顯示新增(int a1, int a2)
    {
        string comm = "說明顯示新增";
        string se = Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-29-30";
        string PB3 = a1.ToString();
        string PB4 = a2.ToString();
        DateTime currentDate = DateTime.Now;
        int year = currentDate.Year;
        string PB5 = year.ToString();//YYYY
        int month = currentDate.Month;//MM
        string PB6 = "";
        if (month < 10)
        {
            PB6 = "0" + month.ToString();
        }
        else
        {
            PB6 = month.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PB1, PB2, PB3, PB4, PB5, PB6);
        using (UnityWebRequest request1 = UnityWebRequest.Get(url))
        {
            yield return request1.SendWebRequest();           // 等待傳輸完成
            if (request1.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }
        }
    }
    /// <summary>
    /// Writes the incremented counters to the existing record; the response is only checked for a
    /// connection error.
    /// </summary>
    IEnumerator 說明顯示修改(int a1, int a2)
    {
        string comm = "說明顯示修改";
        string se = Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-29-30";
        string PB3 = a1.ToString();
        string PB4 = a2.ToString();
        DateTime currentDate = DateTime.Now;
        int year = currentDate.Year;
        string PB5 = year.ToString();//YYYY
        int month = currentDate.Month;//MM
        string PB6 = ""; 
        if (month < 10)
        {
            PB6 = "0" + month.ToString();
        }
        else
        {
            PB6 = month.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PB1, PB2, PB3, PB4, PB5, PB6);       
        using (UnityWebRequest request1 = UnityWebRequest.Get(url))
        {
            yield return request1.SendWebRequest();           // 等待傳輸完成
            if (request1.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }
        }
    }
    #endregion
    public void 明細關閉()
    {
        if (copy5 != null)
        {
            DeletetextCopy5();
        }

        // With 判斷 still 0, neither branch runs and 表格3 stays active.
        if (判斷 == 1)
        {
            表格3.SetActive(false);
            表格1.SetActive(true);
        }
        else if (判斷 == 2)
        {
            表格3.SetActive(false);
            表格2.SetActive(true);
        }
        判斷 = 0;
    }
    public void 彈出面板關閉()
    {
        備註s.text = "";
        彈出面板.SetActive(false);
    }
    public void 圖表轉表格()
    {
        圖表.SetActive(false);
        表格1.SetActive(true);
    }
    public void 圖表轉表格1()
    {
        圖表.SetActive(false);
        表格.SetActive(true);
    }
    /// <summary>
    /// Each switch to the chart redraws it from the full 彙總3, replacing any filtered chart left by
    /// 繪圖1, and hides its back button.
    /// </summary>
    public void 表格1轉圖表()
    {
        圖表.SetActive(true);
        表格.SetActive(false);
        繪圖();
        圖表上一頁.SetActive(false);
    }
    public void 表格轉圖表()
    {
        圖表.SetActive(true);
        表格1.SetActive(false);
        繪圖();
        圖表上一頁.SetActive(false);
    }
    /// <summary>
    /// Returns from a filtered chart to the full one.
    /// </summary>
    public void 圖表上頁()
    {
        圖表上一頁.SetActive(false);
        繪圖();
    }
    /// <summary>
    /// Destroys the 計算3 rows, so the next name click in the second strip starts with an empty
    /// table.
    /// </summary>
    public void 表格上頁()
    {
        if (copy4 != null)
        {
            DeletetextCopy4();
        }
        表格1.SetActive(true);
        表格2.SetActive(false);
    }
    /// <summary>
    /// Destroy takes effect at the end of the frame. The list is cleared now so the next render
    /// records only its own rows.
    /// </summary>
    public void DeletetextCopy1()
    {
        foreach (GameObject copy1s in copy1)
        {
            Destroy(copy1s);
        }
        copy1.Clear();
    }
    public void DeletetextCopy4()
    {
        foreach (GameObject copy4s in copy4)
        {
            Destroy(copy4s);
        }
        copy4.Clear();
    }
    public void DeletetextCopy5()
    {
        foreach (GameObject copy5s in copy5)
        {
            Destroy(copy5s);
        }
        copy5.Clear();
    }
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
    #region 按鈕
    /// <summary>
    /// Changes the global language and refreshes the labels, the button order and the help page.
    /// Rows and chart legends already drawn keep their old text until they are rebuilt.
    /// </summary>
    public void setting_中()
    {
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/07/12/erp-app-29/");
    }
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/07/12/erp-app-29/");
    }
    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/07/12/erp-app-30/");
    }
    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/07/12/erp-app-30/");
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
    /// Loads a scene by build index: 1 for updates and idle logout, 3 for exit.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }

    #endregion
    /// <summary>
    /// Orders the four language buttons so the current language comes last. For example, English
    /// gives 中, 簡, 印, then 英. Both branches build the same arrays; the second nulls the old entries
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
            // The current language's button is moved to (1200, 1200), away from the row. The other
            // three sit at x = 0, 300 and 600.
            if (i == 3)
            {
                rectTransform.anchoredPosition = new Vector2(1200, 1200);//語言選擇
            }
            else
            {
                rectTransform.anchoredPosition = new Vector2(300 * i, 0);
            }
        }
    }
    /// <summary>
    /// Each label reads the key "H13" plus a two-digit code plus the language suffix. Codes are
    /// shared between tables, so for example 05 fills all three contract number headers. Any
    /// unrecognised language falls back to the ID suffix.
    /// </summary>
    private void 系統語言轉換()
    {
        string comm = "H13";
        if (Main.Global.系統語言 == "繁體中文")
        {
            中.text = Main.Global.系統語言字典[comm + "00CH"];
            英.text = Main.Global.系統語言字典[comm + "01CH"];
            印.text = Main.Global.系統語言字典[comm + "02CH"];
            簡.text = Main.Global.系統語言字典[comm + "04CH"];
            選擇語言.text = Main.Global.系統語言字典[comm + "03CH"];

            合約號.text = Main.Global.系統語言字典[comm + "05CH"];
            材料成本.text = Main.Global.系統語言字典[comm + "06CH"];
            已使用.text = Main.Global.系統語言字典[comm + "07CH"];
            使用比.text = Main.Global.系統語言字典[comm + "08CH"];
            超額.text = Main.Global.系統語言字典[comm + "09CH"];
            未付款.text = Main.Global.系統語言字典[comm + "10CH"];
            已付款.text = Main.Global.系統語言字典[comm + "11CH"];
            付款比.text = Main.Global.系統語言字典[comm + "12CH"];
            無合約號採購.text = Main.Global.系統語言字典[comm + "13CH"];
            合計.text = Main.Global.系統語言字典[comm + "14CH"];

            合約號1.text = Main.Global.系統語言字典[comm + "05CH"];
            材料成本1.text = Main.Global.系統語言字典[comm + "06CH"];
            已使用1.text = Main.Global.系統語言字典[comm + "07CH"];
            使用比1.text = Main.Global.系統語言字典[comm + "08CH"];
            超額1.text = Main.Global.系統語言字典[comm + "09CH"];
            未付款1.text = Main.Global.系統語言字典[comm + "10CH"];
            已付款1.text = Main.Global.系統語言字典[comm + "11CH"];
            付款比1.text = Main.Global.系統語言字典[comm + "12CH"];
            合計1.text = Main.Global.系統語言字典[comm + "14CH"];

            供應商類別.text = Main.Global.系統語言字典[comm + "15CH"];
            未付款21.text = Main.Global.系統語言字典[comm + "10CH"];
            百分比.text = Main.Global.系統語言字典[comm + "16CH"];
            公司名稱.text = Main.Global.系統語言字典[comm + "17CH"];
            未付款22.text = Main.Global.系統語言字典[comm + "10CH"];
            百分比1.text = Main.Global.系統語言字典[comm + "16CH"];
            合計21.text = Main.Global.系統語言字典[comm + "14CH"];
            合計22.text = Main.Global.系統語言字典[comm + "14CH"];

            項次.text = Main.Global.系統語言字典[comm + "18CH"];
            合約號2.text = Main.Global.系統語言字典[comm + "05CH"];
            品名.text = Main.Global.系統語言字典[comm + "19CH"];
            規格.text = Main.Global.系統語言字典[comm + "20CH"];
            數量.text = Main.Global.系統語言字典[comm + "21CH"];
            單價.text = Main.Global.系統語言字典[comm + "22CH"];
            總價.text = Main.Global.系統語言字典[comm + "23CH"];
            圖片.text = Main.Global.系統語言字典[comm + "24CH"];
            備註.text = Main.Global.系統語言字典[comm + "25CH"];
            採購清單.text = Main.Global.系統語言字典[comm + "26CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            中.text = Main.Global.系統語言字典[comm + "00CS"];
            英.text = Main.Global.系統語言字典[comm + "01CS"];
            印.text = Main.Global.系統語言字典[comm + "02CS"];
            簡.text = Main.Global.系統語言字典[comm + "04CS"];
            選擇語言.text = Main.Global.系統語言字典[comm + "03CS"];

            合約號.text = Main.Global.系統語言字典[comm + "05CS"];
            材料成本.text = Main.Global.系統語言字典[comm + "06CS"];
            已使用.text = Main.Global.系統語言字典[comm + "07CS"];
            使用比.text = Main.Global.系統語言字典[comm + "08CS"];
            超額.text = Main.Global.系統語言字典[comm + "09CS"];
            未付款.text = Main.Global.系統語言字典[comm + "10CS"];
            已付款.text = Main.Global.系統語言字典[comm + "11CS"];
            付款比.text = Main.Global.系統語言字典[comm + "12CS"];
            無合約號採購.text = Main.Global.系統語言字典[comm + "13CS"];
            合計.text = Main.Global.系統語言字典[comm + "14CS"];

            合約號1.text = Main.Global.系統語言字典[comm + "05CS"];
            材料成本1.text = Main.Global.系統語言字典[comm + "06CS"];
            已使用1.text = Main.Global.系統語言字典[comm + "07CS"];
            使用比1.text = Main.Global.系統語言字典[comm + "08CS"];
            超額1.text = Main.Global.系統語言字典[comm + "09CS"];
            未付款1.text = Main.Global.系統語言字典[comm + "10CS"];
            已付款1.text = Main.Global.系統語言字典[comm + "11CS"];
            付款比1.text = Main.Global.系統語言字典[comm + "12CS"];
            合計1.text = Main.Global.系統語言字典[comm + "14CS"];

            供應商類別.text = Main.Global.系統語言字典[comm + "15CS"];
            未付款21.text = Main.Global.系統語言字典[comm + "10CS"];
            百分比.text = Main.Global.系統語言字典[comm + "16CS"];
            公司名稱.text = Main.Global.系統語言字典[comm + "17CS"];
            未付款22.text = Main.Global.系統語言字典[comm + "10CS"];
            百分比1.text = Main.Global.系統語言字典[comm + "16CS"];
            合計21.text = Main.Global.系統語言字典[comm + "14CS"];
            合計22.text = Main.Global.系統語言字典[comm + "14CS"];

            項次.text = Main.Global.系統語言字典[comm + "18CS"];
            合約號2.text = Main.Global.系統語言字典[comm + "05CS"];
            品名.text = Main.Global.系統語言字典[comm + "19CS"];
            規格.text = Main.Global.系統語言字典[comm + "20CS"];
            數量.text = Main.Global.系統語言字典[comm + "21CS"];
            單價.text = Main.Global.系統語言字典[comm + "22CS"];
            總價.text = Main.Global.系統語言字典[comm + "23CS"];
            圖片.text = Main.Global.系統語言字典[comm + "24CS"];
            備註.text = Main.Global.系統語言字典[comm + "25CS"];
            採購清單.text = Main.Global.系統語言字典[comm + "26CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            中.text = Main.Global.系統語言字典[comm + "00EN"];
            英.text = Main.Global.系統語言字典[comm + "01EN"];
            印.text = Main.Global.系統語言字典[comm + "02EN"];
            簡.text = Main.Global.系統語言字典[comm + "04EN"];
            選擇語言.text = Main.Global.系統語言字典[comm + "03EN"];

            合約號.text = Main.Global.系統語言字典[comm + "05EN"];
            材料成本.text = Main.Global.系統語言字典[comm + "06EN"];
            已使用.text = Main.Global.系統語言字典[comm + "07EN"];
            使用比.text = Main.Global.系統語言字典[comm + "08EN"];
            超額.text = Main.Global.系統語言字典[comm + "09EN"];
            未付款.text = Main.Global.系統語言字典[comm + "10EN"];
            已付款.text = Main.Global.系統語言字典[comm + "11EN"];
            付款比.text = Main.Global.系統語言字典[comm + "12EN"];
            無合約號採購.text = Main.Global.系統語言字典[comm + "13EN"];
            合計.text = Main.Global.系統語言字典[comm + "14EN"];

            合約號1.text = Main.Global.系統語言字典[comm + "05EN"];
            材料成本1.text = Main.Global.系統語言字典[comm + "06EN"];
            已使用1.text = Main.Global.系統語言字典[comm + "07EN"];
            使用比1.text = Main.Global.系統語言字典[comm + "08EN"];
            超額1.text = Main.Global.系統語言字典[comm + "09EN"];
            未付款1.text = Main.Global.系統語言字典[comm + "10EN"];
            已付款1.text = Main.Global.系統語言字典[comm + "11EN"];
            付款比1.text = Main.Global.系統語言字典[comm + "12EN"];
            合計1.text = Main.Global.系統語言字典[comm + "14EN"];

            供應商類別.text = Main.Global.系統語言字典[comm + "15EN"];
            未付款21.text = Main.Global.系統語言字典[comm + "10EN"];
            百分比.text = Main.Global.系統語言字典[comm + "16EN"];
            公司名稱.text = Main.Global.系統語言字典[comm + "17EN"];
            未付款22.text = Main.Global.系統語言字典[comm + "10EN"];
            百分比1.text = Main.Global.系統語言字典[comm + "16EN"];
            合計21.text = Main.Global.系統語言字典[comm + "14EN"];
            合計22.text = Main.Global.系統語言字典[comm + "14EN"];

            項次.text = Main.Global.系統語言字典[comm + "18EN"];
            合約號2.text = Main.Global.系統語言字典[comm + "05EN"];
            品名.text = Main.Global.系統語言字典[comm + "19EN"];
            規格.text = Main.Global.系統語言字典[comm + "20EN"];
            數量.text = Main.Global.系統語言字典[comm + "21EN"];
            單價.text = Main.Global.系統語言字典[comm + "22EN"];
            總價.text = Main.Global.系統語言字典[comm + "23EN"];
            圖片.text = Main.Global.系統語言字典[comm + "24EN"];
            備註.text = Main.Global.系統語言字典[comm + "25EN"];
            採購清單.text = Main.Global.系統語言字典[comm + "26EN"];
        }
        else
        {
            中.text = Main.Global.系統語言字典[comm + "00ID"];
            英.text = Main.Global.系統語言字典[comm + "01ID"];
            印.text = Main.Global.系統語言字典[comm + "02ID"];
            簡.text = Main.Global.系統語言字典[comm + "04ID"];
            選擇語言.text = Main.Global.系統語言字典[comm + "03ID"];
            合約號.text = Main.Global.系統語言字典[comm + "05ID"];
            材料成本.text = Main.Global.系統語言字典[comm + "06ID"];
            已使用.text = Main.Global.系統語言字典[comm + "07ID"];
            使用比.text = Main.Global.系統語言字典[comm + "08ID"];
            超額.text = Main.Global.系統語言字典[comm + "09ID"];
            未付款.text = Main.Global.系統語言字典[comm + "10ID"];
            已付款.text = Main.Global.系統語言字典[comm + "11ID"];
            付款比.text = Main.Global.系統語言字典[comm + "12ID"];
            無合約號採購.text = Main.Global.系統語言字典[comm + "13ID"];
            合計.text = Main.Global.系統語言字典[comm + "14ID"];

            合約號1.text = Main.Global.系統語言字典[comm + "05ID"];
            材料成本1.text = Main.Global.系統語言字典[comm + "06ID"];
            已使用1.text = Main.Global.系統語言字典[comm + "07ID"];
            使用比1.text = Main.Global.系統語言字典[comm + "08ID"];
            超額1.text = Main.Global.系統語言字典[comm + "09ID"];
            未付款1.text = Main.Global.系統語言字典[comm + "10ID"];
            已付款1.text = Main.Global.系統語言字典[comm + "11ID"];
            付款比1.text = Main.Global.系統語言字典[comm + "12ID"];
            合計1.text = Main.Global.系統語言字典[comm + "14ID"];

            供應商類別.text = Main.Global.系統語言字典[comm + "15ID"];
            未付款21.text = Main.Global.系統語言字典[comm + "10ID"];
            百分比.text = Main.Global.系統語言字典[comm + "16ID"];
            公司名稱.text = Main.Global.系統語言字典[comm + "17ID"];
            未付款22.text = Main.Global.系統語言字典[comm + "10ID"];
            百分比1.text = Main.Global.系統語言字典[comm + "16ID"];
            合計21.text = Main.Global.系統語言字典[comm + "14ID"];
            合計22.text = Main.Global.系統語言字典[comm + "14ID"];

            項次.text = Main.Global.系統語言字典[comm + "18ID"];
            合約號2.text = Main.Global.系統語言字典[comm + "05ID"];
            品名.text = Main.Global.系統語言字典[comm + "19ID"];
            規格.text = Main.Global.系統語言字典[comm + "20ID"];
            數量.text = Main.Global.系統語言字典[comm + "21ID"];
            單價.text = Main.Global.系統語言字典[comm + "22ID"];
            總價.text = Main.Global.系統語言字典[comm + "23ID"];
            圖片.text = Main.Global.系統語言字典[comm + "24ID"];
            備註.text = Main.Global.系統語言字典[comm + "25ID"];
            採購清單.text = Main.Global.系統語言字典[comm + "26ID"];
        }
    }

    private void 初始化系統語言()
    {
        Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int i = 1; i <= Global.系統語言資料.Length; i++)
        {
            try
            {
                string m1 = Global.系統語言資料[i].ToString().Substring(0, 3) + Global.系統語言資料[i].ToString().Substring(4, 2) +
                    Global.系統語言資料[i].ToString().Substring(7, 2);
                Global.系統語言字典.Add(m1, Global.系統語言資料[i].ToString().Substring(10));
            }
            catch { }
        }
    }

    /// <summary>
    /// scale, xbar and ybar are set in Start from the screen size and passed to 網頁 to map reference
    /// units to pixels.
    /// </summary>
    private float scale;
    private float xbar;
    private float ybar;
    RectTransform panelRectTransform;
    public GameObject panel;
    /// <summary>
    /// Language buttons in display order, rebuilt by each 語言選擇按鈕 call.
    /// </summary>
    private UnityEngine.UI.Button[] bts;
    [SerializeField] private GameObject 讀取面板;
    [SerializeField] private TextMeshProUGUI 讀取;
    /// <summary>
    /// dotCount is the number of dots currently appended by AnimateText, from 0 to 3; loadingText
    /// holds those dots.
    /// </summary>
    private int dotCount = 0;
    private string loadingText = "";
}
