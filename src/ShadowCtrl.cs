/*
 * Each LateUpdate, keeps this object under a sibling named B_Spine at local height zero, and
 * scales it by the spine's local height.
 */
using UnityEngine;

public class ShadowCtrl : MonoBehaviour
{
	public Vector3 baseScale= Vector3.one;
	void Start ()
	{

	}


	void LateUpdate ()
	{

		Transform child= gameObject.transform.parent.Find ("B_Spine");
		if (child== null)
			return;
		transform.localPosition= new Vector3 (child.localPosition.x,0,child.localPosition.z);
		// The scale is inverse to height: 0.7 gives 2, and 1.4 or more gives 1 after clamping.
		float s = 1.4f/ child.localPosition.y;
		if (s > 2)
			s = 2;
		if (s < 1)
			s = 1;
		transform.localScale = new Vector3 (s*baseScale.x, s*baseScale.y, s*baseScale.z);
	}
}
