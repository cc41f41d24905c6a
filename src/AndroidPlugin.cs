/*
 * Connects Unity code to Java helper classes on Android. Each method first gets the current Unity
 * activity from UnityPlayer. It then passes that activity and its arguments to a static Java
 * method. The date picker also sends along a receiving GameObject name and method name.
 */
using System;
using UnityEngine;
using MaterialUI;
public class AndroidPlugin
{
	public static void ShowDatePickerDialog(string defaultDate, string resultDateFormat, string callbackGameObject, string callbackMethod, string style = "")
	{
		AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass androidSystem = new AndroidJavaClass("com.livesport.Picker");

		// The Java call is queued on the activity's UI thread, so this method returns before the
		// dialog appears.
		unityActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
		{
			androidSystem.CallStatic("showDatePickerDialog", unityActivity, defaultDate, resultDateFormat, callbackGameObject, callbackMethod, style);
		}));
	}

	public static bool Installed(string packageName){
		AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass androidSystem = new AndroidJavaClass("com.livesport.Utils");
		// The package name is trimmed before it goes to Java, so leading or trailing spaces are
		// dropped; a null name throws here.
		return androidSystem.CallStatic<bool>("isAppInstalled",unityActivity,packageName.Trim());
	}
	public static void Lauch(string packageName){
		AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass androidSystem = new AndroidJavaClass("com.livesport.Utils");
		androidSystem.CallStatic("lauch",unityActivity,packageName.Trim());
	}
	public static void OpenMarket(string packageName){
		AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass androidSystem = new AndroidJavaClass("com.livesport.Utils");
		androidSystem.CallStatic("openMarket",unityActivity,packageName.Trim());
	}
}
