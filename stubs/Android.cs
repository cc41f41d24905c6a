// Stand-in for the Android side that AndroidPlugin calls: a phone is not rebuilt. Its installed apps
// are listed in ANDROID_PACKAGES; its date picker confirms the date it opens on.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static AndroidJavaObject currentActivity = new AndroidJavaObject(new Activity());
        public static void UnitySendMessage(string gameObjectName, string methodName, string message) => GameObject.Find(gameObjectName).SendMessage(methodName, message);
    }

    public class Activity
    {
        /// <summary>
        /// The runnable always runs at once on the calling thread. Android's runOnUiThread queues
        /// it when the caller is not the UI thread.
        /// </summary>
        public void runOnUiThread(AndroidJavaRunnable runnable) => runnable();
    }
}

namespace com.livesport
{
    public class Utils
    {
        public static bool isAppInstalled(AndroidJavaObject activity, string packageName) =>
            (Environment.GetEnvironmentVariable("ANDROID_PACKAGES") ?? "").Split(',', StringSplitOptions.TrimEntries).Contains(packageName);
        public static void lauch(AndroidJavaObject activity, string packageName) => Debug.Log("[android] launch " + packageName);
        public static void openMarket(AndroidJavaObject activity, string packageName) => Debug.Log("[android] market://details?id=" + packageName);
    }

    public class Picker
    {
        public static void showDatePickerDialog(AndroidJavaObject activity, string defaultDate, string resultDateFormat, string callbackGameObject, string callbackMethod, string style)
        {
            var date = string.IsNullOrEmpty(defaultDate) ? DateTime.Today : DateTime.ParseExact(defaultDate, resultDateFormat, CultureInfo.InvariantCulture);
            com.unity3d.player.UnityPlayer.UnitySendMessage(callbackGameObject, callbackMethod, date.ToString(resultDateFormat, CultureInfo.InvariantCulture));
        }
    }
}
