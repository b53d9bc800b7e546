/*
 * Runs an attendance screen: each frame the camera image is decoded for a QR code, and the decoded
 * text is sent as an ID to a web endpoint to fetch the person's name and title, then today's
 * recorded times. The next of six daily slots is then written, unless the latest stored time is
 * under 40 minutes old. Global.讀取完畢 acts as a busy flag that blocks further decoding from the
 * start of a lookup until two seconds after its result is shown, and a five-second coroutine then
 * blanks the result fields. Update also polls the server for an update signal each minute, and
 * leaves for other scenes on orientation change or idle timeout, stopping the camera first. Labels
 * are filled from Global.系統語言字典 according to Global.系統語言.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using TMPro;
using ZXing;
using UnityEngine.UI;
using static Main;
using SimpleJSON;
using System;
using JetBrains.Annotations;
using UnityEngine.SceneManagement;

/// <summary>
/// Start reads the inspector-assigned fields at once, and most methods use them and myCam directly,
/// so every serialized reference must be set in the scene.
/// </summary>
public class dacar : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI 標題;
    [SerializeField] private TextMeshProUGUI 打卡時間;
    [SerializeField] private TextMeshProUGUI 現在時間;
    [SerializeField] private TextMeshProUGUI test;
    [SerializeField] private TextMeshProUGUI 打卡人員_名稱;
    [SerializeField] private TextMeshProUGUI 人員職稱_職稱;
    [SerializeField] private RawImage rowImage;
    [SerializeField] private TextMeshProUGUI 打卡人員;
    [SerializeField] private TextMeshProUGUI 人員職稱;
    [SerializeField] private TextMeshProUGUI 上午上班;
    [SerializeField] private TextMeshProUGUI 下午下班;
    [SerializeField] private TextMeshProUGUI 目前打卡時段;
    [SerializeField] private TextMeshProUGUI 上午上班_時間;
    [SerializeField] private TextMeshProUGUI 下午下班_時間;
    [SerializeField] private TextMeshProUGUI 目前打卡時段_時段;

    [SerializeField] private GameObject 語言選擇面板;
    [SerializeField] private GameObject fps面板;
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
    /// Language buttons in display order, rebuilt by 語言選擇按鈕 each time the language changes.
    /// </summary>
    private Button[] bts;
    public CanvasScaler canvasScaler;

    private WebCamTexture myCam;
    private BarcodeReader barcodeReader;

    /// <summary>
    /// One entry per daily check-in slot, filled from the server's list by 打卡人員明細讀取; an empty
    /// string marks an unused slot, and the slot chain depends on that value.
    /// </summary>
    private string[] 時段 = new string[6];
    /// <summary>
    /// Public RectTransform assigned in the inspector; it hides the inherited Component.transform,
    /// so the rotations in Start act on this assigned object.
    /// </summary>
    public RectTransform transform;
    /// <summary>
    /// True when slot 0 already holds a time, which makes the second time label show the current
    /// time.
    /// </summary>
    private bool 下班卡;
    //打卡 資料
    private string PA2 = "";

    /// <summary>
    /// Seconds without a key or button press before the screen returns to scene 1; the check is
    /// skipped while Global.快速登入 is true.
    /// </summary>
    public float idleTime = 300f;
    private float timeSinceLastInteraction = 0f;
    /// <summary>
    /// Seconds between server update polls made from Update.
    /// </summary>
    private float interval = 60f;

    /// <summary>
    /// Handle of the pending ClearQRCodeText run, kept so a new scan can stop it before it wipes
    /// fresh results.
    /// </summary>
    private Coroutine clearCoroutine;
    private float screenWidth;
    private float screenHeight;
    private ScreenOrientation currentOrientation;
    /// <summary>
    /// Accumulates frame time toward interval and is reset to zero at each poll.
    /// </summary>
    private float timer;
    /////////////讀取動畫
    [SerializeField] private GameObject 讀取面板;
    [SerializeField] private TextMeshProUGUI 讀取;
    /// <summary>
    /// Dots currently appended to the loading text, cycling from 0 to 3.
    /// </summary>
    private int dotCount = 0;
    private string loadingText = "";


    void Start()
    {
        // Orientation is set to auto-rotate before the screen size is read, so the size reflects
        // the device's current orientation.
        Screen.autorotateToPortrait = true;
        Screen.orientation = ScreenOrientation.AutoRotation;
        screenWidth = Screen.width;
        screenHeight = Screen.height;

        // Falls back to a CanvasScaler on the same object when none is assigned.
        if (canvasScaler == null)
        {
            canvasScaler = GetComponent <CanvasScaler>();
        }

        // Global.rate always ends up as the long side divided by the short side, and Global.rate_
        // as its inverse. A 1920x1080 landscape screen gives a rate of about 1.78, above 1.6, so
        // the scaler matches height (1). A 1080x1920 portrait screen gives the same rate but
        // matches width (0), and the assigned RectTransform is turned by -90 degrees.
        if (Screen.width > Screen.height)
        {
            // 横屏
            Global.rate = screenWidth / screenHeight;
            Global.rate_ = 1 / Global.rate;

            if (Global.rate > 1.6)
            {
                canvasScaler.matchWidthOrHeight = 1f;

            }
            else
            {
                canvasScaler.matchWidthOrHeight = 0f;
            }
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        else
        {
            // 竖屏
            Global.rate_ = screenWidth / screenHeight;
            Global.rate = 1 / Global.rate_;

            if (Global.rate > 1.6)
            {
                canvasScaler.matchWidthOrHeight = 0f;
            }
            else
            {
                canvasScaler.matchWidthOrHeight = 1f;
            }
            transform.rotation = Quaternion.Euler(0, 0, -90);
        }
        // Clears the busy flag so DecodeQR can run once the camera starts.
        Global.讀取完畢 = false;
        // Snapshot that Update compares against; a later change to LandscapeLeft or Portrait
        // triggers a scene change.
        currentOrientation = Screen.orientation;
        // Labels are filled and the buttons laid out before the first frame; both read
        // Global.系統語言.
        系統語言轉換();
        語言選擇按鈕();
        barcodeReader = new BarcodeReader();
        // Start always opens the camera at 60 fps, overwriting any rate stored earlier in
        // Global.camfps.
        Global.camfps = 60;
        int _camfps = Global.camfps;
        // Polls once at start; Update repeats the poll every interval seconds.
        StartCoroutine(判斷更新());
        StartCoroutine(AnimateText());
        // The camera opens asynchronously after the permission prompt; DecodeQR does nothing until
        // Global.鏡頭啟動 is set.
        StartCoroutine(open_Camera(_camfps));

       
    }
    /// <summary>
    /// The base text is captured once, so later changes to 讀取's text are overwritten. Every half
    /// second one dot is added, and after three dots the next tick removes them all. The label
    /// therefore cycles through the base text plus ".", "..", "..." and no dots, two seconds per
    /// cycle, for as long as the object lives.
    /// </summary>
    IEnumerator AnimateText()
    {
        string noneload;
        noneload = 讀取.text.ToString();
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
            讀取.text = noneload + loadingText;
        }
    }
    void Update()
    {
        // Counts toward the next update poll; 60 seconds with the default interval.
        timer += Time.deltaTime;

        // 如果时间间隔已到，执行方法
        if (timer >= interval)
        {
            StartCoroutine(判斷更新());
            timer = 0f;
        }
        // Only LandscapeLeft and Portrait cause a scene change (6 and 7); any other new value
        // leaves the scene as it is. The camera is stopped and released before loading.
        if (Screen.orientation != currentOrientation)
        {
            
            if (Screen.orientation == ScreenOrientation.LandscapeLeft)
            {

                myCam.Stop();
                myCam = null;
                Global.鏡頭啟動 = false;
                rowImage.texture = Texture2D.blackTexture;
                change_Secen(6);
            }
            if (Screen.orientation == ScreenOrientation.Portrait)
            {

                myCam.Stop();
                myCam = null;
                Global.鏡頭啟動 = false;
                rowImage.texture = Texture2D.blackTexture;
                change_Secen(7);
            }
        }
        // Global.日期 is refreshed every frame, so the detail query and the slot writes use the
        // current date in yyyy/MM/dd form.
        DateTime _現在時間 = System.DateTime.Now;
        Global.日期 = _現在時間.ToString("yyyy/MM/dd"); //今日
        string _dtime = _現在時間.ToString("yyyy/MM/dd HH:mm:ss");
        現在時間.text = _dtime;

        // Runs every frame but does nothing while a lookup is busy or the camera is off.
        DecodeQR();
        // Input.anyKeyDown resets the counter only on the frame a key or mouse button goes down; a
        // successful decode also resets it. After idleTime seconds (300 by default) the camera is
        // stopped and scene 1 loads.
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

                    myCam.Stop();
                    myCam = null;
                    Global.鏡頭啟動 = false;
                    rowImage.texture = Texture2D.blackTexture;
                    change_Secen(1);
                }
            }
        }
    }
    /// <summary>
    /// Stops and releases the camera when the application quits.
    /// </summary>
    void OnApplicationQuit()
    {
        myCam.Stop();
        myCam = null;
        Global.鏡頭啟動 = false;
        rowImage.texture = Texture2D.blackTexture;
    }

    /// <summary>
    /// Reads the whole frame with GetPixels32 and passes the texture's width and height to ZXing; a
    /// null result means no code was found this frame. The lookup coroutine sets the busy flag in
    /// its first line, which runs inside StartCoroutine before the first yield, so the next frame
    /// already skips decoding.
    /// </summary>
    private void DecodeQR()
    {
        if (Global.鏡頭啟動 && myCam != null && !Global.讀取完畢)
        {
            var result = barcodeReader.Decode(myCam.GetPixels32(), myCam.width, myCam.height);
            if (result != null)
            {
                timeSinceLastInteraction = 0f;
                string ResultT = result.ToString();

                Debug.Log(ResultT);
                讀取面板.SetActive(true);
                StartCoroutine(打卡人員資料讀取(ResultT));
            }

        }
    }

    /// <summary>
    /// Waits for the webcam permission prompt; if permission is refused, nothing is created and
    /// decoding stays off. It uses the first listed device and requests 1000x1000 at the given fps.
    /// The busy state is marked only after Play, which DecodeQR needs before it reads pixels.
    /// </summary>
    IEnumerator open_Camera(int fps)
    {

        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        if (Application.HasUserAuthorization(UserAuthorization.WebCam))
        {
            myCam = new WebCamTexture(WebCamTexture.devices[0].name, 1000, 1000, fps);
            rowImage.texture = myCam;
            myCam.Play();
            Global.鏡頭啟動 = true;

        }
    }

    /// <summary>
    /// Sets the busy flag first. The decoded text is escaped with Uri.EscapeDataString, so
    /// characters such as &amp; or spaces cannot break the query string.
    /// </summary>
    IEnumerator 打卡人員資料讀取(string IDname)
    {
        Global.讀取完畢 = true;
        string comm = "打卡人員資料讀取";
        string ID = Uri.EscapeDataString(IDname);
        string se = Global.預設伺服器路徑;
        string url = string.Format(Global.阿帕契路徑 + "comm={0}&ID={1}&se={2}", comm, ID, se);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        // Only a connection error aborts and reopens scanning; other failures, such as HTTP
        // errors, fall through and their body is parsed like a normal reply.
        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            讀取面板.SetActive(false);
            Global.讀取完畢 = false;
            yield break;
        }
        var N_JSON = JSON.Parse(request.downloadHandler.text);
        讀取面板.SetActive(false);
        // All result fields are cleared before the new result is shown, so data from a previous
        // scan never mixes with this one.
        打卡人員_名稱.text = "";
        人員職稱_職稱.text = "";
        上午上班_時間.text = "";
        下午下班_時間.text = "";
        目前打卡時段_時段.text = "";
        test.text = "";
        // A missing or JSON-null first element means the server found no such ID; SimpleJSON nodes
        // of that kind compare equal to null.
        if (N_JSON[0] != null)
        {
            打卡人員_名稱.text = (string)N_JSON[0];
            Debug.Log(N_JSON[0]);
            // The title is split at '.', and the part after the first '.' is split at '/'. The two
            // Chinese languages keep the piece before '/', the others the piece after it. For
            // "A.經理/Manager" the label shows "A.經理" in Chinese and "A.Manager" otherwise.
            string _jobstitle = N_JSON[1].ToString();
            _jobstitle = _jobstitle.Trim('"');
            string[] split1 = _jobstitle.Split('.');
            string werqwer = "";
            if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
            {
                string[] split2 = split1[1].Split('/');
                werqwer = split1[0] + "." + split2[0];
            }
            else
            {
                string[] split2 = split1[1].Split('/');
                werqwer = split1[0] + "." + split2[1];
            }
            _jobstitle = werqwer;
            人員職稱_職稱.text = _jobstitle;
            Debug.Log(N_JSON[1]);
            // Slots are reset to "" because the slot chain treats "" as empty; without this,
            // entries beyond the new list's length would keep a previous person's times.
            for (int i = 0; i < 6; i++)
            {
                時段[i] = "";
            }
            // Stops the earlier clear timer so it cannot blank this person's result while it is
            // shown. The detail coroutine starts a new timer, and the busy flag stays set until
            // that coroutine finishes.
            if (clearCoroutine != null)
            {
                StopCoroutine(clearCoroutine);
            }
            StartCoroutine(打卡人員明細讀取(IDname));

        }
        else
        {
            // Unknown ID: the localized H0500 message is shown and cleared after five seconds, and
            // scanning reopens after two.
            if (Global.系統語言 == "繁體中文")
            {
                test.text = Global.系統語言字典["H0500CH"];
            }
            else if (Global.系統語言 == "簡體中文")
            {
                test.text = Global.系統語言字典["H0500CS"];
            }
            else if (Global.系統語言 == "English")
            {
                test.text = Global.系統語言字典["H0500EN"];
            }
            else
            {
                test.text = Global.系統語言字典["H0500ID"];
            }
            if (clearCoroutine != null)
            {
                StopCoroutine(clearCoroutine);
            }
            clearCoroutine = StartCoroutine(ClearQRCodeText());
            yield return new WaitForSeconds(2);
            Global.讀取完畢 = false;
        }
    }
    /// <summary>
    /// Runs five seconds after it starts, unless a new scan stops it, and blanks every result
    /// field, including the message in test.
    /// </summary>
    IEnumerator ClearQRCodeText()
    {
        yield return new WaitForSeconds(5f);
        打卡人員_名稱.text = "";
        人員職稱_職稱.text = "";
        上午上班_時間.text = "";
        下午下班_時間.text = "";
        目前打卡時段_時段.text = "";
        test.text = "";
    }
    /// <summary>
    /// Fetches today's times for the ID, picks the next slot and writes it. On a connection error
    /// it only reopens scanning, leaving the name and title on screen without a clear timer.
    /// </summary>
    IEnumerator 打卡人員明細讀取(string IDname)
    {
        string comm = "打卡人員明細讀取";
        string ID = Uri.EscapeDataString(IDname);
        string se = Global.預設伺服器路徑;
        string sday = Global.日期;
        string url = string.Format(Global.阿帕契路徑 + "comm={0}&ID={1}&se={2}&日期={3}", comm, ID, se, sday);

        UnityWebRequest request = UnityWebRequest.Get(url);

        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            Global.讀取完畢 = false;
            yield break;
        }
        var N_JSON = JSON.Parse(request.downloadHandler.text);

        Debug.Log(N_JSON[0]);
        // No record for today: the current time is sent as the first entry through the separate
        // 打卡第一格 command. The screen reports check-in 1 before that write finishes, and the write's
        // outcome only reaches the log.
        if (N_JSON[0] == null)
        {
            DateTime now = System.DateTime.Now;
            string dtime_ = now.ToString("HH:mm:ss");
            string year_ = now.ToString("yyyy/MM/dd");
            StartCoroutine(打卡第一格(IDname, dtime_, year_));
            上午上班_時間.text = dtime_;
            下午下班_時間.text = "";
            // Both Chinese languages share H0505CH here, unlike the H0500, H0503 and H0504
            // messages, which each have their own CS entry.
            if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
            {
                test.text = Global.系統語言字典["H0505CH"];
                目前打卡時段_時段.text = "今天第[1]次打卡完成";
            }
            else if (Global.系統語言 == "English")
            {
                test.text = Global.系統語言字典["H0505EN"];
                目前打卡時段_時段.text = "Today's[1]attendance check-in has been completed.";
            }
            else
            {
                test.text = Global.系統語言字典["H0505ID"];
                目前打卡時段_時段.text = "Pengecekan kehadiran ke[1]absen hari ini telah selesai dilakukan.";
            }
        }
        else
        {
            // Copies each returned entry, with the JSON quotes stripped, into 時段 in order; the
            // list has to fit the six slots.
            for (int i = 0; i < N_JSON.Count; i++)
            {
                string _time = N_JSON[i].ToString();
                _time = _time.Trim('"');
                時段[i] = _time;
            }
            // When slot 0 has a time, the first label shows it and the second shows the current
            // time; otherwise the first shows the current time and the second stays blank. This
            // display is set before the duplicate check, so it changes even when no write follows.
            if (時段[0] != "")
            {
                上午上班_時間.text = 時段[0];
                下班卡 = true;
            }
            else
            {
                上午上班_時間.text = System.DateTime.Now.ToString("HH:mm:ss");

                下班卡 = false;
            }
            if (!下班卡)
            {
                下午下班_時間.text = "";
            }
            else
            {
                下午下班_時間.text = System.DateTime.Now.ToString("HH:mm:ss");
            }

            // The chain counts filled slots from the front: k filled slots, all before any empty
            // one, select slot k+1, written with the name 第一 to 第六. Any other pattern, including
            // six filled slots, falls to the final else. For example, slots "08:00:00" and
            // "12:05:00" with the clock at 12:30 give a 25-minute gap, at most 40, so the
            // duplicate message shows; at 13:00 the gap is 55 and 第三 is written.
            if (時段[0] == "" && 時段[1] == "" && 時段[2] == "" && 時段[3] == "" && 時段[4] == "" && 時段[5] == "")
            {
                // Reached when the first element is not null but every slot is empty, such as a
                // list of empty strings. It is treated as check-in 1 but written through 打卡記錄寫入,
                // not 打卡第一格.
                string _時段 = "第一";
                string _dtime = System.DateTime.Now.ToString("HH:mm:ss");
                StartCoroutine(打卡記錄寫入(IDname, _dtime, Global.日期, _時段));
                if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
                {
                    test.text = Global.系統語言字典["H0505CH"];
                    目前打卡時段_時段.text = "今天第[1]次打卡完成";
                }
                else if (Global.系統語言 == "English")
                {
                    test.text = Global.系統語言字典["H0505EN"];
                    目前打卡時段_時段.text = "Today's[1]attendance check-in has been completed.";
                }
                else
                {
                    test.text = Global.系統語言字典["H0505ID"];
                    目前打卡時段_時段.text = "Pengecekan kehadiran ke[1]absen hari ini telah selesai dilakukan.";
                }
            }
            else if (時段[0] != "" && 時段[1] == "" && 時段[2] == "" && 時段[3] == "" && 時段[4] == "" && 時段[5] == "")
            {
                string _time = 時段[0];
                Debug.Log(_time);
                // Sets PA2 from the latest filled slot; the branch below reads PA2 immediately
                // after this call.
                時間比對(_time);
                // Duplicate within 40 minutes: only the message is shown, nothing is written and
                // the slot label stays blank.
                if (PA2 == "重複")
                {
                    if (Global.系統語言 == "繁體中文")
                    {
                        test.text = Global.系統語言字典["H0504CH"];
                    }
                    else if (Global.系統語言 == "簡體中文")
                    {
                        test.text = Global.系統語言字典["H0504CS"];
                    }
                    else if (Global.系統語言 == "English")
                    {
                        test.text = Global.系統語言字典["H0504EN"];
                    }
                    else
                    {
                        test.text = Global.系統語言字典["H0504ID"];
                    }
                }
                else
                {
                    string _時段 = "第二";
                    string _dtime = System.DateTime.Now.ToString("HH:mm:ss");
                    StartCoroutine(打卡記錄寫入(IDname, _dtime, Global.日期, _時段));
                    if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
                    {
                        test.text = Global.系統語言字典["H0505CH"];
                        目前打卡時段_時段.text = "今天第[2]次打卡完成";
                    }
                    else if (Global.系統語言 == "English")
                    {
                        test.text = Global.系統語言字典["H0505EN"];
                        目前打卡時段_時段.text = "Today's[2]attendance check-in has been completed.";
                    }
                    else
                    {
                        test.text = Global.系統語言字典["H0505ID"];
                        目前打卡時段_時段.text = "Pengecekan kehadiran ke[2]absen hari ini telah selesai dilakukan.";
                    }
                }



            }
            else if (時段[0] != "" && 時段[1] != "" && 時段[2] == "" && 時段[3] == "" && 時段[4] == "" && 時段[5] == "")
            {
                string _time = 時段[1];
                時間比對(_time);
                if (PA2 == "重複")
                {
                    if (Global.系統語言 == "繁體中文")
                    {
                        test.text = Global.系統語言字典["H0504CH"];
                    }
                    else if (Global.系統語言 == "簡體中文")
                    {
                        test.text = Global.系統語言字典["H0504CS"];
                    }
                    else if (Global.系統語言 == "English")
                    {
                        test.text = Global.系統語言字典["H0504EN"];
                    }
                    else
                    {
                        test.text = Global.系統語言字典["H0504ID"];
                    }
                }
                else
                {
                    string _時段 = "第三";
                    string _dtime = System.DateTime.Now.ToString("HH:mm:ss");
                    StartCoroutine(打卡記錄寫入(IDname, _dtime, Global.日期, _時段));
                    if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
                    {
                        test.text = Global.系統語言字典["H0505CH"];
                        目前打卡時段_時段.text = "今天第[3]次打卡完成";
                    }
                    else if (Global.系統語言 == "English")
                    {
                        test.text = Global.系統語言字典["H0505EN"];
                        目前打卡時段_時段.text = "Today's[3]attendance check-in has been completed.";
                    }
                    else
                    {
                        test.text = Global.系統語言字典["H0505ID"];
                        目前打卡時段_時段.text = "Pengecekan kehadiran ke[3]absen hari ini telah selesai dilakukan.";
                    }
                }


            }
            else if (時段[0] != "" && 時段[1] != "" && 時段[2] != "" && 時段[3] == "" && 時段[4] == "" && 時段[5] == "")
            {
                string _time = 時段[2];
                時間比對(_time);
                if (PA2 == "重複")
                {
                    if (Global.系統語言 == "繁體中文")
                    {
                        test.text = Global.系統語言字典["H0504CH"];
                    }
                    else if (Global.系統語言 == "簡體中文")
                    {
                        test.text = Global.系統語言字典["H0504CS"];
                    }
                    else if (Global.系統語言 == "English")
                    {
                        test.text = Global.系統語言字典["H0504EN"];
                    }
                    else
                    {
                        test.text = Global.系統語言字典["H0504ID"];
                    }
                }
                else
                {
                    string _時段 = "第四";
                    string _dtime = System.DateTime.Now.ToString("HH:mm:ss");
                    StartCoroutine(打卡記錄寫入(IDname, _dtime, Global.日期, _時段));
                    if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
                    {
                        test.text = Global.系統語言字典["H0505CH"];
                        目前打卡時段_時段.text = "今天第[4]次打卡完成";
                    }
                    else if (Global.系統語言 == "English")
                    {
                        test.text = Global.系統語言字典["H0505EN"];
                        目前打卡時段_時段.text = "Today's[4]attendance check-in has been completed.";
                    }
                    else
                    {
                        test.text = Global.系統語言字典["H0505ID"];
                        目前打卡時段_時段.text = "Pengecekan kehadiran ke[4]absen hari ini telah selesai dilakukan.";
                    }
                }


            }
            else if (時段[0] != "" && 時段[1] != "" && 時段[2] != "" && 時段[3] != "" && 時段[4] == "" && 時段[5] == "")
            {
                string _time = 時段[3];
                時間比對(_time);
                if (PA2 == "重複")
                {
                    if (Global.系統語言 == "繁體中文")
                    {
                        test.text = Global.系統語言字典["H0504CH"];
                    }
                    else if (Global.系統語言 == "簡體中文")
                    {
                        test.text = Global.系統語言字典["H0504CS"];
                    }
                    else if (Global.系統語言 == "English")
                    {
                        test.text = Global.系統語言字典["H0504EN"];
                    }
                    else
                    {
                        test.text = Global.系統語言字典["H0504ID"];
                    }
                }
                else
                {
                    string _時段 = "第五";
                    string _dtime = System.DateTime.Now.ToString("HH:mm:ss");
                    StartCoroutine(打卡記錄寫入(IDname, _dtime, Global.日期, _時段));
                    if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
                    {
                        test.text = Global.系統語言字典["H0505CH"];
                        目前打卡時段_時段.text = "今天第[5]次打卡完成";
                    }
                    else if (Global.系統語言 == "English")
                    {
                        test.text = Global.系統語言字典["H0505EN"];
                        目前打卡時段_時段.text = "Today's[5]attendance check-in has been completed.";
                    }
                    else
                    {
                        test.text = Global.系統語言字典["H0505ID"];
                        目前打卡時段_時段.text = "Pengecekan kehadiran ke[5]absen hari ini telah selesai dilakukan.";
                    }
                }


            }
            else if (時段[0] != "" && 時段[1] != "" && 時段[2] != "" && 時段[3] != "" && 時段[4] != "" && 時段[5] == "")
            {
                string _time = 時段[4];
                時間比對(_time);
                if (PA2 == "重複")
                {
                    if (Global.系統語言 == "繁體中文")
                    {
                        test.text = Global.系統語言字典["H0504CH"];
                    }
                    else if (Global.系統語言 == "簡體中文")
                    {
                        test.text = Global.系統語言字典["H0504CS"];
                    }
                    else if (Global.系統語言 == "English")
                    {
                        test.text = Global.系統語言字典["H0504EN"];
                    }
                    else
                    {
                        test.text = Global.系統語言字典["H0504ID"];
                    }
                }
                else
                {
                    string _時段 = "第六";
                    string _dtime = System.DateTime.Now.ToString("HH:mm:ss");
                    StartCoroutine(打卡記錄寫入(IDname, _dtime, Global.日期, _時段));
                    if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
                    {
                        test.text = Global.系統語言字典["H0505CH"];
                        目前打卡時段_時段.text = "今天第[6]次打卡完成";
                    }
                    else if (Global.系統語言 == "English")
                    {
                        test.text = Global.系統語言字典["H0505EN"];
                        目前打卡時段_時段.text = "Today's[6]attendance check-in has been completed.";
                    }
                    else
                    {
                        test.text = Global.系統語言字典["H0505ID"];
                        目前打卡時段_時段.text = "Pengecekan kehadiran ke[6]absen hari ini telah selesai dilakukan.";
                    }
                }


            }

            else
            {
                // All six slots are used, or the list has a gap: the H0503 message is shown and
                // nothing is written.
                if (Global.系統語言 == "繁體中文")
                {
                    test.text = Global.系統語言字典["H0503CH"];
                }
                else if (Global.系統語言 == "簡體中文")
                {
                    test.text = Global.系統語言字典["H0503CS"];
                }
                else if (Global.系統語言 == "English")
                {
                    test.text = Global.系統語言字典["H0503EN"];
                }
                else
                {
                    test.text = Global.系統語言字典["H0503ID"];
                }
            }
        }

        // Every path that gets here starts the five-second clear and then keeps scanning blocked
        // for two seconds. Without the wait, a code still in view would be decoded on the next
        // frame and queried again.
        clearCoroutine = StartCoroutine(ClearQRCodeText());
        yield return new WaitForSeconds(2);
        Global.讀取完畢 = false;
    }
    /// <summary>
    /// Asks the server with comm=更新. A reply body exactly equal to 系統更新 loads scene 1 without
    /// stopping the camera first; any other body, or a connection error, leaves the scene running.
    /// The poll can fire in the middle of a scan.
    /// </summary>
    IEnumerator 判斷更新()
    {
        string comm = "更新";
        string url = string.Format(Global.阿帕契路徑 + "comm={0}", comm);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.result == UnityWebRequest.Result.ConnectionError)
        {
            yield break;
        }

        string re = request.downloadHandler.text;
        re = re.ToString();
        Debug.Log(re);
        if (re == "系統更新")
        {
            change_Secen(1);
        }
    }
    /// <summary>
    /// ParseExact with the invariant culture gives today's date at the stored time, so the
    /// difference is in minutes within the same day. The verdict goes to PA2 instead of a return
    /// value. A stored 09:10:00 checked at 09:45 gives 35, so PA2 becomes "重複"; at 09:51 the gap is
    /// 41 and PA2 becomes "可行". Exactly 40, or a stored time later than now, also counts as "重複".
    /// </summary>
    private void 時間比對(string ptime)
    {

        DateTime pay = DateTime.ParseExact(ptime, "HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        double payTime = (DateTime.Now - pay).TotalMinutes;

        Debug.Log(payTime);
        if (payTime <= 40)
        {

            PA2 = "重複";
        }
        else
        {
            PA2 = "可行";
        }
    }
    /// <summary>
    /// Sends the day's first record with its date and time; unlike 打卡記錄寫入, it carries no slot name.
    /// Any non-success result, HTTP errors included, is only logged.
    /// </summary>
    IEnumerator 打卡第一格(string IDname, string dtime, string year)
    {
        string comm = "打卡第一格";
        string ID = Uri.EscapeDataString(IDname);
        string se = Global.預設伺服器路徑;
        string sday = year;
        string stime = dtime;

        string url = string.Format(Global.阿帕契路徑 + "comm={0}&ID={1}&se={2}&日期={3}&時間={4}", comm, ID, se, sday, stime);


        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(request.error);
        }
        else
        {
            Debug.Log("初次打卡寫入 successfully!");
        }
    }
    /// <summary>
    /// Writes one slot, named by part (第一 to 第六), with the date and time; failures are only logged
    /// and never shown on screen.
    /// </summary>
    IEnumerator 打卡記錄寫入(string IDname, string dtime, string year, string part)
    {
        string comm = "打卡記錄寫入";

        string se = Global.預設伺服器路徑;
        string sday = year;
        string stime = dtime;
        string _part = part;
        string url = string.Format(Global.阿帕契路徑 + "comm={0}&ID={1}&se={2}&日期={3}&時間={4}&第X次={5}", comm, Uri.EscapeDataString(IDname), se, sday, stime, _part);
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError(request.error);
        }
        else
        {
            Debug.Log("打卡記錄寫入 successfully!");
        }
    }

    /// <summary>
    /// Opens the language panel; the setting_ handlers below apply the choice and close it.
    /// </summary>
    public void setting_click()//語言設定
    {
        語言選擇面板.SetActive(true);
    }
    /// <summary>
    /// Stores the new rate. If the camera is running, it is stopped and reopened at that rate,
    /// going through the permission request again; otherwise only the stored value changes. open60,
    /// open24 and open120 differ only in the rate.
    /// </summary>
    public void open30()
    {
        Global.camfps = 30;
        if (Global.鏡頭啟動)
        {

            myCam.Stop();
            myCam = null;
            Global.鏡頭啟動 = false;
            rowImage.texture = Texture2D.blackTexture;
            StartCoroutine(open_Camera(Global.camfps));

        }
        fps面板.SetActive(false);
    }
    public void open60()
    {
        Global.camfps = 60;
        if (Global.鏡頭啟動)
        {

            myCam.Stop();
            myCam = null;
            Global.鏡頭啟動 = false;
            rowImage.texture = Texture2D.blackTexture;
            StartCoroutine(open_Camera(Global.camfps));

        }
        fps面板.SetActive(false);
    }
    public void open24()
    {
        Global.camfps = 24;
        if (Global.鏡頭啟動)
        {

            myCam.Stop();
            myCam = null;
            Global.鏡頭啟動 = false;
            rowImage.texture = Texture2D.blackTexture;
            StartCoroutine(open_Camera(Global.camfps));

        }
        fps面板.SetActive(false);
    }
    public void open120()
    {
        Global.camfps = 120;
        if (Global.鏡頭啟動)
        {

            myCam.Stop();
            myCam = null;
            Global.鏡頭啟動 = false;
            rowImage.texture = Texture2D.blackTexture;
            StartCoroutine(open_Camera(Global.camfps));

        }
        fps面板.SetActive(false);
    }

    /// <summary>
    /// Shows the panel that offers the fps handlers.
    /// </summary>
    public void fps面板開啟()
    {
        fps面板.SetActive(true);
    }
    public void setting_exit()
    {
        語言選擇面板.SetActive(false);
    }
    /// <summary>
    /// Stops and releases the camera, then loads scene 3.
    /// </summary>
    public void exit_click()
    {
        myCam.Stop();
        myCam = null;
        Global.鏡頭啟動 = false;
        rowImage.texture = Texture2D.blackTexture;
        change_Secen(3);

    }
    /// <summary>
    /// Each language handler stores the name that the language branches compare against, then
    /// refreshes the labels and button order. "Indonesian" matches none of the named branches, so
    /// it takes the else branches, which use the ID keys.
    /// </summary>
    public void setting_中()
    {
        Global.系統語言 = "繁體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
    }
    public void setting_簡()
    {
        Global.系統語言 = "簡體中文";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
    }
    public void setting_英()
    {
        Global.系統語言 = "English";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
    }
    public void setting_印()
    {
        Global.系統語言 = "Indonesian";
        系統語言轉換();
        語言選擇按鈕();
        語言選擇面板.SetActive(false);
    }
    /// <summary>
    /// The current language's button goes last in bts and is moved to (1200, 1200), away from the
    /// others, which sit at x 0, 300 and 600 on y 0. For English the order is 中, 簡, 印, 英, so 中 is
    /// at 0, 簡 at 300 and 印 at 600. Both outer branches build the same arrays; the else branch
    /// first nulls the old entries.
    /// </summary>
    public void 語言選擇按鈕()
    {
        if (bts == null)
        {
            if (Global.系統語言 == "繁體中文")
            {
                bts = new Button[] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }
            else if (Global.系統語言 == "簡體中文")
            {
                bts = new Button[] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }
            else if (Global.系統語言 == "English")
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
            if (Global.系統語言 == "繁體中文")
            {
                bts = new Button[] { 簡按鈕, 英按鈕, 印按鈕, 中按鈕 };
            }
            else if (Global.系統語言 == "簡體中文")
            {
                bts = new Button[] { 中按鈕, 英按鈕, 印按鈕, 簡按鈕 };
            }
            else if (Global.系統語言 == "English")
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
            RectTransform rect = bts[i].GetComponent<RectTransform>();
            if (i == 3)
            {
                rect.anchoredPosition = new Vector2(300 * 4f, 300 * 4f);
            }
            else
            {
                rect.anchoredPosition = new Vector2(300 * i, 0f);
            }

        }
    }
    /// <summary>
    /// Loads by build index; the callers in this class stop the camera first, except the update
    /// poll.
    /// </summary>
    public void change_Secen(int _screenNum)
    {
        SceneManager.LoadScene(_screenNum);
    }
    /// <summary>
    /// Keys are the page prefix H05, a two-digit item number and a language code (CH, CS, EN or
    /// ID); the English title, for example, uses H0512EN. Every such key must be present for all
    /// labels to be filled.
    /// </summary>
    private void 系統語言轉換()
    {
        string 頁面 = "H05";
        if (Global.系統語言 == "繁體中文")
        {
            打卡時間.text = Global.系統語言字典[頁面 + "11CH"];
            打卡人員.text = Global.系統語言字典[頁面 + "07CH"];
            人員職稱.text = Global.系統語言字典[頁面 + "06CH"];
            上午上班.text = Global.系統語言字典[頁面 + "09CH"];
            下午下班.text = Global.系統語言字典[頁面 + "10CH"];
            目前打卡時段.text = Global.系統語言字典[頁面 + "08CH"];
            標題.text = Global.系統語言字典[頁面 + "12CH"];
            中.text = Global.系統語言字典[頁面 + "13CH"];
            英.text = Global.系統語言字典[頁面 + "14CH"];
            印.text = Global.系統語言字典[頁面 + "15CH"];
            選擇語言.text = Global.系統語言字典[頁面 + "16CH"];
            簡.text = Global.系統語言字典[頁面 + "17CH"];
        }
        else if (Global.系統語言 == "簡體中文")
        {
            打卡時間.text = Global.系統語言字典[頁面 + "11CS"];
            打卡人員.text = Global.系統語言字典[頁面 + "07CS"];
            人員職稱.text = Global.系統語言字典[頁面 + "06CS"];
            上午上班.text = Global.系統語言字典[頁面 + "09CS"];
            下午下班.text = Global.系統語言字典[頁面 + "10CS"];
            目前打卡時段.text = Global.系統語言字典[頁面 + "08CS"];
            標題.text = Global.系統語言字典[頁面 + "12CS"];
            中.text = Global.系統語言字典[頁面 + "13CS"];
            英.text = Global.系統語言字典[頁面 + "14CS"];
            印.text = Global.系統語言字典[頁面 + "15CS"];
            選擇語言.text = Global.系統語言字典[頁面 + "16CS"];
            簡.text = Global.系統語言字典[頁面 + "17CS"];
        }
        else if (Global.系統語言 == "English")
        {
            打卡時間.text = Global.系統語言字典[頁面 + "11EN"];
            打卡人員.text = Global.系統語言字典[頁面 + "07EN"];
            人員職稱.text = Global.系統語言字典[頁面 + "06EN"];
            上午上班.text = Global.系統語言字典[頁面 + "09EN"];
            下午下班.text = Global.系統語言字典[頁面 + "10EN"];
            目前打卡時段.text = Global.系統語言字典[頁面 + "08EN"];
            標題.text = Global.系統語言字典[頁面 + "12EN"];
            中.text = Global.系統語言字典[頁面 + "13EN"];
            英.text = Global.系統語言字典[頁面 + "14EN"];
            印.text = Global.系統語言字典[頁面 + "15EN"];
            選擇語言.text = Global.系統語言字典[頁面 + "16EN"];
            簡.text = Global.系統語言字典[頁面 + "17EN"];
        }
        else
        {
            打卡時間.text = Global.系統語言字典[頁面 + "11ID"];
            打卡人員.text = Global.系統語言字典[頁面 + "07ID"];
            人員職稱.text = Global.系統語言字典[頁面 + "06ID"];
            上午上班.text = Global.系統語言字典[頁面 + "09ID"];
            下午下班.text = Global.系統語言字典[頁面 + "10ID"];
            目前打卡時段.text = Global.系統語言字典[頁面 + "08ID"];
            標題.text = Global.系統語言字典[頁面 + "12ID"];
            中.text = Global.系統語言字典[頁面 + "13ID"];
            英.text = Global.系統語言字典[頁面 + "14ID"];
            印.text = Global.系統語言字典[頁面 + "15ID"];
            選擇語言.text = Global.系統語言字典[頁面 + "16ID"];
            簡.text = Global.系統語言字典[頁面 + "17ID"];
        }
    }
    /// <summary>
    /// Loads the Resources text asset Tran, splits it on '\n' and starts at index 1, so the first
    /// line is never read. Each key joins characters 0–2, 4–5 and 7–8, and the value is everything
    /// from index 10 on, so a line laid out as "H05,11,CH,..." yields key H0511CH. Lines that are
    /// too short, or that repeat a key, throw inside the try and are skipped silently.
    /// </summary>
    private void 初始化系統語言()
    {
        Global.系統語言資料 = (Resources.Load("Tran") as TextAsset).text.Split('\n');

        for (int i = 1; i <= Global.系統語言資料.Length; i++)
        {
            try
            {
                string 鍵 = Global.系統語言資料[i].ToString().Substring(0, 3) + Global.系統語言資料[i].ToString().Substring(4, 2) + Global.系統語言資料[i].ToString().Substring(7, 2);
                Global.系統語言字典.Add(鍵, Global.系統語言資料[i].ToString().Substring(10));
            }
            catch
            { }
        }
    }
}
