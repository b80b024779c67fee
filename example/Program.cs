using System;
using System.Threading;
using LuaFramework;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    // The start: the engine's part. It starts the stand-in server on 127.0.0.1, points the router
    // setting at it, loads the first scene and runs the player loop at 60 frames a second until the
    // game runs, printing what the screen shows.
    public static class Program
    {
        public static int Main(string[] args)
        {
            GameServer.GameServer server = GameServer.GameServer.Start();
            AppConst.RouterUrl = server.Url;
            Engine.RegisterScene("main", () => Scenes.MainScene());
            SceneManager.LoadScene("main");

            string shown = null;
            DateTime end = DateTime.UtcNow.AddSeconds(60);
            while (DateTime.UtcNow < end)
            {
                Engine.Tick(1f / 60f);
                Thread.Sleep(16);
                string now = Screen();
                if (now != shown) Console.WriteLine("[screen] " + (shown = now));
                if (Running())
                {
                    Console.WriteLine("[screen] the game is running");
                    server.DisposeAsync().AsTask().Wait();
                    return 0;
                }
            }
            Console.WriteLine("the game did not start");
            return 1;
        }

        static bool Running()
        {
            object[] running = AppFacade.Instance.GetManager<LuaManager>("LuaManager") != null ? Util.CallMethod("Game", "isRunning") : null;
            return running != null && running.Length > 0 && true.Equals(running[0]);
        }

        // What a player sees: the splash, the alert, the loading spinner or nothing yet.
        static string Screen()
        {
            GameObject splash = GameObject.Find("SplashScreen/Logo");
            if (splash != null && splash.GetComponent<Image>().enabled) return "splash";
            GameObject gui = GameObject.Find("CommonGUI");
            if (gui == null || !gui.GetComponent<Canvas>().enabled) return "blank";
            GameObject alert = GameObject.Find("CommonGUI/Alert/MessageText");
            if (alert != null && alert.GetComponent<Text>().text.Length > 0) return "alert: " + alert.GetComponent<Text>().text;
            GameObject spinner = GameObject.Find("CommonGUI/LoadingIndicator");
            if (spinner != null && spinner.GetComponent<Image>().enabled) return "loading";
            return "blank";
        }
    }
}
