using System;
using UnityEngine;

namespace PP
{
	/// <summary>
	/// The mesh shared by the renderers of a layer. Each renderer reserves a contiguous segment of
	/// vertices and indices and writes its particle there.
	/// </summary>
	public class PPMesh
	{
		public class VertexSegment
		{
			public PPMesh Pool;
			public int VertStart;
			public int VertCount;
			public int IndexStart;
			public int IndexCount;
		}

		public Vector3[] Vertices = new Vector3[0];
		public Vector2[] UVs = new Vector2[0];
		public Color[] Colors = new Color[0];
		public Vector3[] Normals = new Vector3[0];
		public Vector4[] Tangents = new Vector4[0];
		public int[] Indices = new int[0];

		public bool UseAdvanceShader;
		public bool VertChanged;
		public bool UVChanged;
		public bool ColorChanged;
		public bool IndiceChanged;
		public bool NormalChanged;
		public bool TangentsChanged;

		/// <summary>
		/// Reserves vertCount vertices and indexCount indices after the ones already reserved; every
		/// channel is marked changed.
		/// </summary>
		public VertexSegment GetVertices(int vertCount, int indexCount)
		{
			VertexSegment segment = new VertexSegment
			{
				Pool = this,
				VertStart = Vertices.Length,
				VertCount = vertCount,
				IndexStart = Indices.Length,
				IndexCount = indexCount,
			};
			int verts = Vertices.Length + vertCount;
			Array.Resize(ref Vertices, verts);
			Array.Resize(ref UVs, verts);
			Array.Resize(ref Colors, verts);
			Array.Resize(ref Normals, verts);
			Array.Resize(ref Tangents, verts);
			Array.Resize(ref Indices, Indices.Length + indexCount);
			VertChanged = UVChanged = ColorChanged = IndiceChanged = NormalChanged = TangentsChanged = true;
			return segment;
		}
	}
}
