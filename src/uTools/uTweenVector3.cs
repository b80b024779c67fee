/*
 * Interpolates a bare Vector3 between from and to. Nothing is written to any component, so the
 * result stays in value for other code to read.
 */
namespace uTools{

	public class uTweenVector3 : uTween<UnityEngine.Vector3> {

		protected override void OnUpdate (float factor, bool isFinished) { 
			value = from + factor * (to - from);
		}
		
		/// <summary>
		/// Start the tweening operation.
		/// </summary>
		
		static public uTweenVector3 Begin (UnityEngine.GameObject go, UnityEngine.Vector3 from, UnityEngine.Vector3 to, float duration, float delay)
		{
			uTweenVector3 comp = uTweener.Begin<uTweenVector3>(go, duration);
			comp.value = from;
			comp.from = from;
			comp.to = to;
			comp.delay = delay;
			// A zero or negative duration samples the end at once and disables the component.
			if (duration <= 0)
			{
				comp.Sample(1, true);
				comp.enabled = false;
			}
			return comp;
		}
	}
}
