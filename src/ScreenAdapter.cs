/*
 * Picks the CanvasScaler match mode once at start by comparing the screen's aspect ratio to a
 * fixed 960x640 design ratio of 1.5.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenAdapter : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
        float designWidth = 960.0f;
        float designHeight = 640.0f;

        float currentWidth = Screen.width;
        float currentHeight = Screen.height;
        float ratio = 0;

        float baseRatio = designWidth / designHeight;
        float currentRatio = currentWidth / currentHeight;

        // A 4:3 screen (about 1.333) gives a ratio of 1.125 and matches width. Wider or equal
        // screens leave ratio at 0 and match height.
        if (currentRatio < baseRatio)
        {
            ratio = baseRatio / currentRatio;
        }

        CanvasScaler cs= transform.GetComponent<CanvasScaler>();

        if(ratio == 0)
        {
            cs.matchWidthOrHeight = 1;
        }
        else
        {
            cs.matchWidthOrHeight = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
