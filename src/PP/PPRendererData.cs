/*
 * Holds a layer's renderer settings as plain data, grouped by renderer kind: sprite, ribbon trail,
 * shrink trail, rope, cone and custom mesh. Values that may vary are DFloat, DVector2 or DVector3
 * wrappers whose GetValue takes a time; only DFloat can hold a curve, and the vector wrappers
 * return their constant whatever they are given. PPCurve wraps an AnimationCurve over [0, 1] that
 * is sampled either clamped or repeating.
 */
using UnityEngine;

namespace PP
{
	/// <summary>
	/// The settings of a layer's renderer.
	/// </summary>
	public class PPRendererData
	{
		public enum EPivot
		{
			Center,
			TopLeft,
			TopCenter,
			TopRight,
			LeftCenter,
			RightCenter,
			BottomLeft,
			BottomCenter,
			BottomRight,
			Custom,
		}

		public enum ESpriteType
		{
			Billboard,
			BillboardSelf,
			SpriteXZ,
		}

		public enum ESpriteUVStretch
		{
			None,
			Width,
		}

		// sprite
		public DFloat SpriteWidth = new DFloat(1f);
		public DFloat SpriteHeight = new DFloat(1f);
		public EPivot SpritePivot = EPivot.Center;
		public Vector2 CustomPivot;
		public ESpriteType SpriteType = ESpriteType.Billboard;
		public Vector3 SpriteNormal = Vector3.up;
		public bool SpriteAlongDirection;
		public ESpriteUVStretch SpriteUVStretch = ESpriteUVStretch.None;

		// ribbon trail
		public int RibbonTrailMaxElement = 8;
		public DFloat RibbonTrailElementWidth = new DFloat(1f);
		public DFloat RibbonTrailLen = new DFloat(1f);
		public bool RibbonTrailSyncToClient;
		public bool RibbonTrailControlElement;
		public PPCurve RibbonTrailWidthAdd = new PPCurve();
		public PPCurve RibbonTrailSwing = new PPCurve(0f);
		public Gradient RibbonTrailGradient = new Gradient();

		// shrink trail
		public float ShrinkTrailFPS = 30f;
		public int ShrinkTrailGranularity = 4;
		public DFloat ShrinkTrailMaxElement = new DFloat(10f);
		public DFloat ShrinkTrailWidth = new DFloat(1f);
		public bool ShrinkTrailControlElement;
		public Vector3 ShrinkTrailNormal = Vector3.up;
		public bool ShrinkTrailFaceCamera;
		public PPCurve ShrinkTrailWidthAdjust = new PPCurve();
		public Gradient ShrinkTrailGradient = new Gradient();

		// rope
		public int RopeElementCount = 4;
		public DFloat RopeWidth = new DFloat(1f);
		public DFloat RopeLength = new DFloat(1f);
		public DFloat RopeWaveSpeed = new DFloat(0f);
		public DFloat RopeAmplitude = new DFloat(0f);
		public DVector3 RopeNormal = new DVector3(Vector3.forward);
		public bool RopeFixStartElement = true;
		public bool RopeFixEndElement;
		public bool RopeControlElement;
		public PPCurve RopeSwing = new PPCurve(0f);
		public PPCurve RopeWidthAdjust = new PPCurve();
		public Gradient RopeGradient = new Gradient();

		// cone
		public int ConeSegment = 8;
		public DVector3 ConeDirection = new DVector3(Vector3.up);
		public DVector2 ConeSize = new DVector2(new Vector2(1f, 1f));
		public DFloat ConeAngle = new DFloat(0f);
		public bool ConeInheritDirection;

		// custom mesh
		public Mesh CustomMesh;
		public DFloat CustomMeshScale = new DFloat(1f);
		public bool CustomMeshInheritDirection;
		public Vector3 CustomMeshRotationAxis = Vector3.up;
	}

	/// <summary>
	/// A float that is a constant or a curve over time; a node samples the curve at its age.
	/// </summary>
	public class DFloat
	{
		public enum ETypes
		{
			Constant,
			Curve,
		}

		public ETypes Type = ETypes.Constant;
		public float Value;
		public AnimationCurve Curve;

		public DFloat(float value)
		{
			Value = value;
		}

		public DFloat(AnimationCurve curve)
		{
			Type = ETypes.Curve;
			Curve = curve;
		}

		/// <summary>
		/// The type picks the source: Constant returns Value at any time, and Curve evaluates the
		/// AnimationCurve at the time, so a curve keyed 0 at 0 and 2 at 1 gives 1 at 0.5.
		/// </summary>
		public float GetValue(float time)
		{
			return Type == ETypes.Curve ? Curve.Evaluate(time) : Value;
		}

		/// <summary>
		/// Samples at the node's own age, ElapsedTime, not at its emitter's time.
		/// </summary>
		public float GetValue(PPNode node)
		{
			return GetValue(node.ElapsedTime);
		}

		/// <summary>
		/// Sampled at the given time; the node may be null.
		/// </summary>
		public float GetValue(float time, PPNode node)
		{
			// The node is not read; the result depends on the time alone.
			return GetValue(time);
		}
	}

	public class DVector2
	{
		public Vector2 Value;

		public DVector2(Vector2 value)
		{
			Value = value;
		}

		public Vector2 GetValue(float time)
		{
			return Value;
		}
	}

	public class DVector3
	{
		public Vector3 Value;

		public DVector3(Vector3 value)
		{
			Value = value;
		}

		public Vector3 GetValue(float time)
		{
			return Value;
		}

		/// <summary>
		/// Both overloads ignore their arguments and return the stored vector.
		/// </summary>
		public Vector3 GetValue(float time, PPNode node)
		{
			return Value;
		}
	}

	/// <summary>
	/// A curve over [0, 1]: EvaluateByT clamps t, Evaluate repeats it (a swing).
	/// </summary>
	public class PPCurve
	{
		public AnimationCurve Curve;

		/// <summary>
		/// The default curve is constant at 1 over [0, 1].
		/// </summary>
		public PPCurve() : this(1f) { }

		// A constant curve.
		public PPCurve(float value)
		{
			// Two keys at 0 and 1 with the same value make the curve return that value at every t
			// in range.
			Curve = new AnimationCurve(new Keyframe(0f, value), new Keyframe(1f, value));
		}

		public float Evaluate(float t, PPNode node)
		{
			// Keeps only the fractional part, so the curve repeats every unit: t = 2.25 samples
			// 0.25, and t = -0.25 samples 0.75 because Floor(-0.25) is -1.
			return Curve.Evaluate(t - Mathf.Floor(t));
		}

		public float EvaluateByT(float t)
		{
			// Clamps instead: t = 2.25 samples 1, and t = -0.25 samples 0.
			return Curve.Evaluate(Mathf.Clamp01(t));
		}
	}
}
