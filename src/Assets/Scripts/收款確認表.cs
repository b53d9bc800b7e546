/*
 * Runs a Unity screen where staff pick a client and see that client's open contracts, each with
 * five billing stages for payment and five for tax, and switch any stage between two states; every
 * action is a GET request built from Main.Global.阿帕契路徑. Loading runs 甲方讀取, then 收款請款清單, then 請款清單,
 * which merges the per-stage records into each contract row and builds two scrollable lists. A
 * confirmed switch runs 請款單核銷 or 請款單核銷1, which may close the contract and then either adds finance
 * records (轉財務收支 onward) or deletes them (請款轉財務驗證 onward). A chain that completes rebuilds the
 * lists. Start also sets scaling, labels, idle and update checks, and an embedded guide page.
 */
using SimpleJSON;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//收款確認表
public class 收款確認表 : MonoBehaviour
{
    /// <summary>
    /// Destroys every row built for the payment list (copy1) and the tax list (copy2), then empties
    /// both lists. The next build then starts from nothing, and the lists keep no references to
    /// destroyed objects. Unity's Destroy takes effect at the end of the frame, so the rows are
    /// still there for the rest of the current frame. It is called when leaving the contract screen
    /// and before each switch's server chain rebuilds the lists.
    /// </summary>
    public void DeletetextCopy1()
    {
        // 刪除列表1中的每個物品及其子物品
        foreach (var item in copy1)
        {
            Destroy(item);
        }
        copy1.Clear();
        // 刪除列表2中的每個物品及其子物品
        foreach (var item in copy2)
        {
            Destroy(item);
        }
        copy2.Clear();
    }
    //款項收支
    public GameObject buttonPrefab;
    public Transform buttonParent;
    public GameObject buttonceneter;
    /// <summary>
    /// Group 1 builds the payment rows and group 2 builds the tax rows in 請款清單. Each group has a
    /// prefab, a parent and a content object whose height is set after the build. texts1 and texts2
    /// hold the text components of the row most recently built.
    /// </summary>
    public GameObject buttonPrefab1;
    public Transform buttonParent1;
    public GameObject buttonceneter1;
    TextMeshProUGUI[] texts1;
    public GameObject buttonPrefab2;
    public Transform buttonParent2;
    public GameObject buttonceneter2;
    TextMeshProUGUI[] texts2;
    public GameObject buttonPrefab3;
    public Transform buttonParent3;
    public GameObject buttonceneter3;
    TextMeshProUGUI[] texts3;
    public GameObject buttonPrefab4;
    public Transform buttonParent4;
    public GameObject buttonceneter4;
    TextMeshProUGUI[] texts4;
    /// <summary>
    /// Holds the rows from 收款請款清單, with columns 7 and 8 reduced to "0" or "1". 請款清單 reads it to
    /// fill each contract's stage columns. 收款請款清單 is the only place that starts 請款清單, so json1 is
    /// always loaded first.
    /// </summary>
    JSONNode json1;
    /// <summary>
    /// Header labels for the two lists, filled by 系統語言轉換 from the language dictionary. The 款項
    /// labels head the payment list and the 稅額 labels head the tax list.
    /// </summary>
    [SerializeField] TextMeshProUGUI 選擇甲方;
    [SerializeField] TextMeshProUGUI 合約號;
    [SerializeField] TextMeshProUGUI 工程名稱;
    [SerializeField] TextMeshProUGUI 款項1;
    [SerializeField] TextMeshProUGUI 款項2;
    [SerializeField] TextMeshProUGUI 款項3;
    [SerializeField] TextMeshProUGUI 款項4;
    [SerializeField] TextMeshProUGUI 款項5;
    [SerializeField] TextMeshProUGUI 核銷;
    [SerializeField] TextMeshProUGUI 合約號1;
    [SerializeField] TextMeshProUGUI 工程名稱1;
    [SerializeField] TextMeshProUGUI 稅額1;
    [SerializeField] TextMeshProUGUI 稅額2;
    [SerializeField] TextMeshProUGUI 稅額3;
    [SerializeField] TextMeshProUGUI 稅額4;
    [SerializeField] TextMeshProUGUI 稅額5;
    [SerializeField] TextMeshProUGUI 核銷1;
    /// <summary>
    /// Icons for a stage whose amount is not zero: 火 when its flag is "0" and 盾 for any other flag.
    /// A stage whose amount shows "0" gets Unity's built-in black texture instead.
    /// </summary>
    public Sprite 火;
    public Sprite 盾;
    /// <summary>
    /// Confirmation popup shared by every stage button in both lists. Its 是 and 否 buttons are
    /// cleared and wired again each time a stage button opens it.
    /// </summary>
    [SerializeField] GameObject 彈跳頁面;
    [SerializeField] TextMeshProUGUI 彈跳頁面s;
    /// <summary>
    /// copy1 and copy2 keep the payment and tax rows in build order so DeletetextCopy1 can destroy
    /// them before a rebuild.
    /// </summary>
    List<GameObject> copy1 = new List<GameObject>();
    List<GameObject> copy2 = new List<GameObject>();
    List<GameObject> copy3 = new List<GameObject>();
    List<GameObject> copy4 = new List<GameObject>();
    [SerializeField] GameObject 跳轉頁面;
    /// <summary>
    /// 畫面1 is the client picker and 畫面2 is the contract lists. 畫面21 and 畫面22 are two pages switched
    /// by 前一頁 and 後一頁, and bt1 and bt2 are shown one at a time to match them.
    /// </summary>
    [SerializeField] GameObject 畫面1;
    [SerializeField] GameObject 畫面2;
    [SerializeField] GameObject 畫面21;
    [SerializeField] GameObject 畫面22;
    [SerializeField] GameObject bt1;
    [SerializeField] GameObject bt2;
    /// <summary>
    /// Returns from the contract lists to the client picker and destroys the built rows. Without
    /// this, choosing another client would stack new rows on top of the old ones.
    /// </summary>
    public void 上一頁()
    {
        畫面1.SetActive(true);
        畫面2.SetActive(false);
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
    }
    /// <summary>
    /// Shows the first page and its button and hides the second. 後一頁 does the reverse, so after
    /// either call exactly one page and one button are active.
    /// </summary>
    public void 前一頁()
    {
        畫面21.SetActive(true);
        畫面22.SetActive(false);
        bt1.SetActive(true);
        bt2.SetActive(false);
    }
    public void 後一頁()
    {
        畫面21.SetActive(false);
        畫面22.SetActive(true);
        bt1.SetActive(false);
        bt2.SetActive(true);
    }
    /// <summary>
    /// Name of the client chosen with a button in 甲方讀取. 新增財務收支控制表 sends it as the finance header's
    /// client. The insert and delete chains pass it to 收款請款清單 to rebuild the lists. It starts empty
    /// and only a client button click sets it.
    /// </summary>
    string 客戶 = "";
    /// <summary>
    /// Language picker: 中, 英, 印 and 簡 are the option labels, and 中按鈕 to 簡按鈕 are the buttons that
    /// 語言選擇按鈕 lays out. 是 and 否 belong to the confirmation popup.
    /// </summary>
    [SerializeField] GameObject 語言選擇面板;
    [SerializeField] TextMeshProUGUI 選擇語言;
    [SerializeField] TextMeshProUGUI 中;
    [SerializeField] TextMeshProUGUI 英;
    [SerializeField] TextMeshProUGUI 印;
    [SerializeField] TextMeshProUGUI 簡;
    [SerializeField] Button 中按鈕;
    [SerializeField] Button 英按鈕;
    [SerializeField] Button 印按鈕;
    [SerializeField] Button 簡按鈕;
    [SerializeField] Button 是;
    [SerializeField] Button 否;
    public CanvasScaler canvasScaler;
    /// <summary>
    /// Seconds without a key or mouse press before Update returns to scene 1.
    /// timeSinceLastInteraction adds up frame time and goes back to 0 on any press.
    /// </summary>
    public float idleTime = 300f; // 設定閒置時間為300秒
    float timeSinceLastInteraction = 0f;
    /// <summary>
    /// timer counts up to interval, 60 seconds, between server update checks started from Update.
    /// </summary>
    float timer;
    float interval = 60f;
    /// <summary>
    /// Loading overlay shown while requests run. Its text 讀取 is animated by AnimateText through
    /// dotCount and loadingText.
    /// </summary>
    [SerializeField] GameObject 讀取面板;
    [SerializeField] TextMeshProUGUI 讀取;
    int dotCount;
    string loadingText = "";
    /// <summary>
    /// Panel behind the embedded guide page. webView is created once in 網頁 and reused by the show,
    /// hide and language methods, so Start must run 網頁 before any of those are used.
    /// </summary>
    [SerializeField] GameObject 網頁面板;
    UniWebView webView;
    /// <summary>
    /// panel marks where the guide page goes on screen. scale, xbar and ybar are set in Start and
    /// turn its layout units into screen pixels for 網頁.
    /// </summary>
    public GameObject panel;
    float scale;
    float xbar;
    float ybar;
    RectTransform panelRectTransform;

    /// <summary>
    /// Runs once when the screen loads, and the order of its steps matters. scale, the bar offsets
    /// and panelRectTransform must be set before 網頁 uses them at the end. The labels and language
    /// buttons are set before any request starts. Data loads in coroutines, so Start returns before
    /// any reply arrives.
    /// </summary>
    void Start()
    {
        //固定為橫螢幕
        Screen.autorotateToPortrait = false;
        // Locks the screen to landscape so the 1600 by 1000 reference layout used below fits.
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        //縮放
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        // Picks which side the CanvasScaler matches. A screen wider than 1.6, the ratio of 1600 to
        // 1000, matches height and leaves bars at the sides. A narrower screen matches width and
        // leaves bars above and below. Example: 2400 by 1000 gives a ratio of 2.4, so the match is
        // 1.
        float screenRatio = screenWidth / screenHeight;
        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }
        if (screenRatio > 1.6)
        {
            canvasScaler.matchWidthOrHeight = 1;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0;
        }
        // Applies the same split in pixels: scale is screen pixels per layout unit, and xbar and
        // ybar are the centering bars. Example: 2400 by 1000 gives scale 1, xbar (2400 - 1600) / 2
        // = 400 and ybar 0. Example: 1600 by 1200 gives scale 1, xbar 0 and ybar (1200 - 1000) / 2
        // = 100.
        if (canvasScaler.matchWidthOrHeight == 0)
        {
            scale = screenWidth / 1600;
            xbar = 0;
            ybar = (screenHeight - (1000 * scale)) / 2;
        }
        else
        {
            scale = (screenHeight / 1000);
            xbar = (screenWidth - (1600 * scale)) / 2;
            ybar = 0;
        }
        // Stored for 網頁, which places the guide page over this panel.
        panelRectTransform = panel.GetComponent<RectTransform>();

        //初始化轉換
        系統語言轉換();
        語言選擇按鈕();

        // Checks for an update once now; Update repeats the check every interval seconds.
        StartCoroutine(判斷更新());
        
        // 啟動更新文字的協程
        StartCoroutine(AnimateText());

        畫面1.SetActive(true);
        // The list screen stays hidden until a client is chosen or a linked client loads.
        畫面2.SetActive(false);

        // Loads the client list. If Main.Global.連動客戶 is set, it goes straight on to that client's
        // contracts.
        StartCoroutine(甲方讀取());
        if (Main.Global.系統分區控制)
        {
            跳轉頁面.SetActive(true);
        }
        else
        {
            跳轉頁面.SetActive(false);
        }
        // Builds the guide view last, after scale, xbar, ybar and panelRectTransform are ready.
        網頁(panelRectTransform, scale, xbar, ybar);
    }

    /// <summary>
    /// Loops for as long as the object lives, adding a dot every 0.5 seconds after the text 讀取 had
    /// when the loop began. After three dots it drops back to none. The text cycles through base,
    /// base + ".", base + ".." and base + "...", repeating every 2 seconds. Keeping the base in qqq
    /// stops the dots from piling up across cycles.
    /// </summary>
    IEnumerator AnimateText()
    {
        var qqq = 讀取.text;
        while (true)
        {
            // 等待 0.5 秒  
            yield return new WaitForSeconds(0.5f);

            // 每次增加一個點  
            if (dotCount < 3)
            {
                loadingText += ".";
                dotCount++;
            }
            else
            {
                // 當點數達到3時，重置  
                loadingText = "";
                dotCount = 0;
            }

            // 更新文字  
            讀取.text = qqq + loadingText;
        }
    }
    /// <summary>
    /// Asks the server whether an update is due and loads scene 1 if the reply body is exactly
    /// "系統更新". Only a connection error stops early. A request that ends with another kind of error
    /// still has its body compared, and any other reply leaves the screen as it is.
    /// </summary>
    IEnumerator 判斷更新()
    {
        string comm = "更新";
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}", comm);
        UnityWebRequest request = UnityWebRequest.Get(url); yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        else
        {
            if (request.downloadHandler.text.ToString() == "系統更新")
            {
                 change_Secen(1);
            }
        }
    }
    /// <summary>
    /// Runs every frame. Each time timer reaches interval, an update check starts and timer goes
    /// back to 0, so one check starts about every 60 seconds. Idle logout is skipped entirely while
    /// Main.Global.快速登入 is true.
    /// </summary>
    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0f;
        }
        if(Main.Global.快速登入)
        {

        }
        else
        {
            // Any key or mouse button press resets the idle count. Input.anyKeyDown is true only
            // on the frame of the press, so holding a key does not keep resetting it.
            if (Input.anyKeyDown)
            {
                // 如果用戶有輸入，重設計時器
                timeSinceLastInteraction = 0f;
            }
            else
            {
                // 如果沒有用戶輸入，累加時間
                timeSinceLastInteraction += Time.deltaTime;

                // 檢查閒置時間是否超過設定的時間
                if (timeSinceLastInteraction > idleTime)
                {
                    change_Secen(1);
                }
            }
        }
    }

    /// <summary>
    /// Fetches the client list for the database in Main.Global.預設伺服器路徑 and builds one button per
    /// client in a four-column grid. The loading panel turns off after a connection error or after
    /// the build. With a linked client set, the panel stays on and that client's lists load in
    /// place of the picker.
    /// </summary>
    System.Collections.IEnumerator 甲方讀取()
    {
        讀取面板.SetActive(true);
        //資料庫名稱
        string se = Main.Global.預設伺服器路徑;
        //傳遞的命令
        string comm = "甲方";
        string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);
        using (UnityWebRequest request1 = UnityWebRequest.Get(url1))
        {
            yield return request1.SendWebRequest();
            if (request1.result == UnityWebRequest.Result.ConnectionError)
            {
                讀取面板.SetActive(false);
                yield break;
            }
            // The reply is read as a JSON array of client names. An empty array builds no buttons
            // and leaves the content height at 0.
            JSONNode json = JSON.Parse(request1.downloadHandler.text);
            float datanum = 0;
            for (int i = 0; i < json.Count; i++)
            {
                GameObject newButton = Instantiate(buttonPrefab);
                // Places four buttons per row, 350 apart across and 150 apart down; i / 4 is
                // integer division. Example: i = 5 gives c = 350 and d = -150, so that button sits
                // at (450, -150).
                float c = i % 4 * 350;
                float d = i / 4 * -150;
                newButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(100f + c, d);
                newButton.transform.SetParent(buttonParent, false);
                var button = newButton.GetComponentInChildren<Button>();
                // ToString on a SimpleJSON string node returns the value with its JSON quotes.
                // Trim('"') leaves the bare name, and every text read in this class follows the
                // same pattern.
                string idname = json[i].ToString().Trim('"');
                var button_explain = newButton.GetComponentInChildren<TextMeshProUGUI>();
                button_explain.text = idname;
                // idname is a new local on each pass, so each click handler keeps its own client
                // name. A click shows the loading panel, switches to the list screen, records the
                // client in 客戶 and starts the two-step load.
                button.onClick.AddListener(() =>
                {
                    讀取面板.SetActive(true);
                    畫面1.SetActive(false);
                    畫面2.SetActive(true);
                    客戶 = idname;
                    StartCoroutine(收款請款清單(idname));
                });
                // datanum ends as the last button's row offset minus one row, so the content
                // height -datanum covers every row. Example: with 5 clients the last i is 4, so d
                // = -150, datanum = -300 and the height is 300.
                datanum = d - 150f;
            }
            buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, -datanum);
            // With no linked client, the user picks from the grid. With a linked client, the grid
            // is built but passed over, and that client's contracts load at once.
            if (Main.Global.連動客戶 == "")
            {
                讀取面板.SetActive(false);
            }
            else
            {
                讀取面板.SetActive(true);
                畫面1.SetActive(false);
                畫面2.SetActive(true);
                StartCoroutine(收款請款清單(Main.Global.連動客戶));
            }
        }
    }
    /// <summary>
    /// First half of the list load. It fetches billing records (the request carries no client) and
    /// keeps them in json1, then hands off to 請款清單. 請款清單 picks out the records whose contract
    /// number matches each open contract of pa. On a connection error it hides the loading panel
    /// and builds nothing. It is also the refresh step at the end of each insert or delete chain.
    /// </summary>
    System.Collections.IEnumerator 收款請款清單(string pa)
    {
        //傳遞的命令
        string comm = "收款請款清單";
        //資料庫名稱
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", comm, se);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                讀取面板.SetActive(false);
                yield break;
            }
            json1 = JSON.Parse(request.downloadHandler.text);
            // Reduces columns 7 and 8 of every record to the strings "0" or "1". A cell that tests
            // equal to null or to 0 becomes "0", and anything else becomes "1". These become the
            // per-stage flags that choose the 火 or 盾 icon and that a stage button switches.
            for(int k = 0; k < json1.Count; k++)
            {
                if (json1[k][7] == null || json1[k][7] == 0)
                {
                    json1[k][7] = "0";
                }
                else
                {
                    json1[k][7] = "1";
                }
                if (json1[k][8] == null || json1[k][8] == 0)
                {
                    json1[k][8] = "0";
                }
                else
                {
                    json1[k][8] = "1";
                }
            }
            StartCoroutine(請款清單(pa));
        }
    }
    /// <summary>
    /// Second half of the list load. It fetches the open contracts of client pa, merges json1 into
    /// them and works out what remains on each. It then builds the payment list and the tax list
    /// row by row and sizes both contents. It relies on json1 from 收款請款清單, which is the only place
    /// that starts it.
    /// </summary>
    IEnumerator 請款清單(string pa)
    {
        讀取面板.SetActive(true);
        //傳遞的命令
        string comm = "未結案合約清單";
        //資料庫名稱
        string se = Main.Global.預設伺服器路徑;
        string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, pa);
        using (UnityWebRequest request1 = UnityWebRequest.Get(url1))
        {
            yield return request1.SendWebRequest();
            if (request1.result == UnityWebRequest.Result.ConnectionError)
            {
                讀取面板.SetActive(false);
                yield break;
            }
            JSONNode json = JSON.Parse(request1.downloadHandler.text);
            for (int i = 0; i < json.Count; i++)
            {
                json[i][8] = "0";
                json[i][10] = "0";
                json[i][12] = "0";
                json[i][14] = "0";
                json[i][16] = "0";
                json[i][18] = "0";
                json[i][20] = "0";
                json[i][22] = "0";
                json[i][24] = "0";
                json[i][26] = "0";
                json[i][28] = "0";
                json[i][9] = "0";
                json[i][11] = "0";
                json[i][13] = "0";
                json[i][15] = "0";
                json[i][17] = "0";
                json[i][19] = "0";
                json[i][21] = "0";
                json[i][23] = "0";
                json[i][25] = "0";
                json[i][27] = "0";
                // Scans json1 for every record whose column 0 equals this contract's column 0.
                // Each match is copied into the slot named by its column 2, 一 to 五: column 3 as
                // the amount, column 6 as the tax, and columns 7 and 8 as their flags. A later
                // record for the same stage overwrites an earlier one. A stage name outside 一 to 五
                // is ignored.
                for (int j = 0; j < json1.Count; j++)
                {
                    string a = json[i][0].ToString().Trim('"');
                    string b = json1[j][0].ToString().Trim('"');
                    if (a == b)
                    {
                        string ccc = json1[j][2].ToString().Trim('"');
                        if (ccc == "一")
                        {
                            json[i][8] = json1[j][3];
                            json[i][10] = json1[j][6];
                            json[i][9] = json1[j][7];
                            json[i][11] = json1[j][8];
                        }
                        else if (ccc == "二")
                        {
                            json[i][12] = json1[j][3];
                            json[i][14] = json1[j][6];
                            json[i][13] = json1[j][7];
                            json[i][15] = json1[j][8];
                        }
                        else if (ccc == "三")
                        {
                            json[i][16] = json1[j][3];
                            json[i][18] = json1[j][6];
                            json[i][17] = json1[j][7];
                            json[i][19] = json1[j][8];
                        }
                        else if (ccc == "四")
                        {
                            json[i][20] = json1[j][3];
                            json[i][22] = json1[j][6];
                            json[i][21] = json1[j][7];
                            json[i][23] = json1[j][8];
                        }
                        else if (ccc == "五")
                        {
                            json[i][24] = json1[j][3];
                            json[i][26] = json1[j][6];
                            json[i][25] = json1[j][7];
                            json[i][27] = json1[j][8];
                        }
                    }
                }
                // The remaining balance is column 3 minus each even column from 8 upward, bounded
                // by the column count of row 0. It is floored at 0 and stored in column 28.
                // Example: column 3 = 100000, stage 1 amount 30000 with tax 1500, and stage 2
                // amount 20000 with tax 1000 gives 100000 - 52500 = 47500.
                double a1 = double.Parse(json[i][3]);
                for (int k = 8; k < json[0].Count; k += 2)
                {
                    double a2 = double.Parse(json[i][k]);
                    a1 -= a2;
                }
                if (a1 < 0)
                {
                    a1 = 0;
                }
                json[i][28] = a1.ToString();
            }
            Debug.Log(json);
            //請款單核銷
            float num5 = 3;
            float num6 = 3;
            for (int i = 0; i < json.Count; i++)
            {
                // index copies i, so each handler below keeps this row's position. The handlers
                // also keep this call's json, so they see the data as it was when the rows were
                // built.
                int index = i;
                GameObject newButton1 = Instantiate(buttonPrefab1);
                newButton1.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -num5);
                newButton1.transform.SetParent(buttonParent1, false);
                // GetComponentsInChildren returns components in hierarchy order. The prefab must
                // hold at least eight texts in order: contract, name, five stage amounts and
                // remaining. It also needs five RawImages for the stage icons and five Buttons for
                // the stage switches.
                texts1 = newButton1.GetComponentsInChildren<TextMeshProUGUI>();
                RawImage[] wzImage1 = newButton1.GetComponentsInChildren<RawImage>();
                Button[] button1 = newButton1.GetComponentsInChildren<Button>();
                texts1[0].text = json[i][0].ToString().Trim('"');
                // Stage 1 payment switch; it does nothing while a linked client is set. Otherwise
                // it opens the popup with a confirmation message in the current language. The 是
                // and 否 listeners are cleared first because the popup is shared, and handlers left
                // from an earlier row would also fire.
                button1[0].onClick.AddListener(() =>
                {
                    if (Main.Global.連動客戶 == "")
                    {
                        彈跳頁面.SetActive(true);
                        //切換語言
                        if (Main.Global.系統語言 == "繁體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "簡體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "English")
                        {
                            彈跳頁面s.text = "Modified successfully";
                        }
                        else
                        {
                            彈跳頁面s.text = "Berhasil mengubah";
                        }

                        是.onClick.RemoveAllListeners();
                        否.onClick.RemoveAllListeners();
                        是.onClick.AddListener(() =>
                        {
                            // When 是 is pressed and stage 1's amount in column 8 is not "0", the
                            // flag in column 9 is flipped in a copy of json. pa4 carries the new
                            // state: true when going from "0" to "1", false when going back. The
                            // copy is made by parsing each row's JSON text again, so the flip
                            // leaves the json behind the built rows unchanged. 請款單核銷 judges
                            // closure from the flipped state.
                            string pa1 = json[index][8].ToString().Trim('"');
                            string comm = "C-03-01-01";
                            // The detail text joins the contract number, the stage number and a
                            // fixed label; a contract "K1" gives "K1-1-款項收入". 請款轉財務驗證 later finds
                            // the finance record by this same text, so the stage and label parts
                            // must stay consistent between the two directions.
                            string text = json[index][0].ToString().Trim('"') + "-1-款項收入";
                            string pa11 = json[index][0].ToString().Trim('"');
                            if (json[index][8].ToString().Trim('"') != "0")
                            {
                                string pa2 = json[index][0].ToString().Trim('"');
                                string pa3 = "一";
                                if (json[index][9] == "1")
                                {
                                    bool pa4 = false;
                                    JSONArray newjson = new JSONArray();
                                    for (int i1 = 0; i1 < json.Count; i1++)
                                    {
                                        JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                        newjson.Add(newobj1);
                                    }
                                    newjson[index][9] = "0";
                                    StartCoroutine(請款單核銷(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                }
                                else
                                {
                                    bool pa4 = true;
                                    JSONArray newjson = new JSONArray();
                                    for (int i1 = 0; i1 < json.Count; i1++)
                                    {
                                        JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                        newjson.Add(newobj1);
                                    }
                                    newjson[index][9] = "1";
                                    StartCoroutine(請款單核銷(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                }
                            }
                            彈跳頁面s.text = "";
                            彈跳頁面.SetActive(false);
                        });
                        否.onClick.AddListener(() =>
                        {
                            彈跳頁面s.text = "";
                            彈跳頁面.SetActive(false);
                        });
                    }
                });
                // Stages 2 to 5 repeat the stage 1 logic on columns 12/13, 16/17, 20/21 and 24/25
                // with the stage names 二 to 五. These handlers also check the linked-client setting
                // again when 是 is pressed.
                button1[1].onClick.AddListener(() =>
                {
                    if (Main.Global.連動客戶 == "")
                    {
                        彈跳頁面.SetActive(true);
                        //切換語言
                        if (Main.Global.系統語言 == "繁體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "簡體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "English")
                        {
                            彈跳頁面s.text = "Modified successfully";
                        }
                        else
                        {
                            彈跳頁面s.text = "Berhasil mengubah";
                        }
                        是.onClick.RemoveAllListeners();
                        否.onClick.RemoveAllListeners();
                        是.onClick.AddListener(() =>
                        {
                            if (Main.Global.連動客戶 == "")
                            {
                                string pa1 = json[index][12].ToString().Trim('"');
                                string comm = "C-03-01-01";
                                string text = json[index][0].ToString().Trim('"') + "-2-款項收入";
                                string pa11 = json[index][0].ToString().Trim('"');
                                if (json[index][12].ToString().Trim('"') != "0")
                                {
                                    string pa2 = json[index][0].ToString().Trim('"');
                                    string pa3 = "二";
                                    if (json[index][13] == "1")
                                    {
                                        bool pa4 = false;
                                        JSONArray newjson = new JSONArray();
                                        for (int i1 = 0; i1 < json.Count; i1++)
                                        {
                                            JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                            newjson.Add(newobj1);
                                        }
                                        newjson[index][13] = "0";
                                        StartCoroutine(請款單核銷(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                    }
                                    else
                                    {
                                        bool pa4 = true;
                                        JSONArray newjson = new JSONArray();
                                        for (int i1 = 0; i1 < json.Count; i1++)
                                        {
                                            JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                            newjson.Add(newobj1);
                                        }
                                        newjson[index][13] = "1";
                                        StartCoroutine(請款單核銷(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                    }
                                    彈跳頁面s.text = "";
                                    彈跳頁面.SetActive(false);
                                }
                            }
                        });
                        否.onClick.AddListener(() =>
                        {
                            彈跳頁面s.text = "";
                            彈跳頁面.SetActive(false);
                        });
                    }
                });
                button1[2].onClick.AddListener(() =>
                {
                    if (Main.Global.連動客戶 == "")
                    {
                        彈跳頁面.SetActive(true);
                        //切換語言
                        if (Main.Global.系統語言 == "繁體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "簡體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "English")
                        {
                            彈跳頁面s.text = "Modified successfully";
                        }
                        else
                        {
                            彈跳頁面s.text = "Berhasil mengubah";
                        }
                        是.onClick.RemoveAllListeners();
                        否.onClick.RemoveAllListeners();
                        是.onClick.AddListener(() =>
                        {
                            if (Main.Global.連動客戶 == "")
                            {
                                string pa1 = json[index][16].ToString().Trim('"');
                                string comm = "C-03-01-01";
                                string text = json[index][0].ToString().Trim('"') + "-3-款項收入";
                                string pa11 = json[index][0].ToString().Trim('"');
                                if (json[index][16].ToString().Trim('"') != "0")
                                {
                                    string pa2 = json[index][0].ToString().Trim('"');
                                    string pa3 = "三";
                                    if (json[index][17] == "1")
                                    {
                                        bool pa4 = false;
                                        JSONArray newjson = new JSONArray();
                                        for (int i1 = 0; i1 < json.Count; i1++)
                                        {
                                            JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                            newjson.Add(newobj1);
                                        }
                                        newjson[index][17] = "0";
                                        StartCoroutine(請款單核銷(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                    }
                                    else
                                    {
                                        bool pa4 = true;
                                        JSONArray newjson = new JSONArray();
                                        for (int i1 = 0; i1 < json.Count; i1++)
                                        {
                                            JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                            newjson.Add(newobj1);
                                        }
                                        newjson[index][17] = "1";
                                        StartCoroutine(請款單核銷(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                    }
                                    彈跳頁面s.text = "";
                                    彈跳頁面.SetActive(false);
                                }
                            }
                        });
                        否.onClick.AddListener(() =>
                        {
                            彈跳頁面s.text = "";
                            彈跳頁面.SetActive(false);
                        });
                    }
                });
                button1[3].onClick.AddListener(() =>
                {
                    if (Main.Global.連動客戶 == "")
                    {
                        彈跳頁面.SetActive(true);
                        //切換語言
                        if (Main.Global.系統語言 == "繁體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "簡體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "English")
                        {
                            彈跳頁面s.text = "Modified successfully";
                        }
                        else
                        {
                            彈跳頁面s.text = "Berhasil mengubah";
                        }
                        是.onClick.RemoveAllListeners();
                        否.onClick.RemoveAllListeners();
                        是.onClick.AddListener(() =>
                        {
                            if (Main.Global.連動客戶 == "")
                            {
                                string pa1 = json[index][20].ToString().Trim('"');
                                string comm = "C-03-01-01";
                                string text = json[index][0].ToString().Trim('"') + "-4-款項收入";
                                string pa11 = json[index][0].ToString().Trim('"');
                                if (json[index][20].ToString().Trim('"') != "0")
                                {
                                    string pa2 = json[index][0].ToString().Trim('"');
                                    string pa3 = "四";
                                    if (json[index][21] == "1")
                                    {
                                        bool pa4 = false;
                                        JSONArray newjson = new JSONArray();
                                        for (int i1 = 0; i1 < json.Count; i1++)
                                        {
                                            JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                            newjson.Add(newobj1);
                                        }
                                        newjson[index][21] = "0";
                                        StartCoroutine(請款單核銷(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                    }
                                    else
                                    {
                                        bool pa4 = true;
                                        JSONArray newjson = new JSONArray();
                                        for (int i1 = 0; i1 < json.Count; i1++)
                                        {
                                            JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                            newjson.Add(newobj1);
                                        }
                                        newjson[index][21] = "1";
                                        StartCoroutine(請款單核銷(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                    }
                                    彈跳頁面s.text = "";
                                    彈跳頁面.SetActive(false);
                                }
                            }
                        });
                        否.onClick.AddListener(() =>
                        {
                            彈跳頁面s.text = "";
                            彈跳頁面.SetActive(false);
                        });
                    }
                });
                button1[4].onClick.AddListener(() =>
                {
                    if (Main.Global.連動客戶 == "")
                    {
                        彈跳頁面.SetActive(true);
                        //切換語言
                        if (Main.Global.系統語言 == "繁體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "簡體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "English")
                        {
                            彈跳頁面s.text = "Modified successfully";
                        }
                        else
                        {
                            彈跳頁面s.text = "Berhasil mengubah";
                        }
                        是.onClick.RemoveAllListeners();
                        否.onClick.RemoveAllListeners();
                        是.onClick.AddListener(() =>
                        {
                            if (Main.Global.連動客戶 == "")
                            {
                                string pa1 = json[index][24].ToString().Trim('"');
                                string comm = "C-03-01-01";
                                string text = json[index][0].ToString().Trim('"') + "-5-款項收入";
                                string pa11 = json[index][0].ToString().Trim('"');
                                if (json[index][24].ToString().Trim('"') != "0")
                                {
                                    string pa2 = json[index][0].ToString().Trim('"');
                                    string pa3 = "五";
                                    if (json[index][25] == "1")
                                    {
                                        bool pa4 = false;
                                        JSONArray newjson = new JSONArray();
                                        for (int i1 = 0; i1 < json.Count; i1++)
                                        {
                                            JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                            newjson.Add(newobj1);
                                        }
                                        newjson[index][25] = "0";
                                        StartCoroutine(請款單核銷(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                    }
                                    else
                                    {
                                        bool pa4 = true;
                                        JSONArray newjson = new JSONArray();
                                        for (int i1 = 0; i1 < json.Count; i1++)
                                        {
                                            JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                            newjson.Add(newobj1);
                                        }
                                        newjson[index][25] = "1";
                                        StartCoroutine(請款單核銷(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                    }
                                    彈跳頁面s.text = "";
                                    彈跳頁面.SetActive(false);
                                }
                            }
                        });
                        否.onClick.AddListener(() =>
                        {
                            彈跳頁面s.text = "";
                            彈跳頁面.SetActive(false);
                        });
                    }
                });
                // The name column depends on language: column 1 for either Chinese setting and
                // column 2 for any other. Long names drop to font size 14, meaning over 20
                // characters in Chinese or over 60 otherwise.
                if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
                {
                    var ttt = json[i][1].ToString().Trim('"');
                    texts1[1].text = ttt;
                    if(ttt.Length>20)
                    {
                        texts1[1].fontSize = 14;
                    }
                }
                else
                {
                    var ttt = json[i][2].ToString().Trim('"');
                    texts1[1].text = ttt;
                    if(ttt.Length>60)
                    {
                        texts1[1].fontSize = 14;
                    }
                }
                // Amounts are shown with the N0 format, grouped and with no decimals; in a culture
                // that groups with commas, 47500 becomes "47,500". The icon checks below compare
                // this formatted text. An amount that formats as "0", 0.4 for example, therefore
                // counts as no amount.
                double a4 = double.Parse(json[i][8]);
                double a5 = double.Parse(json[i][12]);
                double a6 = double.Parse(json[i][16]);
                double a7 = double.Parse(json[i][20]);
                double a8 = double.Parse(json[i][24]);
                double a9 = double.Parse(json[i][28]);
                texts1[2].text = a4.ToString("N0");
                texts1[3].text = a5.ToString("N0");
                texts1[4].text = a6.ToString("N0");
                texts1[5].text = a7.ToString("N0");
                texts1[6].text = a8.ToString("N0");
                texts1[7].text = a9.ToString("N0");
                // Sets one icon per stage: black when the amount shows "0". Otherwise it reads the
                // flag from the column after the amount, giving 火 for "0" and 盾 for anything else.
                if (((texts1[2]).text).ToString() != "0")
                {
                    if (json[i][9].ToString().Trim('"') == "0")
                    {
                        wzImage1[0].texture = 火.texture;
                    }
                    else
                    {
                        wzImage1[0].texture = 盾.texture;
                    }
                }
                else
                {
                    wzImage1[0].texture = Texture2D.blackTexture;
                }
                if (((texts1[3]).text).ToString() != "0")
                {
                    if (json[i][13].ToString().Trim('"') == "0")
                    {
                        wzImage1[1].texture = 火.texture;
                    }
                    else
                    {
                        wzImage1[1].texture = 盾.texture;
                    }
                }
                else
                {
                    wzImage1[1].texture = Texture2D.blackTexture;
                }
                if (((texts1[4]).text).ToString() != "0")
                {
                    if (json[i][17].ToString().Trim('"') == "0")
                    {
                        wzImage1[2].texture = 火.texture;
                    }
                    else
                    {
                        wzImage1[2].texture = 盾.texture;
                    }
                }
                else
                {
                    wzImage1[2].texture = Texture2D.blackTexture;
                }
                if (((texts1[5]).text).ToString() != "0")
                {
                    if (json[i][21].ToString().Trim('"') == "0")
                    {
                        wzImage1[3].texture = 火.texture;
                    }
                    else
                    {
                        wzImage1[3].texture = 盾.texture;
                    }
                }
                else
                {
                    wzImage1[3].texture = Texture2D.blackTexture;
                }
                if (((texts1[6]).text).ToString() != "0")
                {
                    if (json[i][25].ToString().Trim('"') == "0")
                    {
                        wzImage1[4].texture = 火.texture;
                    }
                    else
                    {
                        wzImage1[4].texture = 盾.texture;
                    }
                }
                else
                {
                    wzImage1[4].texture = Texture2D.blackTexture;
                }
                num5 += 75;
                // Records the row so DeletetextCopy1 can remove it before the next rebuild.
                copy1.Add(newButton1);
            }
            //稅額收入
            for (int i = 0; i < json.Count; i++)
            {
                // The tax list is built the same way as the payment list, from buttonPrefab2 under
                // buttonParent2. It shows the tax columns 10, 14, 18, 22 and 26 with flags 11, 15,
                // 19, 23 and 27. Its switches call 請款單核銷1 with their own account code and the
                // detail text "<contract>-n-稅額收入". The remaining balance in column 28 appears in
                // both lists.
                int index = i;
                GameObject newButton2 = Instantiate(buttonPrefab2);
                newButton2.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -num6);
                newButton2.transform.SetParent(buttonParent2, false);
                texts2 = newButton2.GetComponentsInChildren<TextMeshProUGUI>();
                RawImage[] wzImage1 = newButton2.GetComponentsInChildren<RawImage>();
                Button[] button1 = newButton2.GetComponentsInChildren<Button>();
                button1[0].onClick.AddListener(() =>
                {
                    if (Main.Global.連動客戶 == "")
                    {
                        彈跳頁面.SetActive(true);
                        //切換語言
                        if (Main.Global.系統語言 == "繁體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "簡體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "English")
                        {
                            彈跳頁面s.text = "Modified successfully";
                        }
                        else
                        {
                            彈跳頁面s.text = "Berhasil mengubah";
                        }
                        是.onClick.RemoveAllListeners();
                        否.onClick.RemoveAllListeners();
                        是.onClick.AddListener(() =>
                        {
                            if (Main.Global.連動客戶 == "")
                            {
                                // Stage 1 tax: the amount is in column 10 and the flag in column
                                // 11. Everything else works as in the payment switch.
                                string pa1 = json[index][10].ToString().Trim('"');
                                string comm = "C-03-01-04";
                                string text = json[index][0].ToString().Trim('"') + "-1-稅額收入";
                                string pa11 = json[index][0].ToString().Trim('"');
                                if (json[index][10].ToString().Trim('"') != "0")
                                {
                                    string pa2 = json[index][0].ToString().Trim('"');
                                    string pa3 = "一";
                                    if (json[index][11] == "1")
                                    {
                                        bool pa4 = false;
                                        JSONArray newjson = new JSONArray();
                                        for (int i1 = 0; i1 < json.Count; i1++)
                                        {
                                            JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                            newjson.Add(newobj1);
                                        }
                                        newjson[index][11] = "0";
                                        StartCoroutine(請款單核銷1(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                    }
                                    else
                                    {
                                        bool pa4 = true;
                                        JSONArray newjson = new JSONArray();
                                        for (int i1 = 0; i1 < json.Count; i1++)
                                        {
                                            JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                            newjson.Add(newobj1);
                                        }
                                        newjson[index][11] = "1";
                                        StartCoroutine(請款單核銷1(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                    }
                                    彈跳頁面s.text = "";
                                    彈跳頁面.SetActive(false);
                                }
                            }
                        });
                        否.onClick.AddListener(() =>
                        {
                            彈跳頁面s.text = "";
                            彈跳頁面.SetActive(false);
                        });
                    }
                });
                button1[1].onClick.AddListener(() =>
                {
                    if (Main.Global.連動客戶 == "")
                    {
                        彈跳頁面.SetActive(true);
                        //切換語言
                        if (Main.Global.系統語言 == "繁體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "簡體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "English")
                        {
                            彈跳頁面s.text = "Modified successfully";
                        }
                        else
                        {
                            彈跳頁面s.text = "Berhasil mengubah";
                        }
                        是.onClick.RemoveAllListeners();
                        否.onClick.RemoveAllListeners();
                        是.onClick.AddListener(() =>
                        {
                            if (Main.Global.連動客戶 == "")
                            {
                                string pa1 = json[index][14].ToString().Trim('"');
                                string comm = "C-03-01-04";
                                string text = json[index][0].ToString().Trim('"') + "-2-稅額收入";
                                string pa11 = json[index][0].ToString().Trim('"');
                                if (json[index][14].ToString().Trim('"') != "0")
                                {
                                    string pa2 = json[index][0].ToString().Trim('"');
                                    string pa3 = "二";
                                    if (json[index][15] == "1")
                                    {
                                        bool pa4 = false;
                                        JSONArray newjson = new JSONArray();
                                        for (int i1 = 0; i1 < json.Count; i1++)
                                        {
                                            JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                            newjson.Add(newobj1);
                                        }
                                        newjson[index][15] = "0";
                                        StartCoroutine(請款單核銷1(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                    }
                                    else
                                    {
                                        bool pa4 = true;
                                        JSONArray newjson = new JSONArray();
                                        for (int i1 = 0; i1 < json.Count; i1++)
                                        {
                                            JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                            newjson.Add(newobj1);
                                        }
                                        newjson[index][15] = "1";
                                        StartCoroutine(請款單核銷1(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                    }
                                    彈跳頁面s.text = "";
                                    彈跳頁面.SetActive(false);
                                }
                            }
                        });
                        否.onClick.AddListener(() =>
                        {
                            彈跳頁面s.text = "";
                            彈跳頁面.SetActive(false);
                        });
                    }
                });
                button1[2].onClick.AddListener(() =>
                {
                    if (Main.Global.連動客戶 == "")
                    {
                        彈跳頁面.SetActive(true);
                        //切換語言
                        if (Main.Global.系統語言 == "繁體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "簡體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "English")
                        {
                            彈跳頁面s.text = "Modified successfully";
                        }
                        else
                        {
                            彈跳頁面s.text = "Berhasil mengubah";
                        }
                        是.onClick.RemoveAllListeners();
                        否.onClick.RemoveAllListeners();
                        是.onClick.AddListener(() =>
                        {
                            if (Main.Global.連動客戶 == "")
                            {
                                string pa1 = json[index][18].ToString().Trim('"');
                                string comm = "C-03-01-04";
                                string text = json[index][0].ToString().Trim('"') + "-3-稅額收入";
                                string pa11 = json[index][0].ToString().Trim('"');
                                if (json[index][18].ToString().Trim('"') != "0")
                                {
                                    string pa2 = json[index][0].ToString().Trim('"');
                                    string pa3 = "三";
                                    if (json[index][19] == "1")
                                    {
                                        bool pa4 = false;
                                        JSONArray newjson = new JSONArray();
                                        for (int i1 = 0; i1 < json.Count; i1++)
                                        {
                                            JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                            newjson.Add(newobj1);
                                        }
                                        newjson[index][19] = "0";
                                        StartCoroutine(請款單核銷1(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                    }
                                    else
                                    {
                                        bool pa4 = true;
                                        JSONArray newjson = new JSONArray();
                                        for (int i1 = 0; i1 < json.Count; i1++)
                                        {
                                            JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                            newjson.Add(newobj1);
                                        }
                                        newjson[index][19] = "1";
                                        StartCoroutine(請款單核銷1(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                    }
                                    彈跳頁面s.text = "";
                                    彈跳頁面.SetActive(false);
                                }
                            }
                        });
                        否.onClick.AddListener(() =>
                        {
                            彈跳頁面s.text = "";
                            彈跳頁面.SetActive(false);
                        });
                    }
                });
                button1[3].onClick.AddListener(() =>
                {
                    if (Main.Global.連動客戶 == "")
                    {
                        彈跳頁面.SetActive(true);
                        //切換語言
                        if (Main.Global.系統語言 == "繁體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "簡體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "English")
                        {
                            彈跳頁面s.text = "Modified successfully";
                        }
                        else
                        {
                            彈跳頁面s.text = "Berhasil mengubah";
                        }
                        是.onClick.RemoveAllListeners();
                        否.onClick.RemoveAllListeners();
                        是.onClick.AddListener(() =>
                        {
                            if (Main.Global.連動客戶 == "")
                            {
                                string pa1 = json[index][22].ToString().Trim('"');
                                string comm = "C-03-01-04";
                                string text = json[index][0].ToString().Trim('"') + "-4-稅額收入";
                                string pa11 = json[index][0].ToString().Trim('"');
                                if (json[index][22].ToString().Trim('"') != "0")
                                {
                                    string pa2 = json[index][0].ToString().Trim('"');
                                    string pa3 = "四";
                                    if (json[index][23] == "1")
                                    {
                                        bool pa4 = false;
                                        JSONArray newjson = new JSONArray();
                                        for (int i1 = 0; i1 < json.Count; i1++)
                                        {
                                            JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                            newjson.Add(newobj1);
                                        }
                                        newjson[index][23] = "0";
                                        StartCoroutine(請款單核銷1(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                    }
                                    else
                                    {
                                        bool pa4 = true;
                                        JSONArray newjson = new JSONArray();
                                        for (int i1 = 0; i1 < json.Count; i1++)
                                        {
                                            JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                            newjson.Add(newobj1);
                                        }
                                        newjson[index][23] = "1";
                                        StartCoroutine(請款單核銷1(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                    }
                                    彈跳頁面s.text = "";
                                    彈跳頁面.SetActive(false);
                                }
                            }
                        });
                        否.onClick.AddListener(() =>
                        {
                            彈跳頁面s.text = "";
                            彈跳頁面.SetActive(false);
                        });
                    }
                });
                button1[4].onClick.AddListener(() =>
                {
                    if (Main.Global.連動客戶 == "")
                    {
                        彈跳頁面.SetActive(true);
                        //切換語言
                        if (Main.Global.系統語言 == "繁體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "簡體中文")
                        {
                            彈跳頁面s.text = "修改成功";
                        }
                        else if (Main.Global.系統語言 == "English")
                        {
                            彈跳頁面s.text = "Modified successfully";
                        }
                        else
                        {
                            彈跳頁面s.text = "Berhasil mengubah";
                        }
                        是.onClick.RemoveAllListeners();
                        否.onClick.RemoveAllListeners();
                        是.onClick.AddListener(() =>
                        {
                            if (Main.Global.連動客戶 == "")
                            {
                                string pa1 = json[index][26].ToString().Trim('"');
                                string comm = "C-03-01-04";
                                string text = json[index][0].ToString().Trim('"') + "-5-稅額收入";
                                string pa11 = json[index][0].ToString().Trim('"');
                                if (json[index][26].ToString().Trim('"') != "0")
                                {
                                    string pa2 = json[index][0].ToString().Trim('"');
                                    string pa3 = "五";
                                    if (json[index][27] == "1")
                                    {
                                        bool pa4 = false;
                                        JSONArray newjson = new JSONArray();
                                        for (int i1 = 0; i1 < json.Count; i1++)
                                        {
                                            JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                            newjson.Add(newobj1);
                                        }
                                        newjson[index][27] = "0";
                                        StartCoroutine(請款單核銷1(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                    }
                                    else
                                    {
                                        bool pa4 = true;
                                        JSONArray newjson = new JSONArray();
                                        for (int i1 = 0; i1 < json.Count; i1++)
                                        {
                                            JSONNode newobj1 = JSONNode.Parse(json[i1].ToString());
                                            newjson.Add(newobj1);
                                        }
                                        newjson[index][27] = "1";
                                        StartCoroutine(請款單核銷1(pa2, pa3, pa4, pa1, comm, text, pa11, index, newjson));
                                    }
                                    彈跳頁面s.text = "";
                                    彈跳頁面.SetActive(false);
                                }
                            }
                        });
                        否.onClick.AddListener(() =>
                        {
                            彈跳頁面s.text = "";
                            彈跳頁面.SetActive(false);
                        });
                    }
                });
                texts2[0].text = json[i][0].ToString().Trim('"');
                if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
                {
                    var ttt = json[i][1].ToString().Trim('"');
                    texts2[1].text = ttt;
                    if(ttt.Length>20)
                    {
                        texts2[1].fontSize = 14;
                    }
                }
                else
                {
                    var ttt = json[i][2].ToString().Trim('"');
                    texts2[1].text = ttt;
                    if(ttt.Length>60)
                    {
                        texts2[1].fontSize = 14;
                    }
                }
                double a4 = double.Parse(json[i][10]);
                double a5 = double.Parse(json[i][14]);
                double a6 = double.Parse(json[i][18]);
                double a7 = double.Parse(json[i][22]);
                double a8 = double.Parse(json[i][26]);
                double a9 = double.Parse(json[i][28]);
                texts2[2].text = a4.ToString("N0");
                texts2[3].text = a5.ToString("N0");
                texts2[4].text = a6.ToString("N0");
                texts2[5].text = a7.ToString("N0");
                texts2[6].text = a8.ToString("N0");
                texts2[7].text = a9.ToString("N0");
                if (((texts2[2]).text).ToString() != "0")
                {
                    if (json[i][11].ToString().Trim('"') == "0")
                    {
                        wzImage1[0].texture = 火.texture;
                    }
                    else
                    {
                        wzImage1[0].texture = 盾.texture;
                    }
                }
                else
                {
                    wzImage1[0].texture = Texture2D.blackTexture;
                }
                if (((texts2[3]).text).ToString() != "0")
                {
                    if (json[i][15].ToString().Trim('"') == "0")
                    {
                        wzImage1[1].texture = 火.texture;
                    }
                    else
                    {
                        wzImage1[1].texture = 盾.texture;
                    }
                }
                else
                {
                    wzImage1[1].texture = Texture2D.blackTexture;
                }
                if (((texts2[4]).text).ToString() != "0")
                {
                    if (json[i][19].ToString().Trim('"') == "0")
                    {
                        wzImage1[2].texture = 火.texture;
                    }
                    else
                    {
                        wzImage1[2].texture = 盾.texture;
                    }
                }
                else
                {
                    wzImage1[2].texture = Texture2D.blackTexture;
                }
                if (((texts2[5]).text).ToString() != "0")
                {
                    if (json[i][23].ToString().Trim('"') == "0")
                    {
                        wzImage1[3].texture = 火.texture;
                    }
                    else
                    {
                        wzImage1[3].texture = 盾.texture;
                    }
                }
                else
                {
                    wzImage1[3].texture = Texture2D.blackTexture;
                }
                if (((texts2[6]).text).ToString() != "0")
                {
                    if (json[i][27].ToString().Trim('"') == "0")
                    {
                        wzImage1[4].texture = 火.texture;
                    }
                    else
                    {
                        wzImage1[4].texture = 盾.texture;
                    }
                }
                else
                {
                    wzImage1[4].texture = Texture2D.blackTexture;
                }
                num6 += 75;
                copy2.Add(newButton2);
            }
            // Content heights are set after both loops so they match the final offsets. Hiding the
            // loading panel here ends the wait begun in 甲方讀取, in a client click or in a refresh.
            buttonceneter2.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter2.GetComponent<RectTransform>().sizeDelta.x, num6);
            buttonceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter1.GetComponent<RectTransform>().sizeDelta.x, num5);
            讀取面板.SetActive(false);
        }
    }


    /// <summary>
    /// Starts the chain that records a stage as finance data. It finds a free payment number, and
    /// 新增財務收支控制表 creates its header. 流水號查詢 finds a free serial, 查詢財務收支明細表項次 gets the next item
    /// number, and 新增財務收支明細表 inserts the detail line and refreshes the lists. Each step starts the
    /// next with StartCoroutine, so a caller yielding on this method waits only for this first
    /// step.
    /// </summary>
    IEnumerator 轉財務收支(string 收入, string 指定會科, string 明細, string 備註)
    {
        string dateString = DateTime.Now.ToString("yyyyMMdd");
        string 支付單號 = "";
        // Tries numbers 1 to 999 for today's date, padded to three digits: 7 gives "-007", 42
        // gives "-042" and 123 gives "-123". A reply of "有" means the number is taken, so the next
        // one is tried. Any other reply stops at the current number. If all 999 are taken, the
        // loop ends on "-999" and that number is used. A connection error ends the whole chain
        // before anything is written.
        for (int num = 1; num <= 999; num++)
        {
            if (num < 10)
            {
                支付單號 = "OE-" + dateString + "-00" + num.ToString();
            }
            else if (num >= 10 && num < 100)
            {
                支付單號 = "OE-" + dateString + "-0" + num.ToString();
            }
            else if (num > 99)
            {
                支付單號 = "OE-" + dateString + "-" + num.ToString();
            }
            //傳遞的命令
            string comm = "查詢財務收支控制表支付單號";
            //資料庫名稱
            string se = Main.Global.預設伺服器路徑;
            string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}", comm, se, 支付單號);
            using (UnityWebRequest request = UnityWebRequest.Get(url))
            {
                yield return request.SendWebRequest();
                if (request.result == UnityWebRequest.Result.ConnectionError)
                {
                    yield break;
                }
                if (request.downloadHandler.text == "有")
                {
                    continue;
                }
                else
                {
                    break;
                }
            }
        }
        StartCoroutine(新增財務收支控制表(支付單號, 收入, 指定會科, 明細, 備註));
    }

    /// <summary>
    /// Creates the finance header with the payment number, the staff member in Main.Global.人員,
    /// today's date as yyyy/MM/dd and the client in 客戶. A failed request is only logged, and the
    /// chain continues to 流水號查詢 either way.
    /// </summary>
    IEnumerator 新增財務收支控制表(string 支付單號, string 收入, string 指定會社, string 明細, string 備註)
    {
        //傳遞的命令
        string comm = "新增財務收支控制表";
        //申請人
        string qqq1 = Main.Global.人員;
        //申請日期
        string qqq2 = DateTime.Now.ToString("yyyy/MM/dd");
        //客戶
        string qqq3 = 客戶;

        //資料庫名稱
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}&PA5={3}&PA6={4}&PA7={5}", comm, se, 支付單號, qqq1, qqq2, qqq3);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
            if (request.result != UnityWebRequest.Result.Success)
            {
                Debug.LogError(request.error);
            }
        }
        StartCoroutine(流水號查詢(支付單號, 收入, 指定會社, 明細, 備註));
    }

    /// <summary>
    /// Finds a free serial: "B", the year modulo 100, a two-digit month, a two-digit day and a
    /// two-digit counter from 00 to 99. It uses the same rule as 轉財務收支, where "有" means taken.
    /// Example: counter 5 ends the serial in "05". A connection error ends the chain. If all 100
    /// counters are taken, the loop ends on 99 and that serial is used.
    /// </summary>
    IEnumerator 流水號查詢(string 支付單號, string 收入, string 指定會社, string 明細, string 備註)
    {
        //讀取日期
        DateTime now = DateTime.Now;
        int mon = now.Month;
        int day = now.Day;
        int fff = now.Year % 100;
        string yr = fff.ToString();
        string mo = "";
        string da = "";
        //查詢流水號是否重複
        string 流水號 = "";
        for (int num = 0; num <= 99; num++)
        {
            //轉換月份
            if (mon < 10)
            {
                mo = "0" + mon.ToString();
            }
            else
            {
                mo = mon.ToString();
            }
            //轉換日份
            if (day < 10)
            {
                da = "0" + day.ToString();
            }
            else
            {
                da = day.ToString();
            }
            if (num < 10)
            {
                流水號 = "B" + yr + mo + da + "0" + num.ToString();
            }
            else
            {
                流水號 = "B" + yr + mo + da + num.ToString();
            }

            //傳遞的命令
            string comm = "查詢流水號";
            //資料庫名稱
            string se = Main.Global.預設伺服器路徑;
            string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA8={2}", comm, se, 流水號);
            using (UnityWebRequest request = UnityWebRequest.Get(url))
            {
                yield return request.SendWebRequest();
                if (request.result == UnityWebRequest.Result.ConnectionError)
                {
                    yield break;
                }
                if (request.downloadHandler.text == "有")
                {
                    continue;
                }
                else
                {
                    break;
                }
            }
        }
        StartCoroutine(查詢財務收支明細表項次(流水號, 支付單號, 收入, 指定會社, 明細, 備註));
    }

    /// <summary>
    /// Asks for the highest item number already under this payment number. A reply of "n" means
    /// none and gives "01". Otherwise the reply plus one is padded to two digits: "7" gives "08"
    /// and "12" gives "13". A reply of 99 or more leaves the item empty. A reply that is neither
    /// "n" nor an integer makes int.Parse throw, which ends the chain before the insert.
    /// </summary>
    IEnumerator 查詢財務收支明細表項次(string 流水號, string 支付單號, string 收入, string 指定會社, string 明細, string 備註)
    {
        //傳遞的命令
        string comm = "查詢財務收支明細表項次";
        //資料庫名稱
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}", comm, se, 支付單號);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }
            string aaa = request.downloadHandler.text.ToString();
            string bbb = "";
            if (aaa == "n")
            {
                bbb = "01";
            }
            else
            {
                int num = int.Parse(aaa);
                num++;
                if (num < 10)
                {
                    bbb = "0" + num.ToString();
                }
                else if (num > 9 && num < 100)
                {
                    bbb = num.ToString();
                }
            }
            StartCoroutine(新增財務收支明細表(bbb, 流水號, 支付單號, 收入, 指定會社, 明細, 備註));
        }
    }
    /// <summary>
    /// Inserts the detail line with the payment number, date, serial, account code, amount, detail
    /// text, staff member, item number, remark (the contract number) and a fixed "0" in PA15. A
    /// failed request is only logged, and the lists are rebuilt for 客戶 afterwards either way.
    /// </summary>
    IEnumerator 新增財務收支明細表(string 項次, string 流水號, string 支付單號, string 收入, string 指定會社, string 明細, string 備註)
    {
        //傳遞的命令
        string comm = "新增財務收支明細表";
        //申請人
        string qqq1 = Main.Global.人員;
        //申請日期
        string qqq2 = DateTime.Now.ToString("yyyy/MM/dd");

        //資料庫名稱
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}&PA5={3}&PA8={4}&PA9={5}&PA10={6}&PA11={7}&PA12={8}&PA13={9}&PA14={10}&PA15={11}", comm, se, 支付單號, qqq2, 流水號, 指定會社, 收入, 明細, qqq1, 項次, 備註, "0");
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
            if (request.result != UnityWebRequest.Result.Success)
            {
                Debug.LogError(request.error);
            }
        }
        StartCoroutine(收款請款清單(客戶));
    }


    //核銷
    IEnumerator 請款單核銷(string pa1, string pa2, bool pa3, string 收入, string 指定會科, string 明細, string 備註, int index, JSONArray newjson)
    {
        //傳遞的命令
        string comm = "請款單核銷";
        //資料庫名稱
        string se = Main.Global.預設伺服器路徑;
        // Sends the switch for a payment stage: PA1 is the contract, PA2 the stage name 一 to 五,
        // and PA3 the new state, which string.Format writes as "True" or "False". The parameter
        // names differ from the callers' locals: 收入 receives the stage amount, 指定會科 the account
        // code, 明細 the detail text and 備註 the contract number.
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA2={3}&PA3={4}", comm, se, pa1, pa2, pa3);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }
            // Rows are destroyed here, before the follow-up chain, because each path below ends by
            // rebuilding the lists through 收款請款清單. If a later step in a chain stops on a
            // connection error, the lists stay empty until another load runs.
            if (copy1 != null)
            {
                DeletetextCopy1();
            }
            // Checks for closure only when the remaining balance in column 28 rounds to 0 or less.
            // Each of the ten slots, five amounts and five taxes, counts as done if its amount is
            // "0" or its flag is "1". newjson already holds the flipped flag, so settling the last
            // open slot closes the contract in the same call. Example: balance 0 and every nonzero
            // slot flagged "1" except the stage 3 amount; this switch sets column 17 to "1", so
            // all ten are true.
            var aaa = (int)Math.Round(double.Parse((string)newjson[index][28])); Debug.Log(aaa);
            bool[] ccc = new bool[10];
            if (aaa <= 0)
            {
                //帳款核銷
                if (newjson[index][8].ToString().Trim('"') != "0" && newjson[index][9].ToString().Trim('"') == "1")
                {
                    ccc[0] = true;
                }
                else if (newjson[index][8].ToString().Trim('"') == "0")
                {
                    ccc[0] = true;
                }
                if (newjson[index][10].ToString().Trim('"') != "0" && newjson[index][11].ToString().Trim('"') == "1")
                {
                    ccc[1] = true;
                }
                else if (newjson[index][10].ToString().Trim('"') == "0")
                {
                    ccc[1] = true;
                }
                if (newjson[index][12].ToString().Trim('"') != "0" && newjson[index][13].ToString().Trim('"') == "1")
                {
                    ccc[2] = true;
                }
                else if (newjson[index][12].ToString().Trim('"') == "0")
                {
                    ccc[2] = true;
                }
                if (newjson[index][14].ToString().Trim('"') != "0" && newjson[index][15].ToString().Trim('"') == "1")
                {
                    ccc[3] = true;
                }
                else if (newjson[index][14].ToString().Trim('"') == "0")
                {
                    ccc[3] = true;
                }
                if (newjson[index][16].ToString().Trim('"') != "0" && newjson[index][17].ToString().Trim('"') == "1")
                {
                    ccc[4] = true;
                }
                else if (newjson[index][16].ToString().Trim('"') == "0")
                {
                    ccc[4] = true;
                }
                if (newjson[index][18].ToString().Trim('"') != "0" && newjson[index][19].ToString().Trim('"') == "1")
                {
                    ccc[5] = true;
                }
                else if (newjson[index][18].ToString().Trim('"') == "0")
                {
                    ccc[5] = true;
                }
                if (newjson[index][20].ToString().Trim('"') != "0" && newjson[index][21].ToString().Trim('"') == "1")
                {
                    ccc[6] = true;
                }
                else if (newjson[index][20].ToString().Trim('"') == "0")
                {
                    ccc[6] = true;
                }
                if (newjson[index][22].ToString().Trim('"') != "0" && newjson[index][23].ToString().Trim('"') == "1")
                {
                    ccc[7] = true;
                }
                else if (newjson[index][22].ToString().Trim('"') == "0")
                {
                    ccc[7] = true;
                }
                if (newjson[index][24].ToString().Trim('"') != "0" && newjson[index][25].ToString().Trim('"') == "1")
                {
                    ccc[8] = true;
                }
                else if (newjson[index][24].ToString().Trim('"') == "0")
                {
                    ccc[8] = true;
                }
                if (newjson[index][26].ToString().Trim('"') != "0" && newjson[index][27].ToString().Trim('"') == "1")
                {
                    ccc[9] = true;
                }
                else if (newjson[index][26].ToString().Trim('"') == "0")
                {
                    ccc[9] = true;
                }
            }
            // The log lists the five amount slots first, then the five tax slots.
            Debug.Log(ccc[0].ToString() + ccc[2].ToString() + ccc[4].ToString() + ccc[6].ToString() + ccc[8].ToString() + ccc[1].ToString() + ccc[3].ToString() + ccc[5].ToString() + ccc[7].ToString() + ccc[9].ToString());
            // When all ten slots are done, the contract given by 備註 (the contract number) is
            // closed. This step is awaited, so its request completes before the finance records
            // change.
            if (ccc[0] == true && ccc[1] == true && ccc[2] == true && ccc[3] == true && ccc[4] == true && ccc[5] == true && ccc[6] == true && ccc[7] == true && ccc[8] == true && ccc[9] == true)
            {
                yield return StartCoroutine(合約結案(備註));
            }
            // pa3 true means the stage was just settled, so its amount is recorded as finance
            // data. false removes the finance record found by the detail text.
            if (pa3)
            {
                //轉財務收支
                yield return StartCoroutine(轉財務收支(收入, 指定會科, 明細, 備註));
            }
            else
            {
                //請款單核銷
                yield return StartCoroutine(請款轉財務驗證(明細));
            }
        }
    }
    /// <summary>
    /// Same flow as 請款單核銷, except that it sends a different command name. Its callers are the tax
    /// switches, which pass tax columns and their account code.
    /// </summary>
    IEnumerator 請款單核銷1(string pa1, string pa2, bool pa3, string 收入, string 指定會科, string 明細, string 備註, int index, JSONArray newjson)
    {
        //傳遞的命令
        string comm = "請款單核銷1";
        //資料庫名稱
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA2={3}&PA3={4}", comm, se, pa1, pa2, pa3);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }
            if (copy1 != null)
            {
                DeletetextCopy1();
            }
            // Uses the same closure check as 請款單核銷, run on the flipped copy, so a tax flag can
            // also complete a contract.
            var aaa = (int)Math.Round(double.Parse((string)newjson[index][28])); Debug.Log(aaa);
            bool[] ccc = new bool[10];
            if (aaa <= 0)
            {
                //帳款核銷
                if (newjson[index][8].ToString().Trim('"') != "0" && newjson[index][9].ToString().Trim('"') == "1")
                {
                    ccc[0] = true;
                }
                else if (newjson[index][8].ToString().Trim('"') == "0")
                {
                    ccc[0] = true;
                }
                if (newjson[index][10].ToString().Trim('"') != "0" && newjson[index][11].ToString().Trim('"') == "1")
                {
                    ccc[1] = true;
                }
                else if (newjson[index][10].ToString().Trim('"') == "0")
                {
                    ccc[1] = true;
                }
                if (newjson[index][12].ToString().Trim('"') != "0" && newjson[index][13].ToString().Trim('"') == "1")
                {
                    ccc[2] = true;
                }
                else if (newjson[index][12].ToString().Trim('"') == "0")
                {
                    ccc[2] = true;
                }
                if (newjson[index][14].ToString().Trim('"') != "0" && newjson[index][15].ToString().Trim('"') == "1")
                {
                    ccc[3] = true;
                }
                else if (newjson[index][14].ToString().Trim('"') == "0")
                {
                    ccc[3] = true;
                }
                if (newjson[index][16].ToString().Trim('"') != "0" && newjson[index][17].ToString().Trim('"') == "1")
                {
                    ccc[4] = true;
                }
                else if (newjson[index][16].ToString().Trim('"') == "0")
                {
                    ccc[4] = true;
                }
                if (newjson[index][18].ToString().Trim('"') != "0" && newjson[index][19].ToString().Trim('"') == "1")
                {
                    ccc[5] = true;
                }
                else if (newjson[index][18].ToString().Trim('"') == "0")
                {
                    ccc[5] = true;
                }
                if (newjson[index][20].ToString().Trim('"') != "0" && newjson[index][21].ToString().Trim('"') == "1")
                {
                    ccc[6] = true;
                }
                else if (newjson[index][20].ToString().Trim('"') == "0")
                {
                    ccc[6] = true;
                }
                if (newjson[index][22].ToString().Trim('"') != "0" && newjson[index][23].ToString().Trim('"') == "1")
                {
                    ccc[7] = true;
                }
                else if (newjson[index][22].ToString().Trim('"') == "0")
                {
                    ccc[7] = true;
                }
                if (newjson[index][24].ToString().Trim('"') != "0" && newjson[index][25].ToString().Trim('"') == "1")
                {
                    ccc[8] = true;
                }
                else if (newjson[index][24].ToString().Trim('"') == "0")
                {
                    ccc[8] = true;
                }
                if (newjson[index][26].ToString().Trim('"') != "0" && newjson[index][27].ToString().Trim('"') == "1")
                {
                    ccc[9] = true;
                }
                else if (newjson[index][26].ToString().Trim('"') == "0")
                {
                    ccc[9] = true;
                }
            }
            Debug.Log(ccc[0].ToString() + ccc[2].ToString() + ccc[4].ToString() + ccc[6].ToString() + ccc[8].ToString() + ccc[1].ToString() + ccc[3].ToString() + ccc[5].ToString() + ccc[7].ToString() + ccc[9].ToString());
            if (ccc[0] == true && ccc[1] == true && ccc[2] == true && ccc[3] == true && ccc[4] == true && ccc[5] == true && ccc[6] == true && ccc[7] == true && ccc[8] == true && ccc[9] == true)
            {
                yield return StartCoroutine(合約結案(備註));
            }
            if (pa3)
            {
                //轉財務收支
                yield return StartCoroutine(轉財務收支(收入, 指定會科, 明細, 備註));
            }
            else
            {
                //請款單核銷
                yield return StartCoroutine(請款轉財務驗證(明細));
            }
        }
    }
    /// <summary>
    /// Sends the contract number in PA15 to close it. The reply is not read, and nothing follows in
    /// this coroutine.
    /// </summary>
    IEnumerator 合約結案(string pa1)
    {
        //傳遞的命令
        string comm = "合約結案";
        //資料庫名稱
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA15={2}", comm, se, pa1);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
            if (request.result != UnityWebRequest.Result.Success)
            {
                yield break;
            }
        }
    }
    /// <summary>
    /// Looks up the payment number of the finance record whose detail text is 明細. The whole reply
    /// body is passed as that number to the delete chain, which removes the header, then the detail
    /// lines, then rebuilds the lists for 客戶.
    /// </summary>
    IEnumerator 請款轉財務驗證(string 明細)
    {
        //傳遞的命令
        string comm = "請款轉財務驗證";
        //資料庫名稱
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA11={2}", comm, se, 明細);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }
            string pa4 = request.downloadHandler.text.ToString();
            StartCoroutine(刪除財務收支控制表(pa4));
        }
    }
    /// <summary>
    /// Deletes the finance header for the payment number, then starts the detail delete. A
    /// connection error ends the chain here, before the rebuild.
    /// </summary>
    IEnumerator 刪除財務收支控制表(string 支付單號)
    {
        //傳遞的命令
        string comm = "刪除財務收支控制表";
        //資料庫名稱
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}", comm, se, 支付單號);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }
        }
        StartCoroutine(刪除財務收支明細表(支付單號));
    }
    /// <summary>
    /// Deletes the detail lines under the payment number and then rebuilds the lists that 請款單核銷 or
    /// 請款單核銷1 destroyed.
    /// </summary>
    IEnumerator 刪除財務收支明細表(string 支付單號)
    {
        //傳遞的命令
        string comm = "刪除財務收支明細表";
        //資料庫名稱
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}", comm, se, 支付單號);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }
        }
        StartCoroutine(收款請款清單(客戶));
    }

    public float webWidth = 100;
    public float webHeight = 100;
    /// <summary>
    /// Creates the guide view over the area of panel. Layout units become screen pixels through
    /// scale and are shifted by the bars; y is negated because the frame measures y downward from
    /// the top. Example: panel at (100, -50) with size 800 by 600, scale 1.2, xbar 0 and ybar 60
    /// gives frame (120, 120, 960, 720). Both Chinese settings load one guide page, and other
    /// languages load another.
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        GameObject webObject = new GameObject("UniWebView");
        webView = webObject.AddComponent<UniWebView>();
        webView.Frame = new Rect(panelRectTransform.anchoredPosition.x * scale + xbar, -panelRectTransform.anchoredPosition.y * scale + ybar, panelRectTransform.sizeDelta.x * scale, panelRectTransform.sizeDelta.y * scale);
        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            webView.Load("https://guide.example/app-25/");
        }
        else
        {
            webView.Load("https://guide.example/app-26/");
        }
        // The auto-show decision runs only after the view exists, since it may call Show.
        StartCoroutine(說明顯示查詢());
    }

    /// <summary>
    /// Decides whether to open the guide on its own, using a count record queried by staff member,
    /// page key "APP-25-26", year and two-digit month. With no record, it shows the guide and
    /// inserts counts 1 and 1. With a record, a1 below 3 shows the guide and raises both counts;
    /// otherwise only a1 rises. From no record: shown with 1/1, shown with 2/2, shown with 3/3,
    /// then not shown with 4/3.
    /// </summary>
    IEnumerator 說明顯示查詢()
    {
        string comm = "說明顯示查詢";
        string se = Main.Global.預設伺服器路徑;
        string pb1 = Main.Global.人員;
        string pb2 = "APP-25-26";
        string pb5 = DateTime.Now.Year.ToString();
        string pb6 = "";
        int month = DateTime.Now.Month;
        // Pads the month to two digits, so 7 becomes "07". The insert and update send the same key
        // built the same way.
        if (month < 10) { pb6 = "0" + (month).ToString(); }
        else { pb6 = (month).ToString(); }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}", comm, se, pb1, pb2, pb5, pb6);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
            if (request.result == UnityWebRequest.Result.ConnectionError)
            { yield break; }
            JSONNode json = JSON.Parse(request.downloadHandler.text);
            int a1;
            int a2;
            bool aaa = false;
            if (json.Count > 0)
            {
                // Elements 2 and 3 of the reply are read as numbers and rounded. float.Parse
                // throws if either is not numeric, which ends the coroutine without writing
                // counts.
                a1 = Mathf.RoundToInt(float.Parse(json[2].ToString().Trim('"')));
                a2 = Mathf.RoundToInt(float.Parse(json[3].ToString().Trim('"')));
                if (a1 < 3)
                {
                    網頁面板.SetActive(true);
                    webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, () => { });
                    a1 = a1 + 1; a2 = a2 + 1;
                }
                else
                {
                    a1 = a1 + 1;
                }
            }
            else
            {
                網頁面板.SetActive(true);
                webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, () => { });
                a1 = 1; a2 = 1;
                aaa = true;
            }
            if (aaa)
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
    /// Inserts the count record with a1 and a2 under the same staff, page key, year and month as
    /// the query. The reply is not read.
    /// </summary>
    IEnumerator 說明顯示新增(int a1, int a2)
    {
        string comm = "說明顯示新增";
        string se = Main.Global.預設伺服器路徑;
        string pb1 = Main.Global.人員;
        string pb2 = "APP-25-26";
        string pb3 = a1.ToString();
        string pb4 = a2.ToString();
        string pb5 = DateTime.Now.Year.ToString();
        string pb6 = "";
        int month = DateTime.Now.Month;
        if (month < 10) { pb6 = "0" + (month).ToString(); }
        else { pb6 = (month).ToString(); }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, pb1, pb2, pb3, pb4, pb5, pb6);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
            if (request.result != UnityWebRequest.Result.Success)
            { yield break; }
        }
    }
    /// <summary>
    /// Writes the new counts back under the same key. Like the insert, it does not read the reply.
    /// </summary>
    IEnumerator 說明顯示修改(int a1, int a2)
    {
        string comm = "說明顯示修改";
        string se = Main.Global.預設伺服器路徑;
        string pb1 = Main.Global.人員;
        string pb2 = "APP-25-26";
        string pb3 = a1.ToString();
        string pb4 = a2.ToString();
        string pb5 = DateTime.Now.Year.ToString();
        string pb6 = "";
        int month = DateTime.Now.Month;
        if (month < 10) { pb6 = "0" + (month).ToString(); }
        else { pb6 = (month).ToString(); }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, pb1, pb2, pb3, pb4, pb5, pb6);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
            if (request.result != UnityWebRequest.Result.Success)
            { yield break; }
        }
    }



    public void 跳轉()
    {
        change_Secen(21);
    }
    /// <summary>
    /// The panel and the web view are switched together. The view's object is created at the scene
    /// root in 網頁, not under the panel, so hiding the panel alone would not hide the page.
    /// </summary>
    public void 網頁面板關閉()
    {
        網頁面板.SetActive(false);
        webView.Hide(false, UniWebViewTransitionEdge.None, 0.4f, () => { });
    }
    public void 網頁面板開啟()
    {
        網頁面板.SetActive(true);
        webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, () => { });
    }
    /// <summary>
    /// Each language setter stores the choice in Main.Global.系統語言, relabels the screen, reorders
    /// the language buttons, closes the picker and loads the guide page for that language. Rows
    /// already built keep their name column until the lists are rebuilt.
    /// </summary>
    public void setting_中()
    {
        Main.Global.系統語言 = "繁體中文";
        //初始化轉換
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://guide.example/app-25/");
    }
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        //初始化轉換
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://guide.example/app-25/");
    }
    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        //初始化轉換
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://guide.example/app-26/");
    }
    public void setting_印()
    {
        // Any value other than the three named ones falls into the last branch of every language
        // check in this class. "Indonesian" therefore selects the ID labels, the non-Chinese name
        // column and the last popup message.
        Main.Global.系統語言 = "Indonesian";
        //初始化轉換
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://guide.example/app-26/");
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
    Button[] bts; //存放所有的語言按鈕，依目前語系排列
    /// <summary>
    /// Loads a scene by build index. This screen uses 1 for the update and idle exits, 3 for
    /// exit_click and 21 for 跳轉.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }
    /// <summary>
    /// Orders the four language buttons so the current language comes last. The first three go on
    /// one row at x = 0, 300 and 600, and the last is moved to (1200, 1200), away from that row.
    /// Example: English puts 中, 簡 and 印 on the row and moves 英 away. Any language other than the
    /// three named ones is treated like Indonesian.
    /// </summary>
    public void 語言選擇按鈕()
    {
        if (bts == null) //當bts沒有任何賦予資料時，判斷目前語言 進行bts陣列初始化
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
        else //當bts已有賦予資料時，清空資料再設定資料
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
            RectTransform mybts = bts[i].GetComponent<RectTransform>();
            if (i == 3)
            {
                mybts.anchoredPosition = new Vector2(1200f, 1200f);
            }
            else
            {
                mybts.anchoredPosition = new Vector2(i * 300, 0f);
            }

        }
    }

    /// <summary>
    /// 系統語言轉換 轉換文字
    /// </summary>
    private void 系統語言轉換()
    {
        // Each key is "H11", a two-digit label code and a language suffix. The suffix is CH for
        // 繁體中文, CS for 簡體中文, EN for English and ID for anything else; the English contract header,
        // for example, is "H1110EN". Both lists share codes 10, 11 and 32 for their common
        // headers. Payment stages use 30, 33, 35, 37 and 39, and tax stages use 31, 34, 36, 38 and
        // 40.
        string pp1 = "H11";
        if (Main.Global.系統語言 == "繁體中文")
        {
            中.text = Main.Global.系統語言字典[pp1 + "00CH"];
            英.text = Main.Global.系統語言字典[pp1 + "01CH"];
            印.text = Main.Global.系統語言字典[pp1 + "02CH"];
            簡.text = Main.Global.系統語言字典[pp1 + "04CH"];
            選擇語言.text = Main.Global.系統語言字典[pp1 + "03CH"];
            選擇甲方.text = Main.Global.系統語言字典[pp1 + "05CH"];
            合約號.text = Main.Global.系統語言字典[pp1 + "10CH"];
            工程名稱.text = Main.Global.系統語言字典[pp1 + "11CH"];
            款項1.text = Main.Global.系統語言字典[pp1 + "30CH"];
            款項2.text = Main.Global.系統語言字典[pp1 + "33CH"];
            款項3.text = Main.Global.系統語言字典[pp1 + "35CH"];
            款項4.text = Main.Global.系統語言字典[pp1 + "37CH"];
            款項5.text = Main.Global.系統語言字典[pp1 + "39CH"];
            核銷.text = Main.Global.系統語言字典[pp1 + "32CH"];
            合約號1.text = Main.Global.系統語言字典[pp1 + "10CH"];
            工程名稱1.text = Main.Global.系統語言字典[pp1 + "11CH"];
            稅額1.text = Main.Global.系統語言字典[pp1 + "31CH"];
            稅額2.text = Main.Global.系統語言字典[pp1 + "34CH"];
            稅額3.text = Main.Global.系統語言字典[pp1 + "36CH"];
            稅額4.text = Main.Global.系統語言字典[pp1 + "38CH"];
            稅額5.text = Main.Global.系統語言字典[pp1 + "40CH"];
            核銷1.text = Main.Global.系統語言字典[pp1 + "32CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            中.text = Main.Global.系統語言字典[pp1 + "00CS"];
            英.text = Main.Global.系統語言字典[pp1 + "01CS"];
            印.text = Main.Global.系統語言字典[pp1 + "02CS"];
            簡.text = Main.Global.系統語言字典[pp1 + "04CS"];
            選擇語言.text = Main.Global.系統語言字典[pp1 + "03CS"];
            選擇甲方.text = Main.Global.系統語言字典[pp1 + "05CS"];
            合約號.text = Main.Global.系統語言字典[pp1 + "10CS"];
            工程名稱.text = Main.Global.系統語言字典[pp1 + "11CS"];
            款項1.text = Main.Global.系統語言字典[pp1 + "30CS"];
            款項2.text = Main.Global.系統語言字典[pp1 + "33CS"];
            款項3.text = Main.Global.系統語言字典[pp1 + "35CS"];
            款項4.text = Main.Global.系統語言字典[pp1 + "37CS"];
            款項5.text = Main.Global.系統語言字典[pp1 + "39CS"];
            核銷.text = Main.Global.系統語言字典[pp1 + "32CS"];
            合約號1.text = Main.Global.系統語言字典[pp1 + "10CS"];
            工程名稱1.text = Main.Global.系統語言字典[pp1 + "11CS"];
            稅額1.text = Main.Global.系統語言字典[pp1 + "31CS"];
            稅額2.text = Main.Global.系統語言字典[pp1 + "34CS"];
            稅額3.text = Main.Global.系統語言字典[pp1 + "36CS"];
            稅額4.text = Main.Global.系統語言字典[pp1 + "38CS"];
            稅額5.text = Main.Global.系統語言字典[pp1 + "40CS"];
            核銷1.text = Main.Global.系統語言字典[pp1 + "32CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            中.text = Main.Global.系統語言字典[pp1 + "00EN"];
            英.text = Main.Global.系統語言字典[pp1 + "01EN"];
            印.text = Main.Global.系統語言字典[pp1 + "02EN"];
            簡.text = Main.Global.系統語言字典[pp1 + "04EN"];
            選擇語言.text = Main.Global.系統語言字典[pp1 + "03EN"];
            選擇甲方.text = Main.Global.系統語言字典[pp1 + "05EN"];
            合約號.text = Main.Global.系統語言字典[pp1 + "10EN"];
            工程名稱.text = Main.Global.系統語言字典[pp1 + "11EN"];
            款項1.text = Main.Global.系統語言字典[pp1 + "30EN"];
            款項2.text = Main.Global.系統語言字典[pp1 + "33EN"];
            款項3.text = Main.Global.系統語言字典[pp1 + "35EN"];
            款項4.text = Main.Global.系統語言字典[pp1 + "37EN"];
            款項5.text = Main.Global.系統語言字典[pp1 + "39EN"];
            核銷.text = Main.Global.系統語言字典[pp1 + "32EN"];
            合約號1.text = Main.Global.系統語言字典[pp1 + "10EN"];
            工程名稱1.text = Main.Global.系統語言字典[pp1 + "11EN"];
            稅額1.text = Main.Global.系統語言字典[pp1 + "31EN"];
            稅額2.text = Main.Global.系統語言字典[pp1 + "34EN"];
            稅額3.text = Main.Global.系統語言字典[pp1 + "36EN"];
            稅額4.text = Main.Global.系統語言字典[pp1 + "38EN"];
            稅額5.text = Main.Global.系統語言字典[pp1 + "40EN"];
            核銷1.text = Main.Global.系統語言字典[pp1 + "32EN"];
        }
        else
        {
            中.text = Main.Global.系統語言字典[pp1 + "00ID"];
            英.text = Main.Global.系統語言字典[pp1 + "01ID"];
            印.text = Main.Global.系統語言字典[pp1 + "02ID"];
            簡.text = Main.Global.系統語言字典[pp1 + "04ID"];
            選擇語言.text = Main.Global.系統語言字典[pp1 + "03ID"];
            選擇甲方.text = Main.Global.系統語言字典[pp1 + "05ID"];
            合約號.text = Main.Global.系統語言字典[pp1 + "10ID"];
            工程名稱.text = Main.Global.系統語言字典[pp1 + "11ID"];
            款項1.text = Main.Global.系統語言字典[pp1 + "30ID"];
            款項2.text = Main.Global.系統語言字典[pp1 + "33ID"];
            款項3.text = Main.Global.系統語言字典[pp1 + "35ID"];
            款項4.text = Main.Global.系統語言字典[pp1 + "37ID"];
            款項5.text = Main.Global.系統語言字典[pp1 + "39ID"];
            核銷.text = Main.Global.系統語言字典[pp1 + "32ID"];
            合約號1.text = Main.Global.系統語言字典[pp1 + "10ID"];
            工程名稱1.text = Main.Global.系統語言字典[pp1 + "11ID"];
            稅額1.text = Main.Global.系統語言字典[pp1 + "31ID"];
            稅額2.text = Main.Global.系統語言字典[pp1 + "34ID"];
            稅額3.text = Main.Global.系統語言字典[pp1 + "36ID"];
            稅額4.text = Main.Global.系統語言字典[pp1 + "38ID"];
            稅額5.text = Main.Global.系統語言字典[pp1 + "40ID"];
            核銷1.text = Main.Global.系統語言字典[pp1 + "32ID"];
        }
    }
    /// <summary>
    /// 初始化語言
    /// </summary>
    private void 初始化系統語言()
    {
        //1.取得文字檔中的所有文字
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        // Builds the language dictionary from the Resources text asset "Tran", one entry per line
        // after the first. The key is characters 0-2, 4-5 and 7-8, and the value is everything
        // from character 10. Example: the line "H11 10 EN Contract No." gives key "H1110EN" and
        // value "Contract No.". A line that throws, for example one too short for the substrings,
        // is skipped by the empty catch.
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            try
            {
                string key = Main.Global.系統語言資料[i].ToString().Substring(0, 3) + Main.Global.系統語言資料[i].ToString().Substring(4, 2) + Main.Global.系統語言資料[i].ToString().Substring(7, 2);
                Main.Global.系統語言字典.Add(key, Main.Global.系統語言資料[i].ToString().Substring(10));
            }
            catch
            {
            }
        }
    }
}
