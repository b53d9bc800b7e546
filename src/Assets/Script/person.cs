/*
 * Builds a landscape screen that loads grouped name lists from an HTTP endpoint into four
 * scrollable button lists, and fills a grid table for whichever name is clicked. Clicking a name
 * first fetches a value into 等級 (cp2p2), then fetches a table using that value (cp2p4). The table
 * is rebuilt in the same way when the language changes. The screen also relabels its UI from a
 * shared dictionary keyed by language. It re-checks a server flag every minute and loads scene 1
 * after a period without key presses. At start it shows an embedded help web view and records on
 * the server how many times it has been shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using SimpleJSON;


/// <summary>
/// Depends on shared state in Main.Global: the server base path, a server value passed as "se", the
/// current language, and the label dictionary. Those values must be set before this scene loads.
/// </summary>
public class person : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI 名稱;
    [SerializeField] private TextMeshProUGUI 等級;
    [SerializeField] private TextMeshProUGUI 部門;
    [SerializeField] private TextMeshProUGUI 處別;
    [SerializeField] private TextMeshProUGUI 課別;
    [SerializeField] private TextMeshProUGUI 組別;
    [SerializeField] private TextMeshProUGUI 標題;
    [SerializeField] private TextMeshProUGUI 人員;
    [SerializeField] private TextMeshProUGUI 主管;
    [SerializeField] private TextMeshProUGUI title等級;
    [SerializeField] private TextMeshProUGUI title1;
    [SerializeField] private TextMeshProUGUI title2;
    [SerializeField] private TextMeshProUGUI title3;
    [SerializeField] private GameObject 部門視窗;
    [SerializeField] private GameObject 處別視窗;
    [SerializeField] private GameObject 課別視窗;
    [SerializeField] private GameObject 組別視窗;
    [SerializeField] private GameObject 選擇面板;
    [SerializeField] private TextMeshProUGUI 選擇語言;
    [SerializeField] private TextMeshProUGUI 中;
    [SerializeField] private TextMeshProUGUI 英;
    [SerializeField] private TextMeshProUGUI 印;
    [SerializeField] private TextMeshProUGUI 簡;
    [SerializeField] private UnityEngine.UI.Button 中按鈕;
    [SerializeField] private UnityEngine.UI.Button 英按鈕;
    [SerializeField] private UnityEngine.UI.Button 印按鈕;
    [SerializeField] private UnityEngine.UI.Button 簡按鈕;
    /// <summary>
    /// Template for each grid row. Its GridLayoutGroup arranges the text cells that cp2p4 adds as
    /// children.
    /// </summary>
    public GameObject rowPrefab;
    public Transform tableParent;
    /// <summary>
    /// Each buttonPrefab/buttonParent pair feeds one of the four lists built by the drow
    /// coroutines. ceneter1..ceneter4 are the content objects whose height is set to fit those
    /// lists.
    /// </summary>
    public GameObject buttonPrefab;
    public Transform buttonParent;
    public GameObject buttonPrefab1;
    public Transform buttonParent1;
    public GameObject buttonPrefab2;
    public Transform buttonParent2;
    public GameObject buttonPrefab3;
    public Transform buttonParent3;
    public TMP_FontAsset myFont; // 在檢查器中設置字體
    /// <summary>
    /// Content object for the table. cp2p4 sets its height to 100 per data row.
    /// </summary>
    public GameObject ceneter;  
    public GameObject ceneter1;
    public GameObject ceneter2;
    public GameObject ceneter3;
    public GameObject ceneter4;
    /// <summary>
    /// Kept apart from copies, so every clear must destroy headerRow and also call DeleteCopies.
    /// </summary>
    private GameObject headerRow;
    /// <summary>
    /// Data rows of the current table only. DeleteCopies destroys them and empties the list.
    /// </summary>
    private List<GameObject> copies = new List<GameObject>();
    public CanvasScaler canvasScaler;
    /// <summary>
    /// Language buttons in display order. The last entry is the current language's button, which is
    /// moved off to (1200,1200).
    /// </summary>
    private Button[] bts;
    /// <summary>
    /// Seconds without a key press before Update loads scene 1. The check is skipped while
    /// Main.Global.快速登入 is true.
    /// </summary>
    public float idleTime = 300f;
    private float timeSinceLastInteraction = 0f;
    /// <summary>
    /// Seconds between update-flag checks. timer counts up toward this value and is reset after
    /// each check.
    /// </summary>
    private float interval = 60f;  // The interval in seconds
    private float timer;

    [SerializeField] private GameObject 讀取面板;
    [SerializeField] private TextMeshProUGUI 讀取;
    /// <summary>
    /// Dots appended by AnimateText. dotCount tracks how many there are (0 to 3).
    /// </summary>
    private string loadingText = "";
    private int dotCount = 0;

    [SerializeField] private GameObject 網頁面板;

    UniWebView webView;
    public GameObject panel;



    /// <summary>
    /// Screen-space factors from Start that map 1600x1000 canvas units to pixels. xbar/ybar are the
    /// letterbox offsets passed to 網頁 for placing the web view.
    /// </summary>
    private float scale;
    private float xbar;
    private float ybar;
    private RectTransform panelRectTransform;

    private void Start()
    {
        Screen.autorotateToPortrait = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        // The canvas is treated as a 1600x1000 design, ratio 1.6. Wider screens match height,
        // other screens match width.
        float ratio_x = Screen.width;
        float ratio_y = Screen.height;
        float ratio = ratio_x / ratio_y;

        if (canvasScaler == null)
        {
            // Get the canvas scaler component
            canvasScaler = GetComponent<CanvasScaler>();
        }

        if (ratio > 1.6)
        {
            canvasScaler.matchWidthOrHeight = 1.0f;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0f;
        }
        // Example for a wide screen: 2400x1000 gives ratio 2.4, so match is 1, scale=1000/1000=1
        // and xbar=(2400-1600*1)/2=400. Example for a narrower screen: 1600x1200 gives ratio 1.33,
        // so match is 0, scale=1 and ybar=(1200-1000)/2=100.
        if (canvasScaler.matchWidthOrHeight == 0f)
        {
            scale = ratio_x / 1600;
            xbar = 0;
            ybar = ((ratio_y - 1000 * scale) / 2);
        }
        else
        {
            scale = ratio_y / 1000;
            xbar = ((ratio_x - 1600 * scale) / 2);
            ybar = 0;
        }

        // panel must be assigned in the inspector, because 網頁 reads its position and size to place
        // the web view.
        panelRectTransform = panel.GetComponent<RectTransform>();

        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());

        // The buttons are ordered before the labels are set. Both steps read Main.Global.系統語言.
        語言選擇按鈕();
        系統語言轉換();

        // The web view is created before the lists load, so webView exists by the time any
        // setting_ handler calls Load on it.
        網頁(panelRectTransform, scale, xbar, ybar);
        // The loading panel stays up until drow組別 finishes or fails. The other three lists can
        // still be loading at that point.
        讀取面板.SetActive(true);
        string a = "部門人員";
        string a1 = "部門";
        // The four list coroutines run side by side. Each sends its own requests and fills its own
        // parent.
        StartCoroutine(drow部門(a1, a));

        string b = "處別人員";
        string b1 = "處別";
        StartCoroutine(drow處別(b1, b));

        string c = "課別人員";
        string c1 = "課別";
        StartCoroutine(drow課別(c1, c));

        string d = "組別人員";
        string d1 = "組別";
        StartCoroutine(drow組別(d1, d));


        // The windows are hidden after the coroutines start. The coroutines belong to this
        // component, so they keep filling the hidden windows.
        部門視窗.SetActive(false);
        處別視窗.SetActive(false);
        課別視窗.SetActive(false);
        組別視窗.SetActive(false);
        選擇面板.SetActive(false);
    }

    /// <summary>
    /// The base text is captured once, so later changes to 讀取.text are overwritten. The loop runs
    /// for the component's lifetime. Every 0.5 s it shows 0, 1, 2, 3 dots, then goes back to 0.
    /// </summary>
    IEnumerator AnimateText()
    {
        string qqq = 讀取.text;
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
            讀取.text = qqq+loadingText;
        }
    }
    /// <summary>
    /// Per-frame timers. One restarts the update check every interval seconds. The other counts
    /// idle time only while quick login is off.
    /// </summary>
    private void Update()
    {
        timer += Time.deltaTime;
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0f;
        }
        if ((Main.Global.快速登入==false))
        {
            // A key press resets the idle clock. Otherwise frame time accumulates until idleTime
            // is exceeded, and then scene 1 is loaded.
            if (Input.anyKeyDown)
            {
                timeSinceLastInteraction = 0;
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
    /// Builds bts so the three other languages' buttons sit at x = 0, 300, 600 and the current one
    /// is pushed to (1200,1200). Any language not matched falls through to the last ordering, which
    /// puts 印按鈕 last.
    /// </summary>
    public void 語言選擇按鈕()
    {
        if (bts == null)
        {
            if (Main.Global.系統語言 == "繁體中文")
            {
                bts = new UnityEngine.UI.Button[4] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            } else
            if (Main.Global.系統語言 == "簡體中文")
            {
                bts = new UnityEngine.UI.Button[4] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            } else
            if (Main.Global.系統語言 == "English")
            {
                bts = new UnityEngine.UI.Button[4] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 };
            } else
            {
                bts = new UnityEngine.UI.Button[4] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 };
            }
        } else
        {
            // On later calls the old slots are cleared first. Both branches then assign the same
            // four orderings.
            for (int i = 0; i < bts.Length; i++)
            {
                bts[i] = null;
            }
            if (Main.Global.系統語言 == "繁體中文")
            {
                bts = new UnityEngine.UI.Button[4] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }
            else
            if (Main.Global.系統語言 == "簡體中文")
            {
                bts = new UnityEngine.UI.Button[4] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }
            else
            if (Main.Global.系統語言 == "English")
            {
                bts = new UnityEngine.UI.Button[4] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 };
            }
            else
            {
                bts = new UnityEngine.UI.Button[4] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 };
            }
        }

        for (int i = 0; i < bts.Length; i++)
        {
            
            RectTransform rectTransform = bts[i].GetComponent<RectTransform>();
            if (i == bts.Length - 1)
            {
                rectTransform.anchoredPosition = new Vector2(1200,1200);
            }
            else
            {
                rectTransform.anchoredPosition = new Vector2(300 * i, 0);
            }
        }
    }
    public void setting_click()
    {
        選擇面板.SetActive(true);
    }
    /// <summary>
    /// The four setting_ handlers share one pattern. Each stores the language, reloads the help
    /// page, relabels the UI, reorders the buttons, closes the chooser, and clears the table. It
    /// then rebuilds the table through cp2p4, using the 名稱 and 等級 texts already on screen, so
    /// column 2 is split again for the new language.
    /// </summary>
    public void setting_中()
    {
        Main.Global.系統語言 = "繁體中文";
        webView.Load("https://help.example/2023/06/14/erp-app-5/");
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
        if (headerRow != null)
        {
            // 删除已有的复制物体
            Destroy(headerRow);
            DeleteCopies();
        }
        StartCoroutine(cp2p4());
    }
    public void setting_英()
    {
        Main.Global.系統語言 = "English";
        webView.Load("https://help.example/2023/06/14/erp-app-6/");
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
        if (headerRow != null)
        {
            // 删除已有的复制物体
            Destroy(headerRow);
            DeleteCopies();
        }
        StartCoroutine(cp2p4());
    }
    public void setting_印()
    {
        Main.Global.系統語言 = "Indonesian";
        webView.Load("https://help.example/2023/06/14/erp-app-6/");
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
        if (headerRow != null)
        {
            // 删除已有的复制物体
            Destroy(headerRow);
            DeleteCopies();
        }
        StartCoroutine(cp2p4());
    }
    public void setting_簡()
    {
        Main.Global.系統語言 = "簡體中文";
        webView.Load("https://help.example/2023/06/14/erp-app-5/");
        系統語言轉換();
        語言選擇按鈕();
        選擇面板.SetActive(false);
        if (headerRow != null)
        {
            // 删除已有的复制物体
            Destroy(headerRow);
            DeleteCopies();
        }
        StartCoroutine(cp2p4());
    }
    public void setting_exit()
    {
        選擇面板.SetActive(false);
    }
    /// <summary>
    /// The four _click handlers keep exactly one of the four list windows visible.
    /// </summary>
    public void 部門_click()
    {
        部門視窗.SetActive(true);
        處別視窗.SetActive(false);
        課別視窗.SetActive(false);
        組別視窗.SetActive(false);

    }
    public void 處別_click()
    {
        部門視窗.SetActive(false);
        處別視窗.SetActive(true);
        課別視窗.SetActive(false);
        組別視窗.SetActive(false);
    }
    public void 課別_click()
    {
        部門視窗.SetActive(false);
        處別視窗.SetActive(false);
        課別視窗.SetActive(true);
        組別視窗.SetActive(false);
    }
    public void 組別_click()
    {
        部門視窗.SetActive(false);
        處別視窗.SetActive(false);
        課別視窗.SetActive(false);
        組別視窗.SetActive(true);
    }
    public void exit_click()
    {
        change_Secen(3);
        
    }
    public void change_Secen(int _screenNum)    // change the screen
    {
        SceneManager.LoadScene(_screenNum);
    }
    /// <summary>
    /// Only rows in copies are destroyed. headerRow is not in this list.
    /// </summary>
    public void DeleteCopies()
    {
        // 删除列表中已有的复制物体
        foreach (GameObject copy in copies)
        {
            Destroy(copy);
        }
        // 清空列表
        copies.Clear();
    }
    /// <summary>
    /// Two-level list. The first request (comm=str) returns an array of group names, and each one
    /// gets a black, left-aligned button. For each group, a second request (comm=str1 plus 組=group)
    /// returns member names. Each member gets a blue button indented by six spaces, and clicking it
    /// calls OnClick. Every button is 50 units below the previous one. Example: groups with 3 and 1
    /// members give 6 buttons, sum=300, and ceneter1's height is set to 300.
    /// </summary>
    private IEnumerator drow部門(string str,string str1)
    {
        string ip = Main.Global.預設伺服器路徑;
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}", str, ip);

        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        // Only ConnectionError stops here. On any other failure the response body is still parsed.
        // If a later request fails, the buttons already created remain and the content height is
        // left unchanged.
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        
        var jsonString1 = request1.downloadHandler.text;

        JSONNode fieldNames1 = JSON.Parse(jsonString1);
        int sum = 0;
        for (int i = 0; i < fieldNames1.Count;i++)
        {
            string s1 = (string)fieldNames1[i];
            
            GameObject button1 = Instantiate(buttonPrefab);
            button1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -sum);
            button1.transform.SetParent(buttonParent, false);
            button1.GetComponentInChildren<TextMeshProUGUI>().text = s1;
            button1.GetComponentInChildren<TextMeshProUGUI>().font = myFont;
            button1.GetComponentInChildren<TextMeshProUGUI>().alignment = TextAlignmentOptions.Left;
            button1.GetComponentInChildren<TextMeshProUGUI>().color = Color.black;
            sum += 50;

            string a1 = str1;
            string b1 = s1;
            string url1 = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}&組={2}", a1, ip, b1);
            UnityWebRequest request = UnityWebRequest.Get(url1);
            yield return request.SendWebRequest();

            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }
            
            var jsonString = request.downloadHandler.text;
            
            JSONNode fieldNames = JSON.Parse(jsonString);
            
            // A group whose member response has no first element gets no member buttons. Its
            // header button and its 50 units are still kept.
            if (fieldNames[0] != null)
            {
                for (int j = 0; j < fieldNames.Count; j++)
                {
                    string s = (string)fieldNames[j];
                    
                    GameObject button = Instantiate(buttonPrefab);
                    button.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -sum);
                    button.transform.SetParent(buttonParent, false);
                    button.GetComponentInChildren<TextMeshProUGUI>().text = "      "+s;
                    button.GetComponentInChildren<TextMeshProUGUI>().font = myFont;
                    button.GetComponentInChildren<TextMeshProUGUI>().alignment = TextAlignmentOptions.Left;
                    button.GetComponentInChildren<TextMeshProUGUI>().color = Color.blue;
                    // s is declared inside the loop body, so each listener captures its own name
                    // rather than the last one.
                    button.GetComponent<Button>().onClick.AddListener(() => OnClick(s));
                    sum += 50;
                }
            }
            
        }
        ceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(ceneter1.GetComponent<RectTransform>().sizeDelta.x, sum);
    }
    /// <summary>
    /// Same two-step fetch as drow部門, but using buttonPrefab1/buttonParent1 and sizing ceneter2.
    /// </summary>
    private IEnumerator drow處別(string str, string str1)
    {
        string ip = Main.Global.預設伺服器路徑;
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}", str, ip);

        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        
        var jsonString1 = request1.downloadHandler.text;

        JSONNode fieldNames1 = JSON.Parse(jsonString1);
        


        int sum = 0;
        for (int i = 0; i < fieldNames1.Count; i++)
        {
            string s1 = (string)fieldNames1[i];
            
            GameObject button1 = Instantiate(buttonPrefab1);

            button1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -sum);

            button1.transform.SetParent(buttonParent1, false);

            button1.GetComponentInChildren<TextMeshProUGUI>().text = s1;
            button1.GetComponentInChildren<TextMeshProUGUI>().font = myFont;
            button1.GetComponentInChildren<TextMeshProUGUI>().alignment = TextAlignmentOptions.Left;
            button1.GetComponentInChildren<TextMeshProUGUI>().color = Color.black;
            sum += 50;
            string a1 = str1;
            string b1 = s1;
            string url1 = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}&組={2}", a1, ip, b1);
            UnityWebRequest request = UnityWebRequest.Get(url1);
            yield return request.SendWebRequest();

            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }
            
            var jsonString = request.downloadHandler.text;

            JSONNode fieldNames = JSON.Parse(jsonString);
            
            if (fieldNames[0] != null)
            {
                for (int j = 0; j < fieldNames.Count; j++)
                {
                    string s = (string)fieldNames[j];
                    
                    GameObject button = Instantiate(buttonPrefab1);

                    button.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -sum);
                    
                    button.transform.SetParent(buttonParent1, false);

                    button.GetComponentInChildren<TextMeshProUGUI>().text = "      "+s;
                    button.GetComponentInChildren<TextMeshProUGUI>().font = myFont;
                    button.GetComponentInChildren<TextMeshProUGUI>().alignment = TextAlignmentOptions.Left;
                    button.GetComponentInChildren<TextMeshProUGUI>().color = Color.blue;
                    button.GetComponent<Button>().onClick.AddListener(() => OnClick(s));
                    sum += 50;

                }
            }
            
        }
        ceneter2.GetComponent<RectTransform>().sizeDelta = new Vector2(ceneter2.GetComponent<RectTransform>().sizeDelta.x, sum);
    }
    /// <summary>
    /// Same two-step fetch as drow部門, but using buttonPrefab2/buttonParent2 and sizing ceneter3.
    /// </summary>
    private IEnumerator drow課別(string str, string str1)
    {
        string ip = Main.Global.預設伺服器路徑;
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}", str, ip);

        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        
        var jsonString1 = request1.downloadHandler.text;

        JSONNode fieldNames1 = JSON.Parse(jsonString1);
        


        int sum = 0;
        for (int i = 0; i < fieldNames1.Count; i++)
        {
            string s1 = (string)fieldNames1[i];
            
            GameObject button1 = Instantiate(buttonPrefab2);

            button1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -sum);

            button1.transform.SetParent(buttonParent2, false);
            button1.GetComponentInChildren<TextMeshProUGUI>().text = s1;
            button1.GetComponentInChildren<TextMeshProUGUI>().font = myFont;
            button1.GetComponentInChildren<TextMeshProUGUI>().alignment = TextAlignmentOptions.Left;
            button1.GetComponentInChildren<TextMeshProUGUI>().color = Color.black;
            sum += 50;
            string a1 = str1;
            string b1 = s1;
            string url1 = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}&組={2}", a1, ip, b1);
            UnityWebRequest request = UnityWebRequest.Get(url1);
            yield return request.SendWebRequest();

            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                yield break;
            }
            
            var jsonString = request.downloadHandler.text;

            JSONNode fieldNames = JSON.Parse(jsonString);
            
            if (fieldNames[0] != null)
            {
                for (int j = 0; j < fieldNames.Count; j++)
                {
                    string s = (string)fieldNames[j];
                    
                    GameObject button = Instantiate(buttonPrefab2);
                    button.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -sum);
                    button.transform.SetParent(buttonParent2, false);
                    button.GetComponentInChildren<TextMeshProUGUI>().text = "      " + s;
                    button.GetComponentInChildren<TextMeshProUGUI>().font = myFont;
                    button.GetComponentInChildren<TextMeshProUGUI>().alignment = TextAlignmentOptions.Left;
                    button.GetComponentInChildren<TextMeshProUGUI>().color = Color.blue;
                    button.GetComponent<Button>().onClick.AddListener(() => OnClick(s));
                    sum += 50;
                }
            }
        }
        ceneter3.GetComponent<RectTransform>().sizeDelta = new Vector2(ceneter3.GetComponent<RectTransform>().sizeDelta.x, sum);
    }
    /// <summary>
    /// Same two-step fetch, using buttonPrefab3/buttonParent3 and sizing ceneter4. Unlike the other
    /// three, it also hides the loading panel when it finishes or hits a connection error.
    /// </summary>
    private IEnumerator drow組別(string str, string str1)
    {
        string ip = Main.Global.預設伺服器路徑;
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}", str, ip);

        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        
        var jsonString1 = request1.downloadHandler.text;

        JSONNode fieldNames1 = JSON.Parse(jsonString1);
        


        int sum = 0;
        for (int i = 0; i < fieldNames1.Count; i++)
        {
            string s1 = (string)fieldNames1[i];

            GameObject button1 = Instantiate(buttonPrefab3);

            button1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -sum);

            button1.transform.SetParent(buttonParent3, false);
            button1.GetComponentInChildren<TextMeshProUGUI>().text = s1;
            button1.GetComponentInChildren<TextMeshProUGUI>().font = myFont;
            button1.GetComponentInChildren<TextMeshProUGUI>().alignment = TextAlignmentOptions.Left;
            button1.GetComponentInChildren<TextMeshProUGUI>().color = Color.black;
            sum += 50;
            string a1 = str1;
            string b1 = s1;
            string url1 = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}&組={2}", a1, ip, b1);
            UnityWebRequest request = UnityWebRequest.Get(url1);
            yield return request.SendWebRequest();

            if (request.result == UnityWebRequest.Result.ConnectionError)
            {
                讀取面板.SetActive(false);
                yield break;
            }
            
            var jsonString = request.downloadHandler.text;

            JSONNode fieldNames = JSON.Parse(jsonString);
            
            if (fieldNames[0] != null)
            {
                for (int j = 0; j < fieldNames.Count; j++)
                {
                    string s = (string)fieldNames[j];
                    
                    GameObject button = Instantiate(buttonPrefab3);

                    button.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -sum);

                    button.transform.SetParent(buttonParent3, false);
                    button.GetComponentInChildren<TextMeshProUGUI>().text = "      " + s;
                    button.GetComponentInChildren<TextMeshProUGUI>().font = myFont;
                    button.GetComponentInChildren<TextMeshProUGUI>().alignment = TextAlignmentOptions.Left;
                    button.GetComponentInChildren<TextMeshProUGUI>().color = Color.blue;
                    button.GetComponent<Button>().onClick.AddListener(() => OnClick(s));
                    sum += 50;
                }
            }
        }
        ceneter4.GetComponent<RectTransform>().sizeDelta = new Vector2(ceneter4.GetComponent<RectTransform>().sizeDelta.x, sum);
        讀取面板.SetActive(false);
    }
    /// <summary>
    /// Sends the name shown in 名稱 and writes the raw response body into 等級. cp2p4 is started only
    /// after that, because cp2p4 reads 等級.text as its LE parameter.
    /// </summary>
    private IEnumerator cp2p2()
    {
        string a = "級別";
        string ip = Main.Global.預設伺服器路徑;
        string s1 = 名稱.text.ToString();
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}&姓名={2}", a, ip, s1);

        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        Debug.Log(request.downloadHandler.text);
        等級.text = request.downloadHandler.text.ToString();
        StartCoroutine(cp2p4());
    }
    /// <summary>
    /// Expects JSON with a "fieldNames" array and a "rows" array of arrays. A header row is placed
    /// at y=0. Then each data row i is placed at y=-100*i, with one centred text cell per column of
    /// rows[0]. With zero rows only the header is made and the content height becomes 0.
    /// </summary>
    private IEnumerator cp2p4()
    {
        string a = "主管";
        string ip = Main.Global.預設伺服器路徑;
        string LE = 等級.text.ToString();
        string 姓名 = 名稱.text.ToString();
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}&姓名={2}&LE={3}", a, ip, 姓名, LE);

        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        
        var jsonString = request.downloadHandler.text;

        JSONNode fieldNames = JSON.Parse(jsonString); 

        JSONArray fieldNamesArray = fieldNames["fieldNames"].AsArray;

        JSONArray rows = fieldNames["rows"].AsArray;

        int numColumns = fieldNamesArray.Count;
        int numRows = rows.Count;

        // 创建标题行
        headerRow = Instantiate(rowPrefab, tableParent);
        headerRow.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        headerRow.GetComponent<GridLayoutGroup>().cellSize = new Vector2(200f, 100f);

        // 创建数据行
        for (int i = 0; i < numRows; i++)
        {
            GameObject row = Instantiate(rowPrefab, tableParent);
            row.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -100 * i);
            // The column count comes from rows[0], so every row is assumed to have at least as
            // many entries as the first.
            for (int j = 0; j < rows[0].Count; j++)
            {
                string columnValue = (string)rows[i][j];
                // Column 2 holds a value like "A.x/y". It is split at '.', and the part after '.'
                // is then split at '/'. Chinese languages keep the piece before '/', giving "A.x";
                // other languages keep the piece after '/', giving "A.y". A value without '.' or
                // '/' would make these index reads throw.
                if (j == 2)
                {
                    string ss = columnValue;
                    string[] ss2 = ss.Split('.');
                    string ff = "";
                    if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
                    {
                        ff = ss2[0] + "." + ss2[1].Split('/')[0];
                    }
                    else
                    {
                        ff = ss2[0] + "." + ss2[1].Split('/')[1];
                    }
                    columnValue = ff;
                }
                GameObject textObject = new GameObject();
                TextMeshProUGUI tableCell = textObject.AddComponent<TextMeshProUGUI>();
                tableCell.transform.SetParent(row.transform, false);
                tableCell.text = columnValue;
                tableCell.font = myFont;
                tableCell.fontSize = 20; // 设置文本字号
                tableCell.alignment = TextAlignmentOptions.Center; // 设置文本居中对齐
                tableCell.color = Color.black;
            }
            row.GetComponent<GridLayoutGroup>().cellSize = new Vector2(200f, 100f);

            // 将每一行的复制物体添加到列表中
            copies.Add(row);
        }
        // The height counts data rows only, at 100 units each. Example: 4 rows give 400.
        ceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(ceneter.GetComponent<RectTransform>().sizeDelta.x, rows.Count * 100);
        讀取面板.SetActive(false);
    }
    /// <summary>
    /// Called by member buttons. It clears the old table, shows the clicked name, and starts the
    /// cp2p2 to cp2p4 chain. That chain hides the loading panel at its end or on a connection
    /// error.
    /// </summary>
    public void OnClick(string name)
    {
        if (headerRow != null)
        {
            // 删除已有的复制物体
            Destroy(headerRow);
            DeleteCopies();
        }
        名稱.text = name;
        讀取面板.SetActive(true);
        StartCoroutine(cp2p2());
    }
    /// <summary>
    /// Asks the server for the update flag. The screen switches to scene 1 only when the body
    /// exactly equals the expected marker. Connection errors are ignored until the next interval.
    /// </summary>
    private IEnumerator 判斷更新()
    {
        string a = "更新";
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}", a);

        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
        string s1 = request.downloadHandler.text.ToString();
        Debug.Log(s1);
        if (s1 == "系統更新")
        {
            change_Secen(1);
        }
    }
    /// <summary>
    /// Converts the panel's canvas rectangle to screen pixels. x = anchored x * scale + xbar, and y
    /// is negated before scaling because the web view frame uses a downward y. Example: anchored
    /// (100,-50), size (800,600), scale 1, xbar 400 gives frame (500, 50, 800, 600). The page is
    /// chosen by language, then the view count is checked.
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        GameObject webViewGameObject = new GameObject("UniWebView");
        webView = webViewGameObject.AddComponent<UniWebView>();

        webView.Frame = new Rect(panelRectTransform.anchoredPosition.x*scale+xbar,
                                panelRectTransform.anchoredPosition.y* -scale+ybar,
                                 panelRectTransform.sizeDelta.x* scale,
                                 panelRectTransform.sizeDelta.y* scale);

        if (Main.Global.系統語言 == "繁體中文" || Main.Global.系統語言 == "簡體中文")
            webView.Load("https://help.example/2023/06/14/erp-app-5/");
        else
            webView.Load("https://help.example/2023/06/14/erp-app-6/");
        StartCoroutine(說明顯示查詢());
         
    }
    /// <summary>
    /// Looks up this person's view record for this page and the current year and month. Months
    /// below 10 are zero-padded, so 7 becomes "07".
    /// </summary>
    private IEnumerator 說明顯示查詢()
    {
        string a = "說明顯示查詢";
        string a1 = Main.Global.預設伺服器路徑;
        string a2 = Main.Global.人員;
        string a3 = "APP-5-6";
        System.DateTime now = System.DateTime.Now;
        int year = now.Year;
        string a4 = year.ToString();
        int month = now.Month;
        string a5 = "";
        if (month < 10)
        {
            a5 = "0" + month.ToString();
        }
        else
        {
            a5 = month.ToString();
        }
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}&PB1={2}&PB2={3}&PB5={4}&PB6={5}",
            a, a1, a2, a3, a4, a5);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        var jsonString1 = request1.downloadHandler.text;

        JSONNode fieldNames1 = JSON.Parse(jsonString1);

        int a11;
        int a12;
        bool a13 = false;
        // A non-empty reply is read as fields 2 and 3. Quotes are trimmed and the values are
        // parsed as floats and rounded. If field 2 is below 3, the help is shown and both counts
        // go up. Otherwise only field 2 goes up. Example: "1","1" shows the help and sends 2,2;
        // "3","3" does not show it and sends 4,3.
        if (fieldNames1.Count > 0)
        {
            a11 = Mathf.RoundToInt(float.Parse(fieldNames1[2].ToString().Trim('\"')));
            a12= Mathf.RoundToInt(float.Parse(fieldNames1[3].ToString().Trim('\"')));
            if (a11 < 3)
            {
                網頁面板.SetActive(true);
                webView.Show();
                a11++;
                a12++;
            }
            else
            {
                a11++;
            }
        }
        else
        {
            // No record yet: the help is shown, counts start at 1, and a new record is inserted
            // instead of updated.
            網頁面板.SetActive(true);
            webView.Show();
            a11 = 1;
            a12 = 1;
            a13 = true;
        }
        if (a13 == true)
        {
            yield return StartCoroutine(說明顯示新增(a11, a12));
        }
        else
        {
            yield return StartCoroutine(說明顯示修改(a11, a12));
        }
    }
    /// <summary>
    /// Inserts the view record with both counts and the current year and zero-padded month. The
    /// response is not read.
    /// </summary>
    private IEnumerator 說明顯示新增(int a1,int a2)
    {
        string aa = "說明顯示新增";
        string aa1 = Main.Global.預設伺服器路徑;
        string aa2= Main.Global.人員;
        string aa3 = "APP-5-6";
        string aa4 = a1.ToString();
        string aa5 = a2.ToString();
        System.DateTime now = System.DateTime.Now;
        int year = now.Year;
        string aa6 = year.ToString();
        int month = now.Month;
        string aa7 = "";
        if (month < 10)
        {
            aa7 = "0"+month.ToString();
        } else
        {
            aa7 = month.ToString();
        }
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}",
            aa, aa1, aa2, aa3, aa4, aa5, aa6, aa7);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }
    /// <summary>
    /// Same request as 說明顯示新增 except for the comm value, so an existing record is updated with the
    /// new counts.
    /// </summary>
    private IEnumerator 說明顯示修改(int a1, int a2)
    {
        string a = "說明顯示修改";
        string b1 = Main.Global.預設伺服器路徑;
        string b2 = Main.Global.人員;
        string a3 = "APP-5-6";
        string a4 = a1.ToString();
        string a5 = a2.ToString();
        System.DateTime now = System.DateTime.Now;
        int year = now.Year;
        string a6 = year.ToString();
        int month = now.Month;
        string a7 = "";
        if (month < 10)
        {
            a7 = "0" + month.ToString();
        }
        else
        {
            a7 = month.ToString();
        }
        string url = Main.Global.阿帕契路徑 + string.Format("comm={0}&se={1}&PB1={2}&PB2={3}&PB3={4}&PB4={5}&PB5={6}&PB6={7}",
            a, b1, b2, a3, a4, a5, a6, a7);
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();

        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }
    }

    /// <summary>
    /// The panel and the native web view are toggled together, because the web view is separate
    /// from the Unity canvas and does not follow the panel's active state.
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
    /// Each label key is "H03", a two-digit index, and a language suffix. For example, 標題 in 繁體中文
    /// reads "H0300CH". Any language not matched uses the "ID" suffix. title2 and title等級 share
    /// index 06.
    /// </summary>
    private void 系統語言轉換()
    {
        string a = "H03";
        if (Main.Global.系統語言 == "繁體中文")
        {
            標題.text = Main.Global.系統語言字典[a + "00" + "CH"];
            部門.text = Main.Global.系統語言字典[a + "01" + "CH"];
            處別.text = Main.Global.系統語言字典[a + "02" + "CH"];
            課別.text = Main.Global.系統語言字典[a + "03" + "CH"];
            組別.text = Main.Global.系統語言字典[a + "04" + "CH"];
            人員.text = Main.Global.系統語言字典[a + "05" + "CH"];
            title2.text = Main.Global.系統語言字典[a + "06" + "CH"];
            title等級.text = Main.Global.系統語言字典[a + "06" + "CH"];
            主管.text = Main.Global.系統語言字典[a + "07" + "CH"];
            title1.text = Main.Global.系統語言字典[a + "08" + "CH"];
            title3.text = Main.Global.系統語言字典[a + "09" + "CH"];
            選擇語言.text = Main.Global.系統語言字典[a + "10" + "CH"];
            中.text = Main.Global.系統語言字典[a + "11" + "CH"];
            英.text = Main.Global.系統語言字典[a + "12" + "CH"];
            印.text = Main.Global.系統語言字典[a + "13" + "CH"];
            簡.text = Main.Global.系統語言字典[a + "14" + "CH"];
        }
        else
        if (Main.Global.系統語言 == "簡體中文")
        {
            標題.text = Main.Global.系統語言字典[a + "00" + "CS"];
            部門.text = Main.Global.系統語言字典[a + "01" + "CS"];
            處別.text = Main.Global.系統語言字典[a + "02" + "CS"];
            課別.text = Main.Global.系統語言字典[a + "03" + "CS"];
            組別.text = Main.Global.系統語言字典[a + "04" + "CS"];
            人員.text = Main.Global.系統語言字典[a + "05" + "CS"];
            title2.text = Main.Global.系統語言字典[a + "06" + "CS"];
            title等級.text = Main.Global.系統語言字典[a + "06" + "CS"];
            主管.text = Main.Global.系統語言字典[a + "07" + "CS"];
            title1.text = Main.Global.系統語言字典[a + "08" + "CS"];
            title3.text = Main.Global.系統語言字典[a + "09" + "CS"];
            選擇語言.text = Main.Global.系統語言字典[a + "10" + "CS"];
            中.text = Main.Global.系統語言字典[a + "11" + "CS"];
            英.text = Main.Global.系統語言字典[a + "12" + "CS"];
            印.text = Main.Global.系統語言字典[a + "13" + "CS"];
            簡.text = Main.Global.系統語言字典[a + "14" + "CS"];
        }
        else
        if (Main.Global.系統語言 == "English")
        {
            標題.text = Main.Global.系統語言字典[a + "00" + "EN"];
            部門.text = Main.Global.系統語言字典[a + "01" + "EN"];
            處別.text = Main.Global.系統語言字典[a + "02" + "EN"];
            課別.text = Main.Global.系統語言字典[a + "03" + "EN"];
            組別.text = Main.Global.系統語言字典[a + "04" + "EN"];
            人員.text = Main.Global.系統語言字典[a + "05" + "EN"];
            title2.text = Main.Global.系統語言字典[a + "06" + "EN"];
            title等級.text = Main.Global.系統語言字典[a + "06" + "EN"];
            主管.text = Main.Global.系統語言字典[a + "07" + "EN"];
            title1.text = Main.Global.系統語言字典[a + "08" + "EN"];
            title3.text = Main.Global.系統語言字典[a + "09" + "EN"];
            選擇語言.text = Main.Global.系統語言字典[a + "10" + "EN"];
            中.text = Main.Global.系統語言字典[a + "11" + "EN"];
            英.text = Main.Global.系統語言字典[a + "12" + "EN"];
            印.text = Main.Global.系統語言字典[a + "13" + "EN"];
            簡.text = Main.Global.系統語言字典[a + "14" + "EN"];
        }
        else
        {
            標題.text = Main.Global.系統語言字典[a + "00" + "ID"];
            部門.text = Main.Global.系統語言字典[a + "01" + "ID"];
            處別.text = Main.Global.系統語言字典[a + "02" + "ID"];
            課別.text = Main.Global.系統語言字典[a + "03" + "ID"];
            組別.text = Main.Global.系統語言字典[a + "04" + "ID"];
            人員.text = Main.Global.系統語言字典[a + "05" + "ID"];
            title2.text = Main.Global.系統語言字典[a + "06" + "ID"];
            title等級.text = Main.Global.系統語言字典[a + "06" + "ID"];
            主管.text = Main.Global.系統語言字典[a + "07" + "ID"];
            title1.text = Main.Global.系統語言字典[a + "08" + "ID"];
            title3.text = Main.Global.系統語言字典[a + "09" + "ID"];
            選擇語言.text = Main.Global.系統語言字典[a + "10" + "ID"];
            中.text = Main.Global.系統語言字典[a + "11" + "ID"];
            英.text = Main.Global.系統語言字典[a + "12" + "ID"];
            印.text = Main.Global.系統語言字典[a + "13" + "ID"];
            簡.text = Main.Global.系統語言字典[a + "14" + "ID"];
        }
    }
    /// <summary>
    /// Fills the shared label dictionary from the "Tran" text resource, one entry per line,
    /// starting at index 1 so the first line is skipped. The key joins characters 0-2, 4-5 and 7-8,
    /// so a line in that layout yields a 7-character key like "H0300CH". The value is everything
    /// from character 10 onward.
    /// </summary>
    private void 初始化系統語言()
    {
        Main.Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int i = 1; i <= Main.Global.系統語言資料.Length; i++)
        {
            // Lines too short for the substrings, keys already in the dictionary, and index errors
            // all throw, and the empty catch skips that line.
            try
            {
                string ss = Main.Global.系統語言資料[i].ToString().Substring(0, 3) + Main.Global.系統語言資料[i].ToString().Substring(4, 2) + Main.Global.系統語言資料[i].ToString().Substring(7, 2);
                Main.Global.系統語言字典.Add(ss, Main.Global.系統語言資料[i].ToString().Substring(10));
            }
            catch
            {

            }
        }
    }
}
