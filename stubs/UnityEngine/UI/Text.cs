// Stand-in for UnityEngine.UI text and canvas types (Unity is not available here): state only.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
    }

    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public string text { get; set; } = string.Empty;
        public Font font { get; set; }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        public float value { get; set; }
    }
}
