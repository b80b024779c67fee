// Stand-in for the Spine runtime (a renderer, not rebuilt): a skeleton that keeps its colour.
using UnityEngine;

namespace Spine
{
    public class Skeleton
    {
        public Color color = Color.white;

        public void SetColor(Color color) { this.color = color; }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public Spine.Skeleton skeleton = new Spine.Skeleton();
    }
}
