// Stand-in for UnityEngine.RectTransform (Unity is not available here).
namespace UnityEngine
{
    public class RectTransform : Transform
    {
    }
}
