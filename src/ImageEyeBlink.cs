/*
 * Blinks a UI Image continuously by cycling its overrideSprite through opened, closing, closed and
 * closing again, then back to opened. Update runs a timed state machine with no on/off flag, and
 * it does nothing while no Image was found. OnEnable restarts from the first state, which shows
 * the opened sprite and draws a random wait on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Extensions/GUIWidgets/Effects/ImageEyeBlink")]
public class ImageEyeBlink : MonoBehaviour
{
    public Sprite openedImage;
    public Sprite closingImage;
    public Sprite closedImage;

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

    private EYE_STATE eyeState = EYE_STATE.STATE_FIRST;
    private float nextBlinkTime;
    private float stateStartTime;
    private Image _image;

    public float calcNextBlink()
    {
        float now = ignoreTimeScale ? Time.unscaledTime : Time.time;
        float rand = UnityEngine.Random.value;
        // With the default of 4, the wait is rand times 7, so 0 to 7 seconds. setInterval takes
        // effect from the next scheduled blink, because a nextBlinkTime that was already drawn is
        // not recomputed.
        float next = now + rand * (2 * blinkIntervalMsec - 1);
        return next;
    }
    public void setInterval(float blinkIntervalMsec)
    {
        this.blinkIntervalMsec = blinkIntervalMsec;
    }
    public void setEyeMotion(float closingMotionMsec, float closedMotionMsec, float openingMotionMsec)
    {
        this.closingMotionMsec = closingMotionMsec;
        this.closedMotionMsec = closedMotionMsec;
        this.openingMotionMsec = openingMotionMsec;
    }
    void OnEnable()
    {
        // If no Image is attached, the field stays null and Update skips all work, leaving any
        // sprite untouched.
        _image = GetComponent<Image>();
        eyeState = EYE_STATE.STATE_FIRST;
    }

    void Update()
    {
        if (_image != null)
        {
            {
                // 表情
                float now = ignoreTimeScale ? Time.unscaledTime : Time.time;
                float progress = 0;
                switch (eyeState)
                {
                    case EYE_STATE.STATE_CLOSING:
                        // A closingMotionMsec of 0 still holds this state for one frame: the next
                        // Update divides a positive elapsed time by zero, gets infinity, and moves
                        // on.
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
                            // Leaving the closed state shows the closing sprite again for the
                            // opening span.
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
                        // Only the first and opening states schedule a blink, so this compares
                        // against the time drawn when the eye last opened.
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
