/*
 * Tests the particle renderers against a node built by hand: sprites and billboards, ribbon and
 * shrink trails, rope, cone and custom meshes, plus texture emit shapes and UV animation frames.
 * Each test fills the shared PPRendererData, runs a renderer through Run, and reads vertices,
 * indices, UVs and colours back from the PPMesh the node points at. The camera at z = -10 looks
 * along the z axis, which is what the billboard checks measure against.
 */
using System.Linq;
using PP;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The renderers as a particle system drives them: Initialize, OnRebirth, then OnUpdate each
    // frame, writing into the layer's shared mesh.
    public class ParticleTests : World
    {
        /// <summary>
        /// Every renderer writes into this mesh unless a test points the node at another one.
        /// </summary>
        readonly PPMesh _mesh = new PPMesh();
        readonly PPRendererData _data = new PPRendererData();
        readonly PPNode _node;

        public ParticleTests()
        {
            GameObject cam = new GameObject("Main Camera", typeof(Camera));
            cam.transform.position = new Vector3(0, 0, -10);
            PPLayer layer = new PPLayer
            {
                RendererData = _data,
                Manager = new GameObject("Effect").AddComponent<PhantomParticle>(),
                MyCamera = cam.GetComponent<Camera>(),
            };
            _node = new PPNode { ParticleMesh = _mesh, Layer = layer, Emitter = new PPEmitter(), OriColor = new Color(1, 0, 0, 1) };
        }

        /// <summary>
        /// Each frame lasts 1/30 second and moves the node by step before OnUpdate. Thirty frames
        /// of 0.1 therefore move it 3 units, which puts the trail heads at x = 3 and y = 3.
        /// </summary>
        T Run<T>(T renderer, int frames = 1, Vector3 step = default(Vector3)) where T : PPRenderer
        {
            renderer.Initialize(_node);
            renderer.OnRebirth();
            for (int i = 0; i < frames; i++)
            {
                _node.Position += step;
                _node.ElapsedTime += 1f / 30f;
                renderer.OnUpdate(1f / 30f);
            }
            return renderer;
        }

        /// <summary>
        /// Compares vectors within 1e-4 and prints both of them on failure.
        /// </summary>
        static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-4f, expected + " != " + actual); }

        [Fact]
        public void ASpriteIsOneSizedQuadWithUVAndColour()
        {
            _data.SpriteType = PPRendererData.ESpriteType.SpriteXZ;
            // The sprite lies in the XZ plane. A width of 2 with the node at x = 1 spans x from 0
            // to 2 and z from -0.5 to 0.5, and indices 0,3,1 and 3,2,1 form its two triangles.
            _data.SpriteWidth = new DFloat(2f);
            _node.Position = new Vector3(1, 0, 0);
            Run(new PPSpriteRenderer(_data));

            Assert.Equal(new[] { 0, 3, 1, 3, 2, 1 }, _mesh.Indices);
            Near(new Vector3(0, 0, 0.5f), _mesh.Vertices[0]);
            Near(new Vector3(0, 0, -0.5f), _mesh.Vertices[1]);
            Near(new Vector3(2, 0, -0.5f), _mesh.Vertices[2]);
            Near(new Vector3(2, 0, 0.5f), _mesh.Vertices[3]);
            Assert.Equal(new[] { new Vector2(0, 1), new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1) }, _mesh.UVs);
            Assert.All(_mesh.Colors, c => Assert.Equal(new Color(1, 0, 0, 1), c));
        }

        [Fact]
        public void APivotMovesTheQuadAndBillboardsFaceTheCamera()
        {
            _data.SpriteType = PPRendererData.ESpriteType.SpriteXZ;
            // The TopLeft pivot puts the node at the first corner, so vertex 0 sits at the origin
            // and vertex 2 at (1, 0, -1).
            _data.SpritePivot = PPRendererData.EPivot.TopLeft;
            Run(new PPSpriteRenderer(_data));
            Near(Vector3.zero, _mesh.Vertices[0]);
            Near(new Vector3(1, 0, -1), _mesh.Vertices[2]);

            _data.SpriteType = PPRendererData.ESpriteType.Billboard;
            _data.SpritePivot = PPRendererData.EPivot.Center;
            PPSpriteRenderer billboard = Run(new PPSpriteRenderer(_data));
            // Later runs write further into the same mesh, so the quad is read from
            // VertSegment.VertStart onwards.
            Vector3[] quad = _mesh.Vertices.Skip(billboard.VertSegment.VertStart).ToArray();
            // With the camera on the z axis, the billboard quad lies at z = 0 with sides of length
            // 1.
            Assert.All(quad, v => Assert.Equal(0f, v.z, 4));
            Assert.Equal(1f, (quad[3] - quad[0]).magnitude, 4);
            Assert.Equal(1f, (quad[1] - quad[0]).magnitude, 4);

            _data.SpriteType = PPRendererData.ESpriteType.BillboardSelf;
            PPSpriteRenderer self = Run(new PPSpriteRenderer(_data));
            quad = _mesh.Vertices.Skip(self.VertSegment.VertStart).ToArray();
            Assert.All(quad, v => Assert.Equal(0f, v.z, 4));
            Assert.Equal(1f, (quad[1] - quad[0]).magnitude, 4);
        }

        [Fact]
        public void TrailsFollowTheNodesPositions()
        {
            // The ribbon's head is at x = 3, its elements RibbonTrailLen / (MaxElement - 2) apart
            // behind it, half a unit to each side; its control element, with the default swing,
            // moves none of them.
            _data.RibbonTrailControlElement = true;
            Run(new PPRibbonTrailRenderer(_data), 30, new Vector3(0.1f, 0, 0));
            // Starting at the head in slot 5, x falls by 1/6 per slot and wraps from slot 7 to
            // slot 0, reaching 2 at the tail in slot 3; slot 4 repeats the tail's x.
            float[] xs = { 2.5f, 7 / 3f, 13 / 6f, 2f, 2f, 3f, 17 / 6f, 8 / 3f };
            for (int k = 0; k < xs.Length; k++)
            {
                // Slot 4 is outside the chain from the head (slot 5) to the tail (slot 3).
                float half = k == 4 ? 0f : 0.5f;
                // Each element has two vertices, 2k above the centre line and 2k + 1 below it.
                Near(new Vector3(xs[k], half, 0), _mesh.Vertices[2 * k]);
                Near(new Vector3(xs[k], -half, 0), _mesh.Vertices[2 * k + 1]);
            }

            // The shrink trail runs from the head back to where the particle was reborn, which in
            // world simulation is moved by the emitter's client position.
            _data.ShrinkTrailMaxElement = new DFloat(60f);
            _node.Emitter.ClientPos = new Vector3(0, 0, 5);
            foreach (PPLayer.ESimulatioSpace space in new[] { PPLayer.ESimulatioSpace.Local, PPLayer.ESimulatioSpace.World })
            {
                // A new mesh for each space makes the shrink trail's vertices start at index 0.
                PPMesh shrinkMesh = new PPMesh();
                _node.ParticleMesh = shrinkMesh;
                _node.Position = Vector3.zero;
                _node.Layer.SimulationSpace = space;
                Run(new PPShrinkTrailRenderer(_data), 30, new Vector3(0, 0.1f, 0));
                // Vertices 0 and 1 straddle the head at y = 3, and vertices 6 and 7 straddle the
                // rebirth point, which moves by ClientPos only in world space.
                Near(new Vector3(0, 3, 0), (shrinkMesh.Vertices[0] + shrinkMesh.Vertices[1]) / 2);
                Near(space == PPLayer.ESimulatioSpace.World ? new Vector3(0, 0, 5) : Vector3.zero, (shrinkMesh.Vertices[6] + shrinkMesh.Vertices[7]) / 2);
            }
        }

        [Fact]
        public void RopeConeAndCustomMeshBuildTheirGeometry()
        {
            _data.RopeLength = new DFloat(3f);
            _node.Position = new Vector3(1, 0, 0);
            Run(new PPRopeRenderer(_data));
            // The rope has three vertices per element and spans y from 0 to its length of 3.
            Assert.Equal(_data.RopeElementCount * 3, _mesh.Vertices.Length);
            Assert.Equal(0f, _mesh.Vertices.Min(v => v.y), 3);
            Assert.Equal(3f, _mesh.Vertices.Max(v => v.y), 3);

            PPMesh coneMesh = new PPMesh();
            _node.ParticleMesh = coneMesh;
            _node.Position = Vector3.zero;
            _data.ConeSize = new DVector2(new Vector2(2f, 1f));
            Run(new PPConeRenderer(_data));
            // The cone has ConeSegment + 1 vertices on a base ring of radius 2 in XZ, the same
            // number at height 1, and two triangles per segment.
            Assert.Equal((_data.ConeSegment + 1) * 2, coneMesh.Vertices.Length);
            Assert.All(coneMesh.Vertices.Take(_data.ConeSegment + 1), v => Assert.Equal(2f, new Vector2(v.x, v.z).magnitude, 3));
            Assert.All(coneMesh.Vertices.Skip(_data.ConeSegment + 1), v => Assert.Equal(1f, v.y, 3));
            Assert.Equal(_data.ConeSegment * 6, coneMesh.Indices.Length);

            PPMesh custom = new PPMesh();
            // Taking 4 vertices first shifts where the renderer writes. The triangle's indices
            // become 4, 5, 6, and its vertices start at index 4, moved by the node position (0, 5,
            // 0).
            custom.GetVertices(4, 0);
            _node.ParticleMesh = custom;
            _node.Position = new Vector3(0, 5, 0);
            _data.CustomMesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.right, Vector3.up }, triangles = new[] { 0, 1, 2 }, uv = new Vector2[3], colors = new Color[3], normals = new Vector3[3] };
            Run(new PPCustomMeshRenderer(_data));
            Assert.Equal(new[] { 4, 5, 6 }, custom.Indices);
            Near(new Vector3(0, 5, 0), custom.Vertices[4]);
            Near(new Vector3(1, 5, 0), custom.Vertices[5]);
        }

        [Fact]
        public void TextureShapeEmitsFromOpaquePixelsAndUVAnimationsStepFrames()
        {
            Texture2D tex = new Texture2D(4, 4);
            tex.SetPixel(1, 1, new Color(1, 1, 1, 1));
            tex.SetPixel(3, 2, new Color(0.2f, 0.2f, 0.2f, 1));
            PPTextureShape shape = new GameObject("Shape").AddComponent<PPTextureShape>();
            shape.Tex = tex;
            shape.XGranularity = shape.YGranularity = 4;
            shape.Box.size = new Vector3(4, 4, 1);
            shape.Initialize();
            Assert.Equal(2, shape.EmitPoints.Count);
            Assert.Equal(3, shape.EmitPoints[0].X);
            // With a 4 by 4 box and a granularity of 4, pixel (1, 1) maps to (-1, -1, 0). The
            // index wraps by the number of points: with two points, 2 gives point 0, and with one
            // point left, 5 does as well.
            Assert.Equal(new Vector3(-1, -1, 0), shape.GetEmitPos(1));
            Assert.Equal(shape.GetEmitPos(0), shape.GetEmitPos(2));
            shape.EmitPoints.RemoveAt(1);
            Assert.Equal(shape.GetEmitPos(0), shape.GetEmitPos(5));

            PPUVAnimation anim = new PPUVAnimation();
            // Frame 1 lies at (0.5, 0.5). GetFrameByTime at 0.8 of a 1-second cycle lands on the
            // frame at (0.5, 0), and dm comes back as the cell size.
            anim.BuildUVAnim(Vector2.zero, new Vector2(0.5f, 0.5f), 2, 2, 4);
            Vector2 uv = Vector2.zero, dm = Vector2.zero;
            anim.GetFrame(1, ref uv, ref dm);
            Assert.Equal(new Vector2(0.5f, 0.5f), uv);
            anim.GetFrameByTime(0.8f, 1f, ref uv, ref dm);
            Assert.Equal(new Vector2(0.5f, 0f), uv);
            Assert.Equal(new Vector2(0.5f, 0.5f), dm);
        }
    }
}
