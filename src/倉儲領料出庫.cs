/*
 * Runs a landscape screen that lists documents from a server, shows one document's line items and
 * submits it with a chosen plate number, driver and per-row notes. Start sizes the canvas, applies
 * labels for the current language, starts a recurring update check and an idle timeout, then
 * chains requests in a fixed order: driver list, plate list, then the document list on screen 1.
 * Clicking a document switches to screen 2, where each detail row waits for two spec requests that
 * write the shared fields js1 and js2 before its spec text is built; the document's saved plate
 * and driver are read last. Submitting sends the document, saves plate and driver, writes back
 * every row's note from js3, and reloads screen 1. A help web view is built at start, and per-user
 * monthly counts on the server decide whether it opens.
 */
using static Main;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using TMPro;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using System.Linq;

public class 倉儲領料出庫 : MonoBehaviour
{
    
    /// <summary>
    /// Prefab and parent pairs: the 0 pair builds the plate-number buttons, the unsuffixed pair the
    /// driver buttons, the 1 pair the document rows on screen 1 and the 2 pair the detail rows on
    /// screen 2. buttonceneter1 and buttonceneter2 are the containers whose height is set to fit
    /// their rows.
    /// </summary>
    public GameObject buttonPrefab0;
    public Transform buttonParent0;
    public GameObject buttonceneter0;
    public GameObject buttonPrefab;
    public Transform buttonParent;
    public GameObject buttonceneter;
    public GameObject buttonPrefab1;
    public Transform buttonParent1;
    public GameObject buttonceneter1;
    private TMPro.TextMeshProUGUI[] texts1;
    public GameObject buttonPrefab2;
    public Transform buttonParent2;
    public GameObject buttonceneter2;
    private TMPro.TextMeshProUGUI[] texts2;
    //--------------------------抬頭欄位---------------------------
    [SerializeField] private TextMeshProUGUI 倉儲單號;   
    [SerializeField] private TextMeshProUGUI 使用地點;
    //--------------------------畫面1------------------------------
    [SerializeField] private TextMeshProUGUI 領料單號;
    [SerializeField] private TextMeshProUGUI 使用地點1;
    //--------------------------畫面2------------------------------
    [SerializeField] private TextMeshProUGUI 指定倉庫;
    [SerializeField] private TextMeshProUGUI 車牌號碼;   
    [SerializeField] private TextMeshProUGUI 司機;
    [SerializeField] private UnityEngine.UI.Text t1;   
    [SerializeField] private TextMeshProUGUI 品名;
    [SerializeField] private TextMeshProUGUI 規格;
    [SerializeField] private TextMeshProUGUI 入庫;
    [SerializeField] private TextMeshProUGUI 出庫;
    [SerializeField] private TextMeshProUGUI 單位;   
    [SerializeField] private TextMeshProUGUI 備註;
    /// <summary>
    /// Holds the open document number. Submission reads it, so a document must be opened before 審核.
    /// 車牌號碼s and 司機s are set by the picker buttons or by 倉儲領料查詢, and their text is what gets
    /// submitted.
    /// </summary>
    [SerializeField] private TextMeshProUGUI 領料單號s;   
    [SerializeField] private TextMeshProUGUI 車牌號碼s;
    [SerializeField] private TextMeshProUGUI 司機s;
    /// <summary>
    /// js1 and js2 hold the latest results of the two spec requests and are overwritten for every
    /// detail row. js3 holds the open document's detail rows. Note edits are written into column 6
    /// of js3 and sent back on submission.
    /// </summary>
    private JSONNode js1 ;
    private JSONNode js2 ;
    private JSONNode js3 ;
    /// <summary>
    /// Index of the detail row whose note popup is open. 彈出面板關閉 resets it to 0.
    /// </summary>
    private int ii = 0;
    [SerializeField] private UnityEngine.UI.Toggle toggle1;
    [SerializeField] private GameObject 選擇司機面板;
    [SerializeField] private GameObject 選擇車號面板;
    //----------------------------語言選擇面板----------------------
    [SerializeField]private GameObject 語言選擇面板;
    [SerializeField]private TMPro.TextMeshProUGUI 選擇語言;    
    [SerializeField]private TMPro.TextMeshProUGUI 中;
    [SerializeField]private TMPro.TextMeshProUGUI 英;
    [SerializeField]private TMPro.TextMeshProUGUI 印;
    [SerializeField]private TMPro.TextMeshProUGUI 簡;
    [SerializeField] private UnityEngine.UI.Button 中按鈕;
    [SerializeField] private UnityEngine.UI.Button 英按鈕;
    [SerializeField] private UnityEngine.UI.Button 印按鈕;
    [SerializeField] private UnityEngine.UI.Button 簡按鈕;
    //-----------------------閒置功能skip按鈕取消時改成實種類別----------------------------
    [SerializeField] private GameObject 畫面1;
    [SerializeField] private GameObject 畫面2;
    [SerializeField] private GameObject 畫面11;
    [SerializeField] private GameObject 畫面12;
    [SerializeField] private GameObject 彈出面板;
    [SerializeField] private TMPro.TextMeshProUGUI 彈出面板s;
    [SerializeField] private TMPro.TMP_InputField 彈出面板ss;
    public CanvasScaler canvasScaler;
    /// <summary>
    /// Seconds without a key or mouse-button press before scene 1 is loaded. The check is skipped
    /// entirely when the global fast-login flag is set.
    /// </summary>
    public float idleTime = 300f; // 5分鐘閒置時間限制，可根據需求調整
    private float timeSinceLastInteraction;
    private float timer;   
    /// <summary>
    /// Seconds between repeated update checks in Update.
    /// </summary>
    private float interval = 60f; // 每隔60秒執行一次
    //------------------------------讀取面板----------------------------
    [SerializeField]private GameObject 讀取面板;
    [SerializeField]private TMPro.TextMeshProUGUI  讀取;    
    /// <summary>
    /// Dots appended to the loading label's original text. dotCount counts them from 0 to 3.
    /// </summary>
    private string loadingText = "";
    private int dotCount = 0;
    /// <summary>
    /// Language buttons ordered so the current language's button is last. 語言選擇按鈕 moves that last
    /// button out of the row.
    /// </summary>
    private Button[] bts;
    public Sprite 沒圖;
    //------------------------插入網頁---------------------------
    [SerializeField]private GameObject 網頁面板;
    /// <summary>
    /// Created in 網頁. scale, xbar and ybar are computed in Start and used only to map the help
    /// panel's rect to screen pixels.
    /// </summary>
    private UniWebView webView;
    public GameObject panel;
    private float scale;
    private float xbar;
    private float ybar;
    private RectTransform panelRectTransform;
    //--------------------------------------------------------------
    //--------------------------------------------------------------
    // Start is called before the first frame update
    void Start()
    {        
        Screen.autorotateToPortrait = false;
        // Orientation is forced before the screen size is read for the canvas math below.
        Screen.orientation = ScreenOrientation.LandscapeLeft; // 設定橫向
        //-----------------------------畫布轉換----------------------------------------
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        // Wide screens match height and others match width. For example, 2400×1080 gives a ratio
        // of 2.22 > 1.6, so the canvas matches height, scale = 1080/1000 = 1.08 and xbar = (2400 −
        // 1600×1.08)/2 = 336. For 1280×1024 the ratio is 1.25, so scale = 1280/1600 = 0.8 and ybar
        // = (1024 − 800)/2 = 112.
        float screenRatio = screenWidth / screenHeight;
        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }
        if (screenRatio > 1.6f)
        {
            canvasScaler.matchWidthOrHeight = 1;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0;
        }
        // The 1600 and 1000 constants treat the canvas as a 1600×1000 reference. The bar is the
        // pixel margin on the axis that does not fill the screen.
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
        panelRectTransform = panel.GetComponent<RectTransform>();
        //-----------------------------語言-------------------------------
        系統語言轉換();
        語言選擇按鈕();
        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());
        //--------------------------------------------------------------
        讀取面板.SetActive(true);
        畫面1.SetActive(true);
        畫面2.SetActive(false);
        // This starts the chain driver list → plate list → document list. Each step waits for the
        // previous one, so a connection error in an early step stops the later ones.
        StartCoroutine(司機讀取());
        //-----------------------插入網頁---------------------------
        網頁(panelRectTransform, scale, xbar, ybar);
    }
    //-----------------------------讀取面板----------------------------
    private IEnumerator AnimateText()
    {
        // The base text is captured once so the dots do not pile up. Each 0.5 s tick shows base +
        // ".", "..", "...", and then the base alone as the count resets, running for as long as
        // the object lives.
        string bbbb = 讀取.text.ToString();
        while (true)
        {            
            yield return new WaitForSeconds(0.5f); // 每隔0.5秒更新文字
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
            讀取.text = bbbb + loadingText;
        }
    }
    //--------------------------------------------------------------
    private IEnumerator 判斷更新()
    {
        string gg = "更新";
        // Only the command is sent. A reply whose body equals the marker string compared below
        // sends the app to scene 1.
        string url = string.Format(Main.Global.阿帕契路徑+ "comm={0}", gg);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        // Only connection errors end early. Other failed results still have their body compared
        // against the marker.
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        string jsonconunt = request.downloadHandler.text.ToString();
        Debug.Log(jsonconunt);
        if (jsonconunt == "系統更新")
        {
            change_Secen(1);
        }
    }
    //---------------------------閒置功能---------------------------------------   
    private void Update()
    {
        timer += Time.deltaTime;
        // Every interval seconds another update check starts. The timer is reset after starting
        // it, so checks never overlap because of this timer.
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0f; // 重置计时器
        }
        if (Main.Global.快速登入)
        {

        }
        else
        {
            // 捕获用户输入事件，重置计时器
            if (Input.anyKeyDown)
            {
                // Any key-down frame restarts the idle count. On frames without one the count
                // grows by the frame time, and once it passes idleTime scene 1 is loaded.
                timeSinceLastInteraction = 0f; // 重置计时器
            }
            else
            {
                // 否则，更新计时器
                timeSinceLastInteraction += Time.deltaTime;
                // 检查是否超过闲置时间限制
                if (timeSinceLastInteraction > idleTime)
                {
                    change_Secen(1);
                }
            }
        }
    }
    //--------------------------------初始化伺服器-----------------------------------------------------
    private IEnumerator 司機讀取()
    {
        // Requests the driver list for the default server path. The reply is treated as a flat
        // array of names.
        string a = "倉儲司機紀錄";        
        string u = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", a, u);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        // On a connection error the loader is hidden and the rest of the chain, plates and
        // documents, is not loaded.
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        JSONNode json1 = JSON.Parse(request1.downloadHandler.text);
        Debug.Log(json1);
        for (int i = 0; i < json1.Count; i++)
        {
            GameObject buttonObj = Instantiate(buttonPrefab);
            // Buttons stack 48 units apart from y = −200, so row 0 sits at −200 and row 2 at −296.
            // SetParent with worldPositionStays false keeps this anchored position.
            buttonObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(500, -200-48*i);
            buttonObj.transform.SetParent(buttonParent, false);
            Button b = buttonObj.GetComponentInChildren<Button>();
            // A null entry gets blank text and is replaced by "" in the node, so its click handler
            // also writes an empty driver.
            if (json1[i] == null)
            {
                buttonObj.GetComponentInChildren<TextMeshProUGUI>().text = "";
                json1[i] = "";                
            }
            else
            {
                string a1 = json1[i].ToString().Trim('\"');
                buttonObj.GetComponentInChildren<TextMeshProUGUI>().text = a1;
            }            
            // A copy of i is captured so each listener reads its own row rather than the final
            // loop value.
            int index = i;
            b.onClick.AddListener(() =>
            {
                // The name is read from the node when clicked. It fills the driver label that
                // submission sends, then the picker closes.
                string w = json1[index].ToString().Trim('\"');
                司機s.text = w;
                選擇司機面板.SetActive(false);
            });
        }
        // The plate list is loaded only after the driver buttons exist.
        yield return StartCoroutine(車號讀取());
    }
    //--------------------------------初始化車號-----------------------------------------------------
    private IEnumerator 車號讀取()
    {
        string a = "倉儲車號紀錄";        
        string u = Main.Global.預設伺服器路徑;
        // Same pattern as the driver list, but it fills the plate picker, and a click writes to
        // 車牌號碼s.
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", a, u);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        JSONNode json1 = JSON.Parse(request1.downloadHandler.text);
        Debug.Log(json1);
        for (int i = 0; i < json1.Count; i++)
        {
            GameObject buttonObj = Instantiate(buttonPrefab0);
            // Uses the same 48-unit spacing from y = −200 as the driver buttons.
            buttonObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(500, -200 - 48 * i);
            buttonObj.transform.SetParent(buttonParent0, false);
            Button b = buttonObj.GetComponentInChildren<Button>();
            if (json1[i] == null)
            {
                buttonObj.GetComponentInChildren<TextMeshProUGUI>().text = "";
                json1[i] = "";
            }
            else
            {
                string a1 = json1[i].ToString().Trim('\"');
                buttonObj.GetComponentInChildren<TextMeshProUGUI>().text = a1;
            }
            int index = i;
            b.onClick.AddListener(() =>
            {
                string w = json1[index].ToString().Trim('\"');
                車牌號碼s.text = w;
                選擇車號面板.SetActive(false);
            });
        }
        // The document list is loaded last in the startup chain.
        yield return StartCoroutine(倉儲領料出庫單據());
    }
    //--------------------------------畫面1----------------------------------------------------- 
    private IEnumerator 倉儲領料出庫單據()
    {
        // The loader is shown again because this method is also re-run after a submission.
        讀取面板.SetActive(true);
        string a = "倉儲領料出庫單據";
        string u = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}", a, u);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        JSONNode json1 = JSON.Parse(request1.downloadHandler.text);
        Debug.Log(json1);
        // Rows sit 75 units apart starting 3 units down, so row 1 is at y = −78. After n rows sum
        // = 3 + 75n, which becomes the container height; 4 rows give 303.
        int sum = 3;
        for (int i = 0; i < json1.Count; i++)
        {
            GameObject buttonObj = Instantiate(buttonPrefab1);
            buttonObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -sum);
            buttonObj.transform.SetParent(buttonParent1, false);
            // 获取按钮组件并添加点击事件监听器
            TextMeshProUGUI[] texts = buttonObj.GetComponentsInChildren<TextMeshProUGUI>();
            Button button = buttonObj.GetComponentInChildren<Button>();
            int index = i;
            button.onClick.AddListener(() =>
            {
                // Opening a row swaps to screen 2 and loads its details by the document number in
                // column 0.
                畫面1.SetActive(false);
                畫面2.SetActive(true);
                string w = json1[index][0].ToString().Trim('\"') ;
                StartCoroutine(倉儲領料申請明細(w));                
            });
            // Columns 0 to 2 fill the row's first three labels. The prefab must have at least
            // three text components.
            texts[0].text = (string)json1[i][0];
            texts[1].text = (string)json1[i][1];
            texts[2].text = (string)json1[i][2];
            sum+=75;
            // Rows are tracked so DeletetextCopy1 can destroy them before the list is rebuilt.
            copy1.Add(buttonObj);
        }
        buttonceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter1.GetComponent<RectTransform>().sizeDelta.x, sum);
        讀取面板.SetActive(false);
    }
    //--------------------------------畫面2----------------------------------------------------- 
    private IEnumerator 倉儲領料申請明細(string pa)
    {
        // PA carries the document number and PA1 the current language.
        讀取面板.SetActive(true);
        string a = "倉儲領料申請明細";
        string u1 = Main.Global.系統語言;
        string u = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}", a, u, Uri.EscapeDataString(pa), Uri.EscapeDataString(u1));
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        // Kept in a field because the note popup and the submission read and write these rows
        // later.
        js3 = JSON.Parse(request1.downloadHandler.text);
        int sum = 3;
        領料單號s.text = pa;
        for (int i = 0; i < js3.Count; i++)
        {
            GameObject buttonObj = Instantiate(buttonPrefab2);
            buttonObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -sum);
            buttonObj.transform.SetParent(buttonParent2, false);
            // 获取按钮组件并添加点击事件监听器
            TextMeshProUGUI[] texts = buttonObj.GetComponentsInChildren<TextMeshProUGUI>();
            Button button = buttonObj.GetComponentInChildren<Button>();
            int index = i;
            // A click records the row index and opens the popup in note mode, pre-filled with the
            // row's column 6 note.
            button.onClick.AddListener(() =>
            {
                ii = index;
                string ss = js3[index][6].ToString().Trim('\"');
                彈出面板.SetActive(true);
                畫面11.SetActive(true);
                畫面12.SetActive(false);
                彈出面板ss.text = ss;
            });
            texts[0].text = (string)js3[i][1];
            // Column 2 feeds the first spec request and column 9 the second. Each is awaited in
            // turn, so js1 and js2 belong to this row when read below.
            string pa1 = js3[i][2].ToString().Trim('\"');            
            yield return StartCoroutine(規格庫抬頭讀取(pa1));
            string pa2 = js3[i][9].ToString().Trim('\"');           
            Debug.Log(pa2);
            yield return StartCoroutine(規格庫抬頭讀取1(pa2));
            // Builds label=value pairs for slots 1 to 8, taking labels from js1 and values from
            // js2, and skipping slots whose value is empty. For example, js1 = [_, W, L, H] and
            // js2 = [_, 10, "", 5] give "W=10、H=5". If slot 1 is empty, the text starts with the
            // separator.
            string b = "";
            // If either spec request hit a connection error its field is null, and the spec text
            // stays empty.
            if (js1 != null && js2 != null)
            {
            if (js2[1].ToString().Trim('\"') != "")
            {
                b = js1[1].ToString().Trim('\"') + "=" + js2[1].ToString().Trim('\"');
            }
            if (js2[2].ToString().Trim('\"') != "")
            {
                b = b + "、" + js1[2].ToString().Trim('\"') + "=" + js2[2].ToString().Trim('\"');
            }
            if (js2[3].ToString().Trim('\"') != "")
            {
                b = b + "、" + js1[3].ToString().Trim('\"') + "=" + js2[3].ToString().Trim('\"');
            }
            if (js2[4].ToString().Trim('\"') != "")
            {
                b = b + "、" + js1[4].ToString().Trim('\"') + "=" + js2[4].ToString().Trim('\"');
            }
            if (js2[5].ToString().Trim('\"') != "")
            {
                b = b + "、" + js1[5].ToString().Trim('\"') + "=" + js2[5].ToString().Trim('\"');
            }
            if (js2[6].ToString().Trim('\"') != "")
            {
                b = b + "、" + js1[6].ToString().Trim('\"') + "=" + js2[6].ToString().Trim('\"');
            }
            if (js2[7].ToString().Trim('\"') != "")
            {
                b = b + "、" + js1[7].ToString().Trim('\"') + "=" + js2[7].ToString().Trim('\"');
            }
            if (js2[8].ToString().Trim('\"') != "")
            {
                b = b + "、" + js1[8].ToString().Trim('\"') + "=" + js2[8].ToString().Trim('\"');
            }
            }
            texts[1].text = b;
            // Spec text longer than 30 characters is drawn at font size 14.
            if(b.Length > 30)
            {
                texts[1].fontSize =14;
            }
            // Columns 3 and 4 are parsed as doubles and shown with group separators and no
            // decimals; "1234.6" becomes "1,235" in a culture that uses commas. A value that does
            // not parse throws, which ends the coroutine with later rows unbuilt and the loader
            // still shown.
            double aa1 = double.Parse((string)js3[i][3]);
            texts[2].text = aa1.ToString("N0");
            double bb2 = double.Parse((string)js3[i][4]);
            texts[3].text = bb2.ToString("N0");
            texts[4].text = (string)js3[i][5];
            texts[5].text = (string)js3[i][11];
            texts[6].text = (string)js3[i][12];
            texts[7].text = (string)js3[i][13];
            // Chinese languages show column 14 unchanged. Other languages map three known values
            // to English labels, and any other value leaves the prefab's text in place.
            if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
            {
                texts[8].text = (string)js3[i][14];
            }
            else
            {
                if (js3[i][14].ToString().Trim('\"') == "領料出庫")
                {
                    texts[8].text = "Produk Out";
                }
                else if (js3[i][14].ToString().Trim('\"') == "轉移出庫")
                {
                    texts[8].text = "Transfer Out";
                }
                else if (js3[i][14].ToString().Trim('\"') == "轉移入庫")
                {
                    texts[8].text = "Transfer In";
                }
            }
            string fileName = js3[i][15].ToString().Trim('\"');
            string filePath1 = js3[i][16].ToString().Trim('\"');
            // The image is read from persistentDataPath/image/<column 15>_<column 16>.jpg. Column
            // 15 "A01" with column 16 "3" gives .../image/A01_3.jpg. A missing file shows the
            // placeholder sprite's texture.
            string filePath = Application.persistentDataPath + "/image/" + fileName + "_" + filePath1 + ".jpg";
            if (File.Exists(filePath))
            {
                byte[] imageData = File.ReadAllBytes(filePath);
                // The 2×2 size is only a starting point, because LoadImage resizes the texture to
                // the decoded image.
                Texture2D texture = new Texture2D(2, 2);
                texture.LoadImage(imageData);
                buttonObj.GetComponentInChildren<RawImage>().texture = texture;
            }
            else
            {                
                buttonObj.GetComponentInChildren<RawImage>().texture = 沒圖.texture;
            }
            // Detail rows are 100 units apart, so the container height becomes 3 + 100n.
            sum += 100;
            copy2.Add(buttonObj);
        }
        buttonceneter2.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter2.GetComponent<RectTransform>().sizeDelta.x, sum);
        // The document's saved plate and driver are read only after every row is built.
        yield return StartCoroutine(倉儲領料查詢(pa));
    }
    //--------------------------------抬頭讀取----------------------------------------------------- 
    private IEnumerator 倉儲領料查詢(string pa)
    {
        string a = "倉儲領料查詢";
        string u = Main.Global.預設伺服器路徑;
        // Element 0 of the reply becomes the plate label and element 1 the driver label. This
        // replaces any earlier pick until the user chooses again.
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA5={2}", a, u, Uri.EscapeDataString(pa));
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        JSONNode json1 = JSON.Parse(request1.downloadHandler.text);
        車牌號碼s.text = json1[0].ToString().Trim('\"');
        司機s.text = json1[1].ToString().Trim('\"');
        // Hiding the loader here ends a successful detail load.
        讀取面板.SetActive(false);
    }
    //--------------------------------規格庫抬頭讀取-----------------------------------------------------  
    private IEnumerator 規格庫抬頭讀取(string pa)
    {
        string a = "規格庫抬頭讀取";
        string u1 = Main.Global.系統語言;
        string u = Main.Global.預設伺服器路徑;        
        // Sends the row's column 2 value with the current language. The result replaces js1 for
        // the row being built.
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA2={2}&PA3={3}", a, u, Uri.EscapeDataString(pa), Uri.EscapeDataString(u1));
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            // Set to null so the caller skips the spec text instead of reusing the previous row's
            // labels.
            js1 = null;
            yield break;
        }
        js1 = JSON.Parse(request1.downloadHandler.text);
        Debug.Log(js1);
    }
    //--------------------------------規格庫抬頭讀取----------------------------------------------------- 
    private IEnumerator 規格庫抬頭讀取1(string pa)
    {
        string a = "規格庫抬頭讀取1";        
        string u = Main.Global.預設伺服器路徑;
        // Sends the row's column 9 value. The result replaces js2, or null on a connection error,
        // for the same reason as js1.
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA4={2}", a, u, Uri.EscapeDataString(pa));
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            js2 = null;
            yield break;
        }
        js2 = JSON.Parse(request1.downloadHandler.text);
        Debug.Log(js2);
    }
    //--------------------------倉儲領料出庫指定庫別出庫---------------------------------------
    private IEnumerator 倉儲領料出庫指定出庫()
    {
        string a = "倉儲領料出庫指定出庫";        
        // Sends the open document number, the current user and today's date as yyyy/MM/dd. In a
        // .NET custom format "/" is the culture's date separator.
        string t = 領料單號s.text;
        string u = Main.Global.人員;
        string y = DateTime.Today.ToString("yyyy/MM/dd");
        string o = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA5={2}&PA6={3}&PA7={4}", a, o, Uri.EscapeDataString(t), Uri.EscapeDataString(u), Uri.EscapeDataString(y));
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        // The error text is shown in the popup that 審核 has already opened in message mode, and the
        // later steps are skipped.
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            彈出面板s.text = request1.error;
            彈出面板.SetActive(true);
            yield break;
        }
        // Plate, driver and notes are saved only after the document request returns without a
        // connection error.
        yield return StartCoroutine(倉儲明細表審核2());
    }
    //--------------------------------倉儲明細表審核2-----------------------------------------------------
    private IEnumerator 倉儲明細表審核2()
    {        
        string a = "倉儲明細表審核2";
        // Sends whatever plate and driver labels show at this moment, whether they were picked or
        // loaded.
        string u = 領料單號s.text;
        string u1 = 車牌號碼s.text;
        string u2 = 司機s.text;
        string o = Main.Global.預設伺服器路徑;
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA5={2}&PA8={3}&PA9={4}", a, o, Uri.EscapeDataString(u), Uri.EscapeDataString(u1), Uri.EscapeDataString(u2));
        Debug.Log(url);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            彈出面板s.text = request1.error;
            彈出面板.SetActive(true);
            yield break;
        }
        // Labels and both row lists are cleared and screen 1 shown before the note writes, so the
        // UI resets even if some note writes fail.
        領料單號s.text = "";
        車牌號碼s.text = "";
        司機s.text = "";
        if(copy2 != null)
        {
            DeletetextCopy2();
        }
        if (copy1 != null)
        {
            DeletetextCopy1();
        }
        畫面1.SetActive(true);
        畫面2.SetActive(false);
        // Each detail row's id (column 0) is sent with its note (column 6), including edits made
        // through the popup. Writes run one at a time, and js3 still holds the submitted document.
        for (int i = 0; i < js3.Count; i++)
        {
            string pa = js3[i][0].ToString().Trim('\"');
            string pa1 = js3[i][6].ToString().Trim('\"');
            yield return StartCoroutine(倉儲明細表備註修改(pa, pa1));
        }        
        // Since copy1 was cleared above, reloading the list does not duplicate rows.
        yield return StartCoroutine(倉儲領料出庫單據());
    }
    private IEnumerator 倉儲明細表備註修改(string pa,string pa1)
    {
        string a = "倉儲明細表備註修改";
        string u = Main.Global.預設伺服器路徑;
        // Sends one row id with its note. A connection error ends only this call, and the caller's
        // loop goes on to the next row.
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PA={2}&PA1={3}", a, u, Uri.EscapeDataString(pa), Uri.EscapeDataString(pa1));
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }
    //--------------------------按鈕指令-----------------------------------------------------
    public void 審核()
    {
        // The message is written before the request finishes. Any language other than the three
        // named ones gets the Indonesian text.
        if (Main.Global.系統語言 == "繁體中文")
        {
            彈出面板s.text = "單據 [" + 領料單號s.text.ToString() + "] 出庫完成。";
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            彈出面板s.text = "单据 [" + 領料單號s.text.ToString() + "] 出库完成 。";
        }
        else if (Main.Global.系統語言 == "English")
        {
            彈出面板s.text = "Documents [" + 領料單號s.text.ToString() + "] ODO completed.";
        }
        else
        {
            彈出面板s.text = "Dokumen [" + 領料單號s.text.ToString() + "] Keluar gudang selesai.";
        }
        彈出面板.SetActive(true);
        // Message mode stops 彈出面板關閉 from writing the popup text into a row note.
        畫面11.SetActive(false);
        畫面12.SetActive(true);
        StartCoroutine(倉儲領料出庫指定出庫());
    }
    public void 上一頁()
    {
        // Going back clears the selection and destroys only the detail rows. The document list
        // stays, because copy1 is left alone.
        領料單號s.text = "";
        車牌號碼s.text = "";
        司機s.text = "";
        畫面1.SetActive(true);
        畫面2.SetActive(false);
        if(copy2 != null)
        {
            DeletetextCopy2();
        }        
    }
    List<GameObject> copy1 = new List<GameObject>();
    public void DeletetextCopy1()
    {
        // Destroy takes effect at the end of the frame, while the list is cleared at once so the
        // same objects are never queued twice.
        foreach (GameObject obj in copy1)
        {
            Destroy(obj);
        }
        copy1.Clear();
    }
    List<GameObject> copy2 = new List<GameObject>();
    public void DeletetextCopy2()
    {
        // Same as DeletetextCopy1, for the detail rows.
        foreach (GameObject obj in copy2)
        {
            Destroy(obj);
        }
        copy2.Clear();
    }
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        // 创建新的 GameObject 并添加 UniWebView 组件
        GameObject webViewObject = new GameObject("UniWebView");
        webView = webViewObject.AddComponent<UniWebView>();
        // 设置 Web View 的位置和大小
        webView.Frame = new Rect(
            panelRectTransform.anchoredPosition.x * scale + xbar,
            -panelRectTransform.anchoredPosition.y * scale + ybar,
            panelRectTransform.sizeDelta.x * scale,
            panelRectTransform.sizeDelta.y * scale);
        // 加载 URL
         if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
        {
            webView.Load("https://help.example/2023/07/26/app-41/");
        }
         else
         {
             webView.Load("https://help.example/2023/07/26/app-42/");
         }
        // 啟動協程來處理網頁面板的顯示和設定
        StartCoroutine(說明顯示查詢());        
    }
    private IEnumerator 說明顯示查詢()
    {
        //---------------------------------------------
        string a = "說明顯示查詢";
        string u = Main.Global.預設伺服器路徑;
        string u1 = Main.Global.人員;
        // Sends the user, a fixed page code, the year and a two-digit month. March becomes "03",
        // so counts are kept per user per month.
        string o = "APP-41-42";
        DateTime nowTime = DateTime.Now;
        int nowYear = nowTime.Year;
        string y = nowYear.ToString();
        int nowMonth = nowTime.Month;
        string m = "";
        if (nowMonth < 10)
        {
            m = "0" + nowMonth.ToString();
        }
        else
        {
            m = nowMonth.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}", a, u, Uri.EscapeDataString(u1), o, y, m);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        JSONNode json1 = JSON.Parse(request1.downloadHandler.text);
        int ccc;
        int ccc1;
        bool a1 = false;
        // Element 2 is the show count and element 3 a second counter. Both are parsed as floats
        // and rounded, so "2.0" gives 2.
        if (json1.Count > 0)
        {
            ccc = Mathf.RoundToInt(float.Parse(json1[2].ToString().Trim('\"')));
            ccc1 = Mathf.RoundToInt(float.Parse(json1[3].ToString().Trim('\"')));
            // 檢查是否需要顯示網頁面板
            if (ccc < 3)
            {
                網頁面板.SetActive(true);
                webView.Show();                
                ccc += 1;
                ccc1 += 1;
            }            
            else
            {
                ccc += 1;
            }
            //寫入資料庫
        }
        else
        {
            網頁面板.SetActive(true);
            webView.Show();
            ccc = 1;
            ccc1 = 1;
            a1 = true;
        }
        if (a1)
        {
            yield return StartCoroutine(說明顯示新增(ccc, ccc1));
        }
        else
        {
            yield return StartCoroutine(說明顯示修改(ccc, ccc1));
        }
    }
    //--------------------------------說明顯示新增-----------------------------------------------------
    private IEnumerator 說明顯示新增(int a1, int a2)
    {
        // Inserts the counters for this user, page code and month. The user is escaped before
        // formatting, and a connection error is ignored.
        string a = "說明顯示新增";
        string u = Main.Global.預設伺服器路徑;
        string u1 = Uri.EscapeDataString(Main.Global.人員);
        string o = "APP-41-42";
        string b1 = a1.ToString();
        string b2 = a2.ToString();
        DateTime nowTime = DateTime.Now;
        int nowYear = nowTime.Year;
        string y = nowYear.ToString();
        int nowMonth = nowTime.Month;
        string m = "";
        if (nowMonth < 10)
        {
            m = "0" + nowMonth.ToString();
        }
        else
        {
            m = nowMonth.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", a, u, u1, o, b1, b2, y, m);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }
    //--------------------------------說明顯示修改-----------------------------------------------------
    private IEnumerator 說明顯示修改(int a1, int a2)
    {
        // Updates the same record with the new counters. A connection error is ignored.
        string a = "說明顯示修改";
        string u = Main.Global.預設伺服器路徑;
        string u1 = Uri.EscapeDataString(Main.Global.人員);
        string o = "APP-41-42";
        string b1 = a1.ToString();
        string b2 = a2.ToString();
        DateTime nowTime = DateTime.Now;
        int nowYear = nowTime.Year;
        string y = nowYear.ToString();
        int nowMonth = nowTime.Month;
        string m = "";
        if (nowMonth < 10)
        {
            m = "0" + nowMonth.ToString();
        }
        else
        {
            m = nowMonth.ToString();
        }
        string url = string.Format(Main.Global.阿帕契路徑 + "comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}", a, u, u1, o, b1, b2, y, m);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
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
    public void 彈出面板關閉()
    {
        // Only in note mode is the typed text stored as the row's column 6 note, which submission
        // later sends. Both popup texts are then cleared.
        if (畫面11.activeSelf)
        {
            js3[ii][6] = 彈出面板ss.text.ToString();
        }
        彈出面板.SetActive(false);
        ii = 0;
        彈出面板s.text = "";
        彈出面板ss.text = "";
    }
    public void 網頁面板關閉()
    {
        // The panel and the native view are hidden together, because the view is drawn separately
        // from the Unity panel.
        網頁面板.SetActive(false);
        webView.Hide();
    }
    public void 網頁面板開啟()
    {
        網頁面板.SetActive(true);
        webView.Show();
    }
    public void setting_中()
    {
        // Changes the global language, relabels the screen, reorders the language buttons and
        // reloads the help page for the Chinese group. Rows already drawn are not rebuilt, so the
        // new language reaches requests and column 14 only on the next load.
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/07/26/app-41/");
    }
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/07/26/app-41/");
    }
    public void setting_英()
    {
        // The English and Indonesian setters load the help page for the non-Chinese group.
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/07/26/app-42/");
    }
    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        webView.Load("https://help.example/2023/07/26/app-42/");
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
    public void change_Secen(int _screenNum)
    {
        // Loads the scene by its build index.
        SceneManager.LoadScene(_screenNum);
    }
    //--------------------------------降冪-----------------------------------------------------
    void 降冪(JSONNode json, int a)
    {
        // 将 JSON 数组转换为二维列表
        List<List<string>> jsonArray = new List<List<string>>();
        for (int i = 0; i < json.Count; i++)
        {
            List<string> row = new List<string>();
            for (int j = 0; j < json[i].Count; j++)
            {
                row.Add(json[i][j].ToString().Trim('\"'));
            }
            jsonArray.Add(row);
        }
        // 按指定列降序排序
        jsonArray = jsonArray.OrderByDescending(row => double.Parse(row[a])).ToList();
        // 输出排序后的 JSON 数组
        for (int i = 0; i < json.Count; i++)
        {
            for (int j = 0; j < json[i].Count; j++)
            {
                json[i][j] = jsonArray[i][j];
            }
        }
    }
    //--------------------------------升冪-----------------------------------------------------
    void 升冪(JSONNode json, int a)
    {
        // 将 JSON 数组转换为二维列表
        List<List<string>> jsonArray = new List<List<string>>();
        for (int i = 0; i < json.Count; i++)
        {
            List<string> row = new List<string>();
            for (int j = 0; j < json[i].Count; j++)
            {
                row.Add(json[i][j].ToString().Trim('\"'));
            }
            jsonArray.Add(row);
        }
        // 按指定列升序排序
        jsonArray = jsonArray.OrderBy(row => double.Parse(row[a])).ToList();
        // 输出排序后的 JSON 数组
        for (int i = 0; i < json.Count; i++)
        {
            for (int j = 0; j < json[i].Count; j++)
            {
                json[i][j] = jsonArray[i][j];
            }
        }
    }
    //-------------------------------------------------------------
    
    public void 語言選擇按鈕()
    {
        // Both branches build the same order, with the current language's button last. Any
        // language other than the three named ones puts the Indonesian button last.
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
        // The first three buttons sit 300 units apart at x = 0, 300 and 600. The last,
        // current-language button is moved to (1200, 1200), out of the row. For English the order
        // is 中 at 0, 簡 at 300 and 印 at 600.
        for (int i = 0; i < bts.Length; i++)
        {
            RectTransform bt = bts[i].GetComponent<RectTransform>();
            if (i == 3)
            {
                bt.anchoredPosition = new Vector2(300 * 4, 300 * 4);
            }
            else
            {
                bt.anchoredPosition = new Vector2(300 * i, 0);
            }
        }
    }
    private void 系統語言轉換()
    {
        // Keys are the fixed prefix plus a two-digit slot plus a language suffix: CH, CS, EN, and
        // ID for any other language. Slot 08 labels both location fields, and a missing key
        // throws.
        string a = "H16";
        if (Main.Global.系統語言 == "繁體中文")
        {
            中.text = Main.Global.系統語言字典[a + "00CH"];
            英.text = Main.Global.系統語言字典[a + "01CH"];
            印.text = Main.Global.系統語言字典[a + "02CH"];
            簡.text = Main.Global.系統語言字典[a + "04CH"];
            選擇語言.text = Main.Global.系統語言字典[a + "03CH"];
            倉儲單號.text = Main.Global.系統語言字典[a + "07CH"];
            使用地點.text = Main.Global.系統語言字典[a + "08CH"];
            領料單號.text = Main.Global.系統語言字典[a + "09CH"];
            使用地點1.text = Main.Global.系統語言字典[a + "08CH"];
            指定倉庫.text = Main.Global.系統語言字典[a + "10CH"];
            車牌號碼.text = Main.Global.系統語言字典[a + "11CH"];
            司機.text = Main.Global.系統語言字典[a + "12CH"];
            t1.text = Main.Global.系統語言字典[a + "13CH"];
            品名.text = Main.Global.系統語言字典[a + "14CH"];
            規格.text = Main.Global.系統語言字典[a + "15CH"];
            入庫.text = Main.Global.系統語言字典[a + "16CH"];
            出庫.text = Main.Global.系統語言字典[a + "17CH"];
            單位.text = Main.Global.系統語言字典[a + "18CH"];
            備註.text = Main.Global.系統語言字典[a + "20CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            中.text = Main.Global.系統語言字典[a + "00CS"];
            英.text = Main.Global.系統語言字典[a + "01CS"];
            印.text = Main.Global.系統語言字典[a + "02CS"];
            簡.text = Main.Global.系統語言字典[a + "04CS"];
            選擇語言.text = Main.Global.系統語言字典[a + "03CS"];
            倉儲單號.text = Main.Global.系統語言字典[a + "07CS"];
            使用地點.text = Main.Global.系統語言字典[a + "08CS"];
            領料單號.text = Main.Global.系統語言字典[a + "09CS"];
            使用地點1.text = Main.Global.系統語言字典[a + "08CS"];
            指定倉庫.text = Main.Global.系統語言字典[a + "10CS"];
            車牌號碼.text = Main.Global.系統語言字典[a + "11CS"];
            司機.text = Main.Global.系統語言字典[a + "12CS"];
            t1.text = Main.Global.系統語言字典[a + "13CS"];
            品名.text = Main.Global.系統語言字典[a + "14CS"];
            規格.text = Main.Global.系統語言字典[a + "15CS"];
            入庫.text = Main.Global.系統語言字典[a + "16CS"];
            出庫.text = Main.Global.系統語言字典[a + "17CS"];
            單位.text = Main.Global.系統語言字典[a + "18CS"];
            備註.text = Main.Global.系統語言字典[a + "20CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            中.text = Main.Global.系統語言字典[a + "00EN"];
            英.text = Main.Global.系統語言字典[a + "01EN"];
            印.text = Main.Global.系統語言字典[a + "02EN"];
            簡.text = Main.Global.系統語言字典[a + "04EN"];
            選擇語言.text = Main.Global.系統語言字典[a + "03EN"];
            倉儲單號.text = Main.Global.系統語言字典[a + "07EN"];
            使用地點.text = Main.Global.系統語言字典[a + "08EN"];
            領料單號.text = Main.Global.系統語言字典[a + "09EN"];
            使用地點1.text = Main.Global.系統語言字典[a + "08EN"];
            指定倉庫.text = Main.Global.系統語言字典[a + "10EN"];
            車牌號碼.text = Main.Global.系統語言字典[a + "11EN"];
            司機.text = Main.Global.系統語言字典[a + "12EN"];
            t1.text = Main.Global.系統語言字典[a + "13EN"];
            品名.text = Main.Global.系統語言字典[a + "14EN"];
            規格.text = Main.Global.系統語言字典[a + "15EN"];
            入庫.text = Main.Global.系統語言字典[a + "16EN"];
            出庫.text = Main.Global.系統語言字典[a + "17EN"];
            單位.text = Main.Global.系統語言字典[a + "18EN"];
            備註.text = Main.Global.系統語言字典[a + "20EN"];
        }
        else
        {
            中.text = Main.Global.系統語言字典[a + "00ID"];
            英.text = Main.Global.系統語言字典[a + "01ID"];
            印.text = Main.Global.系統語言字典[a + "02ID"];
            簡.text = Main.Global.系統語言字典[a + "04ID"];
            選擇語言.text = Main.Global.系統語言字典[a + "03ID"];
            倉儲單號.text = Main.Global.系統語言字典[a + "07ID"];
            使用地點.text = Main.Global.系統語言字典[a + "08ID"];
            領料單號.text = Main.Global.系統語言字典[a + "09ID"];
            使用地點1.text = Main.Global.系統語言字典[a + "08ID"];
            指定倉庫.text = Main.Global.系統語言字典[a + "10ID"];
            車牌號碼.text = Main.Global.系統語言字典[a + "11ID"];
            司機.text = Main.Global.系統語言字典[a + "12ID"];
            t1.text = Main.Global.系統語言字典[a + "13ID"];
            品名.text = Main.Global.系統語言字典[a + "14ID"];
            規格.text = Main.Global.系統語言字典[a + "15ID"];
            入庫.text = Main.Global.系統語言字典[a + "16ID"];
            出庫.text = Main.Global.系統語言字典[a + "17ID"];
            單位.text = Main.Global.系統語言字典[a + "18ID"];
            備註.text = Main.Global.系統語言字典[a + "20ID"];
        }
    }
    private void 初始化系統語言()
    {
        // 将 TextAsset 数据保存到全局变量
        Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int i = 1; i <= Global.系統語言資料.Length; i++)
        {
            try
            {
                // The key joins characters 0–2, 4–5 and 7–8, and the value is everything from
                // character 10. A line "H16|00|CH|Text" gives the key "H1600CH" and the value
                // "Text", which matches the lookups in 系統語言轉換.
                string a = (Global.系統語言資料[i]).ToString().Substring(0, 3) +
                           (Global.系統語言資料[i]).ToString().Substring(4, 2) +
                           (Global.系統語言資料[i]).ToString().Substring(7, 2);
                // A line that throws, whether too short or with a key already added, is skipped,
                // so the first occurrence of a key wins.
                Global.系統語言字典.Add(a, (Global.系統語言資料[i]).ToString().Substring(10));
            }
            catch
            {
            }
        }
    }    
}
