/*
 * Shows a supervisor the pending supplier bank-detail change requests, fetched as a JSON array
 * from the server, and lets them approve or reject one. 供應商資料主管審核清單 turns each row into a button.
 * Clicking a button copies that row's old and new values into the detail labels. 審核_click or
 * 作廢_click then opens a shared yes/no popup, and its 是 button sends 報價放行 or 報價作廢 with the selected
 * 供應商編碼s. On success those clear the details and reload the list. Alongside this, the screen polls
 * an update endpoint every minute, returns to scene 1 after an idle timeout, and localizes its
 * labels from Main.Global.系統語言字典.
 */
using SimpleJSON;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class 供應商資料修改 : MonoBehaviour
{

    [SerializeField]
    TextMeshProUGUI 供應商編碼;
    [SerializeField]
    TextMeshProUGUI 公司名;
    [SerializeField]
    TextMeshProUGUI 舊資料;
    [SerializeField]
    TextMeshProUGUI 新資料;
    [SerializeField]
    TextMeshProUGUI 舊支付對象;
    [SerializeField]
    TextMeshProUGUI 舊銀行名稱;
    [SerializeField]
    TextMeshProUGUI 舊銀行支行;
    [SerializeField]
    TextMeshProUGUI 舊銀行帳號;
    [SerializeField]
    TextMeshProUGUI 新支付對象;
    [SerializeField]
    TextMeshProUGUI 新銀行名稱;
    [SerializeField]
    TextMeshProUGUI 新銀行支行;
    [SerializeField]
    TextMeshProUGUI 新銀行帳號;
    [SerializeField]
    TextMeshProUGUI 舊支付對象s;
    [SerializeField]
    TextMeshProUGUI 舊銀行名稱s;
    [SerializeField]
    TextMeshProUGUI 舊銀行支行s;
    [SerializeField]
    TextMeshProUGUI 舊銀行帳號s;
    [SerializeField]
    TextMeshProUGUI 新支付對象s;
    [SerializeField]
    TextMeshProUGUI 新銀行名稱s;
    [SerializeField]
    TextMeshProUGUI 新銀行支行s;
    [SerializeField]
    TextMeshProUGUI 新銀行帳號s;
    [SerializeField]
    TextMeshProUGUI 供應商編碼s;



    [SerializeField]
    GameObject 選擇面板;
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
    [SerializeField]
    Button 是;
    [SerializeField]
    Button 否;
    [SerializeField]
    Button 叉;




    public GameObject buttonPrefab;
    public Transform buttonParent;
    public GameObject buttonceneter;
    public CanvasScaler canvasScaler;
    /// <summary>
    /// Holds every row button made by the last list load, so a reload can destroy them before
    /// building new ones.
    /// </summary>
    private List<GameObject> copy = new List<GameObject>();


    /// <summary>
    /// Seconds since the last key or mouse press. Update compares it with idleTime, whose default
    /// of 300 is five minutes.
    /// </summary>
    private float timeSinceLastInteraction = 0;
    public float idleTime = 300;

    /// <summary>
    /// Seconds since the last update check started. It is reset each time it reaches interval (60),
    /// so 判斷更新 runs about once a minute on top of the call in Start.
    /// </summary>
    private float timer = 0;
    private float interval = 60;


    [SerializeField]
    GameObject 彈跳面板;
    [SerializeField]
    TextMeshProUGUI 彈跳文字;

    #region 讀取
    [SerializeField]
    GameObject 讀取面板;
    [SerializeField]
    private TextMeshProUGUI 讀取;
    /// <summary>
    /// Dots appended to the loading label. dotCount cycles 0→3 and then resets, so the suffix goes
    /// "", ".", "..", "..." and repeats.
    /// </summary>
    private string loadingText = "";
    private int dotCount = 0;
    #endregion

    /// <summary>
    /// Language buttons in layout order. The last entry is always the current language's button,
    /// which 語言選擇按鈕 moves out of view.
    /// </summary>
    Button[] bts;

    #region 網頁
    [SerializeField]
    GameObject 網頁面板;
    UniWebView webView;
    public GameObject panel;
    float scale;
    float xbar;
    float ybar;
    RectTransform panelRectTransform;
    #endregion


    /// <summary>
    /// Forces landscape, picks the canvas match mode, then starts the update check and loading
    /// animation. It lays out and labels the language UI before the first list request.
    /// </summary>
    private void Start()
    {
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        float height = Screen.width;
        float width = Screen.height;
        // The ratio is Screen.width over Screen.height, whatever the local names say. For example,
        // 2400×1080 gives 2.22, which is above 1.6, so the canvas matches height (1); 1024×768
        // gives 1.33, so it matches width (0).
        float aspectRatio = height / width;

        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }

        if (aspectRatio > 1.6)
        {

            canvasScaler.matchWidthOrHeight = 1;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0;
        }


        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());
        語言選擇按鈕();
        系統語言轉換();
        StartCoroutine(供應商資料主管審核清單());
    }
    /// <summary>
    /// Reads the label's text once, at start, and rewrites it every 0.5 s as that text plus 0–3
    /// dots. It loops for as long as this object lives, whether or not 讀取面板 is visible.
    /// </summary>
    IEnumerator AnimateText()
    {
        string originalText = 讀取.text.ToString();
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
            讀取.text = originalText + loadingText;
        }
    }
    /// <summary>
    /// The idle check is skipped entirely while Main.Global.快速登入 is true. Otherwise, holding still
    /// past idleTime sends the user to scene 1.
    /// </summary>
    private void Update()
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
                timeSinceLastInteraction = 0; // reset the timer
            }
            else
            {
                timeSinceLastInteraction += Time.deltaTime; // increment the timer
                if (timeSinceLastInteraction > idleTime)
                {
                    change_Secen(1);
                }
            }

        }


    }
    /// <summary>
    /// Only a ConnectionError ends this early. Any other response body is compared with the
    /// literal, and only an exact match loads scene 1.
    /// </summary>
    private IEnumerator 判斷更新()
    {
        string 開始程序 = "更新";
        string URL = Main.Global.阿帕契路徑 + $"comm={開始程序}";
        UnityWebRequest request = UnityWebRequest.Get(URL);

        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        string 回應 = request.downloadHandler.text.ToString();

        Debug.Log(回應);

        if (回應 == "系統更新")
        {

            change_Secen(1);
        }
    }




    /// <summary>
    /// Shows the loading panel, requests the review list for Main.Global.預設伺服器路徑, and rebuilds the
    /// row buttons. Each row must have at least ten items: 0 is the supplier code, 1 is shown
    /// beside it, 2–5 fill the old labels and 6–9 fill the new ones. On a connection error the
    /// panel is hidden and the existing rows stay.
    /// </summary>
    private IEnumerator 供應商資料主管審核清單()
    {
        讀取面板.SetActive(true);

        string 開始程序 = "供應商資料主管審核清單";
        string SE = Main.Global.預設伺服器路徑;

        string URL = Main.Global.阿帕契路徑 + $"comm={開始程序}&se={SE}";

        UnityWebRequest request1 = UnityWebRequest.Get(URL);

        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        JSONNode 回傳 = JSON.Parse(request1.downloadHandler.text);


        // Destroying the previous rows first keeps reloads from stacking duplicate buttons.
        if (copy != null)
        {
            DeleteCopies(copy);
        }
        // Rows are placed 50 units apart starting at y = −3, and height ends as 3 + 50·n. For
        // example, four rows leave height at 203, which later becomes the scroll content's height.
        float height = 3;
        for (int i = 0; i < 回傳.Count; i++)
        {
            GameObject newButton = Instantiate(buttonPrefab);
            newButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(3, -height);
            newButton.transform.SetParent(buttonParent, false);
            var textObj = newButton.GetComponentsInChildren<TextMeshProUGUI>();
            Button bt = newButton.GetComponentInChildren<Button>();
            // JSONNode.ToString() on a string value includes its quotes, so Trim('"') strips them
            // before display. The same is done for every field below.
            textObj[0].text = 回傳[i][0].ToString().Trim('"');
            textObj[1].text = 回傳[i][1].ToString().Trim('"');
            // Copying i into index gives each click handler its own row; capturing the loop
            // variable would not.
            int index = i;
            bt.onClick.AddListener(() =>
            {
                舊支付對象s.text = 回傳[index][2].ToString().Trim('"');
                舊銀行名稱s.text = 回傳[index][3].ToString().Trim('"');
                舊銀行支行s.text = 回傳[index][4].ToString().Trim('"');
                舊銀行帳號s.text = 回傳[index][5].ToString().Trim('"');
                新支付對象s.text = 回傳[index][6].ToString().Trim('"');
                新銀行名稱s.text = 回傳[index][7].ToString().Trim('"');
                新銀行支行s.text = 回傳[index][8].ToString().Trim('"');
                新銀行帳號s.text = 回傳[index][9].ToString().Trim('"');
                供應商編碼s.text = 回傳[index][0].ToString().Trim('"');
            });
            height += 50;
            copy.Add(newButton);

        }
        // When another screen requests a jump, the row whose first two columns equal 跳轉1 and 跳轉2
        // is preselected. If several match, the last one wins. The flag is then cleared so later
        // reloads do not preselect again.
        if (Main.Global.跳轉)
        {
            for (int i = 0; i < 回傳.Count; i++)
            {
                string a = 回傳[i][0].ToString().Trim('"');
                string b = 回傳[i][1].ToString().Trim('"');
                if (a == Main.Global.跳轉1 && b == Main.Global.跳轉2)
                {
                    舊支付對象s.text = 回傳[i][2].ToString().Trim('"');
                    舊銀行名稱s.text = 回傳[i][3].ToString().Trim('"');
                    舊銀行支行s.text = 回傳[i][4].ToString().Trim('"');
                    舊銀行帳號s.text = 回傳[i][5].ToString().Trim('"');
                    新支付對象s.text = 回傳[i][6].ToString().Trim('"');
                    新銀行名稱s.text = 回傳[i][7].ToString().Trim('"');
                    新銀行支行s.text = 回傳[i][8].ToString().Trim('"');
                    新銀行帳號s.text = 回傳[i][9].ToString().Trim('"');
                    供應商編碼s.text = 回傳[i][0].ToString().Trim('"');
                }
            }
            Main.Global.跳轉 = false;
        }
        // Only the height changes; the content width is kept.
        buttonceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(buttonceneter.GetComponent<RectTransform>().sizeDelta.x, height);


        讀取面板.SetActive(false);
    }

    /// <summary>
    /// An empty 舊支付對象s means no row is selected. In that case the popup shows a message with only
    /// the close button.
    /// </summary>
    public void 審核_click()
    {
        if (舊支付對象s.text != "")
        {
            彈跳面板.SetActive(true);
            彈跳文字.text = "是否核準";
            叉.gameObject.SetActive(false);
            是.gameObject.SetActive(true);
            否.gameObject.SetActive(true);

            // 是 and 否 are shared with 作廢_click. Clearing their listeners first ensures 是 runs only
            // the action chosen now and never fires twice after repeated opens.
            是.onClick.RemoveAllListeners();
            否.onClick.RemoveAllListeners();
            是.onClick.AddListener(審核是);
            否.onClick.AddListener(兩者否);
        }
        else
        {
            彈跳面板.SetActive(true);
            彈跳文字.text = "未選擇資料";
            叉.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Mirrors 審核_click but wires 是 to 作廢是, which rejects the request instead of approving it.
    /// </summary>
    public void 作廢_click()
    {
        if (舊支付對象s.text != "")
        {
            彈跳面板.SetActive(true);
            彈跳文字.text = "是否否決";
            叉.gameObject.SetActive(false);
            是.gameObject.SetActive(true);
            否.gameObject.SetActive(true);

            是.onClick.RemoveAllListeners();
            否.onClick.RemoveAllListeners();
            是.onClick.AddListener(作廢是);
            否.onClick.AddListener(兩者否);
        }
        else
        {
            彈跳面板.SetActive(true);
            彈跳文字.text = "未選擇資料";
            叉.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Hides 是 and 否 as soon as the request starts, so it cannot be sent twice while pending. 叉
    /// reappears when the response arrives.
    /// </summary>
    void 審核是()
    {
        StartCoroutine(報價放行());
        是.gameObject.SetActive(false);
        否.gameObject.SetActive(false);
    }
    void 作廢是()
    {
        
        StartCoroutine(報價作廢());
        是.gameObject.SetActive(false);
        否.gameObject.SetActive(false);
    }
    /// <summary>
    /// Resets the popup to its hidden state, with all three buttons off and the text empty.
    /// </summary>
    public void 兩者否()
    {
        叉.gameObject.SetActive(false);
        是.gameObject.SetActive(false);
        否.gameObject.SetActive(false);
        彈跳面板.SetActive(false);
        彈跳文字.text = "";
    }

    /// <summary>
    /// Rejects the selected request, sending only the escaped supplier code.
    /// </summary>
    private IEnumerator 報價作廢()
    {
        string 開始程序 = "供應商資料主管審核否決";
        string SE = Main.Global.預設伺服器路徑;
        string PA = UnityWebRequest.EscapeURL(供應商編碼s.text);

        string URL = Main.Global.阿帕契路徑 + $"comm={開始程序}&se={SE}&PA={PA}";

        UnityWebRequest request1 = UnityWebRequest.Get(URL);

        yield return request1.SendWebRequest();
        叉.gameObject.SetActive(true);
        // Only a ConnectionError stops here and shows the error. Any other result takes the
        // success path below.
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            Debug.Log(request1.error);
            彈跳文字.text = request1.error;
            yield break;
        }
        彈跳文字.text = "否決成功";
        // Clearing 舊支付對象s also clears the "selected" state that 審核_click and 作廢_click check.
        舊支付對象s.text = "";
        舊銀行名稱s.text = "";
        舊銀行支行s.text = "";
        舊銀行帳號s.text = "";
        新支付對象s.text = "";
        新銀行名稱s.text = "";
        新銀行支行s.text = "";
        新銀行帳號s.text = "";
        供應商編碼s.text = "";


        // Waits for the list reload, so the rejected row disappears from the buttons if the server
        // no longer returns it.
        yield return StartCoroutine(供應商資料主管審核清單());


    }
    /// <summary>
    /// Approves the selected request. It sends the supplier code and the four new values, each
    /// URL-escaped, so spaces or &amp; in bank data cannot break the query.
    /// </summary>
    private IEnumerator 報價放行()
    {
        string 開始程序 = "供應商資料主管審核修改";
        string SE = Main.Global.預設伺服器路徑;
        string PA = UnityWebRequest.EscapeURL(供應商編碼s.text);
        string PA1 = UnityWebRequest.EscapeURL(新支付對象s.text);
        string PA2 = UnityWebRequest.EscapeURL(新銀行名稱s.text);
        string PA3 = UnityWebRequest.EscapeURL(新銀行支行s.text);
        string PA4 = UnityWebRequest.EscapeURL(新銀行帳號s.text);

        string URL = Main.Global.阿帕契路徑 + $"comm={開始程序}&se={SE}&PA={PA}&PA1={PA1}&PA2={PA2}&PA3={PA3}&PA4={PA4}";

        UnityWebRequest request1 = UnityWebRequest.Get(URL);

        yield return request1.SendWebRequest();
        叉.gameObject.SetActive(true);
        // Any result other than Success shows the error text and keeps the current selection, so
        // the user can retry.
        if (request1.result != UnityWebRequest.Result.Success)
        {
            Debug.Log(request1.error);
            彈跳文字.text = request1.error;
            yield break;
        }
        彈跳文字.text = "審核完成";
        舊支付對象s.text = "";
        舊銀行名稱s.text = "";
        舊銀行支行s.text = "";
        舊銀行帳號s.text = "";
        新支付對象s.text = "";
        新銀行名稱s.text = "";
        新銀行支行s.text = "";
        新銀行帳號s.text = "";
        供應商編碼s.text = "";


        yield return StartCoroutine(供應商資料主管審核清單());


    }




    /// <summary>
    /// Loads scene build index 3.
    /// </summary>
    public void exit_click()
    {
        change_Secen(3);
    }

    public void setting_exit()
    {
        選擇面板.SetActive(false);
    }
    public void setting_click()
    {
        選擇面板.SetActive(true);
    }
    /// <summary>
    /// The order matters: set the global language first, then relabel, then reposition the buttons,
    /// since both read Main.Global.系統語言. The other three setting_ methods follow the same order.
    /// </summary>
    public void setting_中()
    {
        Main.Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
    }
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
    }
    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
    }
    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
    }

    /// <summary>
    /// Builds the button order for the current language and places the three other languages at x =
    /// 0, 300 and 600; the current one is moved to (1200, 1200). For example, with English the
    /// order is 中 at 0, 簡 at 300, 印 at 600, and 英 moved away. Any value other than the first three
    /// strings gets the 印-last layout.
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
        // Every branch builds four entries, so index 3 is always the current language's button.
        for (int i = 0; i < bts.Length; i++)
        {
            RectTransform bt = bts[i].GetComponent<RectTransform>();
            if (i == 3)
            {
                bt.anchoredPosition = new Vector2(1200, 1200);
            }
            else
            {

                bt.anchoredPosition = new Vector2(300 * i, 0);
            }
        }


    }
    /// <summary>
    /// Each key is "H18", a two-digit code and a language suffix. For example, 供應商編碼 in English
    /// reads "H1820EN". The old and new labels share codes 11, 12, 15 and 14. Any language other
    /// than the first three uses the ID suffix, and a missing key makes the dictionary indexer
    /// throw.
    /// </summary>
    private void 系統語言轉換()
    {
        string 程序 = "H18";

        if (Main.Global.系統語言 == "繁體中文")
        {

            中.text = Main.Global.系統語言字典[程序 + "00" + "CH"];
            英.text = Main.Global.系統語言字典[程序 + "01" + "CH"];
            印.text = Main.Global.系統語言字典[程序 + "02" + "CH"];
            簡.text = Main.Global.系統語言字典[程序 + "04" + "CH"];
            選擇語言.text = Main.Global.系統語言字典[程序 + "03" + "CH"];

            供應商編碼.text = Main.Global.系統語言字典[程序 + "20" + "CH"];
            公司名.text = Main.Global.系統語言字典[程序 + "21" + "CH"];
            舊資料.text = Main.Global.系統語言字典[程序 + "22" + "CH"];
            新資料.text = Main.Global.系統語言字典[程序 + "23" + "CH"];
            舊支付對象.text = Main.Global.系統語言字典[程序 + "11" + "CH"];
            舊銀行名稱.text = Main.Global.系統語言字典[程序 + "12" + "CH"];
            舊銀行支行.text = Main.Global.系統語言字典[程序 + "15" + "CH"];
            舊銀行帳號.text = Main.Global.系統語言字典[程序 + "14" + "CH"];
            新支付對象.text = Main.Global.系統語言字典[程序 + "11" + "CH"];
            新銀行名稱.text = Main.Global.系統語言字典[程序 + "12" + "CH"];
            新銀行支行.text = Main.Global.系統語言字典[程序 + "15" + "CH"];
            新銀行帳號.text = Main.Global.系統語言字典[程序 + "14" + "CH"];
        }
        else if (Main.Global.系統語言 == "簡體中文")
        {
            中.text = Main.Global.系統語言字典[程序 + "00" + "CS"];
            英.text = Main.Global.系統語言字典[程序 + "01" + "CS"];
            印.text = Main.Global.系統語言字典[程序 + "02" + "CS"];
            簡.text = Main.Global.系統語言字典[程序 + "04" + "CS"];
            選擇語言.text = Main.Global.系統語言字典[程序 + "03" + "CS"];

            供應商編碼.text = Main.Global.系統語言字典[程序 + "20" + "CS"];
            公司名.text = Main.Global.系統語言字典[程序 + "21" + "CS"];
            舊資料.text = Main.Global.系統語言字典[程序 + "22" + "CS"];
            新資料.text = Main.Global.系統語言字典[程序 + "23" + "CS"];
            舊支付對象.text = Main.Global.系統語言字典[程序 + "11" + "CS"];
            舊銀行名稱.text = Main.Global.系統語言字典[程序 + "12" + "CS"];
            舊銀行支行.text = Main.Global.系統語言字典[程序 + "15" + "CS"];
            舊銀行帳號.text = Main.Global.系統語言字典[程序 + "14" + "CS"];
            新支付對象.text = Main.Global.系統語言字典[程序 + "11" + "CS"];
            新銀行名稱.text = Main.Global.系統語言字典[程序 + "12" + "CS"];
            新銀行支行.text = Main.Global.系統語言字典[程序 + "15" + "CS"];
            新銀行帳號.text = Main.Global.系統語言字典[程序 + "14" + "CS"];
        }
        else if (Main.Global.系統語言 == "English")
        {
            中.text = Main.Global.系統語言字典[程序 + "00" + "EN"];
            英.text = Main.Global.系統語言字典[程序 + "01" + "EN"];
            印.text = Main.Global.系統語言字典[程序 + "02" + "EN"];
            簡.text = Main.Global.系統語言字典[程序 + "04" + "EN"];
            選擇語言.text = Main.Global.系統語言字典[程序 + "03" + "EN"];

            供應商編碼.text = Main.Global.系統語言字典[程序 + "20" + "EN"];
            公司名.text = Main.Global.系統語言字典[程序 + "21" + "EN"];
            舊資料.text = Main.Global.系統語言字典[程序 + "22" + "EN"];
            新資料.text = Main.Global.系統語言字典[程序 + "23" + "EN"];
            舊支付對象.text = Main.Global.系統語言字典[程序 + "11" + "EN"];
            舊銀行名稱.text = Main.Global.系統語言字典[程序 + "12" + "EN"];
            舊銀行支行.text = Main.Global.系統語言字典[程序 + "15" + "EN"];
            舊銀行帳號.text = Main.Global.系統語言字典[程序 + "14" + "EN"];
            新支付對象.text = Main.Global.系統語言字典[程序 + "11" + "EN"];
            新銀行名稱.text = Main.Global.系統語言字典[程序 + "12" + "EN"];
            新銀行支行.text = Main.Global.系統語言字典[程序 + "15" + "EN"];
            新銀行帳號.text = Main.Global.系統語言字典[程序 + "14" + "EN"];
        }
        else
        {
            中.text = Main.Global.系統語言字典[程序 + "00" + "ID"];
            英.text = Main.Global.系統語言字典[程序 + "01" + "ID"];
            印.text = Main.Global.系統語言字典[程序 + "02" + "ID"];
            簡.text = Main.Global.系統語言字典[程序 + "04" + "ID"];
            選擇語言.text = Main.Global.系統語言字典[程序 + "03" + "ID"];

            供應商編碼.text = Main.Global.系統語言字典[程序 + "20" + "ID"];
            公司名.text = Main.Global.系統語言字典[程序 + "21" + "ID"];
            舊資料.text = Main.Global.系統語言字典[程序 + "22" + "ID"];
            新資料.text = Main.Global.系統語言字典[程序 + "23" + "ID"];
            舊支付對象.text = Main.Global.系統語言字典[程序 + "11" + "ID"];
            舊銀行名稱.text = Main.Global.系統語言字典[程序 + "12" + "ID"];
            舊銀行支行.text = Main.Global.系統語言字典[程序 + "15" + "ID"];
            舊銀行帳號.text = Main.Global.系統語言字典[程序 + "14" + "ID"];
            新支付對象.text = Main.Global.系統語言字典[程序 + "11" + "ID"];
            新銀行名稱.text = Main.Global.系統語言字典[程序 + "12" + "ID"];
            新銀行支行.text = Main.Global.系統語言字典[程序 + "15" + "ID"];
            新銀行帳號.text = Main.Global.系統語言字典[程序 + "14" + "ID"];
        }



    }
    /// <summary>
    /// Reads the "Tran" text resource line by line, starting at the second line. Each key is
    /// characters 0–2, 4–5 and 7–8 joined together, seven characters in the same shape 系統語言轉換 looks
    /// up. The value is everything from character 10 on.
    /// </summary>
    private void 初始化系統語言()
    {
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');

        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            try
            {

                string 編號 = Main.Global.系統語言資料[i].ToString().Substring(0, 3);
                string 編號1 = Main.Global.系統語言資料[i].ToString().Substring(4, 2);
                string 編號2 = Main.Global.系統語言資料[i].ToString().Substring(7, 2);
                string 編號3 = 編號 + 編號1 + 編號2;


                string 內容 = Main.Global.系統語言資料[i].ToString().Substring(10);

                // Dictionary.Add throws on a repeated key. The empty catch below drops that line,
                // like any line too short to cut, and moves on.
                Main.Global.系統語言字典.Add(編號3, 內容);
            }
            catch { }
        }
    }



    #region unitywenview
    /// <summary>
    /// Loads the scene by build index, not by name.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }



    #endregion

    /// <summary>
    /// Destroy only takes effect at the end of the frame. The list is cleared at once, so the rows
    /// built next are tracked on their own.
    /// </summary>
    void DeleteCopies(List<GameObject> copyList)
    {
        foreach (GameObject obj in copyList)
        {
            Destroy(obj);
        }
        copyList.Clear();
    }

}
