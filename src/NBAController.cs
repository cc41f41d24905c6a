/*
 * Shows the sport pages inside a UniWebView. Start creates the view, places it over rect, sets the
 * user agent and loads the event page. The button handlers and the date-picker callback load more
 * pages through WebviewLoad, which adds client details to a ServerConfig base URL. When a page
 * finishes loading, the view is shown and the loading indicator is hidden after a short delay.
 * Messages from the page can open the date picker, change the title, trigger ad actions or call
 * the AndroidPlugin helpers.
 */
using AdsGame;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NBAController : MonoBehaviour {
    private UniWebView webView;
    public RectTransform rect;
    public GameObject loading;
    private IEnumerator stopLoading;

    public Text titleText;
    /// <summary>
    /// This field is static, so one value is shared by every instance. Start copies it into
    /// titleText, and a "titletext" message can replace it later.
    /// </summary>
    public static string titleTextString = "MLB";

    /// <summary>
    /// Every Click* path is built from this value, for example "/mlb/score".
    /// </summary>
    private string tournament = "mlb";
    #region 日期选择
    // 传过去的默认日期
    public string defaultDate = string.Empty;
    // 返回的日期格式
    private string resultDateFormat = "yyyy/MM/dd";
    public string style = "android:Theme.DeviceDefault.Light.Dialog.Alert";
    #endregion
    // Use this for initialization
    void Start () {
        titleText.text = titleTextString;
        GameObject webViewGameObject = new GameObject("UniWebView");
        webView = webViewGameObject.AddComponent<UniWebView>();

        UniWebView.SetAllowInlinePlay(true);
        webView.ReferenceRectTransform = rect;
        // The user agent comes from the PlayerPrefs key "AGENT". If that key is not set, the
        // literal iPhone Safari string is used.
        webView.SetUserAgent(PlayerPrefs.GetString("AGENT", "Mozilla/5.0 (iPhone; CPU iPhone OS 8_0 like Mac OS X) AppleWebKit/600.1.4 (KHTML, like Gecko) Version/8.0 Mobile/12A365 Safari/600.1.4"));

        webView.OnPageFinished += (view, statusCode, url) => {
            webView.Show();
            // Any pending hide coroutine is stopped before a new one starts, so only one timer is
            // running. The stopLoading reference is kept so that it can be stopped.
            if (stopLoading != null) StopCoroutine(stopLoading);
            StartCoroutine(stopLoading = StopLoading());
        };
        webView.OnMessageReceived += OnReceivedMessage;

        ClickEvent();
    }

    public void Back()
    {
        AdsManager.Instance.Action("back");
    }

    IEnumerator StopLoading()
    {
        // A realtime wait is not affected by Time.timeScale.
        yield return new WaitForSecondsRealtime(0.1f);
        loading.SetActive(false);
    }
    void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
    {
        Debug.Log(message.RawMessage);
        Debug.Log(message.Path);
        if (message.Path == "datepicker")
        {
            ShowDatePicker();
        }else if(message.Path == "titletext")
        {
            titleText.text = message.Args["data"];
        }else if(message.Path == "actionads"){
            AdsManager.Instance.Action(message.Args["data"]);
        }else if(message.Path == "showads"){
            AdsManager.Instance.Action("");
        }else if(message.Path == "lauch"){
            AndroidPlugin.Lauch(message.Args["data"]);
        }else if (message.Path == "open")
        {
            AndroidPlugin.OpenMarket(message.Args["data"]);
        }else if (message.Path == "live")
        {
            // The URL is taken from everything after the literal prefix, so any '&' parts it
            // contains stay in it.
            Live(message.RawMessage.Replace("uniwebview://live?data=",""));
        }
        else
        {
            Debug.Log("not found");
        }
    }
    void Live(string url){
        AdsManager.Instance.Action("live");
        Debug.Log("live url "+url);
        webView.Load(url);
    }

    public static string PlatformName()
    {

        return "ANDROID";
    }

    void WebviewLoad(string param){
        loading.SetActive(true);
        // If param already has a query, the extra fields are joined with '&'. Otherwise '?' starts
        // the query. For example, "/mlb/score?date=X" becomes
        // "...score?date=X&type=ANDROID&width=...".
        if (param.Contains("?"))
        {
            webView.Load(ServerConfig.BaseUrl()
                     + param
                     + "&type=" + PlatformName()
                     + "&width=" + Screen.width
                     + "&height=" + Screen.height
                     + "&version="+"1"
                     +"&packageName="+ServerConfig.getPackageName()
                     +"&debug="+ServerConfig.IsEnableLog());

        }
        else
        {
            webView.Load(ServerConfig.BaseUrl()
                     + param
                     + "?type=" + PlatformName()
                     + "&width=" + Screen.width
                     + "&height=" + Screen.height
                     +"&version="+"1"
                     +"&packageName="+ServerConfig.getPackageName()
                     +"&debug="+ServerConfig.IsEnableLog());
        }
    }

    public void ClickEvent()
    {
        AdsManager.Instance.Action("event");
        WebviewLoad("/" + tournament + "/event");
    }
    public void ClickScore()
    {
        AdsManager.Instance.Action("score");
        WebviewLoad("/" + tournament + "/score");
    }
    public void ClickStanding()
    {
        AdsManager.Instance.Action("stand");
        WebviewLoad("/" + tournament + "/standing");
    }
    public void ClickTeam()
    {
        AdsManager.Instance.Action("team");
        WebviewLoad("/" + tournament + "/team");
    }

    public void ShowDatePicker()
    {
        AdsManager.Instance.Action("date");
        // The GameObject name and method name are passed as strings. Renaming this object or
        // ReceiveChooseDateResult would break the link between them.
        AndroidPlugin.ShowDatePickerDialog(defaultDate, resultDateFormat, gameObject.name, "ReceiveChooseDateResult", style); // 调用安卓定义的方法
    }

    private void ReceiveChooseDateResult(string result)
    {
        Debug.LogError(result);
        // Reloads the score page for the date that was returned, in resultDateFormat (yyyy/MM/dd).
        WebviewLoad("/" + tournament + "/score?date=" + result);
        webView.Show();
    }
}
