/*
 * Draws each particle as one quad of four vertices in the shared particle mesh, in a mode chosen
 * each frame by the layer's sprite type. SetSizeXZ builds the corners in the local XZ plane and
 * shifts them so the chosen pivot sits at the origin. Each frame the corners are scaled, rotated
 * and moved to the node, then written by ApplyToSegment. SpriteXZ lays the quad on a plane set by
 * the sprite normal. BillboardSelf keeps it stretched along the node direction but spins it about
 * that line toward the camera. Any other type faces the camera fully. SetUV and SetColor fill the
 * four UVs and colors, and OnDead collapses the quad.
 */
namespace PP
{
    using System;
    using UnityEngine;

    public class PPSpriteRenderer : PPRenderer
    {
        protected Matrix4x4 _localMat;
        protected Matrix4x4 _worldMat;
        protected float _height;
        protected float _width;
        /// <summary>
        /// Local corners in order top-left, bottom-left, bottom-right and top-right, taking +z as
        /// up. They are reused unchanged until the next SetSizeXZ call.
        /// </summary>
        protected Vector3 _v1 = Vector3.zero;
        protected Vector3 _v2 = Vector3.zero;
        protected Vector3 _v3 = Vector3.zero;
        protected Vector3 _v4 = Vector3.zero;
        /// <summary>
        /// Direction from the pivot into the quad, set by _DoPivotAndScale. The rotations use it as
        /// the source vector when turning the quad along the node direction.
        /// </summary>
        protected Vector3 _dir = Vector3.zero;

        public PPSpriteRenderer(PPRendererData data)
            : base(data)
        {
        }

        public override void Initialize(PPNode node)
        {
            base.Initialize(node);

            // Four corners and two triangles.
            _vertSegment = node.ParticleMesh.GetVertices(4, 6);

            SetSizeXZ(
                node.Layer.RendererData.SpriteWidth.GetValue(node.EmitterElapsedTime, node)
                , node.Layer.RendererData.SpriteHeight.GetValue(node.EmitterElapsedTime, node)
                , _data.SpritePivot);
            InitSegment();
        }

        public override void OnRebirth()
        {
            base.OnRebirth();

            SetSizeXZ(_node.Layer.RendererData.SpriteWidth.GetValue(_node.EmitterElapsedTime, _node), _node.Layer.RendererData.SpriteHeight.GetValue(_node.EmitterElapsedTime, _node), _data.SpritePivot);
        }

        public override void SetUV(Vector2 start, Vector2 dm)
        {
            PPMesh pool = _vertSegment.Pool;
            int start1 = _vertSegment.VertStart;
            // UVs follow the corner order: v1 gets the rect's top-left, v2 its start, v3 its
            // bottom-right and v4 start + dm.
            pool.UVs[start1] = new Vector2(start.x, start.y + dm.y);
            pool.UVs[start1 + 1] = start;
            pool.UVs[start1 + 2] = new Vector2(start.x + dm.x, start.y);
            pool.UVs[start1 + 3] = start + dm;
            pool.UVChanged = true;
        }

        public override void SetColor(Color color)
        {
            PPMesh pool = _vertSegment.Pool;
            int start1 = _vertSegment.VertStart;
            pool.Colors[start1] = color;
            pool.Colors[start1 + 1] = color;
            pool.Colors[start1 + 2] = color;
            pool.Colors[start1 + 3] = color;

            pool.ColorChanged = true;
        }

        public override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);

            // BillboardSelf and SpriteXZ are matched explicitly; every other sprite type takes the
            // full billboard path.
            if (_node.Layer.RendererData.SpriteType == PPRendererData.ESpriteType.BillboardSelf)
            {
                UpdateBillboardSelf();
            }
            else if (_node.Layer.RendererData.SpriteType == PPRendererData.ESpriteType.SpriteXZ)
            {
                UpdateSpriteXZ();
            }
            else
            {
                UpdateBillboard();
            }
        }

        public override void OnDead()
        {
            // All four corners go to zero, which gives a quad of zero area.
            ResetSegment();
        }

        protected void SetSizeXZ(float width, float height, PPRendererData.EPivot pivot)
        {
            _height = height;
            _width = width;

            // Corners start centered on the origin. For width 2 and height 4, v1 is (-1, 0, 2) and
            // v3 is (1, 0, -2).
            _v1.x = -width / 2;
            _v1.y = 0;
            _v1.z = height / 2;

            _v2.x = -width / 2;
            _v2.y = 0;
            _v2.z = -height / 2;

            _v3.x = width / 2;
            _v3.y = 0;
            _v3.z = -height / 2;

            _v4.x = width / 2;
            _v4.y = 0;
            _v4.z = height / 2;

            Vector3 correct = Vector3.zero;

            // The correction adds the opposite corner or edge midpoint, which moves the pivot to
            // the origin. With TopLeft, adding _v3 turns v1 (-1, 0, 2) into (0, 0, 0). Center and
            // any unlisted pivot keep a zero correction. Custom shifts by the given fractions of
            // width and height.
            if (pivot == PPRendererData.EPivot.TopLeft)
            {
                correct = _v3;
            }
            else if (pivot == PPRendererData.EPivot.BottomLeft)
            {
                correct = _v4;
            }
            else if (pivot == PPRendererData.EPivot.BottomRight)
            {
                correct = _v1;
            }
            else if (pivot == PPRendererData.EPivot.TopRight)
            {
                correct = _v2;
            }
            else if (pivot == PPRendererData.EPivot.BottomCenter)
            {
                correct = new Vector3(0, 0, height / 2);
            }
            else if (pivot == PPRendererData.EPivot.TopCenter)
            {
                correct = new Vector3(0, 0, -height / 2);
            }
            else if (pivot == PPRendererData.EPivot.LeftCenter)
            {
                correct = new Vector3(width / 2, 0, 0);
            }
            else if (pivot == PPRendererData.EPivot.RightCenter)
            {
                correct = new Vector3(-width / 2, 0, 0);
            }
            else if (pivot == PPRendererData.EPivot.Custom)
            {
                correct = new Vector3(width * _data.CustomPivot.x, 0, height * _data.CustomPivot.y);
            }

            _v1 += correct;
            _v2 += correct;
            _v3 += correct;
            _v4 += correct;
        }

        protected void InitSegment()
        {
            PPMesh pool = _vertSegment.Pool;
            int start = _vertSegment.IndexStart;
            int start1 = _vertSegment.VertStart;

            // Triangles (0, 3, 1) and (3, 2, 1) split the quad along the v1–v3 diagonal. This file
            // writes the index pattern only here.
            pool.Indices[start] = start1;
            pool.Indices[start + 1] = start1 + 3;
            pool.Indices[start + 2] = start1 + 1;
            pool.Indices[start + 3] = start1 + 3;
            pool.Indices[start + 4] = start1 + 2;
            pool.Indices[start + 5] = start1 + 1;

            // Vertices start at zero until the first update places them.
            pool.Vertices[start1] = Vector3.zero;
            pool.Vertices[start1 + 1] = Vector3.zero;
            pool.Vertices[start1 + 2] = Vector3.zero;
            pool.Vertices[start1 + 3] = Vector3.zero;
            pool.IndiceChanged = pool.VertChanged = true;
        }

        protected void ResetSegment()
        {
            PPMesh pool = _vertSegment.Pool;
            int start = _vertSegment.VertStart;
            pool.Vertices[start] = Vector3.zero;
            pool.Vertices[start + 1] = Vector3.zero;
            pool.Vertices[start + 2] = Vector3.zero;
            pool.Vertices[start + 3] = Vector3.zero;
        }

        void _DoPivotAndScale(ref Vector3 v1, ref Vector3 v2, ref Vector3 v3, ref Vector3 v4)
        {
            PPRendererData.EPivot pivot = _data.SpritePivot;
            // _dir points from the pivot across the quad; TopLeft gives (1, 0, -1), toward the
            // bottom-right corner. Center uses (0, 0, 1), and an unlisted pivot leaves the
            // previous value in place.
            if (pivot == PPRendererData.EPivot.TopLeft)
            {
                _dir.x = 1;
                _dir.z = -1;
            }
            else if (pivot == PPRendererData.EPivot.BottomLeft)
            {
                _dir.x = 1;
                _dir.z = 1;
            }
            else if (pivot == PPRendererData.EPivot.BottomRight)
            {
                _dir.x = -1;
                _dir.z = 1;
            }
            else if (pivot == PPRendererData.EPivot.TopRight)
            {
                _dir.x = -1;
                _dir.z = -1;
            }
            else if (pivot == PPRendererData.EPivot.BottomCenter)
            {
                _dir.x = 0;
                _dir.z = 1;
            }
            else if (pivot == PPRendererData.EPivot.TopCenter)
            {
                _dir.x = 0;
                _dir.z = -1;
            }
            else if (pivot == PPRendererData.EPivot.LeftCenter)
            {
                _dir.x = 1;
                _dir.z = 0;
            }
            else if (pivot == PPRendererData.EPivot.RightCenter)
            {
                _dir.x = -1;
                _dir.z = 0;
            }
            else if (pivot == PPRendererData.EPivot.Center)
            {
                _dir.x = 0;
                _dir.z = 1;
            }
            else if (pivot == PPRendererData.EPivot.Custom)
            {
                _dir.x = _data.CustomPivot.x;
                _dir.z = _data.CustomPivot.y;
            }

            // ScaleX stretches local x and ScaleY stretches local z. The zero y component keeps
            // the corners flat.
            Vector3 scale = new Vector3(_node.ScaleX, 0, _node.ScaleY);
            v1 = Vector3.Scale(_v1, scale);
            v2 = Vector3.Scale(_v2, scale);
            v3 = Vector3.Scale(_v3, scale);
            v4 = Vector3.Scale(_v4, scale);
        }

        void _DoSpriteXZRot(ref Vector3 v1, ref Vector3 v2, ref Vector3 v3, ref Vector3 v4)
        {
            // The node rotation is applied first, in degrees about local up. Then up is turned
            // onto SpriteNormal. Then, if enabled, _dir is turned onto the node direction. Finally
            // the quad is moved to the node position.
            Quaternion rotZ = Quaternion.AngleAxis(_node.Rotation, Vector3.up);

            Quaternion r2 = Quaternion.FromToRotation(Vector3.up, _data.SpriteNormal);

            Quaternion trans = Quaternion.identity;
            if (_data.SpriteAlongDirection)
                trans = Quaternion.FromToRotation(_dir, _node.TransformedDirection);

            v1 = trans * r2 * rotZ * v1 + _node.Position;
            v2 = trans * r2 * rotZ * v2 + _node.Position;
            v3 = trans * r2 * rotZ * v3 + _node.Position;
            v4 = trans * r2 * rotZ * v4 + _node.Position;
        }

        void _DoBillboardSelfRot(ref Vector3 v1, ref Vector3 v2, ref Vector3 v3, ref Vector3 v4)
        {
            // rotZ stays identity, so node rotation has no effect here. Only the optional
            // alignment and the move to the node position apply.
            Quaternion rotZ = Quaternion.identity;

            Quaternion trans = Quaternion.identity;
            if (_data.SpriteAlongDirection)
                trans = Quaternion.FromToRotation(_dir, _node.TransformedDirection);

            v1 = trans * rotZ * v1 + _node.Position;
            v2 = trans * rotZ * v2 + _node.Position;
            v3 = trans * rotZ * v3 + _node.Position;
            v4 = trans * rotZ * v4 + _node.Position;
        }

        void _DoBillboardRot(ref Vector3 v1, ref Vector3 v2, ref Vector3 v3, ref Vector3 v4)
        {
            // Corners are scaled as in _DoPivotAndScale and rotated about local up. _dir is not
            // updated here, and no position is added because UpdateBillboard's matrix supplies it.
            Quaternion rotY = Quaternion.AngleAxis(_node.Rotation, Vector3.up);
            Vector3 scale = new Vector3(_node.ScaleX, 0, _node.ScaleY);
            v1 = rotY * Vector3.Scale(_v1, scale);
            v2 = rotY * Vector3.Scale(_v2, scale);
            v3 = rotY * Vector3.Scale(_v3, scale);
            v4 = rotY * Vector3.Scale(_v4, scale);
        }


        void UpdateBillboardSelf()
        {
            Vector3 v1 = Vector3.zero;
            Vector3 v2 = Vector3.zero;
            Vector3 v3 = Vector3.zero;
            Vector3 v4 = Vector3.zero;
            _DoPivotAndScale(ref v1, ref v2, ref v3, ref v4);
            _DoBillboardSelfRot(ref v1, ref v2, ref v3, ref v4);

            // center and axis are the midpoints of the quad's two ends. In Width mode these are
            // the v1–v4 and v2–v3 edges; otherwise they are the v1–v2 and v4–v3 edges. width is
            // the length of the edge at center.
            Vector3 center = Vector3.zero;
            Vector3 axis = Vector3.zero;
            float width = 0f;
            if (_data.SpriteUVStretch == PPRendererData.ESpriteUVStretch.Width)
            {
                center = (v1 + v4) / 2;
                axis = (v2 + v3) / 2;
                width = (v4 - v1).magnitude;
            }
            else
            {
                center = (v1 + v2) / 2;
                axis = (v4 + v3) / 2;
                width = (v2 - v1).magnitude;
            }

            Vector3 wsPosition = Vector3.one * _node.Layer.Manager.Scale;
            // dir runs along the quad between its ends. At each end, the new half-edge is
            // perpendicular to dir and to that end's view vector, so the quad keeps its length but
            // spins about dir to face the camera. Positions are multiplied by the manager scale
            // before the camera subtraction.
            Vector3 dir = Vector3.Scale(center, wsPosition) - Vector3.Scale(axis, wsPosition);
            Vector3 cam = _node.Layer.MyCamera.transform.position - Vector3.Scale(center, wsPosition);
            Vector3 faceNormal = Vector3.Cross(dir, cam);
            faceNormal.Normalize();
            faceNormal *= width * 0.5f;

            Vector3 cam2 = _node.Layer.MyCamera.transform.position - Vector3.Scale(axis, wsPosition);
            Vector3 faceNormal2 = Vector3.Cross(dir, cam2);
            faceNormal2.Normalize();
            faceNormal2 *= width * 0.5f;

            // The rebuilt corners return to the same slots they came from, with one edge at center
            // and one at axis.
            if (_data.SpriteUVStretch == PPRendererData.ESpriteUVStretch.Width)
            {
                v1 = center - faceNormal;
                v4 = center + faceNormal;
                v2 = axis - faceNormal2;
                v3 = axis + faceNormal2;
            }
            else
            {
                v1 = center - faceNormal;
                v2 = center + faceNormal;
                v4 = axis - faceNormal2;
                v3 = axis + faceNormal2;
            }

            ApplyToSegment(v1, v2, v3, v4);
        }

        void UpdateBillboard()
        {
            Vector3 v1 = Vector3.zero;
            Vector3 v2 = Vector3.zero;
            Vector3 v3 = Vector3.zero;
            Vector3 v4 = Vector3.zero;
            _DoBillboardRot(ref v1, ref v2, ref v3, ref v4);

            Transform ct = _node.Layer.MyCamera.transform;
            // Forward is set to the camera's up and upwards to the camera's back. This maps local
            // +z to screen up and local +y toward the camera, so the XZ quad faces the viewer.
            // SetTRS then adds the node position.
            Quaternion dirRot = Quaternion.LookRotation(ct.rotation * Vector3.up, ct.rotation * Vector3.back);
            _worldMat.SetTRS(_node.Position, dirRot, Vector3.one);
            Matrix4x4 mat = _worldMat;
            v1 = mat.MultiplyPoint3x4(v1);
            v2 = mat.MultiplyPoint3x4(v2);
            v3 = mat.MultiplyPoint3x4(v3);
            v4 = mat.MultiplyPoint3x4(v4);
            ApplyToSegment(v1, v2, v3, v4);
        }

        void UpdateSpriteXZ()
        {
            Vector3 v1 = Vector3.zero;
            Vector3 v2 = Vector3.zero;
            Vector3 v3 = Vector3.zero;
            Vector3 v4 = Vector3.zero;
            _DoPivotAndScale(ref v1, ref v2, ref v3, ref v4);
            _DoSpriteXZRot(ref v1, ref v2, ref v3, ref v4);
            ApplyToSegment(v1, v2, v3, v4);
        }

        void ApplyToSegment(
            Vector3 v1, Vector3 v2, Vector3 v3, Vector3 v4)
        {
            // Only positions are written here; colors and UVs come from SetColor and SetUV.
            int start = _vertSegment.VertStart;
            PPMesh pool = _vertSegment.Pool;
            pool.Vertices[start] = v1;
            pool.Vertices[start + 1] = v2;
            pool.Vertices[start + 2] = v3;
            pool.Vertices[start + 3] = v4;
        }
    }
}
