/*
 * Loads three linked tables from the server and draws them as scrolling lists. Each row of the
 * third table can be given a name, and the per-name totals are compared against what remains for
 * each name. Start sets the orientation and canvas scaling, fills the language labels and then
 * starts a fixed chain: 已出納 fills json, 彙總表 subtracts json amounts from json1 and sums the result
 * into 表3, and 高特支費明細 draws the json2 rows with two buttons each. OnClick1 turns the name choices
 * in 表1 into 表2 and 表4 and redraws both lists. Update polls the server for an update signal and
 * returns to the login scene after a period of no input, and a web view placed over a panel is
 * shown depending on a per-user counter kept on the server.
 */
using System;
using SimpleJSON;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Networking;
using static Main;
using UnityEngine.SceneManagement;

public class 主管指定沖銷 : MonoBehaviour
{
    /// <summary>
    /// The values are scene build indices, passed through change_Secen to SceneManager.LoadScene.
    /// </summary>
    enum Screenlist { Login = 1, MainMenu = 3 }
    [SerializeField] private TextMeshProUGUI 彈跳面板字;
    [SerializeField] private GameObject 彈出面板;
    [SerializeField] private GameObject 選擇甲方面板;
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
    /// copy through copy5 keep the row objects built for each list so they can be destroyed before
    /// a rebuild: copy holds json rows, copy1 json1, copy2 json2, copy3 表2, copy4 表4 and copy5 the
    /// name choices.
    /// </summary>
    private List<GameObject> copy = new List<GameObject>();
    private List<GameObject> copy1 = new List<GameObject>();
    private List<GameObject> copy2 = new List<GameObject>();
    private List<GameObject> copy3 = new List<GameObject>();
    private List<GameObject> copy4 = new List<GameObject>();
    private List<GameObject> copy5 = new List<GameObject>();
    public GameObject textPrefab;
    public Transform textParent;
    public GameObject textceneter;
    private TextMeshProUGUI[] texts;
    /// <summary>
    /// Filled by 已出納 and read by 彙總表, so it must be loaded before 彙總表 runs.
    /// </summary>
    private JSONNode json;
    public GameObject textPrefab1;
    public Transform textParent1;
    public GameObject textceneter1;
    private TextMeshProUGUI[] texts1;
    private JSONNode json1;
    public GameObject textPrefab2;
    public Transform textParent2;
    public GameObject textceneter2;
    private TextMeshProUGUI[] texts2;
    private JSONNode json2;
    private Button[] bts2;
    public GameObject textPrefab3;
    public Transform textParent3;
    public GameObject textceneter3;
    private TextMeshProUGUI[] texts3;
    public GameObject textPrefab4;
    public Transform textParent4;
    public GameObject textceneter4;
    private TextMeshProUGUI[] texts4;
    public GameObject textPrefab5;
    public Transform textParent5;
    /// <summary>
    /// Seconds without a key or touch before returning to the login scene; only counted while
    /// Global.快速登入 is false.
    /// </summary>
    public float idleTime = 300f;
    public Sprite 沒圖;
    public UnityEngine.UI.CanvasScaler canvasScaler;
    private float timeSinceLastInteraction;
    /// <summary>
    /// Seconds between update polls in Update.
    /// </summary>
    private float interval = 60f;
    private Button[] bts;
    [SerializeField] private GameObject 讀取面板;
    [SerializeField] private TextMeshProUGUI 讀取;
    private int dotCount = 0;
    private string loadingText = "";
    private float timer;
    [SerializeField] private GameObject 網頁面板;
    private UniWebView webView;
    public GameObject panel;
    /// <summary>
    /// Maps the 1600x1000 reference canvas to screen pixels; computed in Start and used only to
    /// place the web view.
    /// </summary>
    private float scale, xbar, ybar;
    private RectTransform panelRectTransform;
    /// <summary>
    /// Rows of [assigned name, rounded amount], one per json2 row, in json2 order.
    /// </summary>
    private List<List<string>> 表1 = new List<List<string>>();
    /// <summary>
    /// 表1 grouped by name with the amounts summed; rows with an empty name are left out.
    /// </summary>
    private List<List<string>> 表2 = new List<List<string>>();
    /// <summary>
    /// json1 column 8 summed per json1 column 9; built by 彙總表 and cleared only in 特支費公帳.
    /// </summary>
    private List<List<string>> 表3 = new List<List<string>>();
    /// <summary>
    /// A fresh copy of 表3 with the matching 表2 totals subtracted; also trimmed by the first row
    /// button.
    /// </summary>
    private List<List<string>> 表4 = new List<List<string>>();
    void Start()
    {
        Screen.autorotateToPortrait = false;//允許豎著。
        Screen.orientation = ScreenOrientation.LandscapeLeft; // 強制橫屏
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        float aspectRatio = screenWidth / screenHeight;
        if (canvasScaler == null)
        {
            canvasScaler = GetComponent<CanvasScaler>();
        }
        // 1.6 is the reference ratio 1600/1000: wider screens match height, and narrower ones
        // match width.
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
            // Width is matched, so any spare height is split evenly above and below the canvas.
            scale = screenWidth / 1600;
            xbar = 0;
            ybar = (screenHeight - 1000 * scale) / 2;
        }
        else
        {
            // Height is matched. For example, on a 2400x1080 screen scale = 1.08 and xbar = (2400
            // - 1728) / 2 = 336, with ybar 0.
            scale = screenHeight / 1000;
            xbar = (screenWidth - 1600 * scale) / 2;
            ybar = 0;
        }

        panelRectTransform = panel.GetComponent<RectTransform>();
        系統語言轉換();
        語言選擇按鈕();
        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());
        網頁(panelRectTransform, scale, xbar, ybar);
        // Starts the 已出納 → 彙總表 → 高特支費明細 chain. The steps must run in this order because each one
        // reads the table loaded by the step before it.
        StartCoroutine(已出納());
    }


    /// <summary>
    /// Captures the label text once, then every half second appends one more dot up to three, and
    /// on the next tick goes back to none. It loops for the life of the component.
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
    /// Asks the server for its update state. Only a connection error stops early. On any other
    /// result the body is compared, and only the exact text "系統更新" sends the user to the login
    /// scene.
    /// </summary>
    IEnumerator 判斷更新()
    {
        string comm = "更新";
        string url = string.Format($"{Global.阿帕契路徑}comm={comm}");
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
            yield break;
        string json = request.downloadHandler.text.ToString();
        Debug.Log(json);
        if (json == "系統更新")
        {
            change_Secen((int)Screenlist.Login);
        }

    }

    void Update()
    {
        // The timer resets to zero instead of subtracting, so each poll starts a full interval
        // after the frame that started the previous one.
        timer += Time.deltaTime;
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0;
        }

        if (Global.快速登入 == false)
        {
            // Any key or touch press resets the idle time; frames without a press add their delta
            // time.
            if (Input.anyKeyDown)
            {
                timeSinceLastInteraction = 0f;
            }
            else
            {
                timeSinceLastInteraction += Time.deltaTime;
                if (timeSinceLastInteraction > idleTime)
                {
                    change_Secen((int)Screenlist.Login);
                }
            }
        }
    }



    /// <summary>
    /// Loads json1. Column 8 is first set to column 4 rounded. Then, for every json row whose
    /// column 0 equals this row's column 0, json column 1 (rounded) is subtracted. For example,
    /// 1234.6 becomes 1235, and a matching json row of 200.4 leaves 1035. When several json rows
    /// share a name, each one is subtracted.
    /// </summary>
    IEnumerator 彙總表()
    {
        string comm1 = "彙總表";
        string Se1 = Global.預設伺服器路徑;
        string url1 = string.Format($"{Global.阿帕契路徑}comm={comm1}&se={Se1}");
        UnityWebRequest request1 = UnityWebRequest.Get(url1);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        json1 = JSON.Parse(request1.downloadHandler.text);
        for (int i = 0; i < json1.Count; i++)
        {
            // SimpleJSON's ToString returns JSON text, so string values keep their quotes and have
            // to be trimmed before parsing.
            long pot15 = (long)Math.Round(double.Parse(json1[i][4].ToString().Trim('"')));
            json1[i][8] = pot15.ToString();
        }
        for (int i = 0; i < json1.Count; i++)
        {
            var name1 = json1[i][0].ToString().Trim('"');
            for (int j = 0; j < json.Count; j++)
            {
                if (json[j][0].ToString().Trim('"') == name1)
                {
                    // The implicit string conversion gives the plain value without quotes, and
                    // column 8 already holds an integer written above.
                    long number1 = long.Parse(json1[i][8]);
                    long number2 = (long)Math.Round(double.Parse(json[j][1]));
                    long result = number1 - number2;
                    json1[i][8] = result.ToString();
                }
            }
        }
        讀取面板.SetActive(false);
        int value1 = 3;
        for (int i = 0; i < json1.Count; i++)
        {
            GameObject textCopy = Instantiate(textPrefab1);
            // Rows start 3 units down and step 50 apart; the content height set below, 3 + 50 ×
            // count, keeps the scroll area matched to the rows.
            textCopy.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -value1);
            textCopy.transform.SetParent(textParent1, false);
            texts1 = textCopy.GetComponentsInChildren<TextMeshProUGUI>();
            texts1[0].text = json1[i][0];
            texts1[3].text = json1[i][9];
            double pot9 = double.Parse(json1[i][4].ToString().Trim('"'));
            long pot10 = (long)Math.Round(pot9);
            texts1[1].text = pot10.ToString("#,##0");
            double pot19 = double.Parse(json1[i][8].ToString().Trim('"'));
            long pot20 = (long)Math.Round(pot19);
            texts1[2].text = pot20.ToString("#,##0");
            value1 += 50;
            copy1.Add(textCopy);
        }

        textceneter1.GetComponent<RectTransform>().sizeDelta = new Vector2(textceneter1.GetComponent<RectTransform>().sizeDelta.x, value1);

        // Sums column 8 per column 9 into 表3. For example, two rows with column 9 "X" and amounts
        // 1035 and 500 give one entry ["X", "1535"].
        for (int i = 0; i < json1.Count; i++)
        {
            string qwe1 = json1[i][9].ToString().Trim('"');
            string qwe2 = json1[i][8].ToString().Trim('"');
            bool found = false;
            foreach (List<string> innerList in 表3)
            {
                if (innerList[0] == qwe1)
                {
                    long qwe20 = long.Parse(qwe2);
                    long aa = long.Parse(innerList[1]);
                    aa += qwe20;
                    innerList[1] = aa.ToString();
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                表3.Add(new List<string> { qwe1, qwe2 });
            }
        }
        // Waits for the detail list, so the loading panel is hidden again at the end of that step.
        yield return StartCoroutine(高特支費明細());
    }

    /// <summary>
    /// Shows the loading panel, loads json and draws one row per entry with its name and rounded
    /// amount. On a connection error it hides the panel and stops, so neither 彙總表 nor 高特支費明細 runs.
    /// </summary>
    IEnumerator 已出納()
    {
        讀取面板.SetActive(true);
        string comm = "已出納";
        string Se = Global.預設伺服器路徑;

        string url = string.Format($"{Global.阿帕契路徑}comm={comm}&se={Se}");
        UnityWebRequest request1 = UnityWebRequest.Get(url);
        yield return request1.SendWebRequest();
        if (request1.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }

        json = JSON.Parse(request1.downloadHandler.text);
        int value = 3;
        for (int i = 0; i < json.Count; i++)
        {
            GameObject textCopy = Instantiate(textPrefab);
            textCopy.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -value);
            textCopy.transform.SetParent(textParent, false);
            texts = textCopy.GetComponentsInChildren<TextMeshProUGUI>();
            texts[0].text = json[i][0];
            int exem = Mathf.RoundToInt(float.Parse(json[i][1].ToString().Trim('"')));
            texts[1].text = exem.ToString("#,##0");
            value += 50;
            copy.Add(textCopy);
        }

        textceneter.GetComponent<RectTransform>().sizeDelta = new Vector2(textceneter.GetComponent<RectTransform>().sizeDelta.x, value);
        yield return StartCoroutine(彙總表());
    }
    /// <summary>
    /// Loads json2 in the current language, except that Simplified Chinese is requested as
    /// Traditional Chinese. It rebuilds 表1 and draws one row per entry. The caller must destroy the
    /// old copy2 rows first, because this method only adds rows.
    /// </summary>
    IEnumerator 高特支費明細()
    {
        讀取面板.SetActive(true);
        // 高特支費明細
        string comm2 = "高特支費明細";
        string Se2 = Global.預設伺服器路徑;
        string languageType = "";
        if (Global.系統語言 == "簡體中文")
        {
            languageType = "繁體中文";
        }
        else
        {
            languageType = Global.系統語言;
        }

        string url2 = string.Format($"{Global.阿帕契路徑}comm={comm2}&se={Se2}&PA={languageType}");
        UnityWebRequest request2 = UnityWebRequest.Get(url2);
        yield return request2.SendWebRequest();
        if (request2.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            yield break;
        }
        json2 = JSON.Parse(request2.downloadHandler.text);
        // Cleared because this method runs again after a language change.
        表1.Clear();
        int value2 = 3;
        for (int i = 0; i < json2.Count; i++)
        {
            GameObject textCopy = Instantiate(textPrefab2);
            textCopy.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -value2);
            textCopy.transform.SetParent(textParent2, false);
            texts2 = textCopy.GetComponentsInChildren<TextMeshProUGUI>();
            bts2 = textCopy.GetComponentsInChildren<Button>();
            // Skips the opening quote of the JSON text and keeps the next ten characters.
            texts2[0].text = json2[i][2].ToString().Substring(1, 10);
            texts2[1].text = json2[i][3];
            texts2[2].text = json2[i][4];
            texts2[3].text = json2[i][5];
            int exem = Mathf.RoundToInt(float.Parse(json2[i][6].ToString().Trim('"')));
            texts2[4].text = exem.ToString("#,##0");
            // Column 8 is the assigned name, shown in texts2[6]; the amount is the same rounded
            // value shown in texts2[4].
            表1.Add(new List<string> { json2[i][8], exem.ToString() });
            texts2[5].text = json2[i][7];
            texts2[6].text = json2[i][8];
            texts2[7].text = json2[i][9];

            // Copied into locals so each listener keeps its own row, since a captured for-loop
            // variable is shared by every pass.
            int index = i;
            TextMeshProUGUI eightText = texts2[6];
            // The save button sends 特支費特別指定 for every json2 row, not only this one, using each
            // row's columns 0 and 1 and its current column 8. These requests are started without
            // waiting. If this row's shown name is empty, a "not specified" message appears.
            // Otherwise a success message appears and 特支費公帳 is sent for this row.
            bts2[1].onClick.AddListener(delegate ()
            {
                for (int j = 0; j < json2.Count; j++)
                {
                    string columnsvalue = json2[j][0].ToString().Trim('"');
                    string valuevalue = json2[j][1].ToString().Trim('"');
                    string arrowvalue = json2[j][8].ToString().Trim('"');
                    StartCoroutine(特支費特別指定(columnsvalue, valuevalue, arrowvalue));
                }
                if (eightText.text == "")
                {
                    彈出面板.SetActive(true);
                    if (Global.系統語言 == "繁體中文")
                    {
                        彈跳面板字.text = "未指定";
                    }
                    else if (Global.系統語言 == "簡體中文")
                    {
                        彈跳面板字.text = "未指定";
                    }
                    else if (Global.系統語言 == "English")
                    {
                        彈跳面板字.text = "Not Specified";
                    }
                    else
                    {
                        彈跳面板字.text = "Tidak Ditentukan";
                    }

                }
                else
                {
                    彈出面板.SetActive(true);
                    if (Global.系統語言 == "繁體中文")
                    {
                        彈跳面板字.text = "儲存成功";
                    }
                    else if (Global.系統語言 == "簡體中文")
                    {
                        彈跳面板字.text = "保存成功";

                    }
                    else if (Global.系統語言 == "English")
                    {
                        彈跳面板字.text = "Save Successful";
                    }
                    else
                    {
                        彈跳面板字.text = "Berhasil Disimpan";
                    }
                    string qwer1 = json2[index][0].ToString().Trim('"');
                    string qwer2 = json2[index][1].ToString().Trim('"');
                    StartCoroutine(特支費公帳(qwer1, qwer2));
                }
            });

            // The choose button first runs OnClick1 so that 表4 holds the current remaining amount
            // per name. It then drops the names whose remainder is below this row's amount
            // (floored). For example, with an amount of 300.7 → 300, [A, 250] is removed and [B,
            // 400] is kept.
            bts2[0].onClick.AddListener(delegate ()
            {
                OnClick1();
                long number1 = (long)Math.Floor(double.Parse(json2[index][6].ToString().Trim('"')));
                for (int j = 0; j < 表4.Count; j++)
                {
                    long number2 = long.Parse(表4[j][1]);
                    Debug.Log(number2);
                    Debug.Log(number1);
                    if (number2 < number1)
                    {
                        表4.RemoveAt(j);
                        // Steps back after RemoveAt so the element that shifted into slot j is
                        // still checked.
                        j--;
                    }
                }
                選擇甲方面板.SetActive(true);
                if (copy5 != null)
                {
                    DeletetextCopy5();
                }
                // Builds 表4.Count + 1 choices. Slot 0 has empty text and clears the assignment,
                // and slot t shows 表4[t-1]. They are laid out in two columns 298 apart and rows 48
                // apart, offset by (500, -250); for example, t = 3 lands at (798, -298).
                for (int t = 0; t < 表4.Count + 1; t++)
                {
                    GameObject textCopy5 = Instantiate(textPrefab5);
                    float x = (t % 2) * 298;
                    float y = (t / 2) * -48;
                    textCopy5.GetComponent<RectTransform>().anchoredPosition = new Vector2(x + 500, y - 250);
                    textCopy5.transform.SetParent(textParent5, false);
                    Button bts3 = textCopy5.GetComponentInChildren<Button>();
                    string qwe = "";
                    if (t > 0)
                    {
                        qwe = 表4[t - 1][0];
                    }
                    textCopy5.GetComponentInChildren<TextMeshProUGUI>().text = qwe;

                    // Writes the choice into json2 column 8 and into the row label, then rebuilds
                    // 表1 from every json2 row and redraws the totals. Nothing is sent to the
                    // server until the save button is pressed.
                    bts3.onClick.AddListener(delegate ()
                    {
                        json2[index][8] = qwe;
                        eightText.text = qwe; //這行改變主管沖銷那裡的主管姓名
                        選擇甲方面板.SetActive(false);
                        表1.Clear();
                        for (int j = 0; j < json2.Count; j++)
                        {
                            int qwe1 = Mathf.RoundToInt(float.Parse(json2[j][6].ToString().Trim('"')));
                            表1.Add(new List<string> { json2[j][8], qwe1.ToString() });
                        }
                        OnClick1();
                    });
                    copy5.Add(textCopy5);
                }
            });

            // Detail rows step 75 apart, and the content height below uses the same step.
            value2 += 75;
            copy2.Add(textCopy);
        }
        textceneter2.GetComponent<RectTransform>().sizeDelta = new Vector2(textceneter2.GetComponent<RectTransform>().sizeDelta.x, value2);
        讀取面板.SetActive(false);
    }

    /// <summary>
    /// Sends one assignment request. The response and any error are not read.
    /// </summary>
    IEnumerator 特支費特別指定(string a1, string a2, string a3)
    {
        string comm = "特支費特別指定";
        string Se = Global.預設伺服器路徑;
        string PA1 = a1;
        string PA2 = a2;
        string PA3 = a3;
        string url = string.Format($"{Global.阿帕契路徑}comm={comm}&se={Se}&PA1={PA1}&PA2={PA2}&PA3={PA3}");
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
    }
    /// <summary>
    /// Sends this row's keys with PA4 always "True". On a connection error it shows the error text
    /// in the popup and stops. Otherwise it destroys the json, json1 and json2 rows, clears 表3 and
    /// reruns the whole 已出納 chain, which rebuilds 表3 and all three lists.
    /// </summary>
    IEnumerator 特支費公帳(string a1, string a2)
    {
        string comm = "特支費公帳";
        string Se = Global.預設伺服器路徑;
        string PA1 = a1;
        string PA2 = a2;
        string PA4 = "True";
        string url = string.Format($"{Global.阿帕契路徑}comm={comm}&se={Se}&PA1={PA1}&PA2={PA2}&PA4={PA4}");
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            彈跳面板字.text = request.error;
            yield break;
        }
        if (copy2 != null)
        {
            DeletetextCopy2();
        }
        copy.ForEach(Destroy); copy1.ForEach(Destroy);
        copy.Clear(); copy1.Clear(); 表3.Clear();

        yield return StartCoroutine(已出納());

    }

    /// <summary>
    /// Clears 表2 and 表4 and destroys their rows. It copies 表3 into 表4, groups 表1 into 表2 with int
    /// sums and draws it, then subtracts each 表2 total from the 表4 entry with the same name and
    /// draws 表4. For example, 表3 [A, 1000] and 表1 [A, 300], [A, 200], ["", 50] give 表2 [A, 500] and
    /// 表4 [A, 500]. A name in 表2 with no 表4 entry is drawn in 表2 only.
    /// </summary>
    public void OnClick1()
    {
        表2.Clear();
        表4.Clear();
        if (copy4 != null || copy3 != null)
        {
            DeletetextCopy1();
        }
        foreach (List<string> innerList in 表3)
        {
            // Each inner list is copied so that the subtraction below leaves 表3 unchanged for the
            // next call.
            List<string> innerListCopy = new List<string>(innerList);
            表4.Add(innerListCopy);
        }
        foreach (List<string> innerList in 表1)
        {
            string columnvalue = innerList[0];
            string valuevalue = innerList[1];
            bool found = false;
            if (columnvalue != "")
            {
                foreach (List<string> innerList1 in 表2)
                {
                    if (innerList1[0] == columnvalue)
                    {
                        int valuevalue1 = int.Parse(valuevalue);
                        int innerList2 = int.Parse(innerList1[1]);
                        innerList2 += valuevalue1;
                        innerList1[1] = innerList2.ToString();
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    表2.Add(new List<string> { columnvalue, valuevalue });
                }
            }

        }

        int value3 = 3;
        for (int i = 0; i < 表2.Count; i++)
        {
            GameObject textCopy = Instantiate(textPrefab3);
            textCopy.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -value3);
            textCopy.transform.SetParent(textParent3, false);
            texts3 = textCopy.GetComponentsInChildren<TextMeshProUGUI>();
            texts3[0].text = 表2[i][0];
            long exem3 = long.Parse(表2[i][1]);
            texts3[1].text = exem3.ToString("#,##0");
            value3 += 50;
            copy3.Add(textCopy);
        }

        textceneter3.GetComponent<RectTransform>().sizeDelta = new Vector2(textceneter3.GetComponent<RectTransform>().sizeDelta.x, value3);

        foreach (List<string> innerList in 表2)
        {
            string firstItem = innerList[0];
            string secondItem = innerList[1];
            foreach (List<string> innerList1 in 表4)
            {
                if (innerList1[0] == firstItem)
                {
                    long valuevalue = long.Parse(secondItem);
                    long innerList2 = long.Parse(innerList1[1]);
                    innerList2 -= valuevalue;
                    innerList1[1] = innerList2.ToString();
                    break;
                }
            }
        }

        int value4 = 3;
        for (int i = 0; i < 表4.Count; i++)
        {
            GameObject textCopy = Instantiate(textPrefab4);
            textCopy.GetComponent<RectTransform>().anchoredPosition = new Vector2(2, -value4);
            textCopy.transform.SetParent(textParent4, false);
            texts4 = textCopy.GetComponentsInChildren<TextMeshProUGUI>();
            texts4[0].text = 表4[i][0];
            long exem4 = long.Parse(表4[i][1]);
            texts4[1].text = exem4.ToString("#,##0");
            value4 += 50;
            copy4.Add(textCopy);
        }
        textceneter4.GetComponent<RectTransform>().sizeDelta = new Vector2(textceneter4.GetComponent<RectTransform>().sizeDelta.x, value4);
    }

    /// <summary>
    /// Creates the web view, sets its pixel frame from the panel's reference-canvas position and
    /// size, and loads one page for either Chinese language and another page for the rest. It does
    /// not show the view; 說明顯示查詢 decides whether to show it.
    /// </summary>
    public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
    {
        //網頁====
        GameObject go = new GameObject("UniWebView");
        webView = go.AddComponent<UniWebView>();

        // Set the frame
        webView.Frame = new Rect(panelRectTransform.anchoredPosition.x * scale + xbar, -panelRectTransform.anchoredPosition.y * scale + ybar, panelRectTransform.sizeDelta.x * scale, panelRectTransform.sizeDelta.y * scale);
        if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
        {
            webView.Load("https://docs.example/guide-1/");
        }
        else
        {
            webView.Load("https://docs.example/guide-2/");
        }
        StartCoroutine(說明顯示查詢());
    }

    /// <summary>
    /// Looks up this user's record for this page, year and two-digit month. With no record, it
    /// shows the view and inserts 1 and 1. With a record, it reads json[2] and json[3]: below 3 it
    /// shows the view and raises both, and otherwise it raises only json[2]. Either way the new
    /// values are stored with 說明顯示修改. For example, a stored 2 shows the view and stores 3, and the
    /// next visit stores 4 without showing it.
    /// </summary>
    IEnumerator 說明顯示查詢()
    {
        string comm = "說明顯示查詢";
        string se = Global.預設伺服器路徑;
        string pb1 = Global.人員;
        string pb2 = "APP-1-2";
        string pb5 = DateTime.Now.Year.ToString();
        string pb6 = "";
        int month = DateTime.Now.Month;
        // Pads the month to two digits, so March becomes "03".
        if (month < 10)
        {
            pb6 = "0" + month.ToString();
        }
        else
        {
            pb6 = month.ToString();
        }
        string url = string.Format($"{Global.阿帕契路徑}comm={comm}&se={se}&PB1={pb1}&PB2={pb2}&PB5={pb5}&PB6={pb6}");
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (request.result == UnityWebRequest.Result.ConnectionError)
            yield break;
        JSONNode json = JSON.Parse(request.downloadHandler.text);
        int qwe1;
        int qert;
        bool isnull = false;
        if (json.Count > 0)
        {
            qwe1 = Mathf.RoundToInt(float.Parse(json[2].ToString().Trim('"')));
            qert = Mathf.RoundToInt(float.Parse(json[3].ToString().Trim('"')));
            if (qwe1 < 3)
            {
                網頁面板.SetActive(true);
                webView.Show(false);
                qwe1++;
                qert++;
            }
            else
            {
                qwe1++;
            }
        }
        else
        {
            網頁面板.SetActive(true);
            webView.Show(false);
            qwe1 = 1;
            qert = 1;
            isnull = true;
        }
        if (isnull)
        {
            yield return StartCoroutine(說明顯示新增(qwe1, qert));
        }
        else
        {
            yield return StartCoroutine(說明顯示修改(qwe1, qert));
        }

    }

    /// <summary>
    /// Inserts the counter record with the same keys that 說明顯示查詢 queries on; the response is not
    /// read.
    /// </summary>
    IEnumerator 說明顯示新增(int a1, int a2)
    {
        string comm = "說明顯示新增";
        // 預設伺服器路徑
        string se = Global.預設伺服器路徑;
        string pb1 = Global.人員;
        string pb2 = "APP-1-2";
        string pb3 = a1.ToString();
        string pb4 = a2.ToString();
        string pb5 = DateTime.Now.Year.ToString();
        string pb6 = "";
        int month = DateTime.Now.Month;
        if (month < 10)
        {
            pb6 = "0" + month.ToString();
        }
        else
        {
            pb6 = month.ToString();
        }

        string url = string.Format($"{Global.阿帕契路徑}comm={comm}&se={se}&PB1={pb1}&PB2={pb2}&PB3={pb3}&PB4={pb4}&PB5={pb5}&PB6={pb6}");
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
    }

    /// <summary>
    /// Updates the counter record with the same keys; the response is not read.
    /// </summary>
    IEnumerator 說明顯示修改(int a1, int a2)
    {
        string comm = "說明顯示修改";
        // 預設伺服器路徑
        string se = Global.預設伺服器路徑;
        string pb1 = Global.人員;
        string pb2 = "APP-1-2";
        string pb3 = a1.ToString();
        string pb4 = a2.ToString();
        string pb5 = DateTime.Now.Year.ToString();
        string pb6 = "";
        int month = DateTime.Now.Month;
        if (month < 10)
        {
            pb6 = "0" + month.ToString();
        }
        else
        {
            pb6 = month.ToString();
        }

        string url = string.Format($"{Global.阿帕契路徑}comm={comm}&se={se}&PB1={pb1}&PB2={pb2}&PB3={pb3}&PB4={pb4}&PB5={pb5}&PB6={pb6}");
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
    }

    /// <summary>
    /// The panel and the web view are toggled separately, and both calls are needed to keep them in
    /// step.
    /// </summary>
    public void 網頁面板關閉()
    {
        網頁面板.SetActive(false);
        webView.Hide(false);
    }
    public void 網頁面板開啟()
    {
        網頁面板.SetActive(true);
        webView.Show(false);
    }

    /// <summary>
    /// Destroys the 表2 and 表4 rows so OnClick1 can redraw them.
    /// </summary>
    public void DeletetextCopy1()
    {
        foreach (GameObject Copy3 in copy3)
        {
            Destroy(Copy3);
        }
        copy3.Clear();
        foreach (GameObject Copy4 in copy4)
        {
            Destroy(Copy4);
        }
        copy4.Clear();
    }
    public void DeletetextCopy2()
    {
        foreach (GameObject Copy2 in copy2)
        {
            Destroy(Copy2);
        }
        copy2.Clear();
    }

    public void DeletetextCopy5()
    {
        foreach (GameObject Copy5 in copy5)
        {
            Destroy(Copy5);
        }
        copy5.Clear();
    }

    /// <summary>
    /// Clears the text as well as hiding the popup, so a stale message does not appear with the
    /// next one.
    /// </summary>
    public void 關閉彈出視窗()
    {
        彈出面板.SetActive(false);
        彈跳面板字.text = "";
    }

    //結束
    public void exit_click()
    {
        change_Secen((int)Screenlist.MainMenu);
    }

    /// <summary>
    /// Each language setter stores the language, relabels the panel, reorders the buttons, destroys
    /// the detail rows and reloads them in the new language, and reloads the page. 表1 is rebuilt
    /// from the server, so any choices that were not saved are replaced.
    /// </summary>
    public void setting_中()
    {
        Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        if (copy2 != null)
        {
            DeletetextCopy2();
        }
        StartCoroutine(高特支費明細());
        webView.Load("https://docs.example/guide-1/");
    }
    public void setting_簡()
    {
        Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        if (copy2 != null)
        {
            DeletetextCopy2();
        }
        StartCoroutine(高特支費明細());
        webView.Load("https://docs.example/guide-1/");
    }

    public void setting_英()
    {
        Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        if (copy2 != null)
        {
            DeletetextCopy2();
        }
        StartCoroutine(高特支費明細());
        webView.Load("https://docs.example/guide-2/");
    }

    public void setting_印()
    {
        Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
        if (copy2 != null)
        {
            DeletetextCopy2();
        }
        StartCoroutine(高特支費明細());
        webView.Load("https://docs.example/guide-2/");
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
    /// Orders the four buttons so the current language's button comes last. The first three are
    /// placed at x = 0, 300 and 600, and the last is moved to (1200, 1200), away from the others.
    /// Both branches build the same arrays.
    /// </summary>
    public void 語言選擇按鈕()
    {
        if (bts == null)
        {
            if (Global.系統語言 == "繁體中文") { bts = new Button[] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 }; }
            else if (Global.系統語言 == "簡體中文") { bts = new Button[] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 }; }
            else if (Global.系統語言 == "English") { bts = new Button[] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 }; }
            else { bts = new Button[] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 }; }
        }
        else
        {
            for (int i = 0; i < bts.Length; i++)
            {
                bts[i] = null;
            }
            if (Global.系統語言 == "繁體中文") { bts = new Button[] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 }; }
            else if (Global.系統語言 == "簡體中文") { bts = new Button[] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 }; }
            else if (Global.系統語言 == "English") { bts = new Button[] { 中按鈕, 簡按鈕, 印按鈕, 英按鈕 }; }
            else { bts = new Button[] { 中按鈕, 簡按鈕, 英按鈕, 印按鈕 }; }
        }

        for (int i = 0; i < bts.Length; i++)
        {
            RectTransform qwe = bts[i].GetComponent<RectTransform>();
            if (i == 3)
            {
                qwe.anchoredPosition = new Vector2(1200, 1200);
            }
            else
            {
                qwe.anchoredPosition = new Vector2(300 * i, 0);
            }
        }
    }

    /// <summary>
    /// Each key is the code plus a two-digit index plus a language suffix, for example code +
    /// "00CH" for the 中 label in Traditional Chinese. A missing key throws from the dictionary
    /// indexer.
    /// </summary>
    private void 系統語言轉換()
    {
        string code = "H09"; //案番
        if (Global.系統語言 == "繁體中文")
        {
            中.text = Global.系統語言字典[code + "00CH"];
            英.text = Global.系統語言字典[code + "01CH"];
            印.text = Global.系統語言字典[code + "02CH"];
            簡.text = Global.系統語言字典[code + "04CH"];
            選擇語言.text = Global.系統語言字典[code + "03CH"]; //選擇語言
        }
        else if (Global.系統語言 == "簡體中文")
        {
            中.text = Global.系統語言字典[code + "00CS"];
            英.text = Global.系統語言字典[code + "01CS"];
            印.text = Global.系統語言字典[code + "02CS"];
            簡.text = Global.系統語言字典[code + "04CS"];
            選擇語言.text = Global.系統語言字典[code + "03CS"]; //選擇語言
        }
        else if (Global.系統語言 == "English")
        {
            中.text = Global.系統語言字典[code + "00EN"];
            英.text = Global.系統語言字典[code + "01EN"];
            印.text = Global.系統語言字典[code + "02EN"];
            簡.text = Global.系統語言字典[code + "04EN"];
            選擇語言.text = Global.系統語言字典[code + "03EN"]; //選擇語言
        }
        else
        {
            中.text = Global.系統語言字典[code + "00ID"];
            英.text = Global.系統語言字典[code + "01ID"];
            印.text = Global.系統語言字典[code + "02ID"];
            簡.text = Global.系統語言字典[code + "04ID"];
            選擇語言.text = Global.系統語言字典[code + "03ID"]; //選擇語言
        }
    }

    private void 初始化系統語言()
    {
        Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');
        for (int i = 1; i <= Global.系統語言資料.Length; ++i)
        {
            try
            {
                string temp1 = Global.系統語言資料[i].ToString().Substring(0, 3) + Global.系統語言資料[i].ToString().Substring(4, 2) + Global.系統語言資料[i].ToString().Substring(7, 2);
                Global.系統語言字典.Add(temp1, Global.系統語言資料[i].ToString().Substring(10));
            }
            catch
            {

            }
        }

    }

    /// <summary>
    /// Loads a scene by build index, replacing the current one.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }
}
