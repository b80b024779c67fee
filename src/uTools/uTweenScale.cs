/*
 * Tweens the localScale of this object's RectTransform linearly between from and to. value reads
 * and writes localScale directly, so OnUpdate only has to interpolate.
 */
namespace uTools{

	[UnityEngine.AddComponentMenu("uTools/Tween/Tween Scale(uTools)")]

	public class uTweenScale : uTween<UnityEngine.Vector3>
	{
		private UnityEngine.RectTransform mRectTransform;
		public UnityEngine.RectTransform cachedRectTransform{
			// GetComponent runs again on each access until a RectTransform is found, and then the
			// cached one is reused.
			get{
				if (mRectTransform == null) {
					mRectTransform = GetComponent<UnityEngine.RectTransform> ();
				}
				return mRectTransform;
			}
		}
		override public UnityEngine.Vector3 value
		{
			get {
				return cachedRectTransform.localScale;
			}
			set {
				cachedRectTransform.localScale = value;
			}
		}
		protected override void OnUpdate (float factor, bool isFinished) { 
			// For example, factor 0.5 from (1,1,1) to (2,2,2) gives (1.5,1.5,1.5).
			value = from + factor * (to - from);
		}
		
		/// <summary>
		/// Start the tweening operation.
		/// </summary>
		
		static public uTweenScale Begin (UnityEngine.GameObject go, UnityEngine.Vector3 from, UnityEngine.Vector3 to, float duration = 1f, float delay = 0f)
		{
			uTweenScale comp = uTweener.Begin<uTweenScale>(go, duration);
			comp.value = from;
			comp.from = from;
			comp.to = to;
			comp.duration = duration;
			comp.delay = delay;
			// A zero or negative duration samples the end as finished and disables the component,
			// so the scale becomes to at once.
			if (duration <= 0) {
				comp.Sample (1, true);
				comp.enabled = false;
			}
			return comp;
		}
	}
}
