/*
 * Drives a landscape screen for reviewing purchase orders that are still awaiting approval. On
 * start it fetches the current user's pending list from the HTTP backend and shows one order at a
 * time with arrow paging; each order's item rows are fetched into a scrolling list. Approve,
 * urgent-approve and void buttons post the action, may send notifications through the backend,
 * then reload the list with the page index reset to 1. The field json and the 1-based index nd are
 * shared by paging, detail loading and the remark popup, so json must be loaded before any of
 * those run. Alongside this, it localizes labels from a global dictionary, shows a help web view
 * while a monthly counter is low, polls for a forced update every minute and leaves the scene
 * after an idle period.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using SimpleJSON;
using UnityEngine.UI;
using System;
using System.IO;

public class chingo核准 : MonoBehaviour
{
    public GameObject textPrefab;
    public Transform textParent;
    public GameObject textceneter;
    [SerializeField] private GameObject 加急上傳;
    [SerializeField] private GameObject 彈跳面板;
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
    [SerializeField] private GameObject 左;
    [SerializeField] private GameObject 右;
    [SerializeField] private TextMeshProUGUI 申請人s;
    [SerializeField] private TextMeshProUGUI 請購單號s;
    [SerializeField] private TextMeshProUGUI 合約號s;
    [SerializeField] private TextMeshProUGUI 申請日期s;
    [SerializeField] private TextMeshProUGUI 需求日期s;
    [SerializeField] private TextMeshProUGUI 指定倉庫s;
    [SerializeField] private TextMeshProUGUI 申請人;
    [SerializeField] private TextMeshProUGUI 請購單號;
    [SerializeField] private TextMeshProUGUI 合約號;
    [SerializeField] private TextMeshProUGUI 申請日期;
    [SerializeField] private TextMeshProUGUI 需求日期;
    [SerializeField] private TextMeshProUGUI 指定倉庫;
    [SerializeField] private TextMeshProUGUI 項次;
    [SerializeField] private TextMeshProUGUI 品名;
    [SerializeField] private TextMeshProUGUI 規格;
    [SerializeField] private TextMeshProUGUI 數量;
    [SerializeField] private TextMeshProUGUI 單位;
    [SerializeField] private TextMeshProUGUI 圖片;
    [SerializeField] private TextMeshProUGUI 備註;
    [SerializeField] private TextMeshProUGUI 提示;
    [SerializeField] private TMP_InputField 備註輸入;
    [SerializeField] private TextMeshProUGUI 彈跳面板字;
    public Sprite 沒圖;
    public CanvasScaler canvasScaler;
    /// <summary>
    /// Seconds without a key-down before Update returns to scene 1; idle time is only counted when
    /// Main.Global.快速登入 is false.
    /// </summary>
    public float idleTime = 300f;
    /// <summary>
    /// Reset to zero by Update on any key-down frame; otherwise it grows by each frame's delta
    /// time.
    /// </summary>
    private float timeSinceLastInteraction;
    /// <summary>
    /// Language buttons ordered so that the current language's button is last; 語言選擇按鈕 rebuilds this
    /// array on each language change.
    /// </summary>
    private Button[] bts;
    /// <summary>
    /// 1-based position of the shown order within json: 資料 is always called with nd - 1, and
    /// approve, urgent and void all reset it to 1 before reloading.
    /// </summary>
    private int nd=1;
    private string p="";
    private string 註 = "";
    /// <summary>
    /// Item-row objects built by 請購單審核明細表; DeletetextCopy5 destroys and clears them before the next
    /// order's rows are built, so the list holds only the shown order's rows.
    /// </summary>
    private List<GameObject> copy5=new List<GameObject>();
    /// <summary>
    /// Seconds since the last update poll; Update compares it with interval (60) and resets it
    /// after each poll.
    /// </summary>
    private float timer;
    private float interval = 60f;
    private JSONNode jsonline;
    /// <summary>
    /// Pending-order list from 請購單未核准清單, read by row and column index in 資料, the paging arrows, the
    /// jump search and 控制表備註.
    /// </summary>
    private JSONNode json;
    /// <summary>
    /// Set by 加急 and 備註加急上傳 so that 請購單核准 continues into 加急核准 instead of reloading the list
    /// directly; 加急核准 clears it after its save succeeds.
    /// </summary>
    private bool 加;
    /// <summary>
    /// Channel flags taken from columns 6, 7 and 8 of a notification-target record; each is true
    /// only when its column equals 1.
    /// </summary>
    private bool L;
    private bool W;
    private bool M;
    /// <summary>
    /// Text components of the row currently being built; the array is replaced for every row, which
    /// is why the popup listener copies its element into a local first.
    /// </summary>
    private TextMeshProUGUI[] texts3;
    [SerializeField] private GameObject 讀取面板;
    [SerializeField] private TextMeshProUGUI 讀取;
    /// <summary>
    /// Number of dots that AnimateText currently appends, cycling from 0 to 3.
    /// </summary>
    private int dotCount = 0;
    private string loadingText = "";
    [SerializeField] private GameObject 網頁面板;
    /// <summary>
    /// Native web view created by 網頁 in Start; the help-panel and language handlers show, hide and
    /// reload it afterwards.
    /// </summary>
    private UniWebView webView;
    public GameObject panel;
    /// <summary>
    /// Pixels per reference unit for a 1600 by 1000 layout, with xbar and ybar as the letterbox
    /// offsets; Start computes them and they are used only to place the web view.
    /// </summary>
    private float scale;
    private float xbar;
    private float ybar;
    private RectTransform panelRectTransform;
    private void Start()
    {
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        float aspectRatio = screenWidth / screenHeight;
        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }
        // 1.6 is the 1600/1000 reference ratio: wider screens match height and get side margins,
        // narrower ones match width and get top and bottom margins.
        if (aspectRatio > 1.6f)
        {
            canvasScaler.matchWidthOrHeight = 1;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0;
        }
        if (canvasScaler.matchWidthOrHeight == 0)
        {
            // Example: a 1600 by 1200 screen has aspect 1.33, so scale is 1600/1600 = 1 and ybar
            // is (1200 - 1000) / 2 = 100 pixels.
            scale = screenWidth / 1600;
            xbar = 0;
            ybar = (screenHeight - 1000 * scale) / 2;
        }
        else
        {
            // Example: a 2400 by 1000 screen has aspect 2.4, so scale is 1000/1000 = 1 and xbar is
            // (2400 - 1600) / 2 = 400 pixels on each side.
            scale = screenHeight / 1000;
            xbar = (screenWidth - 1600 * scale) / 2;
            ybar = 0;
        }
        panelRectTransform = panel.GetComponent<RectTransform>();
        // Labels and the language-button row are set from Main.Global.系統語言 before any data
        // arrives.
        系統語言轉換();
        語言選擇按鈕();
        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());
        // The loading overlay stays up until 請購單審核明細表 finishes building rows, or until 請購單未核准清單
        // fails to connect.
        讀取面板.SetActive(true);
        // Needs panelRectTransform and the scale and offsets computed above, so it must run after
        // them.
        網頁(panelRectTransform, scale, xbar, ybar);
        // Starts the data chain: pending list, then the first or jumped-to order via 資料, then that
        // order's item rows.
        StartCoroutine(請購單未核准清單());
    }
    /// <summary>
    /// Every half second it appends one more dot to the captured base text and starts over after
    /// three, cycling base, base., base.., base... every two seconds for as long as the component
    /// runs.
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

    //更新
    IEnumerator 判斷更新()
    {
        // Asks the backend whether an update is pending. Only an exact response of 系統更新 loads
        // scene 1; a connection error or any other reply leaves the screen as it is.
        string comm = "更新";

        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}", comm);
        UnityWebRequest request = UnityWebRequest.Get(url);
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
    /// Moves one order back. There is no lower-bound check, so it relies on 左 being hidden whenever
    /// nd is 1. Example: with 3 orders, pressing it on the second order sets nd to 1, hides 左 and
    /// shows 右.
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
        if (nd == json.Count)
        {
            右.SetActive(false);
        }
        else
        {
            右.SetActive(true);
        }
        // The overlay covers the list until the new order's item rows are built.
        讀取面板.SetActive(true);
        資料(nd - 1);
    }

    /// <summary>
    /// Moves one order forward, relying on 右 being hidden when nd equals json.Count. Example: with
    /// 3 orders, pressing it on the second sets nd to 3, hides 右 and shows 左.
    /// </summary>
    public void 右按鈕()
    {
        nd++;
        if (nd == json.Count)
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
        資料(nd - 1);
    }

    /// <summary>
    /// Copies the header columns of row a into the labels, removes the previous rows, then fetches
    /// the items. 請購單審核明細表 reads the order number back from 請購單號s.text, so that label must be set
    /// before the coroutine starts.
    /// </summary>
    private void 資料(int a)
    {
        申請人s.text = json[a][1];
        請購單號s.text = json[a][0];
        合約號s.text = json[a][6];
        申請日期s.text = json[a][2];
        需求日期s.text = json[a][5];
        註 =json[a][7].ToString().Trim('"');
        if (copy5 != null)
        {
            DeletetextCopy5();
        }
        StartCoroutine(請購單審核明細表());
    }

    /// <summary>
    /// Fetches the item rows of the order shown in 請購單號s and builds one prefab row per item,
    /// stacked downward 100 units apart under textParent.
    /// </summary>
    IEnumerator 請購單審核明細表()
    {
        string comm = "請購單審核明細表";
        string se = Main.Global.預設伺服器路徑;
        string PA20 = 請購單號s.text;
        string sysL = "";
        if (Main.Global.系統語言 == "簡體中文")
        {
            sysL = "繁體中文";//只認繁體中文
        }
        else
        {
            sysL = Main.Global.系統語言;
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA20={2}&PA16={3}", comm, se, PA20, sysL);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        // This local json shadows the field, so the pending list used for paging is left
        // untouched.
        JSONNode json = JSON.Parse(request1.downloadHandler.text);
        int yPosition = 0;
        Debug.Log(json);
        // The warehouse label comes from column 7 of the first item row.
        指定倉庫s.text = json[0][7];
        for (int i = 0; i < json.Count; i++)
        {
            GameObject newText = Instantiate(textPrefab);//實例化
            RectTransform rectTransform = newText.GetComponent<RectTransform>();
            rectTransform.anchoredPosition = new Vector2(0, -yPosition);
            // Parenting with worldPositionStays false keeps the anchored offset set just above.
            newText.transform.SetParent(textParent, false);
            texts3 = newText.GetComponentsInChildren<TextMeshProUGUI>();
            Button newButton = newText.GetComponentInChildren<Button>();
            texts3[0].text = json[i][1];
            texts3[1].text = json[i][2];
            texts3[2].text = json[i][3];
            // The quantity arrives as a decimal string and is shown as a whole number; Math.Round
            // rounds half to even, so "2.6" gives 3 and "2.5" gives 2.
            int a1 =(int)System.Math.Round(double.Parse((json[i][5])));
            texts3[3].text = a1.ToString();
            texts3[4].text = json[i][6];
            texts3[5].text = json[i][4];
            // Columns 13 through 19 are appended to the third text when non-empty, joined with 、;
            // for example, a base of A with columns 13 and 15 holding B and C gives A、B、C.
            for(int a=13; a < 20; a++)
            {
                if (!String.IsNullOrEmpty (json[i][a]))
                {
                    string cc= json[i][a].ToString().Trim('"');
                    texts3[2].text = texts3[2].text+"、"+cc;
                }
            }
            string id= json[i][20].ToString().Trim('"');
            string n= json[i][21].ToString().Trim('"');
            // Item pictures are only read from the local persistent folder as image/{column
            // 20}_{column 21}.jpg; when that file is absent, 沒圖 is shown instead.
            string imagePath = Application.persistentDataPath + "/image/" + id + "_" + n + ".jpg";
            if (File.Exists(imagePath))
            {
                byte[] imageData = File.ReadAllBytes(imagePath);
                // LoadImage resizes this 2 by 2 texture to the decoded image's size.
                Texture2D texture = new Texture2D(2, 2);
                texture.LoadImage(imageData);
                newText.GetComponentInChildren<RawImage>().texture = texture;
            }
            else
            {
                newText.GetComponentInChildren<RawImage>().texture = 沒圖.texture;
            }
            // Captures this row's text component in a local so that each button's listener shows
            // its own row, since texts3 is reassigned on the next iteration.
            TextMeshProUGUI fiveText = texts3[5];
            newButton.onClick.AddListener(() =>
            {
                彈跳面板.SetActive(true);
                彈跳面板字.text = fiveText.text;
            });
            yPosition += 100;
            copy5.Add(newText);
        }
        // Sets the content height to the row count times 100 so the scroll area covers every row;
        // for example, 4 items give 400.
        textceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(textceneter.GetComponent<RectTransform>().sizeDelta.x, yPosition);
        讀取面板.SetActive(false);
    }

    /// <summary>
    /// Handles the update poll, which runs after each 60 seconds of accumulated frame time, and the
    /// idle timeout, which is counted only between key-down frames.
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
    /// Loads the pending orders for Main.Global.人員 into the json field and opens one of them. On a
    /// connection error it only hides the overlay, so json keeps its earlier value.
    /// </summary>
    IEnumerator 請購單未核准清單()
    {
        string comm = "請購單未核准清單";
        string se = Main.Global.預設伺服器路徑;
        string PA30 = Main.Global.人員;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA30={2}", comm, se, PA30);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request1.error);
            讀取面板.SetActive(false);
            yield break;
        }
        json = JSON.Parse(request1.downloadHandler.text);
        Debug.Log(json);
        // With a single order, both paging arrows are hidden.
        if (json.Count == 1)
        {
            左.SetActive(false);
            右.SetActive(false);
        }
        // When Main.Global.跳轉 is set, the order whose column 0 matches 跳轉1 is opened; a match at
        // index 4 gives nd 5. If nothing matches, nd keeps its current value, which is 1 after any
        // approval or void.
        if (Main.Global.跳轉)
        {
            for (int i = 0; i < json.Count; i++)
            {
                if (json[i][0].ToString().Trim('"') == Main.Global.跳轉1)
                {
                    nd = i + 1;
                    break;
                }
            }
            資料(nd - 1);
            if (nd == json.Count)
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
        }
        else
        {
            // Without a jump, the first order opens; 右 is shown only when there is more than one
            // order.
            資料(0);
            左.SetActive(false);
            右.SetActive(json.Count > 1);
        }
    }

    /// <summary>
    /// Sends the approval for the order in 請購單號s with the current user and a local timestamp in
    /// yyyy/MM/dd-HH:mm:ss form.
    /// </summary>
    IEnumerator 請購單核准()
    {
        string comm = "請購單核准";
        string se = Main.Global.預設伺服器路徑;
        string PA1 = Main.Global.人員;
        DateTime PA2 = DateTime.Now;
        string PA20 = PA2.ToString("yyyy/MM/dd-HH:mm:ss");
        string PA = 請購單號s.text;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA2={3}&PA={4}", comm, se, PA1, PA20, PA);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {

            Debug.Log(request1.error);
            // On a connection error, the preset success text is replaced by the error and the
            // popup is opened.
            彈跳面板字.text = request1.error;
            彈跳面板.SetActive(true);
            yield break;
        }
        else
        {
            // 核准 and 加急 preset the success text before this runs; the popup is opened only when
            // some text is present.
            if (彈跳面板字.text != "")
            {
                彈跳面板.SetActive(true);
            }
            // Resetting nd makes the reloaded list open at the first order unless a jump target
            // matches.
            nd = 1;
            // When 加 is set, the list reload is left to 加急核准, which reloads it at its end.
            if (加)
            {
                yield return StartCoroutine(加急核准());
            }
            else
            {
                yield return StartCoroutine(請購單未核准清單());
            }
        }
    }

    /// <summary>
    /// Runs two requests in order: it marks the order as urgent, then saves the remark typed in
    /// 備註輸入. After both connect, it optionally notifies recipients, clears 加 and reloads the
    /// pending list.
    /// </summary>
    IEnumerator 加急核准()
    {
        string comm = "加急核准";
        string se = Main.Global.預設伺服器路徑;
        string PA = 請購單號s.text;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}", comm, se, PA);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {

            Debug.Log(request1.error);
            yield break;
        }
        string comm1 = "加急存檔";

        // Only the remark is passed through EscapeURL, so spaces or & inside it reach the server
        // as part of PA3.
        string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA3={3}", comm1, se, PA, UnityWebRequest.EscapeURL(備註輸入.text));
        UnityWebRequest request = UnityWebRequest.Get(url1);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {

            Debug.Log(request.error);
            yield break;
        }
        else
        {
            // Notifications are sent only when Main.Global.登入位置 is true: one lookup per fixed
            // recipient, each awaited before the next.
            if (Main.Global.登入位置)
            {
                yield return StartCoroutine(LINE_搜尋符合通知對象("CC208", "王小明"));
                yield return StartCoroutine(LINE_搜尋符合通知對象("CC208", "ALEXW"));
                yield return StartCoroutine(LINE_搜尋符合通知對象("CC208", "WANG XIAO MING"));
            }
            nd = 1;
            // Clearing 加 makes the next plain approval reload the list directly.
            加 = false;
            yield return StartCoroutine(請購單未核准清單());
        }
    }

    /// <summary>
    /// Voids an order by reusing the approval command; the only difference from 請購單核准 is the 作廢-
    /// prefix on PA1.
    /// </summary>
    IEnumerator 請購單作廢()
    {
        string comm = "請購單核准";
        string se = Main.Global.預設伺服器路徑;
        string PA1 = "作廢-" + Main.Global.人員;
        DateTime PA2 = DateTime.Now;
        string PA20 = PA2.ToString("yyyy/MM/dd-HH:mm:ss");
        string PA = 請購單號s.text;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA1={2}&PA2={3}&PA={4}", comm, se, PA1, PA20, PA);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request1.error);
            // The popup was already opened by 作廢, so an error replaces the success text in place.
            彈跳面板字.text = request1.error;
            yield break;
        }
        else
        {
            nd = 1;
            yield return StartCoroutine(請購單未核准清單());
        }
    }

    /// <summary>
    /// Builds an 18-character code: four-digit year, then two digits each for month, day, hour,
    /// minute and second, then a random number from 0 to 999 padded to four digits. That last block
    /// therefore always starts with 0; for example, a random value of 7 gives 0007.
    /// </summary>
    public string SQL_LINE_RandomCode()   //產生不重覆亂數
    {
        System.Random random = new System.Random();

        //使用目前時間當js的Token
        string Code = DateTime.Now.Year.ToString().Trim().PadLeft(4, '0') + DateTime.Now.Month.ToString().Trim().PadLeft(2, '0') + DateTime.Now.Day.ToString().Trim().PadLeft(2, '0') +
            DateTime.Now.Hour.ToString().Trim().PadLeft(2, '0') + DateTime.Now.Minute.ToString().Trim().PadLeft(2, '0') + DateTime.Now.Second.ToString().Trim().PadLeft(2, '0') +
            random.Next(1000).ToString().Trim().PadLeft(4, '0');
        return Code;
    }

    /// <summary>
    /// Looks up a notification target by the two given values and builds the message from a
    /// template, then sends it through each channel that the target has enabled. In the target
    /// record, column 1 holds a token, column 2 a language and columns 3 to 5 up to three further
    /// addresses.
    /// </summary>
    IEnumerator LINE_搜尋符合通知對象(string 代號, string 姓名)
    {
        string comm = "LINE_搜尋符合通知對象";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA9={2}&PA10={3}", comm, se, 代號, 姓名);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request1.error);
            yield break;
        }
        JSONNode json = JSON.Parse(request1.downloadHandler.text);
        if (json != null)
        {
            string token = json[1].ToString().Trim('"');
            string 語言 = json[2].ToString().Trim('"');
            string comm1 = "LINE_通知內容";
            string url1 = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA9={2}", comm1, se, 代號);
            UnityWebRequest request = UnityWebRequest.Get(url1);
            yield return request.SendWebRequest();
            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                Debug.Log(request.error);
                yield break;
            }
            JSONNode json1 = JSON.Parse(request.downloadHandler.text);
            string 內容 = "";
            // The message is built only for the template A+X+B+Y+C, with template pieces 2, 3 and
            // 4 around the contract and order labels; for example, pieces "Order ", "/" and " ok"
            // with K1 and P9 give "Order K1/P9 ok". Any other template leaves 內容 empty.
            if (json1[1].ToString().Trim('"') == "A+X+B+Y+C")
            {
                string A = (合約號s.text).ToString();
                string B = (請購單號s.text).ToString();
                內容 = json1[2].ToString().Trim('"') + A + json1[3].ToString().Trim('"') + B + json1[4].ToString().Trim('"');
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
            // The Line channel uses the token from column 1, not the address columns.
            if (L)
            {
                yield return StartCoroutine(LINE_發送內容(內容, token, 語言, "Line"));
            }
            // The same three address columns serve both the WhatsApp and the Message channels;
            // empty ones are skipped, and each send is awaited in turn.
            string Whats_1 = json[3].ToString().Trim('"');
            string Whats_2 = json[4].ToString().Trim('"');
            string Whats_3 = json[5].ToString().Trim('"');
            if (W)
            {
                if (Whats_1 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, Whats_1, 語言, "WhatsApp"));
                }
                if (Whats_2 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, Whats_2, 語言, "WhatsApp"));
                }
                if (Whats_3 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, Whats_3, 語言, "WhatsApp"));
                }
            }
            if (M)
            {
                if (Whats_1 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, Whats_1, 語言, "Message"));
                }
                if (Whats_2 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, Whats_2, 語言, "Message"));
                }
                if (Whats_3 != "")
                {
                    yield return StartCoroutine(LINE_發送內容(內容, Whats_3, 語言, "Message"));
                }
            }
        }
    }

    /// <summary>
    /// Sends one message with a1 as the content (PA5), a2 as the destination (PA4), a3 as the
    /// language (PA6), a4 as the channel name (PA8) and a fresh SQL_LINE_RandomCode value as PA7.
    /// Only a connection error is logged; the response body is not read.
    /// </summary>
    IEnumerator LINE_發送內容(string a1, string a2, string a3,string a4)
    {
        string PA7 = SQL_LINE_RandomCode();
        string comm = "LINE_發送內容";
        string se = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}&PA5={3}&PA6={4}&PA7={5}&PA8={6}", comm, se, a2, a1,PA7,a3,a4);
        Debug.Log(url);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request1.error);
            yield break;
        }
    }

    /// <summary>
    /// Creates the web view and converts the panel's reference-unit rect to pixels: position times
    /// scale plus the offset, with the y position negated. Example: scale 1, xbar 400 and a panel
    /// at (100, -50) sized 800 by 600 give the frame (500, 50, 800, 600). Whether the view is shown
    /// is left to 說明顯示查詢.
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        GameObject webView = new GameObject("UniWebView");
        this.webView = webView.AddComponent<UniWebView>();
        this.webView.Frame = new Rect(panelRectTransform.anchoredPosition.x * scale + xbar, -panelRectTransform.anchoredPosition.y * scale + ybar,
            panelRectTransform.sizeDelta.x * scale, panelRectTransform.sizeDelta.y * scale);
        // Both Chinese settings load one help page and all other languages another, the same split
        // that the setting_ handlers use.
        if (Main.Global.系統語言 == "繁體中文"|| Main.Global.系統語言 == "簡體中文")
        {
            this.webView.Load("https://help.example/2023/06/14/erp-app-11/");
        }
        else
        {
            this.webView.Load("https://help.example/2023/06/14/erp-app-12/");
        }
        StartCoroutine(說明顯示查詢());
    }

    /// <summary>
    /// Reads this user's help-view counters for page code APP-11-12 in the current year and
    /// two-digit month, where month 3 is sent as 03. It then either shows the help and saves
    /// updated counts, or only saves them.
    /// </summary>
    IEnumerator 說明顯示查詢()
    {
        string comm = "說明顯示查詢";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-11-12";
        string PB5 = DateTime.Now.Year.ToString();
        string PB6 = "";
        int MM= DateTime.Now.Month;
        if (MM < 10)
        {
            PB6 = "0" + MM.ToString();
        }
        else
        {
            PB6 = MM.ToString();
        }

        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}", comm, se, PB1, PB2, PB5, PB6);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        JSONNode json = JSON.Parse(request1.downloadHandler.text);
        int q1, q2;
        bool x = false;
        // With an existing record, column 2 is q1 and column 3 is q2. While q1 is below 3, the
        // help is shown and both are incremented; otherwise only q1 is. Example: a stored 2,2
        // shows the help and saves 3,3; the next query hides it and saves 4,3.
        if (json.Count > 0)
        {
            q1 = Mathf.RoundToInt(float.Parse(json[2].ToString().Trim('"')));
            q2 = Mathf.RoundToInt(float.Parse(json[3].ToString().Trim('"')));
            if (q1 < 3)
            {
                網頁面板.SetActive(true);
                webView.Show();
                q1++;
                q2++;
            }
            else
            {
                q1++;
            }
        }
        else
        {
            // With no record for this month, the help is shown and a new record is created with
            // 1,1.
            網頁面板.SetActive(true);
            webView.Show();
            q1 = 1;
            q2 = 1;
            x = true;
        }
        // x selects between creating a new record and updating an existing one.
        if (x)
        {
            yield return StartCoroutine(說明顯示新增(q1, q2));
        }
        else
        {
            yield return StartCoroutine(說明顯示修改(q1, q2));
        }

    }

    /// <summary>
    /// Creates the counter record for the user, page code, year and month with the given counts;
    /// the response is ignored.
    /// </summary>
    IEnumerator 說明顯示新增(int a1,int a2)
    {
        string comm = "說明顯示新增";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-11-12";
        string PB3 = a1.ToString();
        string PB4 = a2.ToString();
        string PB5 = DateTime.Now.Year.ToString();
        string PB6 = "";
        int MM = DateTime.Now.Month;
        if (MM < 10)
        {
            PB6 = "0" + MM.ToString();
        }
        else
        {
            PB6 = MM.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PB1, PB2,PB3, PB4,PB5, PB6);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }

    /// <summary>
    /// Sends the same parameters as 說明顯示新增, but with the update command for an existing record.
    /// </summary>
    IEnumerator 說明顯示修改(int a1, int a2)
    {
        string comm = "說明顯示修改";
        string se = Main.Global.預設伺服器路徑;
        string PB1 = Main.Global.人員;
        string PB2 = "APP-11-12";
        string PB3 = a1.ToString();
        string PB4 = a2.ToString();
        string PB5 = DateTime.Now.Year.ToString();
        string PB6 = "";
        int MM = DateTime.Now.Month;
        if (MM < 10)
        {
            PB6 = "0" + MM.ToString();
        }
        else
        {
            PB6 = MM.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", comm, se, PB1, PB2, PB3, PB4, PB5, PB6);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }

    /// <summary>
    /// The web view lives on its own GameObject, so it is hidden separately from the Unity panel.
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
    /// Presets the success text in the current language, with any unrecognized language getting the
    /// Indonesian text, then starts the approval. The popup appears only once the request connects.
    /// </summary>
    public void 核准()
    {
        if (Main.Global.系統語言== "繁體中文")
        {
            彈跳面板字.text = "請購單核准成功";
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            彈跳面板字.text = "请购单核准成功";
        }
        else if (Main.Global.系統語言 == "English")
        {
            彈跳面板字.text = "Purchase Order Approved";
        }
        else
        {
            彈跳面板字.text = "Pembelian Disetujui";
        }
        StartCoroutine(請購單核准());
    }

    /// <summary>
    /// Sets 加 and opens the popup at once with the urgent text; the approval then continues into
    /// 加急核准.
    /// </summary>
    public void 加急()
    {
        加 = true;
        彈跳面板.SetActive(true);
        if (Main.Global.系統語言 == "繁體中文")
        {
            彈跳面板字.text = "請購單加急核准成功";
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            彈跳面板字.text = "请购单加急核准成功";
        }
        else if (Main.Global.系統語言 == "English")
        {
            彈跳面板字.text = "Urgent Purchase Order Approved";
        }
        else
        {
            彈跳面板字.text = "Pesanan Pembelian Mendesak Disetujui";
        }
        StartCoroutine(請購單核准());
    }

    /// <summary>
    /// Opens the popup with the success text before the void request is sent.
    /// </summary>
    public void 作廢()
    {
        彈跳面板.SetActive(true);
        if (Main.Global.系統語言 == "繁體中文")
        {
            彈跳面板字.text = "請購單作廢成功";
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            彈跳面板字.text = "请购单作废成功";
        }
        else if (Main.Global.系統語言 == "English")
        {
            彈跳面板字.text = "Purchase Order Voided";
        }
        else
        {
            彈跳面板字.text = "Pembatalan Rekues Pembelian Berhasil";
        }
        StartCoroutine(請購單作廢());
    }

    /// <summary>
    /// Does nothing while the remark is empty. Otherwise it hides the input, the upload button and
    /// the hint, then approves with 加 set, so the remark is sent by 加急存檔.
    /// </summary>
    public void 備註加急上傳()
    {
        if (備註輸入.text != "")
        {
            備註輸入.gameObject.SetActive(false);
            加急上傳.SetActive(false);
            提示.gameObject.SetActive(false);
            加 = true;
            StartCoroutine(請購單核准());
        }
    }

    /// <summary>
    /// Shows column 7 of the current order; json must already be loaded and nd must be within 1 to
    /// json.Count.
    /// </summary>
    public void 控制表備註()
    {
        彈跳面板.SetActive(true);
        彈跳面板字.text = json[nd - 1][7];
    }

    /// <summary>
    /// Clearing the text matters because 請購單核准 opens the popup whenever text is present, so
    /// leftover text would reopen it.
    /// </summary>
    public void 關閉彈出視窗()
    {
        彈跳面板.SetActive(false);
        彈跳面板字.text = "";
    }

    /// <summary>
    /// Scene 3 is loaded by build index.
    /// </summary>
    public void exit_click()
    {
        change_Secen(3);
    }

    /// <summary>
    /// Sets the global language, relabels the screen, reorders the buttons, closes the selector and
    /// loads the help page used for Chinese.
    /// </summary>
    public void setting_中()
    {
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/06/14/erp-app-11/");
    }

    /// <summary>
    /// Simplified Chinese loads the same help page as traditional Chinese.
    /// </summary>
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/06/14/erp-app-11/");
    }

    /// <summary>
    /// English loads the help page used for all non-Chinese languages.
    /// </summary>
    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/06/14/erp-app-12/");
    }

    /// <summary>
    /// Any value other than the three named languages falls into the Indonesian branches of 系統語言轉換
    /// and 語言選擇按鈕.
    /// </summary>
    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/06/14/erp-app-12/");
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
    /// Both branches build the same order, with the current language's button last. That button is
    /// moved to (1200, 1200), off the row, and the others sit at x 0, 300 and 600. Example: for
    /// English, 中 is placed at 0, 簡 at 300 and 印 at 600, and 英 is moved away.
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
            { // 清除数组原始值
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
                rectTransform.anchoredPosition = new Vector2(1200, 1200);
            }
            else
            {
                rectTransform.anchoredPosition = new Vector2(300 * i, 0);
            }
        }
    }

    /// <summary>
    /// Dictionary keys are H07, then a two-digit item number, then the suffix CH, CS, EN or ID; for
    /// example, English item 11 reads H0711EN. Any language other than the three named ones uses
    /// ID.
    /// </summary>
    private void 系統語言轉換()
    {
        string code = "H07";
        if (Main.Global.系統語言 == "繁體中文")
        {
            中.text = Main.Global.系統語言字典[code + "00CH"];
            英.text = Main.Global.系統語言字典[code + "01CH"];
            印.text = Main.Global.系統語言字典[code + "02CH"];
            簡.text = Main.Global.系統語言字典[code + "04CH"];
            選擇語言.text = Main.Global.系統語言字典[code + "03CH"];
            指定倉庫.text = Main.Global.系統語言字典[code + "10CH"];
            申請人.text = Main.Global.系統語言字典[code + "11CH"];
            請購單號.text = Main.Global.系統語言字典[code + "12CH"];
            合約號.text = Main.Global.系統語言字典[code + "13CH"];
            申請日期.text = Main.Global.系統語言字典[code + "14CH"];
            需求日期.text = Main.Global.系統語言字典[code + "15CH"];
            備註.text = Main.Global.系統語言字典[code + "16CH"];
            項次.text = Main.Global.系統語言字典[code + "17CH"];
            品名.text = Main.Global.系統語言字典[code + "18CH"];
            規格.text = Main.Global.系統語言字典[code + "19CH"];
            數量.text = Main.Global.系統語言字典[code + "20CH"];
            單位.text = Main.Global.系統語言字典[code + "21CH"];
            圖片.text = Main.Global.系統語言字典[code + "22CH"];
            提示.text = Main.Global.系統語言字典[code + "38CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            中.text = Main.Global.系統語言字典[code + "00CS"];
            英.text = Main.Global.系統語言字典[code + "01CS"];
            印.text = Main.Global.系統語言字典[code + "02CS"];
            簡.text = Main.Global.系統語言字典[code + "04CS"];
            選擇語言.text = Main.Global.系統語言字典[code + "03CS"];
            指定倉庫.text = Main.Global.系統語言字典[code + "10CS"];
            申請人.text = Main.Global.系統語言字典[code + "11CS"];
            請購單號.text = Main.Global.系統語言字典[code + "12CS"];
            合約號.text = Main.Global.系統語言字典[code + "13CS"];
            申請日期.text = Main.Global.系統語言字典[code + "14CS"];
            需求日期.text = Main.Global.系統語言字典[code + "15CS"];
            備註.text = Main.Global.系統語言字典[code + "16CS"];
            項次.text = Main.Global.系統語言字典[code + "17CS"];
            品名.text = Main.Global.系統語言字典[code + "18CS"];
            規格.text = Main.Global.系統語言字典[code + "19CS"];
            數量.text = Main.Global.系統語言字典[code + "20CS"];
            單位.text = Main.Global.系統語言字典[code + "21CS"];
            圖片.text = Main.Global.系統語言字典[code + "22CS"];
            提示.text = Main.Global.系統語言字典[code + "38CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            中.text = Main.Global.系統語言字典[code + "00EN"];
            英.text = Main.Global.系統語言字典[code + "01EN"];
            印.text = Main.Global.系統語言字典[code + "02EN"];
            簡.text = Main.Global.系統語言字典[code + "04EN"];
            選擇語言.text = Main.Global.系統語言字典[code + "03EN"];
            指定倉庫.text = Main.Global.系統語言字典[code + "10EN"];
            申請人.text = Main.Global.系統語言字典[code + "11EN"];
            請購單號.text = Main.Global.系統語言字典[code + "12EN"];
            合約號.text = Main.Global.系統語言字典[code + "13EN"];
            申請日期.text = Main.Global.系統語言字典[code + "14EN"];
            需求日期.text = Main.Global.系統語言字典[code + "15EN"];
            備註.text = Main.Global.系統語言字典[code + "16EN"];
            項次.text = Main.Global.系統語言字典[code + "17EN"];
            品名.text = Main.Global.系統語言字典[code + "18EN"];
            規格.text = Main.Global.系統語言字典[code + "19EN"];
            數量.text = Main.Global.系統語言字典[code + "20EN"];
            單位.text = Main.Global.系統語言字典[code + "21EN"];
            圖片.text = Main.Global.系統語言字典[code + "22EN"];
            提示.text = Main.Global.系統語言字典[code + "38EN"];
        }
        else
        {
            中.text = Main.Global.系統語言字典[code + "00ID"];
            英.text = Main.Global.系統語言字典[code + "01ID"];
            印.text = Main.Global.系統語言字典[code + "02ID"];
            簡.text = Main.Global.系統語言字典[code + "04ID"];
            選擇語言.text = Main.Global.系統語言字典[code + "03ID"];
            指定倉庫.text = Main.Global.系統語言字典[code + "10ID"];
            申請人.text = Main.Global.系統語言字典[code + "11ID"];
            請購單號.text = Main.Global.系統語言字典[code + "12ID"];
            合約號.text = Main.Global.系統語言字典[code + "13ID"];
            申請日期.text = Main.Global.系統語言字典[code + "14ID"];
            需求日期.text = Main.Global.系統語言字典[code + "15ID"];
            備註.text = Main.Global.系統語言字典[code + "16ID"];
            項次.text = Main.Global.系統語言字典[code + "17ID"];
            品名.text = Main.Global.系統語言字典[code + "18ID"];
            規格.text = Main.Global.系統語言字典[code + "19ID"];
            數量.text = Main.Global.系統語言字典[code + "20ID"];
            單位.text = Main.Global.系統語言字典[code + "21ID"];
            圖片.text = Main.Global.系統語言字典[code + "22ID"];
            提示.text = Main.Global.系統語言字典[code + "38ID"];
        }
    }

    /// <summary>
    /// Fills the global dictionary from the Tran text resource, one entry per line after the first.
    /// The key joins characters 0–2, 4–5 and 7–8, and the value is everything from character 10
    /// onward; for example, "H07-11-EN-Applicant" gives key H0711EN and value Applicant. Any line
    /// whose parsing or Add throws is skipped.
    /// </summary>
    private void 初始化系統語言()
    {
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');//取資料
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            try
            {
                string 語言g = Main.Global.系統語言資料[i].ToString().Substring(0, 3) + Main.Global.系統語言資料[i].ToString().Substring(4, 2) + Main.Global.系統語言資料[i].ToString().Substring(7, 2);//語言代號前置碼
                Main.Global.系統語言字典.Add(語言g, Main.Global.系統語言資料[i].ToString().Substring(10));//增加表格鍵直
            }
            catch
            {

            }
        }
    }

    /// <summary>
    /// Loads a scene by build index: 1 is used for updates and idle timeout, 3 for the exit button.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }

    /// <summary>
    /// Destroys every stored row and empties the list so that the next order starts with no rows.
    /// </summary>
    public void DeletetextCopy5()
    {
        foreach (GameObject obj in copy5)
        {
            Destroy(obj);
        }
        copy5.Clear();
    }
}
