/*
 * Renders each particle as a copy of a configured mesh inside a slice of the node's shared
 * particle mesh. Initialize reserves room for every mesh vertex and triangle index, then copies
 * vertices, rebased indices, UVs, colours and normals once. Each OnUpdate rebuilds world positions
 * from the kept vertex copy, and OnDead zeroes positions and clears colours.
 */
using UnityEngine;

namespace PP
{
	public class PPCustomMeshRenderer : PPRenderer
	{
		protected Mesh _mesh;
		protected Vector3[] _meshVerts;
		protected float _meshScale = 1f;
		protected Matrix4x4 _localMat;
		protected Matrix4x4 _worldMat;
		protected Vector2[] _oriUvs;

		public PPCustomMeshRenderer(PPRendererData data)
			:base(data)
		{

		}

		public override void Initialize(PPNode node)
		{
			base.Initialize(node);

			_mesh = _data.CustomMesh;
			_vertSegment = node.ParticleMesh.GetVertices(_mesh.vertices.Length, _mesh.triangles.Length);
			_meshVerts = new Vector3[_mesh.vertices.Length];
			// A private copy of the original positions. Every update transforms from this copy, so
			// transforms never accumulate.
			_mesh.vertices.CopyTo(_meshVerts, 0);
			_meshScale = _data.CustomMeshScale.GetValue(node.EmitterElapsedTime, node);

			InitSegment();
		}

		public void InitSegment()
		{
			PPMesh pmMesh = _vertSegment.Pool;
			int indexStart = _vertSegment.IndexStart;
			int vertStart = _vertSegment.VertStart;
			for (int i = 0; i < _meshVerts.Length; i++)
			{
				pmMesh.Vertices[vertStart + i] = _meshVerts[i];
			}

			int[] indices = _mesh.triangles;
			for (int i = 0; i < _vertSegment.IndexCount; i++)
			{
				// Mesh indices count from the mesh's own first vertex, so vertStart is added to
				// address this slice of the pooled buffers.
				pmMesh.Indices[i + indexStart] = indices[i] + vertStart;
			}

			// Kept so SetUV can remap the mesh's own UV layout into any sub-rectangle.
			_oriUvs = _mesh.uv;
			for (int i = 0; i < _mesh.uv.Length; i++)
			{
				pmMesh.UVs[i + vertStart] = _mesh.uv[i];
			}

			// An empty colour or normal array leaves the pooled values as they were.
			Color[] colors = _mesh.colors;
			for (int i = 0; i < colors.Length; i++)
			{
				pmMesh.Colors[i + vertStart] = colors[i];
			}

			Vector3[] normals = _mesh.normals;
			for (int i = 0; i < normals.Length; i++)
			{
				pmMesh.Normals[i + vertStart] = normals[i];
			}
			pmMesh.NormalChanged = true;
		}

		protected void ResetSegment()
		{
			PPMesh pm = _vertSegment.Pool;
			int vertStart = _vertSegment.VertStart;
			for (int i = 0; i < _vertSegment.VertCount; i++)
			{
				pm.Vertices[vertStart + i] = Vector3.zero;
				pm.Colors[vertStart + i] = Color.clear;
			}
			_vertSegment.Pool.ColorChanged = true;
		}

		public override void OnRebirth()
		{
			base.OnRebirth();

			_meshScale = _data.CustomMeshScale.GetValue(_node.EmitterElapsedTime, _node);
		}

		public override void OnDead()
		{
			ResetSegment();
		}

		public override void OnUpdate(float deltaTime)
		{
			base.OnUpdate(deltaTime);

			Quaternion deriction = Quaternion.identity;
			if (_data.CustomMeshInheritDirection)
			{
				deriction = Quaternion.FromToRotation(Vector3.up, _node.TransformedDirection);
			}

			// Spin around the configured axis; in the product it is applied before the optional
			// turn toward the node's direction.
			Quaternion rotation = Quaternion.AngleAxis(_node.Rotation, _data.CustomMeshRotationAxis);
			Vector3 parentMatScale = Vector3.one;
			// X and Z share the horizontal scale: OriScaleX 2, ScaleX 0.5 and a mesh scale of 3
			// give 3 on X and Z.
			parentMatScale.x = parentMatScale.z = _node.OriScaleX * _node.ScaleX;
			parentMatScale.y = _node.OriScaleY * _node.ScaleY;
			_localMat.SetTRS(Vector3.zero, deriction * rotation, parentMatScale * _meshScale);
			// Translation only. Combined with the local matrix, the mesh is scaled and rotated
			// around its own origin and then moved to the node position.
			_worldMat.SetTRS(_node.Position, Quaternion.identity, Vector3.one);
			Matrix4x4 lmat = _worldMat * _localMat;

			PPMesh pm = _vertSegment.Pool;
			for (int i = _vertSegment.VertStart; i < _vertSegment.VertStart + _vertSegment.VertCount; i++)
			{
				pm.Vertices[i] = lmat.MultiplyPoint3x4(_meshVerts[i - _vertSegment.VertStart]);
			}
			pm.VertChanged = true;
		}

		public override void SetColor(Color color)
		{
			PPMesh pm = _vertSegment.Pool;
			int start = _vertSegment.VertStart;
			for (int i = 0; i < _vertSegment.VertCount; i++)
			{
				pm.Colors[start + i] = color;
			}

			_vertSegment.Pool.ColorChanged = true;
		}

		public override void SetUV(Vector2 start, Vector2 dm)
		{
			PPMesh pm = _vertSegment.Pool;
			int s = _vertSegment.VertStart;
			for (int i = 0; i < _oriUvs.Length; i++)
			{
				// Remaps each original UV into the rectangle: uv (0.5, 1) with start (0.25, 0) and
				// dm (0.25, 0.5) becomes (0.375, 0.5).
				Vector2 uv = start + Vector2.Scale(_oriUvs[i], dm);
				pm.UVs[i + s] = uv;
			}

			_vertSegment.Pool.UVChanged = true;
		}
	}
}
