using LuaFramework;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    // What the game's scenes hold, built by code as the engine would load them.
    public static class Scenes
    {
        static GameObject Child(GameObject parent, string name, params System.Type[] components)
        {
            GameObject go = new GameObject(name, components);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        // The common GUI that GameManager drives: the alert with its button, and the loading spinner.
        // GameManager keeps it for its whole life, so it is kept across scene loads.
        public static GameObject CommonGUI()
        {
            GameObject gui = new GameObject("CommonGUI", typeof(RectTransform), typeof(Canvas), typeof(DontDestroyOnLoad));
            GameObject alert = Child(gui, "Alert", typeof(RectTransform));
            Child(alert, "MessageText", typeof(RectTransform), typeof(Text));
            GameObject button = Child(alert, "ConfirmBtn", typeof(RectTransform), typeof(Image), typeof(Button));
            Child(button, "BtnText", typeof(RectTransform), typeof(Text)).GetComponent<Text>().text = "OK";
            Child(gui, "LoadingIndicator", typeof(RectTransform), typeof(Image)).GetComponent<Image>().enabled = false;
            return gui;
        }
    
        // The alert texts that the real scene sets in the inspector.
        public static Main.LocalizedMessageSetting Japanese()
        {
            return new Main.LocalizedMessageSetting
            {
                loadRouterErrorMessage = "サーバーに接続できませんでした。",
                resourceManagerSetupFailMessage = "リソースの準備に失敗しました。",
                luaManagerSetupFailMessage = "ゲームデータの読み込みに失敗しました。",
                clientVersionFailMessage = "新しいバージョンがあります。更新してください。",
            };
        }

        public static Main.LocalizedMessageSetting TraditionalChinese()
        {
            return new Main.LocalizedMessageSetting
            {
                loadRouterErrorMessage = "無法連線到伺服器。",
                resourceManagerSetupFailMessage = "資源準備失敗。",
                luaManagerSetupFailMessage = "遊戲資料讀取失敗。",
                clientVersionFailMessage = "有新版本，請更新。",
            };
        }

        // The first scene, "main": the GameManager host, the common GUI, the splash (one blank
        // placeholder image) and Main, which runs the boot.
        public static Main MainScene()
        {
            new GameObject("GameManager");
            CommonGUI();
            GameObject splashRoot = new GameObject("SplashScreen", typeof(RectTransform));
            GameObject image = Child(splashRoot, "Logo", typeof(RectTransform), typeof(Image), typeof(Button));
            SplashScreen splash = splashRoot.AddComponent<SplashScreen>();
            splash.splashImages = new[] { image.GetComponent<Image>() };
            splashRoot.SetActive(false);

            Main main = new GameObject("Main").AddComponent<Main>();
            main.splashScreen = splash;
            main.japaneseLanguage = Japanese();
            main.traditionalChineseLanguage = TraditionalChinese();
            return main;
        }
    }
}
