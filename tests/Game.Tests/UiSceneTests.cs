using System.Collections.Generic;
using System.Linq;
using LuaFramework;
using LuaInterface;
using Spine.Unity;
using uTools;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // Lists, scene helpers, localisation and the uTools tweens, driven by Engine.Tick.
    public class UiSceneTests : World
    {
        /// <summary>
        /// Builds a UI object: RectTransform always comes first, then any extra component types, so
        /// code that reads sizeDelta or anchoredPosition finds a RectTransform.
        /// </summary>
        static GameObject Ui(string name, params System.Type[] types)
        {
            return new GameObject(name, new[] { typeof(RectTransform) }.Concat(types).ToArray());
        }

        /// <summary>
        /// Deactivates the object before adding T, so Unity holds back the component's Awake and
        /// OnEnable until the test reactivates it after filling in its fields.
        /// </summary>
        static T Inactive<T>(GameObject go) where T : Component
        {
            go.SetActive(false);
            return go.AddComponent<T>();
        }

        [Fact]
        public void AScrollerRecyclesItsItemsAsTheContentMoves()
        {
            // The prefab stays inactive, so only the clones the scroller makes are expected to
            // show up.
            GameObject item = Ui("Item");
            item.SetActive(false);
            RectTransform content = Ui("Content").GetComponent<RectTransform>();
            UIScroller scroller = Inactive<UIScroller>(Ui("List"));
            scroller.itemPrefab = item;
            scroller._content = content;
            scroller.cellHeight = 50;
            scroller.cellPadiding = 10;
            scroller.viewCount = 3;
            scroller.gameObject.SetActive(true);
            // Setting DataCount after activation is what lays out the list; with 10 rows of 50 and
            // 9 gaps of 10 the content is 10*50 + 9*10 = 590 tall.
            scroller.DataCount = 10;
            Assert.Equal(590f, content.sizeDelta.y);
            UIScrollIndex[] items = content.GetComponentsInChildren<UIScrollIndex>();
            // Only viewCount rows exist at once, so three items carry indexes 0 to 2 out of ten.
            Assert.Equal(new[] { 0, 1, 2 }, items.Select(i => i.Index).OrderBy(i => i));
            // Row n sits at -n*(cellHeight + padding), so index 2 is at -2*60 = -120.
            Assert.Equal(new Vector3(0, -120, 0), items.Single(i => i.Index == 2).transform.localPosition);

            // Scrolling 130 down passes two full rows of 60, so the first visible row becomes
            // index 2 and the three recycled items show 2, 3 and 4.
            content.anchoredPosition = new Vector2(0, 130);
            scroller.OnValueChange(Vector2.zero);
            UIScrollIndex[] moved = content.GetComponentsInChildren<UIScrollIndex>();
            Assert.Equal(new[] { 2, 3, 4 }, moved.Select(i => i.Index).OrderBy(i => i));
            // Recycling reuses the existing children rather than adding new ones.
            Assert.Equal(3, content.childCount);

            scroller.DelItem(0);
            // Deleting one row leaves 9: 9*50 + 8*10 = 530.
            Assert.Equal(530f, content.sizeDelta.y);
            scroller.AddItem(0);
            Assert.Equal(10, scroller.DataCount);
            scroller.DataCount = 0;
            // With no data the content collapses to zero height.
            Assert.Equal(0f, content.sizeDelta.y);
        }

        [Fact]
        public void AMultiScrollerFillsAGridAndTellsWhichItemShowsWhat()
        {
            GameObject item = Ui("Cell");
            RectTransform content = Ui("Content").GetComponent<RectTransform>();
            UIMultiScroller grid = Ui("Grid").AddComponent<UIMultiScroller>();
            grid.itemPrefab = item;
            grid._content = content;
            grid.maxPerLine = 3;
            grid.viewCount = 2;
            grid.cellWidth = grid.cellHeight = 100;
            Dictionary<int, GameObject> shown = new Dictionary<int, GameObject>();
            // The callback records the last object handed out for each data index, which is how
            // the grid reports what it shows.
            grid.onItemValueChange += (go, index) => shown[index] = go;
            grid.Init(8);
            // Two visible rows of three columns give six cells, indexes 0 to 5.
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, shown.Keys.OrderBy(k => k));
            // Index 5 is column 5 % 3 = 2 and row 5 / 3 = 1, so it sits at (2*100, -1*100).
            Assert.Equal(new Vector3(200, -100, 0), shown[5].transform.localPosition);
            // Eight items need ceil(8/3) = 3 rows of 100.
            Assert.Equal(300f, content.sizeDelta.y);

            shown.Clear();
            // Scrolling one row down shows rows 1 and 2, indexes 3 to 8; only 6 and 7 are new, so
            // the callback fires just for them.
            content.anchoredPosition = new Vector2(0, 100);
            grid.OnValueChange(Vector2.zero);
            Assert.Equal(new[] { 6, 7 }, shown.Keys.OrderBy(k => k));
            // Index 8 is past the 8 items, so exactly one slot is expected to be turned off.
            Assert.Single(content.GetComponentsInChildren<UIEnhancedMultiScrollIndex>(true), i => !i.IsActive && !i.gameObject.activeSelf);

            content.anchoredPosition = Vector2.zero;
            grid.DataCount = 3;
            // Shrinking to 3 items while back at the top leaves only the first row active.
            Assert.Equal(new[] { 0, 1, 2 }, content.GetComponentsInChildren<UIEnhancedMultiScrollIndex>().Select(i => i.Index).OrderBy(i => i));
        }

        [Fact]
        public void ScrollbarsStepAndPagesTakeAndDropElements()
        {
            GameObject root = Ui("Scroll");
            GameObject bar = Ui("Scrollbar Vertical", typeof(Scrollbar));
            GameObject up = Ui("up");
            GameObject down = Ui("down");
            foreach (GameObject go in new[] { bar, up, down }) go.transform.SetParent(root.transform);
            // Each step moves the scrollbar by 0.4; the bar and the up and down buttons are found
            // as children of this object.
            root.AddComponent<ScrollbarButton>().barValue = 0.4f;
            // One frame lets the component's start-up code find its children and hook the buttons.
            Frames(1);
            EventTriggerListener.Get(up).OnPointerClick(new PointerEventData());
            EventTriggerListener.Get(up).OnPointerClick(new PointerEventData());
            EventTriggerListener.Get(up).OnPointerClick(new PointerEventData());
            // Three steps of 0.4 from 0 would pass 1, and the Scrollbar's 0 to 1 range holds it at
            // 1.
            Assert.Equal(1f, bar.GetComponent<Scrollbar>().value);
            // Holding down is expected to move one step at once (1 to 0.6) and to repeat only
            // after being held for a while.
            UIEvent.Get(down).OnPointerDown(new PointerEventData());
            Frames(31);
            // After 31 frames, about half a second, only the first step is expected to have
            // happened.
            Assert.Equal(0.6f, bar.GetComponent<Scrollbar>().value, 4);
            Frames(15);
            UIEvent.Get(down).OnPointerUp(new PointerEventData());
            Frames(20);
            // The extra held frames bring the repeating steps down to 0, which is the bottom of
            // the range.
            Assert.Equal(0f, bar.GetComponent<Scrollbar>().value, 4);

            Scrollbar ctrlBar = bar.GetComponent<Scrollbar>();
            ScrollbarCtrl ctrl = bar.AddComponent<ScrollbarCtrl>();
            ctrl.ScrollBarUp();
            // ScrollBarUp is expected to set the value to the bar's size, and ScrollBarDown back
            // to 0.
            Assert.Equal(ctrlBar.size, ctrlBar.value, 4);
            ctrl.ScrollBarDown();
            Assert.Equal(0f, ctrlBar.value, 4);

            GameObject canvas = Ui("Canvas", typeof(Canvas));
            Page page = Ui("Page").AddComponent<Page>();
            page.transform.SetParent(canvas.transform);
            GameObject element = Ui("Element", typeof(LayoutElement));
            GameObject add = Ui("Add", typeof(Button));
            // Kept inactive so the private prefab field below is set before AddElement wakes up.
            add.SetActive(false);
            add.transform.SetParent(canvas.transform);
            // The prefab field is private, so reflection is the only way to fill it from the test.
            typeof(AddElement).GetField("layoutElementPrefab", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(add.AddComponent<AddElement>(), element.GetComponent<LayoutElement>());
            add.SetActive(true);
            GameObject remove = Ui("Remove", typeof(Button));
            remove.transform.SetParent(canvas.transform);
            remove.AddComponent<RemoveElement>();
            // Each click is expected to add one prefab copy under the Page found through the
            // shared canvas.
            add.GetComponent<Button>().onClick.Invoke();
            add.GetComponent<Button>().onClick.Invoke();
            Assert.Equal(2, page.transform.childCount);
            // A click on Remove takes one element away again.
            remove.GetComponent<Button>().onClick.Invoke();
            Assert.Equal(1, page.transform.childCount);
        }

        [Fact]
        public void SceneHelpersFollowCameraPointerAndSiblings()
        {
            GameObject cam = new GameObject("Main Camera", typeof(Camera));
            cam.transform.rotation = Quaternion.Euler(0, 90, 0);
            CameraFacingBillboard board = new GameObject("Board").AddComponent<CameraFacingBillboard>();
            board.m_Camera = cam;
            Frames(1);
            // After one frame the billboard faces the same way as the camera, within a small
            // tolerance.
            Assert.True((board.transform.forward - cam.transform.forward).magnitude < 1e-4f);

            GameObject rig = new GameObject("Rig");
            GameObject anchor = new GameObject("Anchor");
            anchor.transform.SetParent(rig.transform);
            anchor.transform.localPosition = new Vector3(0, 0, -5);
            MoveCamera move = rig.AddComponent<MoveCamera>();
            move.camera = new GameObject("Cam");
            // With dx set to 0 the rig's turn is expected to come from the drag and the end
            // rotation.
            move.dx = 0;
            move.endRotation = new Vector3(0, 90, 0);
            // Press at the left edge, drag a quarter of the screen to the right, then release, one
            // frame each.
            Engine.SetMouse(new Vector3(0, 0, 0), true);
            Frames(1);
            Engine.SetMouse(new Vector3(Screen.width * 0.25f, 0, 0), true);
            Frames(1);
            Engine.SetMouse(Vector3.zero, false);
            Frames(1);
            // That drag is expected to leave the rig turned to 72 degrees around y.
            Assert.Equal(72f, rig.transform.localEulerAngles.y, 2);
            // The camera object is expected to be placed on the rig's child anchor.
            Assert.True((move.camera.transform.position - anchor.transform.position).magnitude < 1e-4f);

            GameObject hero = new GameObject("Hero");
            GameObject spine = new GameObject("B_Spine");
            spine.transform.SetParent(hero.transform);
            // The shadow is expected to follow the child named B_Spine.
            spine.transform.localPosition = new Vector3(1, 1.4f / 1.5f, 2);
            ShadowCtrl shadow = new GameObject("Shadow").AddComponent<ShadowCtrl>();
            shadow.transform.SetParent(hero.transform);
            Frames(1);
            // The shadow takes the bone's x and z and drops to y 0.
            Assert.Equal(new Vector3(1, 0, 2), shadow.transform.localPosition);
            // For this bone height the shadow is expected to be scaled to 1.5.
            Assert.Equal(1.5f, shadow.transform.localScale.x, 4);
        }

        [Fact]
        public void DepthScreenFitAndDimmersSetTheirState()
        {
            UIDepth depth = new GameObject("Popup").AddComponent<UIDepth>();
            // A UI depth adds or uses a Canvas with override sorting at this order.
            depth.order = 5;
            GameObject world = new GameObject("World");
            new GameObject("Mesh", typeof(MeshRenderer)).transform.SetParent(world.transform);
            UIDepth worldDepth = world.AddComponent<UIDepth>();
            // For a non-UI depth the order is expected to go to the child renderers instead.
            worldDepth.isUI = false;
            worldDepth.order = 3;
            // At 1024x768 the adapter is expected to leave the scaler matching width (0).
            Screen.SetResolution(1024, 768, true);
            GameObject canvas = new GameObject("Canvas", typeof(CanvasScaler), typeof(ScreenAdapter));
            Frames(1);
            Assert.True(depth.GetComponent<Canvas>().overrideSorting);
            Assert.Equal(5, depth.GetComponent<Canvas>().sortingOrder);
            Assert.Equal(3, world.GetComponentInChildren<MeshRenderer>().sortingOrder);
            Assert.Equal(0f, canvas.GetComponent<CanvasScaler>().matchWidthOrHeight);

            GameObject rock = new GameObject("Rock", typeof(MeshRenderer));
            rock.GetComponent<MeshRenderer>().material.color = new Color(0.8f, 0.8f, 0.8f);
            Darker darker = rock.AddComponent<Darker>();
            darker.isDark = true;
            // Twenty frames are expected to darken the material to at most a third of its red and
            // to bring it back to at least 0.8 again.
            Frames(20);
            Assert.True(rock.GetComponent<MeshRenderer>().material.color.r <= 0.333f);
            darker.isDark = false;
            Frames(20);
            Assert.True(rock.GetComponent<MeshRenderer>().material.color.r >= 0.8f);

            GameObject actor = new GameObject("Actor");
            SkeletonAnimation skin = new GameObject("Skin").AddComponent<SkeletonAnimation>();
            skin.transform.SetParent(actor.transform);
            // SetColor is expected to reach the skeleton of a child SkeletonAnimation.
            actor.AddComponent<SpineDarker>().SetColor(new Color(0.5f, 0.5f, 0.5f));
            Assert.Equal(new Color(0.5f, 0.5f, 0.5f), skin.skeleton.color);
        }

        [Fact]
        public void ObjectsFadeNearTheCameraOrOnRequest()
        {
            GameObject cam = new GameObject("Cam");
            GameObject tree = new GameObject("Tree", typeof(MeshRenderer));
            fadeout fade = tree.AddComponent<fadeout>();
            fade.m_Camera = cam;
            // Fading runs from 2 units down to 1, so a camera 1.5 away is halfway and alpha is (2
            // - 1.5) / (2 - 1) = 0.5 from opaque.
            fade.distanceFadeStart = 2f;
            fade.distanceFadeEnd = 1f;
            cam.transform.position = new Vector3(0, 0, -1.5f);
            Frames(1);
            Material m = tree.GetComponent<MeshRenderer>().material;
            // While fading, the material is expected to switch to a transparent shader.
            Assert.Equal("Transparent/Diffuse", m.shader.name);
            Assert.Equal(0.5f, m.color.a, 4);
            cam.transform.position = new Vector3(0, 0, -5f);
            Frames(1);
            // Beyond the start distance it goes back to Standard and full alpha.
            Assert.Equal("Standard", m.shader.name);
            Assert.Equal(1f, m.color.a, 4);

            GameObject samurai = new GameObject("Samurai", typeof(MeshRenderer));
            GameObject sword = new GameObject("Sword");
            sword.transform.SetParent(samurai.transform);
            fadeoutsamurai ghost = samurai.AddComponent<fadeoutsamurai>();
            ghost.speed = 0.25f;
            // By default the samurai is expected to start transparent, with its child sword
            // hidden.
            Frames(1);
            Assert.False(sword.activeSelf);
            Assert.Equal(0f, samurai.GetComponent<MeshRenderer>().material.color.a);
            ghost.isTransparent = false;
            // At speed 0.25, five frames are expected to be enough to turn fully opaque, show the
            // sword and restore Standard.
            Frames(5);
            Assert.True(sword.activeSelf);
            Assert.Equal(1f, samurai.GetComponent<MeshRenderer>().material.color.a);
            Assert.Equal("Standard", samurai.GetComponent<MeshRenderer>().material.shader.name);
        }

        [Fact]
        public void LocalisedWidgetsApplyTheLanguageOnFirstEnable()
        {
            // "tc" selects the traditional Chinese settings; the other languages' values are there
            // so the choice can be told apart.
            AppConst.AppLanguage = "tc";
            LocalizedText text = Inactive<LocalizedText>(new GameObject("Title", typeof(Text)));
            text.traditionalChineseLanguage = new LocalizedText.LocalizedTextSetting { localizedText = "標題", localizedFontSize = 20 };
            text.japaneseLanguage = new LocalizedText.LocalizedTextSetting { localizedText = "タイトル" };
            text.englishLanguage = new LocalizedText.LocalizedTextSetting { localizedText = "Title" };
            // The tc sprite has a 30x10 rect so the size copied into the image can be checked.
            Sprite tc = new Sprite { rect = new Rect(0, 0, 30, 10) }, ja = new Sprite();
            LocalizedImage image = Inactive<LocalizedImage>(Ui("Logo", typeof(Image)));
            image.traditionalChineseLanguage = new LocalizedImage.LocalizedImageSetting { localizedImage = tc };
            image.japaneseLanguage = new LocalizedImage.LocalizedImageSetting { localizedImage = ja };
            LocalizedWebGLNativeInputField field = Inactive<LocalizedWebGLNativeInputField>(new GameObject("Name", typeof(WebGLNativeInputField)));
            field.traditionalChineseLanguage = new LocalizedWebGLNativeInputField.LocalizedWebGLNativeInputFieldSetting { localizedDialogTitle = "輸入名稱" };
            // Enabling the objects is what applies the chosen language.
            text.gameObject.SetActive(true);
            image.gameObject.SetActive(true);
            field.gameObject.SetActive(true);
            Assert.Equal("標題", text.GetComponent<Text>().text);
            Assert.Equal(20, text.GetComponent<Text>().fontSize);
            Assert.Same(tc, image.GetComponent<Image>().sprite);
            // The image is expected to take the native size of the chosen sprite.
            Assert.Equal(new Vector2(30, 10), image.GetComponent<RectTransform>().sizeDelta);
            Assert.Equal("輸入名稱", field.GetComponent<WebGLNativeInputField>().m_DialogTitle);

            AppConst.AppLanguage = "en";
            LocalizedText english = Inactive<LocalizedText>(new GameObject("Title2", typeof(Text)));
            english.englishLanguage = new LocalizedText.LocalizedTextSetting { localizedText = "Title" };
            english.traditionalChineseLanguage = english.japaneseLanguage = new LocalizedText.LocalizedTextSetting();
            // With useLocalizedText off, the text already on the label is kept even though an
            // English text is set.
            english.useLocalizedText = false;
            english.GetComponent<Text>().text = "kept";
            english.gameObject.SetActive(true);
            Assert.Equal("kept", english.GetComponent<Text>().text);
        }

        [Fact]
        public void TweensMoveFromToOverTheirDurationAfterTheDelay()
        {
            GameObject go = Ui("Panel");
            // Arguments are target, from, to, a 1 s duration and a 0.5 s delay.
            uTweenPosition move = uTweenPosition.Begin(go, Vector3.zero, new Vector3(100, 0, 0), 1f, 0.5f);
            Frames(30);
            // After 30 frames, half a second, the delay has only just run out, so nothing has
            // moved.
            Assert.Equal(0f, go.GetComponent<RectTransform>().anchoredPosition.x);
            Frames(31);
            // About half the duration later the x is expected to be near 50.
            Assert.Equal(50f, go.GetComponent<RectTransform>().anchoredPosition.x, 1);
            Frames(31);
            Assert.Equal(100f, go.GetComponent<RectTransform>().anchoredPosition.x);
            // Once the end is reached the tween turns itself off.
            Assert.False(move.enabled);

            // A zero duration applies the end value at once.
            uTweenScale.Begin(go, Vector3.one, new Vector3(2, 2, 2), 0f);
            Assert.Equal(new Vector3(2, 2, 2), go.transform.localScale);
            uTweenRect.Begin(go.GetComponent<RectTransform>(), Vector2.zero, new Vector2(10, 20), 0f, 0f);
            Assert.Equal(new Vector2(10, 20), go.GetComponent<RectTransform>().sizeDelta);
            Assert.Equal(new Vector3(4, 5, 6), uTweenVector3.Begin(go, Vector3.zero, new Vector3(4, 5, 6), 0f, 0f).value);

            Text label = Ui("Score", typeof(Text)).GetComponent<Text>();
            uTweenText count = uTweenText.Begin(label, 100f, 200f, 1f, 0f);
            // With digits 0 the value is written with no decimals.
            count.digits = 0;
            Frames(31);
            // Halfway from 100 to 200 shows "150"; the end shows "200".
            Assert.Equal("150", label.text);
            Frames(40);
            Assert.Equal("200", label.text);
            Assert.Equal(200f, count.value);
        }

        [Fact]
        public void DragsMoveTheTargetAndTogglesSwitchObjects()
        {
            GameObject go = Ui("Window");
            // The drag delta is added to the local position.
            go.AddComponent<uDragObject>().OnDrag(new PointerEventData { delta = new Vector2(5, -3) });
            Assert.Equal(new Vector3(5, -3, 0), go.transform.localPosition);

            GameObject on = new GameObject("On"), off = new GameObject("Off");
            ToggleActiveObjects toggle = Inactive<ToggleActiveObjects>(new GameObject("Toggle", typeof(Toggle)));
            toggle.actives = new[] { on };
            toggle.inactives = new[] { off };
            toggle.gameObject.SetActive(true);
            // With the toggle off after a frame, the actives are hidden and the inactives shown.
            Frames(1);
            Assert.False(on.activeSelf);
            Assert.True(off.activeSelf);
            // Changing isOn flips both lists at once, with no frame needed.
            toggle.GetComponent<Toggle>().isOn = true;
            Assert.True(on.activeSelf);
            Assert.False(off.activeSelf);
        }

        [Fact]
        public void UiBindingsSubscribeAndReachTweensFromLua()
        {
            GameObject go = Ui("Button");
            uTweenPosition tween = uTweenPosition.Begin(go, Vector3.zero, new Vector3(1, 2, 3), 1f, 0f);
            uTweenText text = uTweenText.Begin(Ui("T", typeof(Text)).GetComponent<Text>(), 1f, 2f, 1f, 0f);
            using (LuaState lua = new LuaState())
            {
                // Bind registers the game's types so the Lua code can reach them by name.
                LuaBinder.Bind(lua);
                // In Lua, delegates are added to and taken from with + and -; taking away count,
                // which was never added, leaves onClick as it was.
                lua.DoString(@"clicks = 0
                function run(go, tween, text)
                    local listener = EventTriggerListener.Get(go)
                    listener.onClick = listener.onClick + function(g) clicks = clicks + 1 end
                    local adapter = EventTriggerAdapter.Get(go)
                    adapter.onClick = adapter.onClick - count
                    adapter.onSelect = adapter.onSelect + function(g) clicks = clicks + 10 end
                    tween.to = {x = 7, y = 8, z = 9}
                    tween:SetCurrentValueToEnd()
                    text.from = 5
                    return tween.from.x, text.value
                end
                function count() return clicks end");
                // Lua numbers come back as doubles: from.x is still 0 and text.value is still 1,
                // since setting from does not move the value.
                object[] got = lua.GetFunction("run").Call(go, tween, text);
                Assert.Equal(new object[] { 0.0, 1.0 }, got);
                // The to table became a Vector3, and SetCurrentValueToEnd placed the object at (7,
                // 8).
                Assert.Equal(new Vector2(7, 8), go.GetComponent<RectTransform>().anchoredPosition);
                Assert.Equal(5f, text.from);
                EventTriggerListener.Get(go).OnPointerClick(new PointerEventData());
                EventTriggerAdapter.Get(go).OnSelect(new BaseEventData());
                // One click adds 1 and one select adds 10, so clicks is 11.
                Assert.Equal(11.0, lua.GetFunction("count").Call()[0]);
            }
        }
    }
}
