/*
 * Draws a camera-facing ribbon that trails the particle. Elements live in a fixed ring buffer, and
 * a new element enters by moving _head one slot back, so the chain runs from _head forward with
 * wrap-around to _tail, the oldest. UpdateRibbonElement makes the head follow the node and adds
 * pooled elements every element length. UpdateVertices writes two vertices per element at twice
 * its buffer slot, and UpdateIndices rebuilds the quads only after the chain changed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PP
{
	public class PPRibbonTrailRenderer : PPRenderer
	{
		public class Element
		{
			public Vector3 Position;
			public float Width;
			/// <summary>
			/// Sideways shift of the element's two vertices, in binormal units; AddElememt and
			/// ResetElementsPos overwrite this default.
			/// </summary>
			public float Offset = 1f;
		}

		protected Element[] _elementArray;		// element array
		/// <summary>
		/// Sentinel for _head and _tail while the chain holds no elements; it lies outside every
		/// valid slot.
		/// </summary>
		protected const int CHAIN_EMPTY = 9999999;
		protected int _head;					// 头部
		protected int _tail;					// 尾部
		protected bool _indexDirty;				// 是否需要重新填充索引
		protected float _trailLen;				// 拖尾长度
		protected float _elemLen;				// 元素长度
		protected float _squaredElemLen;		// 元素长度的平方
		/// <summary>
		/// Spare elements: new ones are taken from index 0, and the element displaced from the head
		/// slot is returned here.
		/// </summary>
		protected List<Element> _elementPool = new List<Element>();		// element 对象池
		protected float _startTrailLen;			// 初始长度
		protected float _startTrailWidth;		// 初始宽度
		private Vector3 _lastClientPos;			// 上一帧的位置

		public PPRibbonTrailRenderer(PPRendererData data)
			:base(data)
		{

		}

		public override void Initialize(PPNode node)
		{
			base.Initialize(node);

			// 保证第一段一定有两个顶点，那么最后一个头元素的尾迹也有两个顶点
			_vertSegment = node.ParticleMesh.GetVertices(_data.RibbonTrailMaxElement * 2, (_data.RibbonTrailMaxElement - 1) * 6);
			_elementArray = new Element[_data.RibbonTrailMaxElement];
			_head = _tail = CHAIN_EMPTY;

			_startTrailWidth = _data.RibbonTrailElementWidth.GetValue(node);

			// first elem
			Element elem0 = new Element();
			// The first add puts head and tail in the last slot. The second moves head one slot
			// back, so the chain starts with two elements, both at the zero position.
			AddElememt(elem0);

			// second elem
			Element elem = new Element();
			AddElememt(elem);

			_startTrailLen = _data.RibbonTrailLen.GetValue(_node.EmitterElapsedTime);
			// Element length is trail length / (M - 2); with M = 10 and a length of 8, each
			// element spans 1.
			SetTrailLen(_startTrailLen * _node.OriScaleY);

			for (int i = 0; i < _data.RibbonTrailMaxElement; i++)
			{
				_elementPool.Add(new Element());
			}
		}

		public override void OnDead()
		{
			base.OnDead();

			ResetElementsPos(_node.ClientPos);
			UpdateVertices();
		}

		public override void OnRebirth()
		{
			base.OnRebirth();

			_startTrailLen = _data.RibbonTrailLen.GetValue(_node.EmitterElapsedTime);
			SetTrailLen(_startTrailLen * _node.OriScaleY);
			Vector3 curPos = _node.GetScaledPos(_node.Position);
			// In world simulation the emitter's client position is added before scaling.
			if (_node.Layer.SimulationSpace == PPLayer.ESimulatioSpace.World)
			{
				curPos = _node.GetScaledPos(_node.Position + _node.Emitter.ClientPos);
			}
			ResetElementsPos(curPos);
			UpdateVertices();

			// Baseline for CheckUpdateSync, so the first sync after rebirth moves nothing.
			_lastClientPos = _node.ClientPos;
		}

		private void CheckUpdateSync()
		{
			// 拖尾同步位移
			Vector3 delta = (_node.ClientPos - _lastClientPos) / _node.Layer.Manager.Scale;
			_lastClientPos = _node.ClientPos;
			if (_head != CHAIN_EMPTY && _head != _tail)
			{
				// Starts just after the head and steps forward, wrapping at the buffer end, until
				// the tail is done.
				int _current = _head + 1;
				while (true)
				{
					if (_current == _data.RibbonTrailMaxElement)
					{
						_current = 0;
					}

					_elementArray[_current].Position += delta;

					if (_current == _tail)
					{
						break;
					}
					_current++;
				}
			}
		}

		/// <summary>
		/// Moves the head toward the node. If the node is at least one element length from the next
		/// element, the head is pinned exactly one length from that element along the line to the
		/// node, and a new head is added at the node; this repeats until the gap is at most one
		/// length. With length 1, next at the origin and the node at x = 2.5, the head stops at 1
		/// with a new head at 2.5, which then stops at 2 with another at 2.5.
		/// </summary>
		protected void UpdateRibbonElement()
		{
			bool found = false;
			while (!found)
			{
				Element head = _elementArray[_head];
				// get next
				int i = _head + 1;
				if (i == _data.RibbonTrailMaxElement)
				{
					i = 0;
				}
				Element nextElement = _elementArray[i];


				// does head need updated?
				Vector3 nPos = _node.Position;
				Vector3 diff = nPos - nextElement.Position;
				float squaredDist = diff.sqrMagnitude;
				float l = _elemLen;
				float l2 = _squaredElemLen;
				if (squaredDist >= l2)
				{
					Vector3 newPos = diff * (l / diff.magnitude);
					head.Position = nextElement.Position + newPos;

					Element newElem = _elementPool[0];
					_elementPool.RemoveAt(0);
					newElem.Position = nPos;
					newElem.Width = _data.RibbonTrailElementWidth.GetValue(_node);
					AddElememt(newElem);

					diff = nPos - head.Position;
					if (diff.sqrMagnitude <= l2)
					{
						found = true;
					}
				}
				else
				{
					head.Position = nPos;
					found = true;
				}

				// is tail past end of trail?
				if (((_tail + 1) % _data.RibbonTrailMaxElement) == _head)
				{
					Element tail = _elementArray[_tail];
					int j;
					if (_tail == 0)
					{
						j = _data.RibbonTrailMaxElement - 1;
					}
					else
					{
						j = _tail - 1;
					}
					// The slot before the tail, with wrap, is the tail's neighbour toward the
					// head.
					Element beforetail = _elementArray[j];
					Vector3 diff2 = tail.Position - beforetail.Position;
					float currentLen = diff2.magnitude;
					// A zero-length tail segment has no direction to scale along, so it is left as
					// is.
					if (currentLen > Mathf.Epsilon)
					{
						float need = (l - diff.magnitude);
						diff2 *= need / currentLen;
						tail.Position = beforetail.Position + diff2;
					}
				}
			}
		}

		/** Sets the total length of the ribbon.
		*/
		protected void SetTrailLen(float len)
		{
			_trailLen = len;
			_elemLen = _trailLen / (_data.RibbonTrailMaxElement - 2);
			_squaredElemLen = _elemLen * _elemLen;
		}

		private void ScaleLength()
		{
			float scale = _node.ScaleY * _node.OriScaleY;
			// Only the lower bound acts: a scale of 0.05 becomes 0.1, while any larger scale
			// passes through.
			scale = Mathf.Clamp(scale, 0.1f, scale);		// 拖尾长度最小为0.1
			SetTrailLen(_startTrailLen * scale);
		}

		public override void OnUpdate(float deltaTime)
		{
			base.OnUpdate(deltaTime);

			if (_node.Layer.GetModifier(NodeModifierData.EType.Scale) != null)
			{
				ScaleLength();
			}

			if (_node.Layer.RendererData.RibbonTrailSyncToClient)
			{
				CheckUpdateSync();
			}

			UpdateRibbonElement();
			UpdateVertices();
			UpdateIndices();
		}

		/// <summary>
		/// Walks from head to tail. For each element it picks a tangent, crosses it with the
		/// direction to the camera to get a binormal, and places two vertices half a width either
		/// side. len accumulates distance along the chain, and len / _trailLen drives the width
		/// curve, the gradient and the v coordinate.
		/// </summary>
		protected void UpdateVertices()
		{
			Vector3 vpDir;
			float len = 0;
			float tuv = 0;
			float totalLen = _trailLen;
			Vector3 scale = Vector3.one * _node.Layer.Manager.Scale;

			if (_head != CHAIN_EMPTY && _head != _tail)
			{
				int prev = _head;
				int curr = _head;
				while (true)
				{
					if (curr == _data.RibbonTrailMaxElement)
					{
						curr = 0;
					}
					Element head = _elementArray[curr];

					if (curr * 2 >= 65536)
					{
						Debug.LogError("Too many elements!");
					}

					// Vertices live at the element's buffer slot, not its chain position, so they
					// stay consistent across wrap-around.
					int i = _vertSegment.VertStart + curr * 2;
					// next
					int j = curr + 1;
					if (j == _data.RibbonTrailMaxElement)
					{
						j = 0;
					}

					if (curr == _head)
					{   // 头部用向后差分计算切线
						vpDir = Vector3.Scale(_elementArray[j].Position, scale)
							- Vector3.Scale(head.Position, scale);
					}
					else if (curr == _tail)
					{	// 尾部用向前差分计算切线
						vpDir = Vector3.Scale(head.Position, scale)
							- Vector3.Scale(_elementArray[prev].Position, scale);
					}
					else
					{	// 中间部分用中心差分计算切线
						vpDir = Vector3.Scale(_elementArray[j].Position, scale)
							- Vector3.Scale(_elementArray[prev].Position, scale);
					}

					// total distance of this ribbon part 0..len
					float trailLen = len / totalLen;
					float widthScale = 1.0f;
					if (_data.RibbonTrailControlElement)
					{   // 计算当前点的宽度
						widthScale = _data.RibbonTrailWidthAdd.EvaluateByT(trailLen);
					}
					// calc tangent
					Vector3 camPos = _node.Layer.MyCamera.transform.position;
					// Tangents and the camera vector use positions multiplied by the manager
					// scale, while the written vertices use the raw positions.
					Vector3 scaledPos = Vector3.Scale(head.Position, scale);
					Vector3 diff = camPos - scaledPos;
					Vector3 binormal = Vector3.Cross(vpDir, diff);
					binormal.Normalize();

					Vector3 offsetH = binormal * head.Offset;
					// Half-width is the width-curve factor times the element width times ScaleX
					// and OriScaleX, halved.
					binormal *= widthScale * head.Width * 0.5f * _node.ScaleX * _node.OriScaleX;

					Vector3 p0 = head.Position - binormal + offsetH;
					Vector3 p1 = head.Position + binormal + offsetH;

					// Add actual vertices
					// each gets two verts (so tangents can be assigned by binormal)

					PPMesh pm = _vertSegment.Pool;

					// The texture coordinates..
					tuv = len / totalLen * _node.UVDimension.y;
					// v starts at the top of the UV rectangle at the head and drops by len /
					// _trailLen of its height. The left vertex takes the right u edge and the
					// right vertex takes the left.
					Vector2 coordinate = Vector2.zero;

					// Left side
					pm.Vertices[i] = p0;
					pm.Colors[i] = _node.Color;
					if (_data.RibbonTrailControlElement)
					{
						pm.Colors[i] = _data.RibbonTrailGradient.Evaluate(trailLen) * _node.Color;
					}
					coordinate.x = _node.UVStart.x + _node.UVDimension.x;
					coordinate.y = _node.UVStart.y + _node.UVDimension.y - tuv;
					pm.UVs[i] = coordinate;

					// Right side
					pm.Vertices[i + 1] = p1;
					pm.Colors[i + 1] = _node.Color;
					if (_data.RibbonTrailControlElement)
					{
						pm.Colors[i + 1] = _data.RibbonTrailGradient.Evaluate(trailLen) * _node.Color;
					}
					coordinate.x = _node.UVStart.x;
					coordinate.y = _node.UVStart.y + _node.UVDimension.y - tuv;
					pm.UVs[i + 1] = coordinate;

					if (curr == _tail)
					{
						break;
					}
					prev = curr;
					if (curr == _head || j == _tail)
					{   // 特殊情况：如果curr=_head 或 next=_tail 向后差分计算切线的长度不为elemLen
						len += (_elementArray[j].Position - head.Position).magnitude;
					}
					else
					{
						// Middle segments are exactly one element length by construction, so no
						// distance is measured.
						len += _elemLen;
					}

					curr++;
				}

				_vertSegment.Pool.UVChanged = true;
				_vertSegment.Pool.VertChanged = true;
				_vertSegment.Pool.ColorChanged = true;
			}
		}

		/// <summary>
		/// Rewrites every quad in chain order: quad n joins the current element's two vertices to
		/// the next element's, written at n * 6 in the index slice. It does nothing unless
		/// AddElememt marked the chain dirty.
		/// </summary>
		public void UpdateIndices()
		{
			if (!_indexDirty)
			{
				return;
			}

			PPMesh pm = _vertSegment.Pool;
			if (_head != CHAIN_EMPTY && _head != _tail)
			{
				int current = _head;
				int count = 0;
				while (true)
				{
					int i = _vertSegment.VertStart + current * 2;
					int next = current + 1;
					if (next == _data.RibbonTrailMaxElement)
					{
						next = 0;
					}
					if (next * 2 >= 65536)
					{
						Debug.LogError("Too many elements!");
					}
					int j = _vertSegment.VertStart + next * 2;

					int indexStart = _vertSegment.IndexStart + count * 6;
					// against clockwise.
					pm.Indices[indexStart] = i;
					pm.Indices[indexStart + 1] = i + 1;
					pm.Indices[indexStart + 2] = j;
					pm.Indices[indexStart + 3] = i + 1;
					pm.Indices[indexStart + 4] = j + 1;
					pm.Indices[indexStart + 5] = j;

					if (next == _tail)
					{
						break;
					}
					current = next;
					count++;
				}

				pm.IndiceChanged = true;
			}

			_indexDirty = false;
		}

		/// <summary>
		/// Prepends an element: head steps back one slot with wrap, and if it reaches the tail, the
		/// tail steps back too and the oldest is dropped. Whatever occupied the new head slot goes
		/// back to the pool.
		/// </summary>
		protected void AddElememt(Element dtls)
		{
			if (_head == CHAIN_EMPTY)
			{	// 第一次插入，初始化head和tail
				_tail = _data.RibbonTrailMaxElement - 1;
				_head = _tail;
				_indexDirty = true;
			}
			else
			{
				// 移动head到下个元素，为新元素腾出位置
				if (_head == 0)
				{
					_head = _data.RibbonTrailMaxElement - 1;
				}
				else
				{
					_head--;
				}
				if (_head == _tail)
				{
					// 如果头碰到了尾，将尾巴往前移
					if (_tail == 0)
					{
						_tail = _data.RibbonTrailMaxElement - 1;
					}
					else
					{
						_tail--;
					}
				}
			}

			if (_elementArray[_head] != null)
			{
				_elementPool.Add(_elementArray[_head]);
			}

			// 设置新头部元素的宽度和偏移值
			dtls.Width = _startTrailWidth;
			dtls.Offset = 0;
			if (_data.RibbonTrailControlElement)
			{
				dtls.Offset = _data.RibbonTrailSwing.Evaluate(_node.ElapsedTime, _node);
			}

			_elementArray[_head] = dtls;
			_indexDirty = true;
		}

		/** Resets the ribbon so all elements are at one position.
			*/
		protected void ResetElementsPos(Vector3 pos)
		{
			// An empty chain, or one with head equal to tail, is left untouched.
			if (_head != CHAIN_EMPTY && _head != _tail)
			{
				int current = _head;
				while (true)
				{
					if (current == _data.RibbonTrailMaxElement)
					{
						current = 0;
					}
					_elementArray[current].Position = pos;
					_elementArray[current].Width = _startTrailWidth;
					_elementArray[current].Offset = 0;
					if (_data.RibbonTrailControlElement)
					{
						_elementArray[current].Offset = _data.RibbonTrailSwing.Evaluate(0, _node);
					}

					if (current == _tail)
					{
						break;
					}
					current = current + 1;
				}
			}
		}
	}
}
