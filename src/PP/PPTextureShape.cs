/*
 * Turns a readable texture into emission points. It samples the texture on an XGranularity by
 * YGranularity grid, keeps cells whose alpha exceeds AlphaThreshold, and sorts them from darkest
 * to lightest. GetEmitPos maps a point's grid cell onto this object's box size, centred on its
 * local origin, and returns the world position.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PP
{
	public class PPTextureShape : MonoBehaviour
	{
		public Texture2D Tex;
		public bool IsTexReadable = true;
		public float AlphaThreshold = 0.1f;
		public int XGranularity = 25;
		public int YGranularity = 25;
		public bool ShowGizmos = true;
		public List<EmitPoint> EmitPoints = new List<EmitPoint>();

		protected MeshRenderer _renderer;
		protected BoxCollider _box;
		protected PhantomParticle _pp;

		public class EmitPoint
		{
			public int X;
			public int Y;
			public Color Color;

			public EmitPoint(int x, int y, Color c)
			{
				X = x;
				Y = y;
				Color = c;
			}
		}

		/// <summary>
		/// Orders points by their colour's grayscale value, ascending.
		/// </summary>
		static System.Comparison<EmitPoint> _grayscaleComparison = delegate(EmitPoint p1, EmitPoint p2)
		{
			return p1.Color.grayscale.CompareTo(p2.Color.grayscale);
		};

		public PhantomParticle PP
		{
			get
			{
				return _pp;
			}
		}

		public BoxCollider Box
		{
			get
			{
				// Fetched on first use. When there is none, a disabled trigger BoxCollider is
				// added; GetEmitPos reads only its size.
				if (_box == null)
				{
					_box = GetComponent<BoxCollider>();
					if (_box == null)
					{
						_box = gameObject.AddComponent<BoxCollider>();
						_box.isTrigger = true;
						_box.enabled = false;
					}
				}

				return _box;
			}
		}

		public MeshRenderer Renderer
		{
			get
			{
				if (_renderer == null)
				{
					_renderer = GetComponent<MeshRenderer>();
				}

				return _renderer;
			}
		}

		public void Initialize(PhantomParticle pp = null)
		{
			// if the texture is not assigned or the texture is not readable, we can't use this method
			if (Tex == null ||
				IsTexReadable == false)
			{
				return;
			}

			gameObject.SetActive(false);

			ResetEmitPoints();

			_pp = pp;
		}

		public void ResetEmitPoints()
		{
			EmitPoints.Clear();

			for (int x = 0; x < XGranularity; x++)
			{
				for (int y = 0; y < YGranularity; y++)
				{
					// Integer math multiplies before dividing, so a 100-pixel-wide texture with 25
					// columns samples x = 0, 4, 8 up to 96.
					int curX = x * Tex.width / XGranularity;
					int curY = y * Tex.height / YGranularity;
					Color color = Tex.GetPixel(curX, curY);

					if (color.a > AlphaThreshold)
					{
						// Stores grid coordinates, not pixel coordinates.
						EmitPoints.Add(new EmitPoint(x, y, color));
					}
				}
			}

			EmitPoints.Sort(_grayscaleComparison);
		}

		public void ResetMaterial()
		{
			Renderer.sharedMaterial = new Material(Shader.Find("UI/Unlit/Transparent"));
			Renderer.sharedMaterial.SetTexture("_MainTex", Tex);
		}

		public Vector3 GetEmitPos(int index = -1)
		{
			if (EmitPoints.Count == 0)
			{
				// With no points, the object's own position is returned.
				return transform.position; 
			}

			if (index == -1)
			{
				index = Random.Range(0, EmitPoints.Count);
			}

			// Too-large indices wrap: with 10 points, index 23 picks point 3.
			if (index > EmitPoints.Count - 1)
			{
				index %= EmitPoints.Count;
			}

			EmitPoint ep = EmitPoints[index];
			// Grid cell to local offset: a box 2 wide with 25 columns puts column 0 at -1 and
			// column 24 at 0.92.
			float x = -Box.size.x * 0.5f + Box.size.x / XGranularity * ep.X;
			float y = -Box.size.y * 0.5f + Box.size.y / YGranularity * ep.Y;
			Vector3 lp = new Vector3(x, y, 0);
			Vector3 p = transform.TransformPoint(lp);

			return p;
		}
	}
}
