/*
 * Sets the cursor texture to mouseNormal at Start, and again whenever OnPointerEnter is called,
 * with the hotspot at the texture's top-left corner. OnPointerExit only logs.
 */
using UnityEngine;

public class HMouse : MonoBehaviour
{
    public Texture2D mouseNormal;
    public Texture2D mouseDown;
    void Start()
    {
        if (mouseNormal)
        {
            Cursor.SetCursor(mouseNormal, Vector2.zero, CursorMode.Auto);
        }
    }

    void Update()
    {
      
    }

    public void OnPointerEnter()
    {
        print("OnPointerEnter");
        if (mouseNormal)
        {
            Cursor.SetCursor(mouseNormal, Vector2.zero, CursorMode.Auto);
        }
    }

    public void OnPointerExit()
    {
        print("OnPointerExit");
      
    }
}
