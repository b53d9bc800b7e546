// Stand-in for the UniWebView 5 plug-in (an embedded browser): keeps the URL loaded, whether it is shown, its
// frame and toolbar, so the player can show them. No page is fetched or drawn.
using System;
using UnityEngine;

public enum UniWebViewTransitionEdge { None, Top, Left, Bottom, Right }
public enum UniWebViewToolbarPosition { Top, Bottom }

public class UniWebViewEmbeddedToolbar
{
    internal bool shown;
    public void Show() => shown = true;
    public void SetPosition(UniWebViewToolbarPosition position) { }
    public void SetGoBackButtonText(string text) { }
    public void SetGoForwardButtonText(string text) { }
}

public class UniWebViewNativeResultPayload
{
    public string resultCode;
    public string data;
}

public class UniWebView : MonoBehaviour
{
    // No page is fetched: it never finishes loading, and no script runs in it.
#pragma warning disable CS0067
    public event Action<UniWebView, int, string> OnPageFinished;
#pragma warning restore CS0067
    public void EvaluateJavaScript(string jsString, Action<UniWebViewNativeResultPayload> completionHandler = null) =>
        completionHandler?.Invoke(new UniWebViewNativeResultPayload { resultCode = "-1", data = "" });

    internal string url;
    internal bool shown;
    internal Rect frame;

    public void Load(string url, bool skipEncoding = false, string readAccessURL = null) => this.url = url;
    public bool Show(bool fade = false, UniWebViewTransitionEdge edge = UniWebViewTransitionEdge.None, float duration = 0.4f, Action completionHandler = null)
    { shown = true; completionHandler?.Invoke(); return true; }
    public bool Hide(bool fade = false, UniWebViewTransitionEdge edge = UniWebViewTransitionEdge.None, float duration = 0.4f, Action completionHandler = null)
    { shown = false; completionHandler?.Invoke(); return true; }
    public Rect Frame { set => frame = value; }
    public RectTransform ReferenceRectTransform { set { } }
    public UniWebViewEmbeddedToolbar EmbeddedToolbar { get; } = new UniWebViewEmbeddedToolbar();
}
