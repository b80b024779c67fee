using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Component for filtering raycasts on an Image by shape using a mask.
/// Note: This doesn't actually use Mask component, but instead uses the underlying image for the Mask
/// </summary>
[DisallowMultipleComponent]
[RequireComponent(typeof(Image))]
[ExecuteInEditMode]
public class ImageRaycastFilter : MonoBehaviour, ICanvasRaycastFilter
{
    private Image image;
    // When True only the Image pixels that are transparent make the graphic not obscured
    public bool reversed = false;

    void OnEnable()
    {
        image = GetComponent<Image>();
        // Forced to Simple so the rect maps onto the texture without slicing or tiling, as the UV
        // math below assumes.
        image.type = Image.Type.Simple;

    }
    void Update()
    {
    }




    public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {

        // While disabled the filter lets every ray through, as if it were absent.
        if (!enabled)
        {
            return true;
        }
        var sprite = image.overrideSprite;
        if (sprite == null)
        {
            return true;
        }
        Vector2 local;



        RectTransformUtility.ScreenPointToLocalPointInRectangle(image.rectTransform, screenPoint, eventCamera, out local);

        // Shifts the origin from the pivot to the bottom-left corner. With pivot 0.5 and width
        // 200, local x -100 becomes 0.
        local.x += image.rectTransform.pivot.x * image.rectTransform.rect.width;
        local.y += image.rectTransform.pivot.y * image.rectTransform.rect.height;


        // Gives 0 to 1 across the rect. Points outside it give values beyond that range.
        float normalizedX = local.x / image.rectTransform.rect.width;
        float normalizedY = local.y / image.rectTransform.rect.height;
        // The rect covers only the sprite's own part of its texture, which may be an atlas.
        Rect textureRect = sprite.textureRect;
        normalizedX = (textureRect.x + normalizedX * textureRect.width) / sprite.texture.width;
        normalizedY = (textureRect.y + normalizedY * textureRect.height) / sprite.texture.height;

        try
        {
            // read the sprite's texture at this position, and if A is above zero, this we didn't click a transparent part
            if (!reversed)
            {
                // GetPixelBilinear needs a readable texture. Otherwise it throws, which is logged
                // below, and the ray is accepted.
                var pixel = sprite.texture.GetPixelBilinear(normalizedX, normalizedY);
                return pixel.a != 0;
            }
            else
            {
                return (sprite.texture.GetPixelBilinear(normalizedX, normalizedY).a == 0);
            }
        }
        catch (UnityException e)
        {
            Debug.LogException(e);
        }
        return true;
    }
}
