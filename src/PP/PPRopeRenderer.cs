/*
 * Draws a particle as a rope: a chain of elements laid along the node's direction, pushed sideways
 * by a travelling swing curve, and turned each frame into a camera-facing strip in the shared
 * particle mesh. Initialize reserves the mesh segment and writes the index pattern once. OnRebirth
 * samples width, length, normal and wave speed for the new life and stacks every element on the
 * node. OnUpdate places the elements and then rewrites vertex positions, colors and UVs. OnDead
 * folds every element onto the client position and draws them with a clear color.
 */
namespace PP
{
    using System.Collections.Generic;
    using UnityEngine;

    public class PPRopeRenderer : PPRenderer
    {
        /// <summary>
        /// One entry per rope element; index 0 is the start of the rope at the node.
        /// </summary>
        protected List<Element> _ElementList;
        /// <summary>
        /// These values are sampled once per life in OnRebirth from the emitter's elapsed time, and
        /// they stay fixed until the next rebirth.
        /// </summary>
        protected float _elemWidth;
        protected float _ropeLen;
        protected Vector3 _normal;
        protected float _waveSpeed;

        public PPRopeRenderer(PPRendererData data)
            : base(data)
        {
        }


        public List<Element> ElementList
        {
            get { return _ElementList; }
        }

        public override void Initialize(PPNode node)
        {
            base.Initialize(node);

            // Each element owns three vertices: left edge, center and right edge. Each gap between
            // neighbours gets two quads of two triangles. That gives Count*3 vertices and
            // (Count-1)*12 indices, so 10 elements need 30 vertices and 108 indices.
            _vertSegment = node.ParticleMesh.GetVertices(_data.RopeElementCount * 3, (_data.RopeElementCount - 1) * 12);
            InitElements();
            InitIndices();
        }

        public override void OnDead()
        {
            for (int i = 0; i < _data.RopeElementCount; i++)
            {
                _ElementList[i].Position = _node.ClientPos;
            }
            UpdateVertices(Color.clear);
        }

        public override void OnRebirth()
        {
            base.OnRebirth();

            _elemWidth = _data.RopeWidth.GetValue(_node.EmitterElapsedTime, null);
            _ropeLen = _data.RopeLength.GetValue(_node.EmitterElapsedTime, null);
            _normal = _data.RopeNormal.GetValue(_node.EmitterElapsedTime, null);
            _waveSpeed = _data.RopeWaveSpeed.GetValue(_node.EmitterElapsedTime, null);

            for (int i = 0; i < _data.RopeElementCount; i++)
            {
                _ElementList[i].Position = _node.Position;
                _ElementList[i].Width = _elemWidth;
            }
        }

        public override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);

            UpdateElements();
            UpdateVertices(_node.Color);
        }

        private void InitElements()
        {
            _ElementList = new List<Element>(_data.RopeElementCount);
            for (int i = 0; i < _data.RopeElementCount; i++)
            {
                _ElementList.Add(new Element(_node.Position, _elemWidth));
            }
        }

        private Vector3 GetOffset(int index)
        {
            Vector3 dir = _node.TransformedDirection;
            // rot is perpendicular to both the travel direction and the emitter-rotated rope
            // normal, so the swing moves elements across the rope.
            Vector3 rot = Vector3.Cross(dir, _node.Emitter.ClientRot * _normal);

            // apply swing
            float t = (float)index / (_data.RopeElementCount - 1);
            // t runs from 0 at the first element to 1 at the last. Subtracting waveSpeed times
            // elapsed time shifts where the swing curve is sampled, so the shape travels along the
            // rope. For example, with waveSpeed 0.5 after 2 seconds, the last element samples the
            // curve at 1 - 1 = 0.
            Vector3 offset = rot.normalized
                             * _data.RopeSwing.Evaluate(t - _waveSpeed * _node.ElapsedTime, _node)
                             * _data.RopeAmplitude.GetValue(_node);
            return offset;
        }

        private void UpdateElements()
        {
            Vector3 dir = _node.TransformedDirection;
            // Spacing is the rope length scaled by both Y scales, split into Count-1 gaps. Length
            // 4 with scales of 1 and 5 elements gives a spacing of 1.
            float elemDis = _ropeLen * _node.OriScaleY * _node.ScaleY / (_ElementList.Count - 1);

            // Fixed ends are skipped by the loop and placed afterwards with no swing offset, which
            // pins them to the node and to the straight rope tip.
            int start = (_data.RopeFixStartElement) ? 1 : 0;
            int end = (_data.RopeFixEndElement) ? _ElementList.Count - 1 : _ElementList.Count;
            for (int i = start; i < end; i++)
            {
                _ElementList[i].Position = _node.Position + dir.normalized * elemDis * i + GetOffset(i);
            }

            if (_data.RopeFixStartElement)
            {
                Element elem = _ElementList[0];
                elem.Position = _node.Position;
            }

            if (_data.RopeFixEndElement)
            {
                Element elem = _ElementList[_ElementList.Count - 1];
                elem.Position = _node.Position + dir.normalized * _ropeLen * _node.OriScaleY * _node.ScaleY;
            }
        }

        private void UpdateVertices(Color color)
        {
            PPMesh pool = _vertSegment.Pool;
            for (int i = 0; i < _data.RopeElementCount; i++)
            {
                int start = _vertSegment.VertStart + (i * 3);
                Vector3 dir = Vector3.zero;

                float t = (float)i / (_data.RopeElementCount - 1);
                Element curElem = _ElementList[i];
                Vector3 position = curElem.Position;
                // The tangent is a one-sided difference at each end and a central difference
                // inside, so at least two elements are assumed.
                if (i == 0)
                {
                    Vector3 nextElemPos = _ElementList[i + 1].Position;
                    dir = nextElemPos - position;
                }
                else if (i == _data.RopeElementCount - 1)
                {
                    Vector3 lastElemPos = _ElementList[i - 1].Position;
                    dir = position - lastElemPos;
                }
                else
                {
                    Vector3 nextElemPos = _ElementList[i + 1].Position;
                    Vector3 lastElemPos = _ElementList[i - 1].Position;
                    dir = nextElemPos - lastElemPos;
                }

                float width = 1.0f;
                Color myColor = color;
                // With RopeControlElement, a width multiplier and a gradient tint are read at t.
                // Otherwise every element gets full width and the plain color.
                if (_data.RopeControlElement)
                {
                    width = _data.RopeWidthAdjust.EvaluateByT(t);
                    myColor = _data.RopeGradient.Evaluate(t) * color;
                }

                Vector3 wsPosition = Vector3.one * _node.Layer.Manager.Scale;
                Vector3 cam = _node.Layer.MyCamera.transform.position - Vector3.Scale(position, wsPosition);
                Vector3 biNormal = Vector3.Cross(dir, cam);
                biNormal.Normalize();
                // The half-width vector is perpendicular to the tangent and to the view vector, so
                // the strip turns its face to the camera. Its length is the curve width times the
                // element width times both X scales, halved for each side.
                biNormal *= width * curElem.Width * _node.OriScaleX * _node.ScaleX * 0.5f;

                Vector3 v1 = position - biNormal;
                Vector3 v2 = position + biNormal;

                Vector2 uv = Vector2.zero;
                pool.Vertices[start] = v1;
                pool.Colors[start] = myColor;

                // UV x is 0, half and full UV width across the three vertices. UV y runs from
                // UVStart.y at the first element to UVStart.y + UVDimension.y at the last.
                uv.x = _node.UVStart.x;
                float dy = _node.UVDimension.y * t;
                uv.y = _node.UVStart.y + dy;
                pool.UVs[start] = uv;

                pool.Vertices[start + 1] = position;
                pool.Colors[start + 1] = myColor;
                uv.x = _node.UVStart.x + _node.UVDimension.x * 0.5f;
                uv.y = _node.UVStart.y + dy;
                pool.UVs[start + 1] = uv;

                pool.Vertices[start + 2] = v2;
                pool.Colors[start + 2] = myColor;
                uv.x = _node.UVStart.x + _node.UVDimension.x;
                uv.y = _node.UVStart.y + dy;
                pool.UVs[start + 2] = uv;
            }

            _vertSegment.Pool.UVChanged = true;
            _vertSegment.Pool.ColorChanged = true;
        }

        private void InitIndices()
        {
            PPMesh pool = _vertSegment.Pool;
            for (int i = 0; i < _data.RopeElementCount - 1; i++)
            {
                // from1 and to1 are the left vertices of elements i and i+1. The first six indices
                // cover the left-to-center quad and the next six cover the center-to-right quad.
                int from1 = _vertSegment.VertStart + (i + 0) * 3;
                int to1 = _vertSegment.VertStart + (i + 1) * 3;
                int start = _vertSegment.IndexStart + (i * 12);
                pool.Indices[start] = to1;
                pool.Indices[start + 1] = to1 + 1;
                pool.Indices[start + 2] = from1;
                pool.Indices[start + 3] = to1 + 1;
                pool.Indices[start + 4] = from1 + 1;
                pool.Indices[start + 5] = from1;
                pool.Indices[start + 6] = to1 + 1;
                pool.Indices[start + 7] = to1 + 2;
                pool.Indices[start + 8] = from1 + 1;
                pool.Indices[start + 9] = to1 + 2;
                pool.Indices[start + 10] = from1 + 2;
                pool.Indices[start + 11] = from1 + 1;
            }
            pool.IndiceChanged = true;
        }

        public class Element
        {
            public Vector3 Position;
            public float Width;

            public Element(Vector3 position, float width)
            {
                Position = position;
                Width = width;
            }

            public Element()
            {
            }
        }
    }
}
