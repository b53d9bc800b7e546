/*
 * Shows a complaint form in a UniWebView placed over a UI panel, and changes scene when the user
 * goes idle. Start fixes landscape orientation, works out a pixel scale and letterbox offsets from
 * a 1600×1000 reference layout, then builds the web view over the panel. Update counts idle
 * seconds. Past idleTime, it asks the page how long ago it saw input, and leaves only if the page
 * is idle as well.
 */
using UnityEngine;
using UnityEngine.UI;
using static Main;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public class 投訴信箱 : MonoBehaviour
{
	public CanvasScaler canvasScaler;
	private float timeSinceLastInteraction = 0f;
	public float idleTime = 300f;
	private UniWebView webView;

	public GameObject panel;
	private float scale;
	private float xbar;
	private float ybar;
	private RectTransform panelRectTransform;
	private bool 中;
	/// <summary>
	/// Set while a page query is pending, so Update does not start a new query every frame.
	/// </summary>
	private bool 檢查中;
	void Start()
	{
		// 強制橫向顯示
		Screen.autorotateToPortrait = false;
		Screen.orientation = ScreenOrientation.LandscapeLeft;

		float width = Screen.width;
		float height = Screen.height;
		float aspectRatio = width / height;

		if (canvasScaler == null){
			canvasScaler = GetComponent<CanvasScaler>();
		}
		// Screens wider than 16:10 match height, so the 1000-unit reference height fills the
		// screen with bars at the sides. For example, 1920×1080 gives scale 1.08, xbar 96 and ybar
		// 0.
		if (aspectRatio > 1.6){
			canvasScaler.matchWidthOrHeight = 1f;
		} else {
			canvasScaler.matchWidthOrHeight = 0f;
		}
		if (canvasScaler.matchWidthOrHeight == 0){
			scale = width / 1600;
			xbar = 0;
			ybar = (height - 1000 * scale) / 2;
		} else {
			scale = height / 1000;
			xbar = (width - 1600 * scale) / 2;
			ybar = 0;
		}

		panelRectTransform = panel.GetComponent<RectTransform>();
		網頁(panelRectTransform, scale, xbar, ybar);   // 尝试创建WebView
	}
	void Update()
	{
		if (!Global.快速登入) 
		{
			if (Input.anyKeyDown)
			{
				timeSinceLastInteraction = 0f;
			}
			else
			{
				timeSinceLastInteraction += Time.deltaTime;
				if (timeSinceLastInteraction > idleTime && !檢查中)
				{
					檢查中 = true;
					webView.EvaluateJavaScript("String(Date.now() - (window.__lastInput || 0))", (payload) =>
					{
						檢查中 = false;
						float ms;
						if (payload.resultCode == "0" && float.TryParse(payload.data, out ms) && ms / 1000f < idleTime)
						{
							// Taking the page's idle age means the next query comes only after the
							// rest of idleTime has passed.
							timeSinceLastInteraction = ms / 1000f;
						}
						else
						{
							// A failed script call or an unparsable result also counts as idle.
							change_Secen(1);  // 切换到场景1
						}
					});
				}
			}
		}
	}
	public void exit_click()
	{
		change_Secen(3);
	}
	public void 網頁(RectTransform panelRectTransform, float scale, float xbar, float ybar)
	{
		GameObject webViewGameObject = new GameObject("UniWebView");
		webView = webViewGameObject.AddComponent<UniWebView>();
		webView.Frame = new Rect(panelRectTransform.anchoredPosition.x * scale + xbar,
			-panelRectTransform.anchoredPosition.y * scale + ybar,
			 panelRectTransform.sizeDelta.x * scale,
			 panelRectTransform.sizeDelta.y * scale);
		webView.OnPageFinished += (view, statusCode, url) =>
		{
			// The __idleHook guard stops the listeners being added twice on the same page. Each
			// listener stamps __lastInput.
			view.EvaluateJavaScript("(function(){if(window.__idleHook)return;window.__idleHook=true;window.__lastInput=Date.now();var f=function(){window.__lastInput=Date.now();};['input','keydown','touchstart','mousedown','scroll'].forEach(function(e){document.addEventListener(e,f,true);});})();", null);
		};

		if (Global.系統語言 == "繁體中文" || Global.系統語言 == "簡體中文")
        {
			中 = true;
			webView.Load("https://complaints.example/form/zh/");// 中文
		}
		else
		{
			中 = false;
			webView.Load("https://complaints.example/form/id/"); //印尼文
		}
		webView.Show();
	}
	/// <summary>
	/// Switches to the other form language, with 中 tracking which one is loaded.
	/// </summary>
	public void setting()
    {
		if(中)
        {
			webView.Load("https://complaints.example/form/id/"); //印尼文
			中 = false;
        }
        else
        {
			webView.Load("https://complaints.example/form/zh/");// 中文
			中 = true;
		}
		webView.Show();
	}
	public void change_Secen(int _screenNum)
	{
		SceneManager.LoadScene(_screenNum); // 加载场景
	}
}
