// Stand-in for UnityEngine.UI's graphics, controls and mesh effects (Unity is not available
// here): state only. A graphic's mesh is built on request (Graphic.BuildMesh): an image gives one
// quad over its rect, a text one quad a character; then the object's mesh effects modify it.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }
}

namespace UnityEngine
{
    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public float pixelsPerUnit = 100f;
        public Rect rect;
        public Vector2 pivot;
        public Rect textureRect;
        public Vector2[] vertices = new Vector2[0];
        public Vector2[] uv = new Vector2[0];
        public ushort[] triangles = new ushort[0];
    }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
}

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        readonly List<UIVertex> _verts = new List<UIVertex>();
        readonly List<int> _indices = new List<int>();

        public int currentVertCount { get { return _verts.Count; } }
        public int currentIndexCount { get { return _indices.Count; } }

        public void Clear() { _verts.Clear(); _indices.Clear(); }
        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = _verts[i]; }
        public void SetUIVertex(UIVertex vertex, int i) { _verts[i] = vertex; }
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0) { _verts.Add(new UIVertex { position = position, color = color, uv0 = uv0 }); }
        public void AddTriangle(int idx0, int idx1, int idx2) { _indices.Add(idx0); _indices.Add(idx1); _indices.Add(idx2); }

        // One vertex a triangle corner, in index order.
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in _indices) stream.Add(_verts[i]);
        }

        internal void AddQuad(float x0, float y0, float x1, float y1, Color32 color)
        {
            int start = _verts.Count;
            AddVert(new Vector3(x0, y0), color, new Vector2(0, 0));
            AddVert(new Vector3(x0, y1), color, new Vector2(0, 1));
            AddVert(new Vector3(x1, y1), color, new Vector2(1, 1));
            AddVert(new Vector3(x1, y0), color, new Vector2(1, 0));
            AddTriangle(start, start + 1, start + 2);
            AddTriangle(start + 2, start + 3, start);
        }

        public List<UIVertex> vertices { get { return new List<UIVertex>(_verts); } }
        public List<int> indices { get { return new List<int>(_indices); } }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        // The graphic's mesh as the canvas would draw it, after the object's mesh effects.
        public VertexHelper BuildMesh()
        {
            VertexHelper vh = new VertexHelper();
            Populate(vh);
            foreach (BaseMeshEffect effect in GetComponents<BaseMeshEffect>()) effect.ModifyMesh(vh);
            return vh;
        }

        protected virtual void Populate(VertexHelper vh)
        {
            Rect r = rectTransform != null ? rectTransform.rect : new Rect(-50, -50, 100, 100);
            vh.AddQuad(r.xMin, r.yMin, r.xMax, r.yMax, color);
        }
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        public Type type = Type.Simple;
        public Sprite sprite { get; set; }
        Sprite _overrideSprite;
        public Sprite overrideSprite { get { return _overrideSprite ?? sprite; } set { _overrideSprite = value; } }

        // The rect takes the sprite's size in pixels.
        public void SetNativeSize()
        {
            // Uses sprite, not overrideSprite, and the raw pixel size, whereas Unity's
            // SetNativeSize uses the active sprite, divides by its pixels per unit relative to the
            // canvas reference pixels per unit, and sets anchorMax to anchorMin.
            if (sprite != null && rectTransform != null) rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }

        /// <summary>
        /// Always true in this stub; Unity's Image tests the sprite's alpha at the point when
        /// alphaHitTestMinimumThreshold is above zero.
        /// </summary>
        public virtual bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera) { return true; }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class LayoutElement : UIBehaviour { }

    public class CanvasScaler : UIBehaviour
    {
        public float matchWidthOrHeight;
    }

    public class Selectable : UIBehaviour { }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Scrollbar : Selectable
    {
        /// <summary>
        /// A plain field here: setting it neither clamps to 0 to 1 nor raises an event, unlike
        /// Unity's Scrollbar.value.
        /// </summary>
        public float value;
        public float size = 0.2f;
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        bool _isOn;

        // Changing it raises onValueChanged, as a click would.
        public bool isOn
        {
            get { return _isOn; }
            set { if (_isOn == value) return; _isOn = value; onValueChanged.Invoke(value); }
        }
    }

    public class InputField : Selectable
    {
    }
}
