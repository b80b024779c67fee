// Stand-in for UnityEngine.UI text, canvas and slider types (Unity is not available here): state only.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
    }

    public class Canvas : Behaviour
    {
        public bool overrideSorting;
        public int sortingOrder;
    }
}

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public string text { get; set; } = string.Empty;
        public Font font { get; set; }
        public FontStyle fontStyle { get; set; }
        public int fontSize { get; set; } = 14;
        public float lineSpacing { get; set; } = 1f;

        // One quad a character, each fontSize/2 wide, left to right from the rect's left edge.
        protected override void Populate(VertexHelper vh)
        {
            float left = rectTransform != null ? rectTransform.rect.xMin : 0f;
            float w = fontSize * 0.5f;
            for (int i = 0; i < text.Length; i++) vh.AddQuad(left + i * w, 0, left + (i + 1) * w, fontSize, color);
        }
    }

    public class Slider : Selectable
    {
        public float value { get; set; }
    }
}
