using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each instance creates one web view in Start, laid out by panelRectTransform.
/// </summary>
public class www : MonoBehaviour
{
    private UniWebView webView;

    public RectTransform panelRectTransform; // Public RectTransform, assign via Inspector

    void Start()
    {
        // UniWebView is a MonoBehaviour that manages its own lifecycle.
        // It needs a GameObject to be attached to.
        GameObject webViewGameObject = new GameObject("UniWebView");
        // The new GameObject has no parent, so destroying this object leaves the web view and its
        // GameObject in the scene.
        webView = webViewGameObject.AddComponent<UniWebView>();

        // Set the reference RectTransform after adding the component
        webView.ReferenceRectTransform = panelRectTransform;

        // Load the web content using its built-in method
        webView.Load("http://203.0.113.10:8080/");
        webView.EmbeddedToolbar.Show();
        // Show the web view using its method
        webView.Show();
    }

    void Update()
    {
    }
}
