using UnityEngine;
using UnityEngine.UI;

public class ScreenAdapter : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
        float designWidth = 960.0f;
        float designHeight = 640.0f;

        float currectWidth = 0;
        float currentHeight = 0;
        float ratio = 0;

        currectWidth = Screen.width;
        currentHeight = Screen.height;

        float baseRaot = designWidth / designHeight;
        float currentRaot = currectWidth / currentHeight;

        // Design ratio is 960/640 = 1.5. At 1024x768, 1.33 is narrower, so ratio is 1.125 and
        // width is matched. At 1920x1080, 1.78 leaves ratio at 0 and height is matched.
        if (currentRaot < baseRaot)
        {
            ratio = baseRaot / currentRaot;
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
