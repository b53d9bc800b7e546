/*
 * Runs a Unity screen where a user reviews documents pulled from an HTTP backend and approves or
 * voids them. Every server call is a GET to Main.Global.阿帕契路徑, where comm picks the query and se
 * carries Main.Global.預設伺服器路徑. Start sizes the UI and chains the driver list, the vehicle list and
 * the two document lists. A document row opens 畫面2, and each detail line fetches its spec text
 * into the shared js1 and js2 fields before it is drawn. 審核 and 作廢 send the number held in 領料單號s,
 * then clear the selection, destroy the rows tracked in copy1 to copy3 and reload, while Update
 * polls for a server update flag and an idle timeout.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;
using TMPro;
using SimpleJSON;
using System.Linq;
using UnityEngine.SceneManagement;
using System.IO;


/// <summary>
/// Holds every UI reference and all screen state. Unity calls Start once and Update each frame, and
/// each server exchange is a coroutine started from those methods or from a button callback.
/// </summary>
public class 倉儲領料審核 : MonoBehaviour
{
    /// <summary>
    /// Prefab and parent for the pick buttons built by 車號讀取.
    /// </summary>
    public GameObject buttonPrefab0; //生成按鈕1
    public Transform buttonParent0; //生成按鈕父類1
    public GameObject buttonceneter0; //生成按鈕中心長度1

    /// <summary>
    /// Prefab and parent for the pick buttons built by 司機讀取.
    /// </summary>
    public GameObject buttonPrefab;  //生成按鈕
    public Transform buttonParent;  //生成按鈕父類
    public GameObject buttonceneter;  //生成按鈕中心長度

    /// <summary>
    /// Rows of the first document list built by 倉儲領料申請單據; buttonceneter1's height is set to fit
    /// them.
    /// </summary>
    public GameObject buttonPrefab1; //生成按鈕1
    public Transform buttonParent1; //生成按鈕父類1
    public GameObject buttonceneter1; //生成按鈕中心長度1
    private TextMeshProUGUI[] texts1;//生成文字1

    /// <summary>
    /// Rows of the second document list built by 倉儲領料申請單據1; buttonceneter2's height is set to fit
    /// them.
    /// </summary>
    public GameObject buttonPrefab2; //生成按鈕2
    public Transform buttonParent2; //生成按鈕父類2
    public GameObject buttonceneter2; //生成按鈕中心長度2
    private TextMeshProUGUI[] texts2;//生成文字2

    /// <summary>
    /// Detail rows built by 倉儲領料申請明細; buttonceneter3's height is set to fit them.
    /// </summary>
    public GameObject buttonPrefab3; //生成按鈕3
    public Transform buttonParent3; //生成按鈕父類3
    public GameObject buttonceneter3; //生成按鈕中心長度3
    private TextMeshProUGUI[] texts3;//生成文字3


    /// <summary>
    /// Static labels that 系統語言轉換 fills from the language dictionary; t and t1 are legacy Text, the
    /// rest are TextMeshPro.
    /// </summary>
    [SerializeField] private Text t;
    [SerializeField] private TextMeshProUGUI 倉儲單號;
    [SerializeField] private TextMeshProUGUI 使用地點;
    [SerializeField] private TextMeshProUGUI 領料單號;
    [SerializeField] private TextMeshProUGUI 使用地點1;
    [SerializeField] private TextMeshProUGUI 指定倉庫;
    [SerializeField] private TextMeshProUGUI 車牌號碼;
    [SerializeField] private TextMeshProUGUI 司機;

    [SerializeField] private Text t1;
    [SerializeField] private TextMeshProUGUI 品名;
    [SerializeField] private TextMeshProUGUI 規格;
    [SerializeField] private TextMeshProUGUI 入庫;
    [SerializeField] private TextMeshProUGUI 出庫;
    [SerializeField] private TextMeshProUGUI 單位;
    [SerializeField] private TextMeshProUGUI 備註;

    /// <summary>
    /// The current selection. 領料單號s is the number the approve and void requests send, and 車牌號碼s and
    /// 司機s are filled by the pick buttons. All three are cleared after an action and by 上一頁.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 領料單號s;
    [SerializeField] private TextMeshProUGUI 車牌號碼s;
    [SerializeField] private TextMeshProUGUI 司機s;

    /// <summary>
    /// Per-line scratch results: js1 holds the left-hand and js2 the right-hand parts of each x=y
    /// spec pair. 倉儲領料申請明細 reads them only after both lookups for the current line have finished.
    /// </summary>
    private JSONNode js1;
    private JSONNode js2;

    /// <summary>
    /// toggle gates 審核 and 作廢, where on means only a notice is shown, and it picks 畫面11 or 畫面12 in
    /// 切換.
    /// </summary>
    [SerializeField] private Toggle toggle;
    [SerializeField] private Toggle toggle1;

    [SerializeField] private GameObject 選擇司機面板;
    [SerializeField] private GameObject 選擇車號面板;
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

    /// <summary>
    /// 畫面1 holds the document lists and 畫面2 the detail view; every switch in this class turns one
    /// on and the other off.
    /// </summary>
    [SerializeField] private GameObject 畫面1;
    [SerializeField] private GameObject 畫面2;
    [SerializeField] private GameObject 畫面11;
    [SerializeField] private GameObject 畫面12;
    [SerializeField] private GameObject 彈出面板;
    [SerializeField] private TextMeshProUGUI 彈出面板s;

    /// <summary>
    /// Taken from this GameObject when not assigned; Start sets its match mode from the screen
    /// shape.
    /// </summary>
    public CanvasScaler canvasScaler;

    float timeSinceLastInteraction = 0f; // 計時器，記錄距離上次互動的時間

    /// <summary>
    /// Only counted when Main.Global.快速登入 is false; going past it loads scene 1.
    /// </summary>
    public float idleTime = 300f; // 300秒 = 5分鐘

    /// <summary>
    /// Accumulates frame time; each time it reaches interval, Update starts 判斷更新 and resets it, so
    /// the update check runs about once a minute.
    /// </summary>
    float timer = 0f;

    float interval = 60f; // 每60秒更新一次

    /// <summary>
    /// Dots that AnimateText appends to the captured loading text; dotCount runs from 0 to 3.
    /// </summary>
    string loadingText = "";

    [SerializeField] private GameObject 讀取面板;
    [SerializeField] private TextMeshProUGUI 讀取;

    int dotCount = 0;


    /// <summary>
    /// Language buttons in layout order; the last slot always holds the current language, which
    /// 語言選擇按鈕 moves away from the row.
    /// </summary>
    private Button[] bts;

    /// <summary>
    /// Its texture is shown on detail rows that have no image file on disk.
    /// </summary>
    public Sprite 沒圖;


    [SerializeField] private GameObject 網頁面板;

    /// <summary>
    /// Null until 網頁 runs from Start; the language setters and the show and hide handlers reuse
    /// this one instance.
    /// </summary>
    UniWebView webView;


    /// <summary>
    /// Only its RectTransform is read, to place the web view over it.
    /// </summary>
    public GameObject panel;  // 引用該物件的 RectTransform
    /// <summary>
    /// scale, xbar and ybar map 1600x1000 reference-canvas units to screen pixels as pixels = units
    /// * scale + bar.
    /// </summary>
    float scale;
    float xbar;
    float ybar;

    RectTransform panelRectTransform;



    /// <summary>
    /// The scaling values must be set before 網頁 runs, because it reads scale, xbar and ybar to
    /// place the web view.
    /// </summary>
    void Start()
    {
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.Landscape;

        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        float screenAspec = screenWidth / screenHeight;
        if (canvasScaler == null)
        {
            // 獲取CanvasScaler組件
            canvasScaler = GetComponent<CanvasScaler>();
        }

        // 判斷寬高比是否更接近16:10、
        if (screenAspec > 1.6)
        {
            // Wider than 16:10 matches height; for example 1920x1080 has an aspect of 1.78. A
            // 1280x1024 screen (1.25) takes the else branch and matches width.
            canvasScaler.matchWidthOrHeight = 1.0f;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0.0f;
        }

        // Matching width gives scale = width / 1600, and the spare height is split top and bottom.
        // At 1280x1024 the scale is 0.8 and ybar is (1024 - 800) / 2 = 112.
        if (canvasScaler.matchWidthOrHeight == 0.0f)
        {
            scale = screenWidth / 1600.0f;
            xbar = 0.0f;
            ybar = (screenHeight - (1000 * scale)) / 2.0f;
        }
        else
        {
            // Matching height: at 1920x1080 the scale is 1.08 and xbar is (1920 - 1728) / 2 = 96.
            scale = Screen.height / 1000.0f;
            xbar = (screenWidth - (1600 * scale)) / 2.0f;
            ybar = 0.0f;
        }

        panelRectTransform = panel.GetComponent<RectTransform>();

        // Labels and the language-button layout are set before any data arrives.
        系統語言轉換();

        語言選擇按鈕();

        // Runs the update check at once; after that Update repeats it every interval.
        StartCoroutine(判斷更新());

        StartCoroutine(AnimateText());

        // The loading panel stays up until the chained loads finish or one of them fails to
        // connect.
        讀取面板.SetActive(true);

        畫面1.SetActive(true);

        畫面2.SetActive(false);

        // Starts the chain 司機讀取, 車號讀取, 倉儲領料申請單據, 倉儲領料申請單據1. Each step waits for the one before, so
        // a connection error in either of the first two stops the rest.
        StartCoroutine(司機讀取());


        網頁(panelRectTransform, scale, xbar,ybar);


    }


    /// <summary>
    /// Endless loop. The base text is captured once, so later changes to 讀取.text are overwritten
    /// every half second. The sequence is base plus one, two and three dots, then the bare base, a
    /// two-second cycle.
    /// </summary>
    IEnumerator AnimateText()
    {
        var qqq = (讀取.text).ToString();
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
                // 重置文字
                loadingText = "";
                dotCount = 0;
            }
            讀取.text = qqq + loadingText;

        }
    }

    /// <summary>
    /// Asks the server for its update state, and only the exact body 系統更新 loads scene 1. A
    /// connection error is ignored until the next poll from Update.
    /// </summary>
    IEnumerator 判斷更新()
    {
        string qqqqq2 = "更新";

        string s2 = (Main.Global.阿帕契路徑 + "comm={0}").Replace("{0}", qqqqq2);
        UnityWebRequest request1 = UnityWebRequest.Get(s2);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        string resultvalue1 = (request1.downloadHandler.text).ToString();
        Debug.Log(resultvalue1);
        if (resultvalue1 == "系統更新")
        {
            change_Secen(1);
        }
    }

    /// <summary>
    /// Each frame runs the timed update poll and, unless 快速登入 is set, the idle timer.
    /// </summary>
    void Update()
    {
        timer += Time.deltaTime;

        if (timer >= interval)
        {
            StartCoroutine(判斷更新());

            timer = 0;
        }

        // With 快速登入 on, the idle timeout is skipped entirely. Input.anyKeyDown is true on the
        // first frame of any key or mouse-button press.
        if (!Main.Global.快速登入)
        {
            // 檢查是否有鍵盤輸入
            if (Input.anyKeyDown)
            {
                timeSinceLastInteraction = 0f; // 如果有，重置計時器
            }
            else
            {
                timeSinceLastInteraction += Time.deltaTime; // 如果沒有，增加計時器數量
            }

            // 如果時間超過閒置時間
            if (timeSinceLastInteraction > idleTime)
            {
                // Same target scene as the server update check.
                change_Secen(1);
            }

        }
    }

    /// <summary>
    /// Builds one pick button per driver entry; a click copies that entry into 司機s and closes the
    /// driver panel. The chain then moves on to 車號讀取.
    /// </summary>
    IEnumerator 司機讀取()
    {

        string qqqqq1 = "倉儲司機紀錄";//SQL資料庫名稱
        string qqqqq2 = Main.Global.預設伺服器路徑;
        string s2 = (Main.Global.阿帕契路徑 + "comm={0}&se={1}").Replace("{0}", qqqqq1).Replace("{1}", qqqqq2);

        UnityWebRequest request1 = UnityWebRequest.Get(s2);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        string resultvalue1 = (request1.downloadHandler.text).ToString();
        JSONNode json = JSON.Parse(resultvalue1);

        Debug.Log(json);

        for (int i = 0; i < json.Count; i++)
        {
            GameObject buttonObj = Instantiate(buttonPrefab); //生成按鈕
            // Buttons sit 48 units apart from y = -200, so the third one (i = 2) lands at -296.
            buttonObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(500, -200-48 * i);//Youoffset為向下相對偏移量
            buttonObj.transform.SetParent(buttonParent, false);//改變父物件
            Button button = buttonObj.GetComponentInChildren<Button>();



            // A null entry gets an empty label and is replaced with an empty string, so clicking
            // it sets 司機s to empty.
            if (json[i] == null)
            {
                buttonObj.GetComponentInChildren<TextMeshProUGUI>().text = "";
                json[i] = "";

            }
            else
            {
                var s1 = (json[i]).ToString().Trim('"');
                buttonObj.GetComponentInChildren<TextMeshProUGUI>().text = s1;
            }

            // A fresh copy of i for each closure; the for-loop variable itself is shared, so
            // capturing it would give every button the value after the loop ends.
            int index = i;


            button.onClick.AddListener(() =>
            {
                var s = (json[index]).ToString().Trim('"');
                司機s.text = s;
                選擇司機面板.SetActive(false);
            });

        }

        yield return StartCoroutine(車號讀取());

    }

    /// <summary>
    /// Same pattern as 司機讀取 for the vehicle list: a click writes 車牌號碼s and closes the vehicle
    /// panel, then the chain moves on to the document lists.
    /// </summary>
    IEnumerator 車號讀取()
    {

        string qqqqq1 = "倉儲車號紀錄";//SQL資料庫名稱
        string qqqqq2 = Main.Global.預設伺服器路徑;
        string s2 = (Main.Global.阿帕契路徑 + "comm={0}&se={1}").Replace("{0}", qqqqq1).Replace("{1}", qqqqq2);

        UnityWebRequest request1 = UnityWebRequest.Get(s2);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        string resultvalue1 = (request1.downloadHandler.text).ToString();
        JSONNode json = JSON.Parse(resultvalue1);

        Debug.Log(json);

        for (int i = 0; i < json.Count; i++)
        {
            GameObject buttonObj = Instantiate(buttonPrefab0); //生成按鈕
            buttonObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(500, -200 - 48 * i);//Youoffset為向下相對偏移量
            buttonObj.transform.SetParent(buttonParent0, false);//改變父物件
            Button button = buttonObj.GetComponentInChildren<Button>();



            if (json[i] == null)
            {
                buttonObj.GetComponentInChildren<TextMeshProUGUI>().text = "";
                json[i] = "";

            }
            else
            {
                var s1 = (json[i]).ToString().Trim('"');
                buttonObj.GetComponentInChildren<TextMeshProUGUI>().text = s1;
            }

            int index = i;


            button.onClick.AddListener(() =>
            {
                var s = (json[index]).ToString().Trim('"');
                車牌號碼s.text = s;
                選擇車號面板.SetActive(false);
            });

        }

        yield return StartCoroutine(倉儲領料申請單據());

    }

    /// <summary>
    /// Builds the first document list. It appends to copy1 without clearing it, so a caller that
    /// reloads must delete the old rows first. Even after a connection failure it hands on to
    /// 倉儲領料申請單據1, so the second list still loads.
    /// </summary>
    IEnumerator 倉儲領料申請單據()
    {
        讀取面板.SetActive(true);

        string qqqqq1 = "倉儲領料申請單據";//SQL資料庫名稱
        string qqqqq2 = Main.Global.系統語言;
        string qqqqq3 = Main.Global.預設伺服器路徑;
        string s2 = (Main.Global.阿帕契路徑 + "comm={0}&se={1}").Replace("{0}", qqqqq1).Replace("{1}", qqqqq3);

        UnityWebRequest request1 = UnityWebRequest.Get(s2);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield return StartCoroutine(倉儲領料申請單據1());
            yield break;
        }

        string resultvalue1 = (request1.downloadHandler.text).ToString();
        JSONNode json = JSON.Parse(resultvalue1);

        Debug.Log(json);

        float aa = 3;


        // Rows stack 75 units apart from 3 units down. With 4 rows they sit at -3, -78, -153 and
        // -228, and the height becomes 303.
        for (int i = 0; i < json.Count; i++)
        {
            GameObject buttonObj = Instantiate(buttonPrefab1); //生成按鈕
            buttonObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -aa);//Youoffset為向下相對偏移量
            buttonObj.transform.SetParent(buttonParent1, false);//改變父物件
            TextMeshProUGUI[] texts = buttonObj.GetComponentsInChildren<TextMeshProUGUI>();
            Button button = buttonObj.GetComponentInChildren<Button>();

            int index = i;


            // A row click switches to the detail view and loads the lines for the row's column 0
            // value, which becomes 領料單號s.
            button.onClick.AddListener(() =>
            {
                畫面1.SetActive(false);
                畫面2.SetActive(true);
                var s1 = (json[index][0]).ToString().Trim('"');

                StartCoroutine(倉儲領料申請明細(s1));

            });

            // Columns 0 to 2 fill the first three TextMeshProUGUI children in hierarchy order, so
            // the prefab needs at least three.
            texts[0].text = (string)json[i][0];
            texts[1].text = (string)json[i][1];
            texts[2].text = (string)json[i][2];


            aa = aa + 75;

            // Tracked so that DeletetextCopy1 can destroy it on reload.
            copy1.Add(buttonObj);

        }
        RectTransform rt = buttonceneter1.GetComponent<RectTransform>();

        // The container's height becomes the total stacked height, 3 + 75 per row.
        rt.sizeDelta = new Vector2(rt.sizeDelta.x, (int)aa);


        yield return StartCoroutine(倉儲領料申請單據1());

    }


    /// <summary>
    /// Same layout and click behaviour as 倉儲領料申請單據, for a second query, into buttonParent2 and
    /// copy2. As the last step of the load chain it hides 讀取面板.
    /// </summary>
    IEnumerator 倉儲領料申請單據1()
    {

        string qqqqq1 = "倉儲領料申請單據1";//SQL資料庫名稱
        string qqqqq2 = Main.Global.系統語言;
        string qqqqq3 = Main.Global.預設伺服器路徑;
        string s2 = (Main.Global.阿帕契路徑 + "comm={0}&se={1}").Replace("{0}", qqqqq1).Replace("{1}", qqqqq3);

        UnityWebRequest request1 = UnityWebRequest.Get(s2);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        string resultvalue1 = (request1.downloadHandler.text).ToString();
        JSONNode json = JSON.Parse(resultvalue1);

        Debug.Log(json);

        float aa = 3;


        for (int i = 0; i < json.Count; i++)
        {
            GameObject buttonObj = Instantiate(buttonPrefab2); //生成按鈕
            buttonObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -aa);//Youoffset為向下相對偏移量
            buttonObj.transform.SetParent(buttonParent2, false);//改變父物件
            TextMeshProUGUI[] texts = buttonObj.GetComponentsInChildren<TextMeshProUGUI>();
            Button button = buttonObj.GetComponentInChildren<Button>();

            int index = i;


            button.onClick.AddListener(() =>
            {
                畫面1.SetActive(false);
                畫面2.SetActive(true);
                var s1 = (json[index][0]).ToString().Trim('"');

                StartCoroutine(倉儲領料申請明細(s1));

            });

            texts[0].text = (string)json[i][0];
            texts[1].text = (string)json[i][1];
            texts[2].text = (string)json[i][2];


            aa = aa + 75;

            copy2.Add(buttonObj);

        }
        RectTransform rt = buttonceneter2.GetComponent<RectTransform>();

        rt.sizeDelta = new Vector2(rt.sizeDelta.x, (int)aa);



        讀取面板.SetActive(false);

    }

    /// <summary>
    /// Loads the lines of document pa into 畫面2, one row per line, each 100 units apart. Each line
    /// waits on two more lookups before it is drawn, so rows fill in one at a time and the loading
    /// panel stays up until the last one. Rows go into copy3; this method does not clear that list,
    /// so 上一頁 and the action handlers delete it.
    /// </summary>
    IEnumerator 倉儲領料申請明細(string pa)
    {
        讀取面板.SetActive(true);

        string qqqqq1 = "倉儲領料申請明細";//SQL資料庫名稱
        string qqqqq2 = Main.Global.系統語言;
        string qqqqq3 = Main.Global.預設伺服器路徑;
        // PA carries the escaped document number and PA1 the current 系統語言.
        string s2 = (Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}").Replace("{0}", qqqqq1).Replace("{1}", qqqqq3).Replace("{2}", UnityWebRequest.EscapeURL(pa)).Replace("{3}", qqqqq2);

        UnityWebRequest request1 = UnityWebRequest.Get(s2);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        string resultvalue1 = (request1.downloadHandler.text).ToString();
        JSONNode json = JSON.Parse(resultvalue1);

        Debug.Log(json);

        float aa = 3;

        // Set before the rows load, so approve and void use this number even while the lines are
        // still arriving.
        領料單號s.text = pa;

        for (int i = 0; i < json.Count; i++)
        {
            GameObject buttonObj = Instantiate(buttonPrefab3); //生成按鈕
            buttonObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -aa);//Youoffset為向下相對偏移量
            buttonObj.transform.SetParent(buttonParent3, false);//改變父物件
            TextMeshProUGUI[] texts = buttonObj.GetComponentsInChildren<TextMeshProUGUI>();
            Button button = buttonObj.GetComponentInChildren<Button>();

            int index = i;


            // A row click shows that line's column 6 in the popup.
            button.onClick.AddListener(() =>
            {
                var s1 = (json[index][6]).ToString().Trim('"');

                彈出面板.SetActive(true);

                彈出面板s.text = s1;
     
            });

            texts[0].text = (string)json[i][1];

            // Column 2 drives the left-hand lookup and column 9 the right-hand one. They run in
            // sequence because both write the shared js1 and js2 that the code below reads.
            string qqkb1 = (json[i][2]).ToString().Trim('"');

            yield return StartCoroutine(規格庫抬頭讀取(qqkb1));

            string qqqqq12 = (json[i][9]).ToString().Trim('"');
            Debug.Log(qqqqq12);

            yield return StartCoroutine(規格庫抬頭讀取1(qqqqq12));


            // Joins x=y pairs for slots 1 to 8 whose right-hand part is not empty, separated by 、;
            // slot 0 is never read. For example, left parts A, B, C with right parts 10, empty, 5
            // give A=10、C=5.
            string kc = "";

            if (js2[1].ToString().Trim('"') != "")
            {
                kc = (js1[1]).ToString().Trim('"') + "=" + (js2[1]).ToString().Trim('"');

            }

            if (js2[2].ToString().Trim('"') != "")
            {
                kc = kc + "、" + (js1[2]).ToString().Trim('"') + "=" + (js2[2]).ToString().Trim('"');

            }


            if (js2[3].ToString().Trim('"') != "")
            {
                kc = kc +"、" + (js1[3]).ToString().Trim('"') + "=" + (js2[3]).ToString().Trim('"');

            }

            if (js2[4].ToString().Trim('"') != "")
            {
                kc = kc + "、" + (js1[4]).ToString().Trim('"') + "=" + (js2[4]).ToString().Trim('"');

            }

            if (js2[5].ToString().Trim('"') != "")
            {
                kc = kc + "、" + (js1[5]).ToString().Trim('"') + "=" + (js2[5]).ToString().Trim('"');

            }


            if (js2[6].ToString().Trim('"') != "")
            {
                kc = kc + "、" + (js1[6]).ToString().Trim('"') + "=" + (js2[6]).ToString().Trim('"');

            }

            if (js2[7].ToString().Trim('"') != "")
            {
                kc = kc + "、" + (js1[7]).ToString().Trim('"') + "=" + (js2[7]).ToString().Trim('"');

            }

            if (js2[8].ToString().Trim('"') != "")
            {
                kc = kc + "、" + (js1[8]).ToString().Trim('"') + "=" + (js2[8]).ToString().Trim('"');

            }

            texts[1].text = kc;

            // Text longer than 30 characters switches to a 14-point font to fit the cell.
            if (kc.Length > 30)
            {
                texts[1].fontSize = 14;
            }

            double double0;
            double double1;

            // double.Parse uses the current culture and throws on text that is not a number, which
            // ends this coroutine with 讀取面板 still shown. N0 rounds to a whole number with group
            // separators; in a comma-grouping culture, 1234.6 shows as 1,235.
            double0 = double.Parse((string)json[i][3]);
            double1 = double.Parse((string)json[i][4]);


            texts[2].text = double0.ToString("N0");
            texts[3].text = double1.ToString("N0");


            // Columns 5 and 11 to 13 are shown as they are; the cast yields the node's string
            // value.
            texts[4].text = (string)json[i][5];
            texts[5].text = (string)json[i][11];
            texts[6].text = (string)json[i][12];
            texts[7].text = (string)json[i][13];


            // Both Chinese settings show column 14 as it is. Other languages map three known
            // values to English text, and any other value leaves the prefab's text in place.
            if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
            {
                texts[8].text = (string)json[i][14];
            }
            else
            {

                if ((json[i][14]).ToString().Trim('"') == "領料出庫")  
                {
                    texts[8].text = "Produk Out";

                }
                else if ((json[i][14]).ToString().Trim('"') == "轉移出庫")
                {
                    texts[8].text = "Transfer Out";

                }
                else if ((json[i][14]).ToString().Trim('"') == "轉移入庫")
                {
                    texts[8].text = "Transfer In";

                }

            }


            string qqkb12 = (json[i][15]).ToString().Trim('"');
            string qqkb13 = (json[i][16]).ToString().Trim('"');

            // The image is looked up on the device as image/<col15>_<col16>.jpg under
            // persistentDataPath; nothing is downloaded here.
            string path = Application.persistentDataPath + "/" + "image/" + qqkb12 + "_" + qqkb13 + ".jpg";

            if (File.Exists(path))
            {
                byte[] imageData = File.ReadAllBytes(path);

                // The 2x2 size is only a starting value; LoadImage resizes the texture to the
                // decoded image.
                Texture2D texture = new Texture2D(2, 2);
                texture.LoadImage(imageData);
                buttonObj.GetComponentInChildren<RawImage>().texture = texture;
            }
            else
            {
                buttonObj.GetComponentInChildren<RawImage>().texture = 沒圖.texture;
            }




            // Rows are 100 units apart from 3: with 2 lines they sit at -3 and -103, and the
            // height becomes 203.
            aa = aa + 100;

            copy3.Add(buttonObj);



        }
        RectTransform rt = buttonceneter3.GetComponent<RectTransform>();

        rt.sizeDelta = new Vector2(rt.sizeDelta.x, (int)aa);

        讀取面板.SetActive(false);



    }

    /// <summary>
    /// Fetches the left-hand spec parts for pa into js1, with PA3 sending the current 系統語言. On a
    /// connection error both js1 and js2 become nine empty strings, though js2 can still be
    /// replaced by the lookup that follows.
    /// </summary>
    IEnumerator 規格庫抬頭讀取(string pa)
    {

        string qqqqq1 = "規格庫抬頭讀取";//SQL資料庫名稱
        string qqqqq2 = Main.Global.系統語言;
        string qqqqq3 = Main.Global.預設伺服器路徑;
        string s2 = (Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA2={2}&PA3={3}").Replace("{0}", qqqqq1).Replace("{1}", qqqqq3).Replace("{2}", UnityWebRequest.EscapeURL(pa)).Replace("{3}", qqqqq2);

        UnityWebRequest request1 = UnityWebRequest.Get(s2);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            js1 = 空白規格();
            js2 = 空白規格();
            yield break;
        }

        string resultvalue1 = (request1.downloadHandler.text).ToString();
        js1 = JSON.Parse(resultvalue1);

        Debug.Log(js1);

    }

    /// <summary>
    /// Fetches the right-hand spec parts for pa into js2. On a connection error js2 is blanked, so
    /// every slot fails the non-empty test and the spec text comes out empty.
    /// </summary>
    IEnumerator 規格庫抬頭讀取1(string pa)
    {


        string qqqqq1 = "規格庫抬頭讀取1";//SQL資料庫名稱
        string qqqqq3 = Main.Global.預設伺服器路徑;
        string s2 = (Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}").Replace("{0}", qqqqq1).Replace("{1}", qqqqq3).Replace("{2}", UnityWebRequest.EscapeURL(pa));

        UnityWebRequest request1 = UnityWebRequest.Get(s2);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            js2 = 空白規格();
            yield break;
        }

        string resultvalue1 = (request1.downloadHandler.text).ToString();
        js2 = JSON.Parse(resultvalue1);

        Debug.Log(js2);

    }

    /// <summary>
    /// Nine empty entries cover indexes 0 to 8, the exact range 倉儲領料申請明細 reads, so a blank result
    /// never indexes past the end.
    /// </summary>
    private JSONNode 空白規格()
    {
        JSONArray arr = new JSONArray();
        for (int k = 0; k < 9; k++)
        {
            arr.Add("");
        }
        return arr;
    }


    /// <summary>
    /// First approval step: sends the document number, Main.Global.人員 and today's date, and runs
    /// 倉儲明細表審核2 only when the request connects. In the date format, / is replaced by the current
    /// culture's date separator.
    /// </summary>
    IEnumerator 倉儲明細表審核1()
    {
        string qqqqq0 = "倉儲明細表審核1";//SQL資料庫名稱

        string qqqqq1 = (領料單號s.text).ToString();
        string qqqqq2 = Main.Global.人員;
        DateTime today = DateTime.Today;

        string qqqqq3 = today.ToString("yyyy/MM/dd");
        string qqqqq4 = Main.Global.預設伺服器路徑;


        string s12 = (Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA5={2}&PA6={3}&PA7={4}").Replace("{0}", qqqqq0).Replace("{1}", qqqqq4).Replace("{2}", UnityWebRequest.EscapeURL(qqqqq1)).Replace("{3}", UnityWebRequest.EscapeURL(qqqqq2)).Replace("{4}", qqqqq3);

        UnityWebRequest request1 = UnityWebRequest.Get(s12);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            // Replaces the notice that 審核 has already put in the popup with the error text.
            彈出面板s.text = request1.error;
            彈出面板.SetActive(true);
            yield break;
        }

        yield return StartCoroutine(倉儲明細表審核2());
    }

    /// <summary>
    /// Second approval step: sends the document number with the chosen vehicle and driver. It then
    /// resets the screen by clearing the selection, destroying and reloading both lists, and
    /// returning to 畫面1.
    /// </summary>
    IEnumerator 倉儲明細表審核2()
    {
        string qqqqq0 = "倉儲明細表審核2";//SQL資料庫名稱

        string qqqqq1 = (領料單號s.text).ToString();
        string qqqqq2 = (車牌號碼s.text).ToString();
        string qqqqq3 = (司機s.text).ToString();


        string qqqqq4 = Main.Global.預設伺服器路徑;


        string s12 = (Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA5={2}&PA8={3}&PA9={4}").Replace("{0}", qqqqq0).Replace("{1}", qqqqq4).Replace("{2}", UnityWebRequest.EscapeURL(qqqqq1)).Replace("{3}", UnityWebRequest.EscapeURL(qqqqq2)).Replace("{4}", UnityWebRequest.EscapeURL(qqqqq3));

        Debug.Log(s12);

        UnityWebRequest request1 = UnityWebRequest.Get(s12);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            彈出面板s.text = request1.error;
            彈出面板.SetActive(true);
            yield break;
        }

        領料單號s.text = "";
        車牌號碼s.text = "";
        司機s.text = "";


        // Both lists are emptied before the reload starts, so the new rows don't stack on top of
        // the old ones.
        if (copy2 != null)
        {

            DeletetextCopy2();
        }

        if (copy1 != null)
        {

            DeletetextCopy1();
        }


        // Not awaited; the reload runs up to its own request now and finishes on later frames.
        StartCoroutine(倉儲領料申請單據());


        畫面1.SetActive(true);

        畫面2.SetActive(false);

        if (copy3 != null)
        {
            DeletetextCopy3();
        }



    }

    /// <summary>
    /// Void request with the same parameters as 倉儲明細表審核1. On success it only reloads the lists,
    /// because 作廢 has already reset the screen.
    /// </summary>
    IEnumerator 倉儲明細表作廢()
    {
        string qqqqq0 = "倉儲明細表作廢";//SQL資料庫名稱

        string qqqqq1 = (領料單號s.text).ToString();
        string qqqqq2 = Main.Global.人員;
        DateTime today = DateTime.Today;

        string qqqqq3 = today.ToString("yyyy/MM/dd");
        string qqqqq4 = Main.Global.預設伺服器路徑;


        string s12 = (Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA5={2}&PA6={3}&PA7={4}").Replace("{0}", qqqqq0).Replace("{1}", qqqqq4).Replace("{2}", UnityWebRequest.EscapeURL(qqqqq1)).Replace("{3}", UnityWebRequest.EscapeURL(qqqqq2)).Replace("{4}", qqqqq3);

        UnityWebRequest request1 = UnityWebRequest.Get(s12);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            彈出面板s.text = request1.error;
            彈出面板.SetActive(true);
            yield break;
        }
        StartCoroutine(倉儲領料申請單據());


    }

    /// <summary>
    /// With toggle off, shows the approval notice in the current language before the requests even
    /// run, then starts 倉儲明細表審核1. With toggle on, it only shows the already-approved notice. Any
    /// 系統語言 other than the three named values gets the last message.
    /// </summary>
    public void 審核()
    {
        if (!toggle.isOn)
        {
            if (Main.Global.系統語言 == "繁體中文")
            {
                彈出面板s.text = "單據 [" + (領料單號s.text).ToString() + "] 核准完成。";
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                彈出面板s.text = "单据 [" + (領料單號s.text).ToString() + "] 核准完成。";
            }
            else if (Main.Global.系統語言 == "English")
            {
                彈出面板s.text = "Documents [" + (領料單號s.text).ToString() + "] Approved completion.";
            }
            else
            {
                彈出面板s.text = "Dokumen [" + (領料單號s.text).ToString() + "] Penyelesaian yang disetujui.";
            }

            彈出面板.SetActive(true);
            StartCoroutine(倉儲明細表審核1());
        }
        else
        {
            if (Main.Global.系統語言 == "繁體中文")
            {
                彈出面板s.text = "單據 [" + (領料單號s.text).ToString() + "] 已核准過。";
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                彈出面板s.text = "单据 [" + (領料單號s.text).ToString() + "] 已核准过。";
            }
            else if (Main.Global.系統語言 == "English")
            {
                彈出面板s.text = "Documents [" + (領料單號s.text).ToString() + "] has been approved.";
            }
            else
            {
                彈出面板s.text = "Dokumen [" + (領料單號s.text).ToString() + "] telah disetujui.";
            }


            彈出面板.SetActive(true);
        }

    }

    /// <summary>
    /// With toggle off, shows the void notice, starts the request and resets the screen at once,
    /// without waiting for the reply.
    /// </summary>
    public void 作廢()
    {
        if (!toggle.isOn)
        {
            if (Main.Global.系統語言 == "繁體中文")
            {
                彈出面板s.text = "單據 [" + (領料單號s.text).ToString() + "] 已作廢。";
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                彈出面板s.text = "单据 [" + (領料單號s.text).ToString() + "] 已作废。";
            }
            else if (Main.Global.系統語言 == "English")
            {
                彈出面板s.text = "Documents [" + (領料單號s.text).ToString() + "] has been voided.";
            }
            else
            {
                彈出面板s.text = "Dokumen [" + (領料單號s.text).ToString() + "] telah dibatalkan.";
            }

            彈出面板.SetActive(true);
            // StartCoroutine runs 倉儲明細表作廢 up to its first yield right away, so it reads 領料單號s
            // before the lines below clear it. Moving the clearing above this call would send an
            // empty number.
            StartCoroutine(倉儲明細表作廢());


            領料單號s.text = "";
            車牌號碼s.text = "";
            司機s.text = "";


            if (copy2 != null)
            {

                DeletetextCopy2();
            }

            if (copy1 != null)
            {

                DeletetextCopy1();
            }




            畫面1.SetActive(true);

            畫面2.SetActive(false);

            if (copy3 != null)
            {
                DeletetextCopy3();
            }

        }
        else
        {
            // With toggle on, shows the same already-approved notice as 審核 and sends nothing.
            if (Main.Global.系統語言 == "繁體中文")
            {
                彈出面板s.text = "單據 [" + (領料單號s.text).ToString() + "] 已核准過。";
            }
            else if (Main.Global.系統語言 == "簡體中文")
            {
                彈出面板s.text = "单据 [" + (領料單號s.text).ToString() + "] 已核准过。";
            }
            else if (Main.Global.系統語言 == "English")
            {
                彈出面板s.text = "Documents [" + (領料單號s.text).ToString() + "] has been approved.";
            }
            else
            {
                彈出面板s.text = "Dokumen [" + (領料單號s.text).ToString() + "] telah disetujui.";
            }


            彈出面板.SetActive(true);
        }


    }

    /// <summary>
    /// Goes back from the detail view: clears the selection and destroys only the detail rows,
    /// keeping both lists on 畫面1.
    /// </summary>
    public void 上一頁()
    {
        領料單號s.text = "";
        車牌號碼s.text = "";
        司機s.text = "";


        畫面1.SetActive(true);

        畫面2.SetActive(false);

        if (copy3 != null)
        {
            DeletetextCopy3();
        }
    }



    /// <summary>
    /// Rows created by the loaders, kept so they can be destroyed on reload or when leaving the
    /// detail view.
    /// </summary>
    private List<GameObject> copy1 = new List<GameObject>();

    private List<GameObject> copy2 = new List<GameObject>();


    /// <summary>
    /// Destroy takes effect at the end of the frame, but Clear runs now, so the list is empty at
    /// once even while the objects still exist this frame.
    /// </summary>
    public void DeletetextCopy1()
    {
        foreach (var g in copy1)
        {
            Destroy(g);
        }
        copy1.Clear();
    }


    public void DeletetextCopy2()
    {
        foreach (var g in copy2)
        {
            Destroy(g);
        }
        copy2.Clear();
    }

    private List<GameObject> copy3 = new List<GameObject>();
    public void DeletetextCopy3()
    {
        foreach (var g in copy3)
        {
            Destroy(g);
        }
        copy3.Clear();
    }

    /// <summary>
    /// Creates a UniWebView sized to cover panel in screen pixels, loads the page for the current
    /// language, then starts the view-count check that decides whether it opens. Each call creates
    /// another web view object.
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale,float xbar,float ybar)
    {
        // 創建一個新的 GameObject 來掛載 UniWebView 組件
        GameObject webViewObject = new GameObject("UniWebView");

        // 添加 UniWebView 組件
        webView = webViewObject.AddComponent<UniWebView>();

        // Converts reference units to pixels with Start's mapping; y is negated because
        // anchoredPosition grows upward while the frame's y grows downward. For example, with
        // scale 1.08 and xbar 96, a panel at (100, -50) sized 800x600 gives the frame (204, 54,
        // 864, 648).
        webView.Frame = new Rect(panelRectTransform.anchoredPosition.x * scale + xbar, -panelRectTransform.anchoredPosition.y * scale + ybar, panelRectTransform.sizeDelta.x * scale, panelRectTransform.sizeDelta.y * scale);

        // Either Chinese setting loads the first page and anything else loads the second; the
        // setting_ methods follow the same split.
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            webView.Load("https://help.example/erp-app-39/");
        }
        else
        {
            webView.Load("https://help.example/erp-app-40/");

        }
        


        StartCoroutine(說明顯示查詢());

    }

    /// <summary>
    /// Reads the stored view record for Main.Global.人員, the fixed key APP-39-40, and the current
    /// year and month. With a record, it opens the page while slot 2 is below 3 and adds 1 to both
    /// counts; from 3 up it adds 1 to slot 2 only and stays hidden. Without a record, it opens the
    /// page and inserts 1 and 1.
    /// </summary>
    IEnumerator 說明顯示查詢()
    {
        string qqqqq1 = "說明顯示查詢";//SQL資料庫名稱

        string qqqqq2 = Main.Global.預設伺服器路徑;
        string qqqqq3 = Main.Global.人員;
        string qqqqq4 = "APP-39-40";

        DateTime today = DateTime.Now;

        int qqqqq5 = today.Year;
        string qqqqq6 = qqqqq5.ToString();

        int qqqq55 = today.Month;

        string qqqqq57 = "";
        // The month is zero-padded, so 7 becomes 07 and 11 stays 11.
        if (qqqq55 < 10)
        {
            qqqqq57 = "0" + qqqq55.ToString();
        }
        else
        {
            qqqqq57 = qqqq55.ToString();
        }


        string s2 = (Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}").Replace("{0}", qqqqq1).Replace("{1}", qqqqq2).Replace("{2}", UnityWebRequest.EscapeURL(qqqqq3)).Replace("{3}", qqqqq4).Replace("{4}", qqqqq6).Replace("{5}", qqqqq57);

        UnityWebRequest request = UnityWebRequest.Get(s2);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {


            yield break;
        }
        string jsonResult8 = (request.downloadHandler.text).ToString();

        JSONNode sales = JSON.Parse(jsonResult8);

        int count;

        int qqq111;

        bool qqqq17 = false;

        if (sales.Count > 0)
        {
            // For example, slot 2 = 2 and slot 3 = 5 open the page and write back 3 and 6, while
            // slot 2 = 3 stays hidden and writes back 4 and 5.
            qqq111 = Mathf.RoundToInt(float.Parse(sales[2].ToString().Trim('"')));
            int qqq222 = Mathf.RoundToInt(float.Parse(sales[3].ToString().Trim('"')));

            if (qqq111 < 3)
            {
                網頁面板.SetActive(true);
                webView.Show();
                qqq111 = qqq111 + 1;
                qqq222 = qqq222 + 1;
            }
            else
            {
                qqq111 = qqq111 + 1;

            }

            count = qqq222;

        }
        else
        {

            網頁面板.SetActive(true);
            webView.Show();
            qqq111 = 1;

            count = 1;

            qqqq17 = true;


        }

        // qqqq17 marks that no record came back, so the counts are inserted instead of updated.
        if (qqqq17)
        {
            yield return StartCoroutine(說明顯示新增(qqq111, count));

        }
        else
        {
            yield return StartCoroutine(說明顯示修改(qqq111, count));
        }


    }

    /// <summary>
    /// Inserts the view record with counts a1 and a2 for this user, key, year and month; the
    /// response body is not read.
    /// </summary>
    IEnumerator 說明顯示新增(int a1, int a2)
    {
        string qqqqq1 = "說明顯示新增";//SQL資料庫名稱

        string qqqqq2 = Main.Global.預設伺服器路徑;
        string qqqqq3 = Main.Global.人員;

        string qqqqq4 = "APP-39-40";

        string qqqqq5 = a1.ToString();
        string qqqqq6 = a2.ToString();

        DateTime today = DateTime.Now;

        int qqqqq7 = today.Year;
        string qqqqq8 = qqqqq7.ToString();

        int qqqq55 = today.Month;

        string qqqqq9 = "";
        if (qqqq55 < 10)
        {
            qqqqq9 = "0" + qqqq55.ToString();
        }
        else
        {
            qqqqq9 = qqqq55.ToString();
        }

        string s3 = (Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}").Replace("{0}", qqqqq1).Replace("{1}", qqqqq2).Replace("{2}", UnityWebRequest.EscapeURL(qqqqq3)).Replace("{3}", qqqqq4).Replace("{4}", qqqqq5).Replace("{5}", qqqqq6).Replace("{6}", qqqqq8).Replace("{7}", qqqqq9);

        UnityWebRequest request1 = UnityWebRequest.Get(s3);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }



    }

    /// <summary>
    /// Sends the same parameters as 說明顯示新增 under the update query, and does not read the response
    /// either.
    /// </summary>
    IEnumerator 說明顯示修改(int a1, int a2)
    {
        string qqqqq1 = "說明顯示修改";//SQL資料庫名稱

        string qqqqq2 = Main.Global.預設伺服器路徑;
        string qqqqq3 = Main.Global.人員;

        string qqqqq4 = "APP-39-40";

        string qqqqq5 = a1.ToString();
        string qqqqq6 = a2.ToString();

        DateTime today = DateTime.Now;

        int qqqqq7 = today.Year;
        string qqqqq8 = qqqqq7.ToString();

        int qqqq55 = today.Month;

        string qqqqq9 = "";
        if (qqqq55 < 10)
        {
            qqqqq9 = "0" + qqqq55.ToString();
        }
        else
        {
            qqqqq9 = qqqq55.ToString();
        }

        string s3 = (Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}").Replace("{0}", qqqqq1).Replace("{1}", qqqqq2).Replace("{2}", UnityWebRequest.EscapeURL(qqqqq3)).Replace("{3}", qqqqq4).Replace("{4}", qqqqq5).Replace("{5}", qqqqq6).Replace("{6}", qqqqq8).Replace("{7}", qqqqq9);

        UnityWebRequest request1 = UnityWebRequest.Get(s3);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }



    }

    /// <summary>
    /// Shows 畫面12 while toggle is on and 畫面11 otherwise, using the same toggle that gates 審核 and
    /// 作廢.
    /// </summary>
    public void 切換()
    {
        if (toggle.isOn)
        {
            畫面11.SetActive(false);
            畫面12.SetActive(true);
        }
        else
        {
            畫面11.SetActive(true);
            畫面12.SetActive(false);
        }

    }

    public void 司機選擇面板開起()
    {
        選擇司機面板.SetActive(true);

    }

    public void 車號選擇面板開起()
    {
        選擇車號面板.SetActive(true);

    }


    /// <summary>
    /// Clears the message as well as hiding the popup.
    /// </summary>
    public void 彈出面板關閉()
    {
        彈出面板s.text = "";


        彈出面板.SetActive(false);

    }

    /// <summary>
    /// Hides the panel and the native web view together; the view draws over Unity's UI, so hiding
    /// the panel alone would leave it on screen.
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







    #region 系統語言區

    /// <summary>
    /// Each setter stores the language globally, relabels the screen, lays out the buttons again,
    /// closes the picker and reloads the matching help page. Rows already drawn by the data loads
    /// keep their text until they are rebuilt.
    /// </summary>
    public void setting_中()
    {
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/erp-app-39/");
    }

    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/erp-app-39/");


    }

    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/erp-app-40/");

    }

    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/erp-app-40/");

    }

    public void setting_click()
    {
        語言選擇面板.SetActive(true);
    }

    public void setting_exit()
    {
        語言選擇面板.SetActive(false);

    }
    #endregion


    #region 全局.跳轉場景

    public void exit_click()
    {
        change_Secen(3);
    }

    /// <summary>
    /// Loads a scene by build index: 1 for the update check and idle timeout, 3 for exit_click.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }
    #endregion

    #region SimpleJSON專用區


    /// <summary>
    /// Sorts the rows of json in place by column a, largest first, comparing as numbers, so 3, 10,
    /// 2 order as 10, 3, 2 rather than in string order. Cells are copied out without quotes and
    /// written back as string nodes, so numbers come back as JSON strings. A non-numeric cell in
    /// column a makes double.Parse throw.
    /// </summary>
    private void 降冪(JSONNode json, int a)
    {

        var list = new List<List<string>>();
        for (int i = 0; i < json.Count; i++)
        {
            var rowList = new List<string>();
            for (int t = 0; t < json[i].Count; t++)
            {
                rowList.Add((string)json[i][t].ToString().Trim('"'));
            }
            list.Add(rowList);
        }
        list = list.OrderByDescending(row => double.Parse(row[a])).ToList();



        // 寫回到原始JSON中
        for (int i = 0; i < json.Count; i++)
        {
            for (int t = 0; t < json[i].Count; t++)
            {
                json[i][t] = (JSONNode)list[i][t];
            }
        }
    }

    /// <summary>
    /// Same as 降冪 but smallest first; OrderBy is stable, so rows with equal keys keep their order.
    /// </summary>
    private void 升冪(JSONNode json, int a)
    {

        var list = new List<List<string>>();
        for (int i = 0; i < json.Count; i++)
        {
            var rowList = new List<string>();
            for (int t = 0; t < json[i].Count; t++)
            {
                rowList.Add((string)json[i][t].ToString().Trim('"'));
            }
            list.Add(rowList);
        }
        list = list.OrderBy(row => double.Parse(row[a])).ToList();



        // 寫回到原始JSON中
        for (int i = 0; i < json.Count; i++)
        {
            for (int t = 0; t < json[i].Count; t++)
            {
                json[i][t] = (JSONNode)list[i][t];
            }
        }
    }


    #endregion

    #region 系統語言區

    /// <summary>
    /// The current language's button always takes slot 3 and moves to (1200, 1200), away from the
    /// row, while the other three sit at x = 0, 300 and 600. For English, 中 sits at 0, 簡 at 300 and
    /// 印 at 600. Any unmatched 系統語言 uses the last branch, like Indonesian.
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
            for (int q = 0; q < bts.Length; q++)
            {
                bts[q] = null;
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
    /// Builds each key as H16 plus a two-digit slot plus a suffix: CH, CS or EN, with ID for any
    /// other setting. It then copies the dictionary text into each label, and 使用地點 and 使用地點1 share
    /// slot 08. A missing key throws KeyNotFoundException and leaves the remaining labels
    /// unchanged.
    /// </summary>
    private void 系統語言轉換()
    {

        string qqaass = "H16";


        if (Main.Global.系統語言 == "繁體中文")
        {

            中.text = Main.Global.系統語言字典[qqaass + "00CH"];
            英.text = Main.Global.系統語言字典[qqaass + "01CH"];
            印.text = Main.Global.系統語言字典[qqaass + "02CH"];
            簡.text = Main.Global.系統語言字典[qqaass + "04CH"];

            選擇語言.text = Main.Global.系統語言字典[qqaass + "03CH"];


            t.text = Main.Global.系統語言字典[qqaass + "06CH"];

            倉儲單號.text = Main.Global.系統語言字典[qqaass + "07CH"];
            使用地點.text = Main.Global.系統語言字典[qqaass + "08CH"];
            領料單號.text = Main.Global.系統語言字典[qqaass + "09CH"];
            使用地點1.text = Main.Global.系統語言字典[qqaass + "08CH"];
            指定倉庫.text = Main.Global.系統語言字典[qqaass + "10CH"];
            車牌號碼.text = Main.Global.系統語言字典[qqaass + "11CH"];
            司機.text = Main.Global.系統語言字典[qqaass + "12CH"];

            t1.text = Main.Global.系統語言字典[qqaass + "13CH"];

            品名.text = Main.Global.系統語言字典[qqaass + "14CH"];
            規格.text = Main.Global.系統語言字典[qqaass + "15CH"];
            入庫.text = Main.Global.系統語言字典[qqaass + "16CH"];
            出庫.text = Main.Global.系統語言字典[qqaass + "17CH"];
            單位.text = Main.Global.系統語言字典[qqaass + "18CH"];
            備註.text = Main.Global.系統語言字典[qqaass + "20CH"];


        }
        else if (Main.Global.系統語言 == "簡體中文")
        {

            中.text = Main.Global.系統語言字典[qqaass + "00CS"];
            英.text = Main.Global.系統語言字典[qqaass + "01CS"];
            印.text = Main.Global.系統語言字典[qqaass + "02CS"];
            簡.text = Main.Global.系統語言字典[qqaass + "04CS"];
            選擇語言.text = Main.Global.系統語言字典[qqaass + "03CS"];


            t.text = Main.Global.系統語言字典[qqaass + "06CS"];

            倉儲單號.text = Main.Global.系統語言字典[qqaass + "07CS"];
            使用地點.text = Main.Global.系統語言字典[qqaass + "08CS"];
            領料單號.text = Main.Global.系統語言字典[qqaass + "09CS"];
            使用地點1.text = Main.Global.系統語言字典[qqaass + "08CS"];
            指定倉庫.text = Main.Global.系統語言字典[qqaass + "10CS"];
            車牌號碼.text = Main.Global.系統語言字典[qqaass + "11CS"];
            司機.text = Main.Global.系統語言字典[qqaass + "12CS"];

            t1.text = Main.Global.系統語言字典[qqaass + "13CS"];

            品名.text = Main.Global.系統語言字典[qqaass + "14CS"];
            規格.text = Main.Global.系統語言字典[qqaass + "15CS"];
            入庫.text = Main.Global.系統語言字典[qqaass + "16CS"];
            出庫.text = Main.Global.系統語言字典[qqaass + "17CS"];
            單位.text = Main.Global.系統語言字典[qqaass + "18CS"];
            備註.text = Main.Global.系統語言字典[qqaass + "20CS"];

        }
        else if (Main.Global.系統語言 == "English")
        {

            中.text = Main.Global.系統語言字典[qqaass + "00EN"];
            英.text = Main.Global.系統語言字典[qqaass + "01EN"];
            印.text = Main.Global.系統語言字典[qqaass + "02EN"];
            簡.text = Main.Global.系統語言字典[qqaass + "04EN"];
            選擇語言.text = Main.Global.系統語言字典[qqaass + "03EN"];


            t.text = Main.Global.系統語言字典[qqaass + "06EN"];

            倉儲單號.text = Main.Global.系統語言字典[qqaass + "07EN"];
            使用地點.text = Main.Global.系統語言字典[qqaass + "08EN"];
            領料單號.text = Main.Global.系統語言字典[qqaass + "09EN"];
            使用地點1.text = Main.Global.系統語言字典[qqaass + "08EN"];
            指定倉庫.text = Main.Global.系統語言字典[qqaass + "10EN"];
            車牌號碼.text = Main.Global.系統語言字典[qqaass + "11EN"];
            司機.text = Main.Global.系統語言字典[qqaass + "12EN"];

            t1.text = Main.Global.系統語言字典[qqaass + "13EN"];

            品名.text = Main.Global.系統語言字典[qqaass + "14EN"];
            規格.text = Main.Global.系統語言字典[qqaass + "15EN"];
            入庫.text = Main.Global.系統語言字典[qqaass + "16EN"];
            出庫.text = Main.Global.系統語言字典[qqaass + "17EN"];
            單位.text = Main.Global.系統語言字典[qqaass + "18EN"];
            備註.text = Main.Global.系統語言字典[qqaass + "20EN"];

        }
        else
        {
            中.text = Main.Global.系統語言字典[qqaass + "00ID"];
            英.text = Main.Global.系統語言字典[qqaass + "01ID"];
            印.text = Main.Global.系統語言字典[qqaass + "02ID"];
            簡.text = Main.Global.系統語言字典[qqaass + "04ID"];
            選擇語言.text = Main.Global.系統語言字典[qqaass + "03ID"];


            t.text = Main.Global.系統語言字典[qqaass + "06ID"];

            倉儲單號.text = Main.Global.系統語言字典[qqaass + "07ID"];
            使用地點.text = Main.Global.系統語言字典[qqaass + "08ID"];
            領料單號.text = Main.Global.系統語言字典[qqaass + "09ID"];
            使用地點1.text = Main.Global.系統語言字典[qqaass + "08ID"];
            指定倉庫.text = Main.Global.系統語言字典[qqaass + "10ID"];
            車牌號碼.text = Main.Global.系統語言字典[qqaass + "11ID"];
            司機.text = Main.Global.系統語言字典[qqaass + "12ID"];

            t1.text = Main.Global.系統語言字典[qqaass + "13ID"];

            品名.text = Main.Global.系統語言字典[qqaass + "14ID"];
            規格.text = Main.Global.系統語言字典[qqaass + "15ID"];
            入庫.text = Main.Global.系統語言字典[qqaass + "16ID"];
            出庫.text = Main.Global.系統語言字典[qqaass + "17ID"];
            單位.text = Main.Global.系統語言字典[qqaass + "18ID"];
            備註.text = Main.Global.系統語言字典[qqaass + "20ID"];

        }
    }


    /// <summary>
    /// Loads the Tran text asset into 系統語言資料 and keys each line by characters 0–2, 4–5 and 7–8,
    /// with the text from index 10 on as the value. For example, ABC-12-XY-Hello gives the key
    /// ABC12XY with the value Hello. A line too short to cut, or whose key is already present,
    /// throws inside the try and is skipped.
    /// </summary>
    private void 初始化系統語言()
    {
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');

        //讀取的資料庫從索引1開始，所以for要從1開始
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            try
            {
                string qqqasd = Main.Global.系統語言資料[i].ToString().Substring(0, 3) + Main.Global.系統語言資料[i].ToString().Substring(4, 2) + Main.Global.系統語言資料[i].ToString().Substring(7, 2);
                Main.Global.系統語言字典.Add(qqqasd, Main.Global.系統語言資料[i].ToString().Substring(10));
            }
            catch
            {
            }
        }
    }
    #endregion




}
