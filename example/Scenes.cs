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
        public static GameObject CommonGUI()
        {
            GameObject gui = new GameObject("CommonGUI", typeof(RectTransform), typeof(Canvas));
            GameObject alert = Child(gui, "Alert", typeof(RectTransform));
            Child(alert, "MessageText", typeof(RectTransform), typeof(Text));
            GameObject button = Child(alert, "ConfirmBtn", typeof(RectTransform), typeof(Image), typeof(Button));
            Child(button, "BtnText", typeof(RectTransform), typeof(Text)).GetComponent<Text>().text = "OK";
            Child(gui, "LoadingIndicator", typeof(RectTransform), typeof(Image));
            return gui;
        }
    }
}
