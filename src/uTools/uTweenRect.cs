/*
 * Tweens the sizeDelta of this object's RectTransform linearly between from and to. The
 * interpolated size is kept in value, and OnUpdate copies it onto sizeDelta.
 */
namespace uTools{


	[UnityEngine.AddComponentMenu("uTools/Tween/Tween Width(uTools)")]
	public class uTweenRect : uTween<UnityEngine.Vector2>
	{
		private UnityEngine.RectTransform mRectTransform;
		public UnityEngine.RectTransform cacheRectTransform{
			get{
				if (mRectTransform == null) {
					mRectTransform = GetComponent<UnityEngine.RectTransform> ();
				}
				return mRectTransform;
			}
		}
		
		/// <summary>
		/// Tween the value.
		/// </summary>
		
		protected override void OnUpdate (float factor, bool isFinished) { 
			value = from + factor * (to - from);
			cacheRectTransform.sizeDelta = value;
		}  


		static public uTweenRect Begin(UnityEngine.RectTransform go, UnityEngine.Vector2 from, UnityEngine.Vector2 to,float duration,float delay)
		{
			uTweenRect comp = uTweener.Begin<uTweenRect>(go.gameObject, duration);
			// This sets only the stored value. sizeDelta does not change until OnUpdate runs.
			comp.value = from;
			comp.from = from;
			comp.to = to;
			// duration is passed only to uTweener.Begin here. Unlike the position and scale
			// tweens, it is not assigned again.
			comp.delay = delay;
			if (duration <= 0)
			{
				comp.Sample(1, true);
				comp.enabled = false;
			}
			return comp;
		}
	}

}
