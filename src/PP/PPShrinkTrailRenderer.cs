/*
 * Draws a ribbon trail behind a particle. At a fixed rate it records the node position into a
 * short snapshot list, fits a spline through those points, and rebuilds a ribbon from evenly
 * spaced samples along it. Snapshot 0 follows the node every frame. New snapshots go in right
 * behind it, and once the list is full the oldest one at the tail goes back to an object pool.
 * Initialize reserves the mesh segment and writes the index pattern once. OnRebirth restarts the
 * spline and the list at the start point. OnUpdate records and redraws only when the interval has
 * passed.
 */
namespace PP
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class PPShrinkTrailRenderer : PPRenderer
    {
        protected PPObjectPool<Element> _elementPool;
        protected List<Element> _snapshotList = new List<Element>();
        protected PPSpline _spline = new PPSpline();
        /// <summary>
        /// This caps how many snapshots are kept and sets how many spline control points InitSpline
        /// creates. It is re-read from ShrinkTrailMaxElement in Initialize and OnRebirth.
        /// </summary>
        protected int _MaxElement = 10;
        /// <summary>
        /// Time since the last snapshot. It is reset to zero rather than reduced, so any leftover
        /// time is dropped.
        /// </summary>
        protected float _elapsedTime;

        protected Vector3 _lastClientPos;
        protected float _oriTrailWidth;

        public PPShrinkTrailRenderer(PPRendererData data)
            : base(data)
        {
        }

        public float UpdateInterval
        {
            // Seconds between snapshots; at 30 FPS this is about 0.033.
            get { return 1.0f / _data.ShrinkTrailFPS; }
        }

        private void InitSpline(Vector3 oriPos)
        {
            _spline.Granularity = _data.ShrinkTrailGranularity;
            _spline.Clear();
            // All control points start stacked on one position, so the spline has its full point
            // count before any snapshot exists.
            for (int i = 0; i < _MaxElement; i++)
            {
                _spline.AddControlPoint(oriPos, Vector3.up);
            }
        }

        private void RefreshSpline()
        {
            // Only the first Count control points move; any beyond the snapshot list keep their
            // previous positions.
            for (int i = 0; i < _snapshotList.Count; i++)
            {
                _spline.ControlPoints[i].Position = _snapshotList[i].Position;
            }
            _spline.RefreshSpline();
        }

        public override void Initialize(PPNode node)
        {
            base.Initialize(node);

            _elementPool = new PPObjectPool<Element>(_data.ShrinkTrailGranularity);
            _elapsedTime = 0.0f;
            // Two vertices per sample and six indices per gap between samples, so a granularity of
            // 20 reserves 40 vertices and 114 indices.
            _vertSegment = node.ParticleMesh.GetVertices(_data.ShrinkTrailGranularity * 2, (_data.ShrinkTrailGranularity - 1) * 6);
            _MaxElement = (int)_data.ShrinkTrailMaxElement.GetValue(_node.EmitterElapsedTime, _node);
            InitSpline(node.ClientPos);
            _snapshotList.Clear();
            InitIndices();
        }

        public override void OnDead()
        {
            for (int i = 0; i < _snapshotList.Count; i++)
            {
                _snapshotList[i].Position = _node.Emitter.ClientPos;
            }
            RefreshSpline();
            UpdateVertices(Color.clear);
        }

        public override void OnRebirth()
        {
            base.OnRebirth();

            _oriTrailWidth = _data.ShrinkTrailWidth.GetValue(_node.EmitterElapsedTime, _node);
            Vector3 oriPos = _node.GetScaledPos(_node.Position);
            // In world simulation the start point adds the emitter's client position to the node
            // position before scaling.
            if (_node.Layer.SimulationSpace == PPLayer.ESimulatioSpace.World)
            {
                oriPos = _node.GetScaledPos(_node.Position + _node.Emitter.ClientPos);
            }

            _MaxElement = (int)_data.ShrinkTrailMaxElement.GetValue(_node.EmitterElapsedTime, _node);
            InitSpline(oriPos);
            _snapshotList.Clear();
            RefreshSpline();
            _lastClientPos = _node.Emitter.ClientPos;
        }

        public override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);

            // When fewer than three snapshots are allowed, nothing is recorded or drawn. This
            // matches the three-snapshot minimum in UpdateVertices.
            if (_MaxElement < 3) return;

            // The head moves every frame, even when no snapshot is due, but vertices are rebuilt
            // only on snapshot frames.
            UpdateHeadElem();

            _elapsedTime += deltaTime;
            if (_elapsedTime < UpdateInterval) return;
            _elapsedTime = 0.0f;
            RecordCurElem();

            // This check keeps RefreshSpline from indexing past the control points.
            if (_spline.ControlPoints.Count >= _snapshotList.Count)
            {
                RefreshSpline();
                UpdateVertices(_node.Color);
            }
        }

        private void CheckUpdateSync()
        {
            Vector3 delta = _node.Emitter.ClientPos - _lastClientPos;
            _lastClientPos = _node.Emitter.ClientPos;

            for (int i = 1; i < _snapshotList.Count; i++)
            {
                _snapshotList[i].Position += delta;
            }
        }

        private void RecordCurElem()
        {
            Element elem = _elementPool.Get();
            // The first record becomes the head; its width is not set here.
            if (_snapshotList.Count < 1)
            {
                elem.Position = _node.Position;
                _snapshotList.Add(elem);
            }
            else
            {
                elem.Position = _node.Position;
                elem.Width = _oriTrailWidth * _node.OriScaleX * _node.ScaleX;

                // New snapshots go in at index 1, so the list runs from newest to oldest toward
                // the tail. For example, with a maximum of 4, the next record removes index 3,
                // returns it to the pool and inserts at index 1.
                if (_snapshotList.Count < _MaxElement)
                {
                    _snapshotList.Insert(1, elem);
                }
                else
                {
                    // get the oldest element and return it to pool
                    Element oldest = _snapshotList[_snapshotList.Count - 1];
                    _snapshotList.RemoveAt(_snapshotList.Count - 1);
                    _elementPool.Release(oldest);
                    _snapshotList.Insert(1, elem);
                }
            }
        }

        private void UpdateHeadElem()
        {
            if (_snapshotList.Count < 1) return;

            _snapshotList[0].Position = _node.Position;
        }

        private void UpdateVertices(Color color)
        {
            // Drawing starts at three snapshots; until then the mesh keeps its previous vertices.
            if (_snapshotList.Count < 3) return;

            PPMesh pool = _vertSegment.Pool;
            for (int i = 0; i < _data.ShrinkTrailGranularity; i++)
            {
                int start = _vertSegment.VertStart + (i * 2);
                Vector3 dir = Vector3.zero;

                // Samples are spread by length along the spline, with t from 0 to 1. The tangent
                // comes from neighbouring samples and is one-sided at both ends.
                float t = (float)i / (_data.ShrinkTrailGranularity - 1);
                Vector3 position = _spline.InterpolateByLen(t);
                if (i == 0)
                {
                    float t2 = (float)(i + 1) / _data.ShrinkTrailGranularity;
                    Vector3 nextPos = _spline.InterpolateByLen(t2);
                    dir = nextPos - position;
                }
                else if (i == _data.ShrinkTrailGranularity - 1)
                {
                    float t2 = (float)(i - 1) / _data.ShrinkTrailGranularity;
                    Vector3 lastPos = _spline.InterpolateByLen(t2);
                    dir = position - lastPos;
                }
                else
                {
                    float t2 = (float)(i + 1) / _data.ShrinkTrailGranularity;
                    Vector3 nextPos = _spline.InterpolateByLen(t2);
                    float t3 = (float)(i - 1) / _data.ShrinkTrailGranularity;
                    Vector3 lastPos = _spline.InterpolateByLen(t3);
                    dir = nextPos - lastPos;
                }

                float width = 1.0f;
                Color myColor = color;
                if (_data.ShrinkTrailControlElement)
                {
                    width = _data.ShrinkTrailWidthAdjust.EvaluateByT(t);
                    myColor = _data.ShrinkTrailGradient.Evaluate(t) * color;
                }

                // Without camera facing, the width lies across the tangent and the configured
                // normal. With camera facing, it lies across the tangent and the view vector from
                // the scaled position.
                Vector3 faceDir = -_data.ShrinkTrailNormal;
                if (_data.ShrinkTrailFaceCamera)
                {
                    Vector3 wsPosition = Vector3.one * _node.Layer.Manager.Scale;
                    faceDir = _node.Layer.MyCamera.transform.position - Vector3.Scale(position, wsPosition);
                }

                Vector3 biNormal = Vector3.Cross(dir, faceDir);
                biNormal.Normalize();
                // Half-width is the curve multiplier times the width sampled at rebirth times both
                // X scales, halved for each side.
                biNormal *= width * _oriTrailWidth * _node.OriScaleX * _node.ScaleX * 0.5f;

                Vector3 v1 = position - biNormal;
                Vector3 v2 = position + biNormal;

                Vector2 uv = Vector2.zero;
                pool.Vertices[start] = v1;
                pool.Colors[start] = myColor;

                uv.x = _node.UVStart.x;
                float dy = _node.UVDimension.y * t;
                // UV y is flipped: t = 0 maps to UVStart.y + UVDimension.y and t = 1 maps to
                // UVStart.y. The two vertices take the left and right UV edges.
                uv.y = _node.UVStart.y + _node.UVDimension.y - dy;
                pool.UVs[start] = uv;

                pool.Vertices[start + 1] = v2;
                pool.Colors[start + 1] = myColor;
                uv.x = _node.UVStart.x + _node.UVDimension.x;
                uv.y = _node.UVStart.y + _node.UVDimension.y - dy;
                pool.UVs[start + 1] = uv;
            }

            _vertSegment.Pool.UVChanged = true;
            _vertSegment.Pool.ColorChanged = true;
        }

        private void InitIndices()
        {
            PPMesh pool = _vertSegment.Pool;
            for (int i = 0; i < _data.ShrinkTrailGranularity - 1; i++)
            {
                // Each gap joins the vertex pair of sample i to the pair of sample i+1 with two
                // triangles.
                int from1 = _vertSegment.VertStart + (i + 0) * 2;
                int to1 = _vertSegment.VertStart + (i + 1) * 2;
                int start = _vertSegment.IndexStart + (i * 6);
                pool.Indices[start] = to1;
                pool.Indices[start + 1] = to1 + 1;
                pool.Indices[start + 2] = from1;
                pool.Indices[start + 3] = to1 + 1;
                pool.Indices[start + 4] = from1 + 1;
                pool.Indices[start + 5] = from1;
            }
            pool.IndiceChanged = true;
        }
        /// <summary>
        /// A snapshot point handed out and taken back by the object pool; its Position is rewritten
        /// each time it is reused.
        /// </summary>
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
