/*
 * Shows a list of images one after another. Update fades the current image in over fadeTime, holds
 * it opaque for durationEachImage, fades it out, then advances. Enable hides every image, resets
 * the index and timer, and, when clickable, lets each image's Button skip ahead. Disable hides the
 * images, clears those listeners and sets isFinish. Once the last image ends, finishCallback runs
 * and the component turns itself off. Start calls Enable only when images are assigned.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class SplashScreen : MonoBehaviour
{
    public Image[] splashImages;
    public System.Action finishCallback;

    protected int _currentImageIndex = 0;
    protected float _timer;

    public float durationEachImage = 2.5f;
    public float fadeTime = 0.75f;
    public bool clickable = true;

    public bool isFinish { get; protected set; }

    protected void DisplayNextImage()
    {
        _timer = 0;

        // The last index ends the run instead of being incremented, so the index never passes the
        // last image.
        if (_currentImageIndex == splashImages.Length - 1)
        {
            // We were at the last image lets finish the splash screen.

            if (finishCallback != null)
            {
                finishCallback();
            }

            Disable();
        }
        else
        {// In case someone spam clicking, we disable the current image.
            splashImages[_currentImageIndex].enabled = false;

            ++_currentImageIndex;
        }
    }

    public void Enable()
    {
        this.enabled = true;

        for (int i = 0; i < splashImages.Length; ++i)
        {
            Image image = splashImages[i];

            image.enabled = false;

            if (clickable)
            {
                Button button = image.GetComponent<Button>();

                if (button != null)
                {
                    button.onClick.AddListener(DisplayNextImage);
                }
            }
        }

        _currentImageIndex = 0;
        _timer = 0;
        isFinish = false;
    }

    public void Disable()
    {
        this.enabled = false;

        for (int i = 0; i < splashImages.Length; ++i)
        {
            Image image = splashImages[i];

            /// Caching then disable it
            image.enabled = false;

            if (clickable)
            {
                Button button = image.GetComponent<Button>();

                if (button != null)
                {
                    // This also removes any other listeners that were added to these buttons.
                    button.onClick.RemoveAllListeners();
                }
            }
        }

        isFinish = true;
    }

    // Use this for initialization
    void Start()
    {
        if (splashImages != null && splashImages.Length > 0)
        {
            Enable();
        }
        else
        {
            Disable();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (_currentImageIndex >= splashImages.Length)
        {
            return;
        }

        Image image = splashImages[_currentImageIndex];

        // Re-enabling every frame makes the next image appear on the frame after the previous one
        // was hidden.
        image.enabled = true;

        _timer += Time.deltaTime;

        // With the defaults, alpha is 0.5 at 0.375s, stays 1 from 0.75s to 3.25s, and reaches 0 at
        // 4.0s.
        if (_timer <= fadeTime)
        {
            float value = Mathf.Clamp01(_timer / fadeTime);
            // The colour is forced to white with only alpha changing, so any tint set on the image
            // is replaced.
            image.color = Color.Lerp(new Color(1, 1, 1, 0), new Color(1, 1, 1, 1), value);
        }
        else if (_timer <= fadeTime + durationEachImage)
        {
            image.color = new Color(1, 1, 1, 1);
        }
        else
        {
            float newTime = _timer - (fadeTime + durationEachImage);
            float value = Mathf.Clamp01(newTime / fadeTime);
            image.color = Color.Lerp(new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), value);
        }

        if (_timer > fadeTime + durationEachImage + fadeTime)
        {
            // For the last image this reaches Disable, which turns the component off so Update
            // stops running.
            DisplayNextImage();
        }
    }
}
