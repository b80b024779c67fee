/*
 * Steps SplashScreen with fixed frame deltas to check its timing. Each image fades in over
 * fadeTime, holds, fades out, and hands over to the next; after the last one, finishCallback runs
 * and the component turns itself off. Build makes a root with the component and the requested
 * number of child images, each with a Button for skipping, using 0.5 s fades and 1 s per image.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class SplashScreenTests : World
    {
        static SplashScreen Build(int images)
        {
            GameObject root = new GameObject("Splash");
            SplashScreen splash = root.AddComponent<SplashScreen>();
            splash.fadeTime = 0.5f;
            splash.durationEachImage = 1f;
            splash.splashImages = new Image[images];
            for (int i = 0; i < images; i++)
            {
                GameObject go = new GameObject("Image" + i, typeof(Image), typeof(Button));
                go.transform.SetParent(root.transform);
                splash.splashImages[i] = go.GetComponent<Image>();
            }
            return splash;
        }

        [Fact]
        public void ImagesFadeInHoldFadeOutInTurnThenFinish()
        {
            SplashScreen splash = Build(2);
            bool called = false;
            splash.finishCallback = () => called = true;
            Image first = splash.splashImages[0], second = splash.splashImages[1];

            Frames(1, 0.25f);                       // half way through the fade in
            Assert.True(first.enabled);
            Assert.False(second.enabled);
            Assert.Equal(0.5f, first.color.a, 3);
            // At t = 1.25 the first image is holding at full alpha; with these settings its fade
            // out runs from 1.5 to 2.0.
            Frames(2, 0.5f);                        // holding
            Assert.Equal(1f, first.color.a, 3);
            Frames(1, 0.5f);                        // t = 1.75: half way through the fade out
            Assert.Equal(0.5f, first.color.a, 3);
            // At t = 2.25 the first image is past its fade out, so it is switched off and the
            // second one starts.
            Frames(1, 0.5f);                        // past the fade out: the next image
            Assert.False(first.enabled);
            Frames(1, 0.25f);
            Assert.True(second.enabled);
            Assert.False(splash.isFinish);

            // Five more half-second frames take the second image through its whole cycle to the
            // finish.
            Frames(5, 0.5f);
            Assert.True(called);
            Assert.True(splash.isFinish);
            Assert.False(splash.enabled);
            Assert.False(second.enabled);
        }

        [Fact]
        public void AClickSkipsToTheNextImage()
        {
            SplashScreen splash = Build(2);
            Frames(1, 0.1f);
            splash.splashImages[0].GetComponent<Button>().onClick.Invoke();
            Frames(1, 0.1f);
            Assert.False(splash.splashImages[0].enabled);
            Assert.True(splash.splashImages[1].enabled);
            // A click on the last image finishes at once, without waiting for a frame.
            splash.splashImages[1].GetComponent<Button>().onClick.Invoke();
            Assert.True(splash.isFinish);
        }

        [Fact]
        public void NoImagesFinishesAtOnceWithoutTheCallback()
        {
            SplashScreen splash = Build(0);
            bool called = false;
            splash.finishCallback = () => called = true;
            // With no images the splash is finished after one frame, but finishCallback is never
            // called.
            Frames(1);
            Assert.True(splash.isFinish);
            Assert.False(called);
        }
    }
}
