/*
 * Animates a blinking eye on a UI Image by swapping its overrideSprite. While blink is true,
 * Update steps a state machine: the eye stays open until a random time, then shows the closing,
 * closed and again closing sprites, each for its own duration, and then opens with a new random
 * time. Time comes from unscaledTime or time, as ignoreTimeScale selects. OnEnable shows the
 * opened sprite and restarts the cycle, and the setters change the timing or the blink flag at any
 * moment.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Extensions/GUIWidgets/Effects/ImageEmotion")]
public class ImageEmotion : MonoBehaviour
{
    public Sprite openedImage;
    public Sprite closingImage;
    public Sprite closedImage;
    public Sprite cryImage;
    public Sprite angryImage;
    public Sprite happyImage;
    public Sprite unused1Image;
    public Sprite unused2Image;
    public Sprite unused3Image;

    public float blinkIntervalMsec = 4;

    public float closingMotionMsec = 0.1f;
    public float closedMotionMsec = 0.05f;
    public float openingMotionMsec = 0.15f;
    public bool ignoreTimeScale = true;

    private enum EYE_STATE
    {
        STATE_FIRST = 0,
        STATE_INTERVAL,
        STATE_CLOSING,
        STATE_CLOSED,
        STATE_OPENING
    };

    private bool blink = false;
    private EYE_STATE eyeState = EYE_STATE.STATE_FIRST;
    private float nextBlinkTime;
    private float stateStartTime;
    private Image _image;

    public float calcNextBlink()
    {
        float now = ignoreTimeScale ? Time.unscaledTime : Time.time;
        float rand = UnityEngine.Random.value;
        // Traced with blinkIntervalMsec 4: the result is now plus a random 0 to 7 seconds, so
        // blinks average 3.5 seconds apart. A value below 0.5 makes the span negative, and the eye
        // then closes on the next frame.
        float next = now + rand * (2 * blinkIntervalMsec - 1);
        return next;
    }
    public void setInterval(float blinkIntervalMsec)
    {
        this.blinkIntervalMsec = blinkIntervalMsec;
    }

    public void setBlink(bool blink)
    {
        this.blink = blink;
    }

    public void setEyeMotion(float closingMotionMsec, float closedMotionMsec, float openingMotionMsec)
    {
        this.closingMotionMsec = closingMotionMsec;
        this.closedMotionMsec = closedMotionMsec;
        this.openingMotionMsec = openingMotionMsec;
    }
    void OnEnable()
    {
        _image = GetComponent<Image>();
        _image.overrideSprite = openedImage;
        eyeState = EYE_STATE.STATE_FIRST;
    }

    void Update()
    {
        if (_image != null)
        {
            // With blink false nothing changes, and the state and its start time stay frozen.
            // Turning blink back on can therefore end a long-stale state on the first frame.
            if (blink)
            {
                // 表情
                float now = ignoreTimeScale ? Time.unscaledTime : Time.time;
                float progress = 0;
                switch (eyeState)
                {
                    case EYE_STATE.STATE_CLOSING:
                        // Progress is elapsed time divided by the state's duration. Each state
                        // lasts at least until a later frame, because the check only runs on
                        // Updates after the one that set stateStartTime.
                        progress = (now - stateStartTime) / closingMotionMsec;
                        if (progress >= 1)
                        {
                            progress = 1;
                            eyeState = EYE_STATE.STATE_CLOSED;
                            stateStartTime = now;
                            _image.overrideSprite = closedImage;
                        }
                        break;
                    case EYE_STATE.STATE_CLOSED:
                        progress = (now - stateStartTime) / closedMotionMsec;
                        if (progress >= 1)
                        {
                            eyeState = EYE_STATE.STATE_OPENING;
                            stateStartTime = now;
                            // Opening reuses the closing sprite as the half-open frame.
                            _image.overrideSprite = closingImage;
                        }
                        break;
                    case EYE_STATE.STATE_OPENING:
                        progress = (now - stateStartTime) / openingMotionMsec;
                        if (progress >= 1)
                        {
                            progress = 1;
                            eyeState = EYE_STATE.STATE_INTERVAL;
                            nextBlinkTime = calcNextBlink();
                            _image.overrideSprite = openedImage;
                        }
                        break;
                    case EYE_STATE.STATE_INTERVAL:
                        // The comparison is strict, so the blink starts on the first frame whose
                        // time is past the scheduled one.
                        if (nextBlinkTime < now)
                        {
                            eyeState = EYE_STATE.STATE_CLOSING;
                            stateStartTime = now;
                            _image.overrideSprite = closingImage;
                        }
                        break;
                    case EYE_STATE.STATE_FIRST:
                    default:
                        eyeState = EYE_STATE.STATE_INTERVAL;
                        nextBlinkTime = calcNextBlink();
                        _image.overrideSprite = openedImage;
                        break;
                }
            }
        }
    }
}
