/*
 * Tweens a RectTransform's anchoredPosition linearly between from and to, with the uTween base
 * supplying factor. Begin gets the component through uTweener.Begin, sets the position to from at
 * once, and stores the endpoints and timing.
 */
namespace uTools{

	[UnityEngine.AddComponentMenu("uTools/Tween/Tween Position(uTools)")]

	public class uTweenPosition : uTween<UnityEngine.Vector3>
	{
		private UnityEngine.RectTransform mRectTransform;
		public UnityEngine.RectTransform cachedRectTransform{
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
				// anchoredPosition is a Vector2, so reading it gives z of 0 and writing it drops
				// z.
				return cachedRectTransform.anchoredPosition;
			}
			set {
				cachedRectTransform.anchoredPosition = value;
			}
		}
		
		/// <summary>
		/// Tween the value.
		/// </summary>
		
		protected override void OnUpdate (float factor, bool isFinished) { 
			// For example, factor 0.25 from (0,0,0) to (100,0,0) gives (25,0,0).
			value = from + factor * (to - from);
		}  
		
		/// <summary>
		/// Start the tweening operation.
		/// </summary>
		
		static public uTweenPosition Begin (UnityEngine.GameObject go, UnityEngine.Vector3 from, UnityEngine.Vector3 to, float duration = 1f, float delay = 0f)
		{
			uTweenPosition comp = uTweener.Begin<uTweenPosition>(go, duration);
			comp.value = from;
			comp.from = from;
			comp.to = to;
			comp.duration = duration;
			comp.delay = delay;
			// A zero or negative duration samples factor 1 as finished, which applies to, and then
			// disables the component.
			if (duration <= 0) {
				comp.Sample (1, true);
				comp.enabled = false;
			}
			return comp;
		}
	}
}
