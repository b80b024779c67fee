/*
 * While the object is dragged, moves a RectTransform by the pointer's movement since the last drag
 * event. When no target is assigned, it moves its own RectTransform.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace uTools
{
    [AddComponentMenu("uTools/Internal/Drag Object(uTools)")]
    public class uDragObject : MonoBehaviour, IDragHandler
    {
        public RectTransform target;

        RectTransform cacheTarget
        {
            get
            {
                // lazy
                if (target == null) target = GetComponent<RectTransform>();
                return target;
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            // The delta in screen pixels is added unscaled to localPosition, so it follows the
            // pointer exactly only when the parent scales are 1.
            cacheTarget.localPosition += new Vector3(eventData.delta.x, eventData.delta.y, 0);
        }

    }

}
