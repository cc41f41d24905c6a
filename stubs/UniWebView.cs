// Stand-in for the UniWebView plug-in: a web view renders nothing here; it prints what it loads and shows.
// A uniwebview:// address is a message from a page to the app, handed to OnMessageReceived.
using System;
using System.Collections.Generic;
using System.Web;
using UnityEngine;

public class UniWebViewMessage
{
    public string RawMessage, Path;
    public Dictionary<string, string> Args = new Dictionary<string, string>();
}

public class UniWebView : MonoBehaviour
{
    public RectTransform ReferenceRectTransform;
    public event Action<UniWebView, int, string> OnPageFinished;
    public event Action<UniWebView, UniWebViewMessage> OnMessageReceived;

    public static void SetAllowInlinePlay(bool flag) { }
    public void SetUserAgent(string agent) => Debug.Log("[webview] agent " + agent);
    public void Show() => Debug.Log("[webview] shown");

    public void Load(string url)
    {
        const string scheme = "uniwebview://";
        if (!url.StartsWith(scheme))
        {
            Debug.Log("[webview] load " + url);
            OnPageFinished?.Invoke(this, 200, url);
            return;
        }
        var parts = url.Substring(scheme.Length).Split('?', 2);
        var query = HttpUtility.ParseQueryString(parts.Length > 1 ? parts[1] : "");
        var message = new UniWebViewMessage { RawMessage = url, Path = parts[0] };
        foreach (string key in query) message.Args[key ?? ""] = query[key];
        OnMessageReceived?.Invoke(this, message);
    }
}
