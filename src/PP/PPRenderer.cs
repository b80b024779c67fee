/*
 * Base for particle renderers. It holds the node, the renderer settings and a vertex segment,
 * which is a slice of a shared PPMesh that subclasses reserve in Initialize after this base stores
 * the node. OnRebirth restores the node's original UV rectangle and colour, OnUpdate pushes the
 * current ones, and the tangent and normal setters fill the whole slice.
 */
using UnityEngine;

namespace PP
{
	public class PPRenderer
	{
		protected PPNode _node;
		protected PPRendererData _data;
		protected PPMesh.VertexSegment _vertSegment;

		public PPRenderer(PPRendererData data)
		{
			_data = data;
		}

		public PPMesh.VertexSegment VertSegment
		{
			get
			{
				return _vertSegment;
			}

			set
			{
				_vertSegment = value;
			}
		}

		public PPRendererData Data
		{
			get
			{
				return _data;
			}
		}

		public virtual void Initialize(PPNode node)
		{
			_node = node;
		}

		public virtual void OnDead()
		{

		}

		public virtual void OnRebirth()
		{
			SetUV(_node.OriUVStart, _node.OriUVDimension);
			SetColor(_node.OriColor);
		}

		/// <summary>
		/// A kill callback on the node also forces both the UV and colour writes every frame, even
		/// with no modifier present.
		/// </summary>
		public virtual void OnUpdate(float deltaTime)
		{
			// 只有用到这些才需要更新
			if (_node.Layer.GetModifier(NodeModifierData.EType.UV) != null ||
				_node._killCallback != null)
			{
				SetUV(_node.UVStart, _node.UVDimension);
			}

			if (_node.Layer.GetModifier(NodeModifierData.EType.Color) != null ||
				_node._killCallback != null)
			{
				SetColor(_node.Color);
			}
		}

		public virtual void SetUV(Vector2 start, Vector2 dm)
		{
			
		}

		public virtual void SetColor(Color color)
		{
			
		}

		public virtual void SetTangents(Vector4 tangents)
		{
			PPMesh pm = _vertSegment.Pool;
			// Tangents and normals are written only for meshes using the advanced shader;
			// otherwise both setters return at once.
			if (!pm.UseAdvanceShader)
			{
				return;
			}
			int start = _vertSegment.VertStart;
			int count = _vertSegment.VertCount;
			for (int i = start; i < start + count; i++)
			{
				pm.Tangents[i] = tangents;
			}

			pm.TangentsChanged = true;
		}

		public virtual void SetNormal(Vector3 normal)
		{
			PPMesh pm = _vertSegment.Pool;
			if (!pm.UseAdvanceShader)
			{
				return;
			}
			int start = _vertSegment.VertStart;
			int count = _vertSegment.VertCount;
			for (int i = start; i < start + count; i++)
			{
				pm.Normals[i] = normal;
			}

			pm.NormalChanged = true;
		}
	}
}
