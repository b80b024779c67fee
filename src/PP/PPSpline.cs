using System.Collections.Generic;
using UnityEngine;

namespace PP
{
	/// <summary>
	/// A Catmull-Rom spline through control points, sampled Granularity times per segment so that
	/// a point can be found by its fraction of the arc length.
	/// </summary>
	public class PPSpline
	{
		public class CP
		{
			public Vector3 Position;
		}

		public int Granularity = 8;
		public List<CP> ControlPoints = new List<CP>();

		protected List<Vector3> _samples = new List<Vector3>();
		protected List<float> _lengths = new List<float>();

		public void Clear()
		{
			ControlPoints.Clear();
			_samples.Clear();
			_lengths.Clear();
		}

		// The caller passes an up vector; the spline does not use it.
		public CP AddControlPoint(Vector3 pos, Vector3 up)
		{
			CP cp = new CP { Position = pos };
			ControlPoints.Add(cp);
			return cp;
		}

		/// <summary>
		/// Samples every segment again and sums the arc length up to each sample.
		/// </summary>
		public void RefreshSpline()
		{
			_samples.Clear();
			_lengths.Clear();
			int count = ControlPoints.Count;
			if (count == 0)
			{
				return;
			}
			_samples.Add(ControlPoints[0].Position);
			_lengths.Add(0f);
			for (int i = 0; i < count - 1; i++)
			{
				Vector3 p0 = ControlPoints[Mathf.Max(i - 1, 0)].Position;
				Vector3 p1 = ControlPoints[i].Position;
				Vector3 p2 = ControlPoints[i + 1].Position;
				Vector3 p3 = ControlPoints[Mathf.Min(i + 2, count - 1)].Position;
				for (int s = 1; s <= Granularity; s++)
				{
					Vector3 p = CatmullRom(p0, p1, p2, p3, (float)s / Granularity);
					_lengths.Add(_lengths[_lengths.Count - 1] + (p - _samples[_samples.Count - 1]).magnitude);
					_samples.Add(p);
				}
			}
		}

		static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
		{
			float t2 = t * t;
			float t3 = t2 * t;
			return 0.5f * ((2f * p1) + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2 + (3f * p1 - p0 - 3f * p2 + p3) * t3);
		}

		/// <summary>
		/// The point at fraction t (clamped to [0, 1]) of the arc length.
		/// </summary>
		public Vector3 InterpolateByLen(float t)
		{
			if (_samples.Count == 0)
			{
				return Vector3.zero;
			}
			float total = _lengths[_lengths.Count - 1];
			if (total <= 0f)
			{
				return _samples[0];
			}
			float len = Mathf.Clamp01(t) * total;
			for (int i = 1; i < _samples.Count; i++)
			{
				if (_lengths[i] >= len)
				{
					float seg = _lengths[i] - _lengths[i - 1];
					float f = seg > 0f ? (len - _lengths[i - 1]) / seg : 0f;
					return _samples[i - 1] + (_samples[i] - _samples[i - 1]) * f;
				}
			}
			return _samples[_samples.Count - 1];
		}
	}

	/// <summary>
	/// Reuses released objects; Get makes a new one when none is free.
	/// </summary>
	public class PPObjectPool<T> where T : new()
	{
		protected Stack<T> _free;

		public PPObjectPool(int size)
		{
			_free = new Stack<T>(size);
			for (int i = 0; i < size; i++)
			{
				_free.Push(new T());
			}
		}

		public T Get()
		{
			return _free.Count > 0 ? _free.Pop() : new T();
		}

		public void Release(T obj)
		{
			_free.Push(obj);
		}
	}
}
