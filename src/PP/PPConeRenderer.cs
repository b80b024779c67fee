/*
 * Builds a cone shell for each particle from two rings of ConeSegment+1 vertices, bottom ring
 * first and top ring second, inside a slice of the node's shared particle mesh. Initialize
 * reserves the slice and writes the fixed triangle indices once. OnRebirth samples direction, size
 * and angle at the emitter's elapsed time. Each OnUpdate rebuilds the local rings and moves them
 * into world space, and OnDead collapses every vertex to zero.
 */
using UnityEngine;

namespace PP
{
	public class PPConeRenderer : PPRenderer
	{
		protected int _numVerts;
		/// <summary>
		/// Degrees between neighbouring ring vertices. With 6 segments this is 60, so vertex 6
		/// lands back on vertex 0 and closes the ring with its own UV column.
		/// </summary>
		protected float _segmentAngle;
		/// <summary>
		/// Local ring positions before scale, direction and position are applied; _vertsTemp holds
		/// the transformed copies that are written to the mesh.
		/// </summary>
		protected Vector3[] _verts;
		protected Vector3[] _vertsTemp;
		protected Vector3 _coneDirection;	// 圆锥方向
		protected Vector2 _coneSize;		// 圆锥尺寸
		protected float _coneAngle;			// 底和侧面的夹角
		
		public PPConeRenderer(PPRendererData data)
			:base(data)
		{
		}

		public override void Initialize(PPNode node)
		{
			base.Initialize(node);

			// Each ring has one duplicated seam vertex, so 6 segments need 14 vertices and 36
			// indices.
			_vertSegment = node.ParticleMesh.GetVertices((_data.ConeSegment + 1) * 2, _data.ConeSegment * 6);

			// 初始化为一朵花样结构
			InitVerts();
		}

		public override void OnRebirth()
		{
			base.OnRebirth();

			_coneDirection = _data.ConeDirection.GetValue(_node.Emitter.ElapsedTime);
			_coneSize = _data.ConeSize.GetValue(_node.EmitterElapsedTime);
			_coneAngle = _data.ConeAngle.GetValue(_node.EmitterElapsedTime);
		}
		
		public override void OnDead()
		{
			ResetVerts();
		}

		public override void OnUpdate(float deltaTime)
		{
			base.OnUpdate(deltaTime);

			Transform();
		}

		public override void SetColor(Color color)
		{
			PPMesh pm = _vertSegment.Pool;
			int start = _vertSegment.VertStart;
			for (int i = 0; i < _numVerts; i++)
			{
				pm.Colors[start + i] = color;
			}

			_vertSegment.Pool.ColorChanged = true;
		}

		/// <summary>
		/// Spreads the UV rectangle over the rings. The bottom ring sits at start.y and the top
		/// ring at start.y + dm.y, with u stepping by dm.x / ConeSegment; with 4 segments and dm.x
		/// = 1, u runs 0, 0.25, 0.5, 0.75, 1.
		/// </summary>
		public override void SetUV(Vector2 start, Vector2 dm)
		{
			PPMesh pm = _vertSegment.Pool;
			int s = _vertSegment.VertStart;
			float dmX = dm.x / _data.ConeSegment;
			for (int i = 0; i < _data.ConeSegment + 1; i++)
			{
				pm.UVs[s + i] = start;
				pm.UVs[s + i].x += i * dmX;
			}

			for (int i = _data.ConeSegment + 1; i < _numVerts; i++)
			{
				pm.UVs[s + i] = start + Vector2.up * dm.y;
				pm.UVs[s + i].x += (i - _data.ConeSegment - 1) * dmX;
			}

			_vertSegment.Pool.UVChanged = true;
		}

		/// <summary>
		/// Rebuilds the local rings, then scales each vertex, rotates it so local +Y points along
		/// the cone direction, and offsets it by the node position before copying it into the
		/// shared vertex array.
		/// </summary>
		public void Transform()
		{
			UpdateVerts();

			Quaternion offset = Quaternion.FromToRotation(Vector3.up, _coneDirection);
			// When inheriting, the cone direction is first turned by the rotation that takes +Y to
			// the node's transformed direction, and only then used for aiming.
			if (_data.ConeInheritDirection)
			{
				Quaternion parentOffset = Quaternion.FromToRotation(Vector3.up, _node.TransformedDirection);
				offset = Quaternion.FromToRotation(Vector3.up, parentOffset * _coneDirection);
			}

			for (int i = 0; i < _data.ConeSegment + 1; i++)
			{
				_vertsTemp[i] = _verts[i] * _node.ScaleX;
				_vertsTemp[i] = offset * _vertsTemp[i];
				_vertsTemp[i] = _vertsTemp[i] + _node.Position;
			}

			for (int i = _data.ConeSegment + 1; i < _numVerts; i++)
			{
				_vertsTemp[i] = _verts[i] * _node.ScaleX;
				// The top ring's height takes ScaleY, while its horizontal extent and the whole
				// bottom ring follow ScaleX.
				_vertsTemp[i].y = _verts[i].y * _node.ScaleY;
				_vertsTemp[i] = offset * _vertsTemp[i];
				_vertsTemp[i] = _vertsTemp[i] + _node.Position;
			}

			PPMesh pm = _vertSegment.Pool;
			int start = _vertSegment.VertStart;
			for (int i = 0; i < _numVerts; i++)
			{
				pm.Vertices[start + i] = _vertsTemp[i];
			}
		}

		private void UpdateVerts() 
		{
			// Bottom ring: a radius vector of coneSize.x along +Z, swung around Y by the node
			// rotation plus i segment steps.
			Vector3 localTop = Vector3.forward * _coneSize.x;
			for (int i = 0; i < _numVerts / 2; i++)
			{
				_verts[i] = Quaternion.Euler(0, _node.Rotation + _segmentAngle * i, 0) * localTop;
			}

			for (int i = _numVerts / 2; i < _numVerts; i++)
			{
				// Each top vertex starts coneSize.y above its bottom partner. RotateTowards then
				// turns it toward that partner by up to the cone angle while keeping its length.
				_verts[i] = _verts[i - _numVerts / 2] + Vector3.up * _coneSize.y;

				float angle = _coneAngle;
				// A curve-typed angle is re-evaluated for this node on every update instead of
				// using the value sampled at rebirth.
				if (_data.ConeAngle.Type == DFloat.ETypes.Curve)
				{
					angle = _data.ConeAngle.GetValue(_node);
				}
				// 0度就是底面，90度就是垂直向上
				_verts[i] = Vector3.RotateTowards(_verts[i], _verts[i - _numVerts / 2], angle * Mathf.Deg2Rad, 0);
			}
		}

		private void InitVerts()
		{
			// For 8 segments this gives 18 vertices and a 45 degree step.
			_numVerts = (_data.ConeSegment + 1) * 2;
			_segmentAngle = 360f / _data.ConeSegment;

			_verts = new Vector3[_numVerts];
			_vertsTemp = new Vector3[_numVerts];

			UpdateVerts();

			PPMesh pm = _vertSegment.Pool;
			int indexStart = _vertSegment.IndexStart;
			int vertStart = _vertSegment.VertStart;
			// Segment i is a quad of two triangles: (top i, top i+1, bottom i) and (top i+1,
			// bottom i+1, bottom i). Top vertex k sits ConeSegment+1 slots after bottom vertex k.
			for (int i = 0; i < _data.ConeSegment; i++)
			{
				int triStart = indexStart + i * 6;
				int start = vertStart + i;
				pm.Indices[triStart] = start + _data.ConeSegment + 1;
				pm.Indices[triStart + 1] = start + _data.ConeSegment + 2;
				pm.Indices[triStart + 2] = start;
				pm.Indices[triStart + 3] = start + _data.ConeSegment + 2;
				pm.Indices[triStart + 4] = start + 1;
				pm.Indices[triStart + 5] = start;

				pm.Vertices[start + _data.ConeSegment + 1] = Vector3.zero;
				pm.Vertices[start + _data.ConeSegment + 2] = Vector3.zero;
				pm.Vertices[start] = Vector3.zero;
				pm.Vertices[start + 1] = Vector3.zero;
			}
		}

		/// <summary>
		/// The overlapping writes across the loop together reach every vertex of both rings,
		/// collapsing the cone to the origin.
		/// </summary>
		private void ResetVerts()
		{
			PPMesh pm = _vertSegment.Pool;
			int vertStart = _vertSegment.VertStart;
			for (int i = 0; i < _data.ConeSegment; i++)
			{
				int start = vertStart + i;
				pm.Vertices[start + _data.ConeSegment + 1] = Vector3.zero;
				pm.Vertices[start + _data.ConeSegment + 2] = Vector3.zero;
				pm.Vertices[start] = Vector3.zero;
				pm.Vertices[start + 1] = Vector3.zero;
			}
		}
	}
}
