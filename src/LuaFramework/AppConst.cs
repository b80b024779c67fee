namespace LuaFramework
{
    /// <summary>
    /// Settings of the client; the router overwrites most of them at boot.
    /// </summary>
    public static class AppConst
    {
        /// <summary>
        /// The router the boot asks first; Reset leaves it alone.
        /// </summary>
        public static string RouterUrl = "https://router.hime2.rennotra.com/";

        public static int ResourceVersion;
        public static string AppLanguage;
        public static string ClientVersion;
        public static string ResUrl;
        public static string AccountUrl;
        public static bool EnableH;
        public static int LoginType;
        public static bool InReview;
        public static string RemoteLogUrl;

        static AppConst()
        {
            Reset();
        }

        /// <summary>
        /// Restores the values the router overwrites.
        /// </summary>
        public static void Reset()
        {
            ResourceVersion = 0;
            AppLanguage = "ja";
            ClientVersion = "1.0.0";
            ResUrl = string.Empty;
            AccountUrl = string.Empty;
            EnableH = false;
            LoginType = 0;
            InReview = false;
            RemoteLogUrl = string.Empty;
        }
    }

    public static class ManagerName
    {
        public const string Game = "GameManager";
    }
}
