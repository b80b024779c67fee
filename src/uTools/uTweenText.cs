/*
 * Counts a number in a UI Text from one value to another. On each update it writes the
 * interpolated value rounded to digits decimal places.
 */
using System;
namespace uTools{


	[UnityEngine.AddComponentMenu("uTools/Tween/Tween Text(uTools)")]
	public class uTweenText : uTween<float>
	{
		private UnityEngine.UI.Text mText;
		public UnityEngine.UI.Text cacheText{
			get{
				if (mText == null) {
					mText = GetComponent<UnityEngine.UI.Text> ();
				}
				return mText;
			}
		}
		public int digits;
		/// <summary>
		/// Tween the value.
		/// </summary>
		
		protected override void OnUpdate (float factor, bool isFinished) { 
            value = from + factor * (to - from);
            // Math.Round rounds to even on midpoints: 2.25 with digits 1 shows 2.2. digits outside
            // 0..15 throws ArgumentOutOfRangeException.
            cacheText.text  = Math.Round(value,digits).ToString();
		}  
		

		/// <summary>
		/// Start the tweening operation.
		/// </summary>
		
		static public uTweenText Begin (UnityEngine.UI.Text label, float from, float to,float duration,float delay)
		{
			uTweenText comp = uTweener.Begin<uTweenText>(label.gameObject, duration);
			comp.value = from;
			comp.from = from;
			comp.to = to;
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
