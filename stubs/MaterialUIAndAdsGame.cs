// Stand-ins for MaterialUI's ToastManager, which prints the toast, and the AdsGame SDK: it shows no ad,
// and its config server's settings come from this machine's environment variables.
using System;
using UnityEngine;

namespace MaterialUI
{
    public static class ToastManager
    {
        public static void Show(string content, float duration, Color textColor, Color backgroundColor, int fontSize) => Debug.Log("[toast] " + content);
    }
}

namespace AdsGame
{
    public class AdsManager
    {
        public static AdsManager Instance { get; } = new AdsManager();
        public void Action(string name) => Debug.Log("[ads] " + name);
    }

    public static class ServerConfig
    {
        static string Setting(string name) => Environment.GetEnvironmentVariable(name);
        public static string BaseUrl() => Setting("SERVER_URL");
        public static string getPackageName() => Setting("PACKAGE_NAME");
        public static bool IsEnableNBA() => Setting("ENABLE_NBA") == "true";
        public static bool IsEnableNFL() => Setting("ENABLE_NFL") == "true";
        public static bool IsEnableNCAAF() => Setting("ENABLE_NCAAF") == "true";
        public static bool IsEnableLog() => Setting("ENABLE_LOG") == "true";
    }
}
