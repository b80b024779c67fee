/*
 * Every frame, applies color to the skeleton of each SkeletonAnimation on this object or its
 * children. SetColor stores a new color and applies it at once.
 */
using UnityEngine;
using Spine.Unity;

public class SpineDarker : MonoBehaviour
{
    public Color color=Color.white;
    void Start()
    {
    }

    void Update()
    {
        Component[] children = gameObject.GetComponentsInChildren(typeof(SkeletonAnimation));
        for (int i = 0; i < children.Length; i++)
        {
            SkeletonAnimation skeletonAnimation = (SkeletonAnimation)children[i];
            skeletonAnimation.skeleton.SetColor(color);
        }
    }

    public void SetColor(Color color)
    {
        this.color = color;
        this.Update();
    }
}
