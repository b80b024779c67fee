/*
 * Calls the handlers a UI event would reach, passing one shared PointerEventData instead of going
 * through an event system, then checks which callbacks fired and in what order. Frames advances
 * the engine wherever a component acts over time: long presses, cursor setup, blinking eyes and
 * camera touches. Raycast filters are queried directly with local points. Mesh effects are checked
 * through the vertices that BuildMesh returns after the effect is added.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // Pointer, click and image helpers: the test calls the handlers a UI event would call.
    public class UiPointerTests : World
    {
        /// <summary>
        /// One shared instance, so the drag handlers can check by reference that the same event
        /// object is passed through.
        /// </summary>
        static readonly PointerEventData Pointer = new PointerEventData();

        [Fact]
        public void EventTriggerListenerRaisesEveryEventAndCopiesClicks()
        {
            GameObject button = new GameObject("Button");
            EventTriggerListener listener = EventTriggerListener.Get(button);
            // Get returns the listener already on the object instead of adding a second one.
            Assert.Same(listener, EventTriggerListener.Get(button));
            List<string> got = new List<string>();
            listener.onClick += go => got.Add("click " + go.name);
            listener.onDown += go => got.Add("down " + go.name);
            listener.onEnter += go => got.Add("enter " + go.name);
            listener.onExit += go => got.Add("exit " + go.name);
            listener.onUp += go => got.Add("up " + go.name);
            listener.onSelect += go => got.Add("select " + go.name);
            listener.onUpdateSelect += go => got.Add("update " + go.name);
            listener.onDrag += (go, e) => got.Add(e == Pointer ? "drag " + go.name : "drag");
            listener.onEndDrag += (go, e) => got.Add(e == Pointer ? "end " + go.name : "end");
            listener.OnPointerEnter(Pointer); listener.OnPointerDown(Pointer); listener.OnPointerUp(Pointer);
            listener.OnPointerClick(Pointer); listener.OnPointerExit(Pointer); listener.OnSelect(Pointer);
            listener.OnUpdateSelected(Pointer); listener.OnDrag(Pointer); listener.OnEndDrag(Pointer);
            Assert.Equal(new[] { "enter Button", "down Button", "up Button", "click Button", "exit Button", "select Button", "update Button", "drag Button", "end Button" }, got);

            GameObject other = new GameObject("Other");
            // The clicks are copied to other before removeAllClick runs on button. Afterwards a
            // click on button reports nothing, while other keeps the copied handler, which
            // receives other itself.
            EventTriggerListener.addClickByObj(other, button);
            EventTriggerListener.removeAllClick(button);
            got.Clear();
            listener.OnPointerClick(Pointer);
            EventTriggerListener.Get(other).OnPointerClick(Pointer);
            Assert.Equal(new[] { "click Other" }, got);
        }

        [Fact]
        public void ALongPressBeginsAfterAMomentAndAShortOneClicks()
        {
            LongEvent press = LongEvent.Get(new GameObject("Hold"));
            List<string> got = new List<string>();
            press.onLongBegin += go => got.Add("begin");
            press.onLongEnd += go => got.Add("end");
            press.onLongClick += go => got.Add("click");

            // A press released after 5 frames gives end and click but no begin.
            press.OnPointerDown(Pointer);
            Frames(5);
            press.OnPointerUp(Pointer);
            press.OnPointerClick(Pointer);
            // A press held for 20 frames gives begin, then end on release, and the click after it
            // is swallowed.
            press.OnPointerDown(Pointer);
            Frames(20);
            press.OnPointerUp(Pointer);
            press.OnPointerClick(Pointer);
            Assert.Equal(new[] { "end", "click", "begin", "end" }, got);
        }

        [Fact]
        public void ATouchRaycastsToABoxAndClicksIt()
        {
            GameObject cam = new GameObject("Main Camera", typeof(Camera), typeof(CameraClick));
            // The camera sits 10 units in front of the origin with the box 2 units to its right.
            // Of the two touches, one 200 px right of centre and one at centre, only one reaches
            // the box's Click3D, which passes the box itself.
            cam.transform.position = new Vector3(0, 0, -10);
            GameObject box = new GameObject("Box", typeof(BoxCollider));
            box.transform.position = new Vector3(2, 0, 0);
            List<GameObject> clicked = new List<GameObject>();
            Click3D.Get(box).onClick += go => clicked.Add(go);

            Engine.Touch(new Vector2(Screen.width / 2f + 200, Screen.height / 2f));
            Frames(1);
            Engine.Touch(new Vector2(Screen.width / 2f, Screen.height / 2f));
            Frames(1);
            Assert.Equal(new[] { box }, clicked);
        }

        [Fact]
        public void TheCursorAndAnimationEventsAreForwarded()
        {
            Texture2D normal = new Texture2D(8, 8);
            HMouse mouse = new GameObject("Mouse").AddComponent<HMouse>();
            mouse.mouseNormal = normal;
            // After one frame HMouse has set its normal texture. After the cursor is cleared,
            // OnPointerEnter puts the same texture back.
            Frames(1);
            Assert.Same(normal, Cursor.texture);
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
            mouse.OnPointerEnter();
            Assert.Same(normal, Cursor.texture);

            AnimationEvt evt = new GameObject("Anim").AddComponent<AnimationEvt>();
            int fired = 0;
            evt.onMes = new UnityEvent();
            evt.onMes.AddListener(() => fired++);
            // SendMessage of "OnMessage" invokes onMes exactly once.
            evt.gameObject.SendMessage("OnMessage");
            Assert.Equal(1, fired);
        }

        /// <summary>
        /// The sprites are named so that overrideSprite.name shows the current eye state.
        /// </summary>
        static Sprite[] Sprites() { return new[] { new Sprite { name = "open" }, new Sprite { name = "closing" }, new Sprite { name = "closed" } }; }

        [Fact]
        public void EyesBlinkThroughTheirSprites()
        {
            Sprite[] s = Sprites();
            GameObject face = new GameObject("Face", typeof(RectTransform), typeof(Image));
            ImageEyeBlink blink = face.AddComponent<ImageEyeBlink>();
            blink.openedImage = s[0]; blink.closingImage = s[1]; blink.closedImage = s[2];
            blink.setInterval(0.5f);
            blink.setEyeMotion(0.1f, 0.1f, 0.1f);
            Image image = face.GetComponent<Image>();
            List<string> seen = new List<string>();
            for (int i = 0; i < 40; i++)
            {
                Frames(1);
                // Only changes are recorded, so seen lists the states in turn. The eyes close
                // through closing and reopen through closing again before the next blink.
                if (seen.Count == 0 || seen[seen.Count - 1] != image.overrideSprite.name) seen.Add(image.overrideSprite.name);
            }
            Assert.Equal(new[] { "open", "closing", "closed", "closing", "open", "closing" }, seen.GetRange(0, 6));

            GameObject other = new GameObject("Other", typeof(RectTransform), typeof(Image));
            // ImageEmotion is set up while inactive. After activation it stays open for 10 frames
            // and starts changing sprites only after setBlink(true).
            other.SetActive(false);
            ImageEmotion emotion = other.AddComponent<ImageEmotion>();
            emotion.openedImage = s[0]; emotion.closingImage = s[1]; emotion.closedImage = s[2];
            emotion.setInterval(0.5f);
            other.SetActive(true);
            Frames(10);
            Assert.Equal("open", other.GetComponent<Image>().overrideSprite.name);
            emotion.setBlink(true);
            Frames(3);
            Assert.NotEqual("open", other.GetComponent<Image>().overrideSprite.name);
        }

        [Fact]
        public void RaycastsHitOnlyOpaquePixelsOrOutsideTheHole()
        {
            // The sprite is the left half of an atlas whose right half is opaque.
            Texture2D tex = new Texture2D(8, 4);
            // Columns 0 and 1 are opaque and columns 2 and 3 transparent; the opaque right half of
            // the atlas lies outside the sprite's rect.
            for (int y = 0; y < 4; y++) { tex.SetPixel(0, y, Color.white); tex.SetPixel(1, y, Color.white); }
            for (int x = 4; x < 8; x++) for (int y = 0; y < 4; y++) tex.SetPixel(x, y, Color.white);
            GameObject go = new GameObject("Img", typeof(RectTransform), typeof(Image));
            go.GetComponent<RectTransform>().sizeDelta = new Vector2(4, 4);
            go.GetComponent<Image>().sprite = new Sprite { texture = tex, textureRect = new Rect(0, 0, 4, 4) };
            go.GetComponent<Image>().type = Image.Type.Sliced;
            ImageRaycastFilter filter = go.AddComponent<ImageRaycastFilter>();
            // Adding the filter turns a Sliced image into Simple.
            Assert.Equal(Image.Type.Simple, go.GetComponent<Image>().type);
            // With a 4 x 4 rect centred on its pivot, x = -1.5 maps to 0.5 px from the left edge,
            // an opaque column 0, so it is valid. x = 1.5 maps to 3.5 px, a transparent column 3,
            // so it is not; reversed inverts the result.
            Assert.True(filter.IsRaycastLocationValid(new Vector2(-1.5f, 0), null));
            Assert.False(filter.IsRaycastLocationValid(new Vector2(1.5f, 0), null));
            filter.reversed = true;
            Assert.True(filter.IsRaycastLocationValid(new Vector2(1.5f, 0), null));

            GameObject mask = new GameObject("Mask", typeof(RectTransform));
            ImageRaycastRect rect = mask.AddComponent<ImageRaycastRect>();
            // Without a clickArea every point is valid. With the hole at (100, 100), a point next
            // to it is blocked and a point 100 units away passes.
            Assert.True(rect.IsRaycastLocationValid(Vector2.zero, null));
            GameObject hole = new GameObject("Hole", typeof(RectTransform));
            hole.transform.position = new Vector3(100, 100, 0);
            rect.clickArea = hole.transform;
            Assert.False(rect.IsRaycastLocationValid(new Vector2(110, 90), null));
            Assert.True(rect.IsRaycastLocationValid(new Vector2(200, 100), null));
        }

        [Fact]
        public void MeshEffectsReshapeTheImageAndSpaceTheText()
        {
            GameObject go = new GameObject("Poly", typeof(RectTransform), typeof(Image));
            go.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 200);
            go.GetComponent<Image>().overrideSprite = new Sprite
            {
                pixelsPerUnit = 100,
                rect = new Rect(0, 0, 50, 100),
                vertices = new[] { new Vector2(0, 0), new Vector2(0.5f, 0), new Vector2(0.5f, 0.5f), new Vector2(0, 0.5f), new Vector2(0.25f, 1f) },
                uv = new Vector2[5],
                triangles = new ushort[] { 0, 1, 2, 0, 2, 3, 3, 2, 4 },
            };
            go.AddComponent<PolygonImage>();
            VertexHelper poly = go.GetComponent<Image>().BuildMesh();
            // PolygonImage builds the mesh from the sprite's own 5 vertices and 9 triangle
            // indices.
            Assert.Equal(5, poly.currentVertCount);
            Assert.Equal(9, poly.currentIndexCount);
            // The 50 x 100 sprite spread over the 100 x 200 image centred on its pivot.
            Assert.Equal(new Vector3(50, -100, 0), poly.vertices[1].position);
            Assert.Equal(new Vector3(0, 100, 0), poly.vertices[4].position);

            GameObject label = new GameObject("Label", typeof(RectTransform), typeof(Text));
            label.GetComponent<Text>().text = "abc";
            label.AddComponent<TextSpacing>()._textSpacing = 2f;
            List<UIVertex> verts = label.GetComponent<Text>().BuildMesh().vertices;
            float[] lefts = { verts[0].position.x, verts[4].position.x, verts[8].position.x };
            // Each character is moved right by 2 for every character before it: 0, then 2, then 4
            // added to its left edge.
            Assert.Equal(new[] { -50f, -43f + 2f, -36f + 4f }, lefts);
            // Vertices 4 and 5 of the shifted character share the same x.
            Assert.Equal(verts[4].position.x, verts[5].position.x);
        }
    }
}
