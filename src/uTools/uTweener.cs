using UnityEngine;

namespace uTools{
	/// <summary>
	/// Base of the tweens: after delay, it samples a factor from 0 to 1 over duration each frame
	/// and hands it to OnUpdate; at the end it disables itself.
	/// </summary>
	public abstract class uTweener : MonoBehaviour
	{
		public float delay = 0f;
		public float duration = 1f;

		private bool mStarted = false;
		private float mStartTime = 0f;

		void Update () {
			float time = Time.time;
			if (!mStarted) {
				mStarted = true;
				mStartTime = time + delay;
			}
			if (time < mStartTime) return;
			float factor = duration > 0f ? (time - mStartTime) / duration : 1f;
			if (factor >= 1f) {
				Sample (1f, true);
				enabled = false;
			} else {
				Sample (factor, false);
			}
		}

		/// <summary>
		/// Applies the tween at the factor, clamped to 0..1.
		/// </summary>
		public void Sample (float factor, bool isFinished) {
			OnUpdate (Mathf.Clamp01 (factor), isFinished);
		}

		protected abstract void OnUpdate (float factor, bool isFinished);

		/// <summary>
		/// The tween of type T on the object, added when missing, restarted with the duration.
		/// </summary>
		static public T Begin<T> (GameObject go, float duration) where T : uTweener {
			T comp = go.GetComponent<T> ();
			if (comp == null) {
				comp = go.AddComponent<T> ();
			}
			comp.mStarted = false;
			comp.duration = duration;
			comp.enabled = true;
			return comp;
		}
	}

	/// <summary>
	/// A tween of a value of type T from from to to.
	/// </summary>
	public abstract class uTween<T> : uTweener
	{
		public T from;
		public T to;

		public virtual T value { get; set; }

		public void SetStartToCurrentValue () { from = value; }

		public void SetEndToCurrentValue () { to = value; }

		public void SetCurrentValueToStart () { value = from; }

		public void SetCurrentValueToEnd () { value = to; }
	}
}
