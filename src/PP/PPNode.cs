using System;
using UnityEngine;

namespace PP
{
	/// <summary>
	/// One particle: its state as the layer's modifiers left it this frame, in mesh-local units.
	/// </summary>
	public class PPNode
	{
		public PPMesh ParticleMesh;
		public PPLayer Layer;
		public PPEmitter Emitter;
		public Action<PPNode> _killCallback;

		public Vector2 OriUVStart;
		public Vector2 OriUVDimension = Vector2.one;
		public Color OriColor = Color.white;
		public Vector2 UVStart;
		public Vector2 UVDimension = Vector2.one;
		public Color Color = Color.white;

		public float EmitterElapsedTime;
		public float ElapsedTime;
		public Vector3 ClientPos;
		public Vector3 Position;
		public float Rotation;
		public float ScaleX = 1f;
		public float ScaleY = 1f;
		public float OriScaleX = 1f;
		public float OriScaleY = 1f;
		public Vector3 TransformedDirection = Vector3.up;

		/// <summary>
		/// A world position in mesh-local units.
		/// </summary>
		public Vector3 GetScaledPos(Vector3 p)
		{
			return p / Layer.Manager.Scale;
		}
	}

	/// <summary>
	/// The emitter that spawned a node: the followed client's pose and the emitter's own time.
	/// </summary>
	public class PPEmitter
	{
		public Vector3 ClientPos;
		public Quaternion ClientRot = Quaternion.identity;
		public float ElapsedTime;
	}
}
