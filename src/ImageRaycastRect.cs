/*
 * An Image that lets clicks pass through one rectangle: screen points inside clickArea are
 * rejected as raycast hits, while the rest of the image still catches them.
 */
using UnityEngine;
using UnityEngine.UI;

// 矩形点击区域
public class ImageRaycastRect : Image
{
    public Transform clickArea;
    // 返回true，表示需要过滤掉...原始的clickArea矩形范围，
    // 换句俱乐，如果返回true, 会导致外围区域响应，clickArea内部区域，不响应属于该Image上的点击事件
    public override bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        // 如果clickArea不在，也不会起过滤性作用，即返回true，表示有效点击区域[实际还是原始设置，仅拥有Image属性, 相当于没起作用]
        if (null == clickArea) return true;
        // clickArea must be a RectTransform, or this cast throws.
        return !RectTransformUtility.RectangleContainsScreenPoint((RectTransform)clickArea, screenPoint);
    }
}
