// Stand-in for UnityEngine's rendering types (Unity is not available here): state only, with the
// curve, gradient and matrix maths their callers read.
using System;

namespace UnityEngine
{
    public class Mesh : Object
    {
        Vector3[] _vertices = new Vector3[0];
        int[] _triangles = new int[0];
        Vector2[] _uv = new Vector2[0];
        Color[] _colors = new Color[0];
        Vector3[] _normals = new Vector3[0];

        // Each getter returns a copy, as the engine does.
        public Vector3[] vertices { get { return (Vector3[])_vertices.Clone(); } set { _vertices = (Vector3[])value.Clone(); } }
        public int[] triangles { get { return (int[])_triangles.Clone(); } set { _triangles = (int[])value.Clone(); } }
        public Vector2[] uv { get { return (Vector2[])_uv.Clone(); } set { _uv = (Vector2[])value.Clone(); } }
        public Color[] colors { get { return (Color[])_colors.Clone(); } set { _colors = (Color[])value.Clone(); } }
        public Vector3[] normals { get { return (Vector3[])_normals.Clone(); } set { _normals = (Vector3[])value.Clone(); } }
    }

    /// <summary>
    /// Only time and value are held here, while Unity's Keyframe also has in and out tangents that
    /// bend the curve between keys.
    /// </summary>
    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    // Linear between keys, clamped outside them.
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                {
                    float f = (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
                    return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * f;
                }
            return keys[keys.Length - 1].value;
        }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;
    }

    public struct GradientAlphaKey
    {
        public float alpha, time;
    }

    // Linear between keys; with no keys it is opaque white.
    public class Gradient
    {
        public GradientColorKey[] colorKeys = new GradientColorKey[0];
        public GradientAlphaKey[] alphaKeys = new GradientAlphaKey[0];

        public Color Evaluate(float time)
        {
            Color c = Color.white;
            if (colorKeys.Length > 0)
                c = Sample(colorKeys.Length, i => colorKeys[i].time, i => colorKeys[i].color, time);
            if (alphaKeys.Length > 0)
                c.a = Sample(alphaKeys.Length, i => alphaKeys[i].time, i => new Color(0, 0, 0, alphaKeys[i].alpha), time).a;
            return c;
        }

        static Color Sample(int count, Func<int, float> timeOf, Func<int, Color> colorOf, float t)
        {
            if (t <= timeOf(0)) return colorOf(0);
            for (int i = 1; i < count; i++)
                if (t <= timeOf(i)) return Color.Lerp(colorOf(i - 1), colorOf(i), (t - timeOf(i - 1)) / (timeOf(i) - timeOf(i - 1)));
            return colorOf(count - 1);
        }
    }

    public struct Matrix4x4
    {
        // Row-major: m[row * 4 + column].
        float[] _m;

        float this[int row, int column]
        {
            get { return _m == null ? 0f : _m[row * 4 + column]; }
            set { if (_m == null) _m = new float[16]; _m[row * 4 + column] = value; }
        }

        public void SetTRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            _m = new float[16];
            Vector3 x = q * new Vector3(s.x, 0, 0), y = q * new Vector3(0, s.y, 0), z = q * new Vector3(0, 0, s.z);
            this[0, 0] = x.x; this[1, 0] = x.y; this[2, 0] = x.z;
            this[0, 1] = y.x; this[1, 1] = y.y; this[2, 1] = y.z;
            this[0, 2] = z.x; this[1, 2] = z.y; this[2, 2] = z.z;
            this[0, 3] = pos.x; this[1, 3] = pos.y; this[2, 3] = pos.z;
            this[3, 3] = 1f;
        }

        public Vector3 MultiplyPoint3x4(Vector3 p)
        {
            return new Vector3(
                this[0, 0] * p.x + this[0, 1] * p.y + this[0, 2] * p.z + this[0, 3],
                this[1, 0] * p.x + this[1, 1] * p.y + this[1, 2] * p.z + this[1, 3],
                this[2, 0] * p.x + this[2, 1] * p.y + this[2, 2] * p.z + this[2, 3]);
        }

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            Matrix4x4 r = new Matrix4x4();
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    float sum = 0f;
                    for (int k = 0; k < 4; k++) sum += a[i, k] * b[k, j];
                    r[i, j] = sum;
                }
            return r;
        }
    }

    // An orthographic view, 100 screen pixels a world unit, centred on the screen.
    public class Camera : Behaviour
    {
        const float PixelsPerUnit = 100f;

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = transform.position
                + transform.right * ((position.x - Screen.width / 2f) / PixelsPerUnit)
                + transform.up * ((position.y - Screen.height / 2f) / PixelsPerUnit);
            return new Ray(origin, transform.forward);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }

        public static Camera main
        {
            get
            {
                // This looks the camera up by the object name "Main Camera", whereas Unity finds
                // the first enabled camera tagged MainCamera.
                GameObject go = GameObject.Find("Main Camera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here, never null, while Unity returns null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Shader shader { get; set; }
        public Texture mainTexture { get; private set; }
        public Color color = Color.white;

        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; color = source.color; }

        /// <summary>
        /// Only "_MainTex" is recorded and any other property name is ignored, unlike Unity, which
        /// stores a texture under any name.
        /// </summary>
        public void SetTexture(string name, Texture value) { if (name == "_MainTex") mainTexture = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public Material sharedMaterial { get; set; }
        Material[] _materials;

        // The renderer's own copies of its materials, made on first use.
        public Material[] materials
        {
            get
            {
                // There is just one material slot here, copied from sharedMaterial, or a new
                // "Standard" material when there is none.
                if (_materials == null) _materials = new[] { sharedMaterial == null ? new Material(Shader.Find("Standard")) : new Material(sharedMaterial) };
                return _materials;
            }
            set { _materials = value; }
        }

        public Material material { get { return materials[0]; } set { materials = new[] { value }; } }
    }

    public class MeshRenderer : Renderer { }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    /// <summary>
    /// Only the collider is recorded here, while Unity's hit also gives the point, normal and
    /// distance.
    /// </summary>
    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        // The nearest enabled box collider on an active object that the ray enters (boxes are
        // axis-aligned, scaled by their objects).
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (BoxCollider box in go.GetComponents<BoxCollider>())
                {
                    if (!box.enabled) continue;
                    Vector3 half = Vector3.Scale(box.size, go.transform.lossyScale) * 0.5f;
                    Vector3 c = go.transform.TransformPoint(box.center);
                    // Because tmin starts at 0, a ray whose origin is inside a box hits it at
                    // distance 0, whereas Unity does not detect a collider the ray starts inside.
                    float tmin = 0f, tmax = float.MaxValue;
                    bool miss = false;
                    for (int a = 0; a < 3 && !miss; a++)
                    {
                        float o = ray.origin[a], d = ray.direction[a], lo = c[a] - Mathf.Abs(half[a]), hi = c[a] + Mathf.Abs(half[a]);
                        if (Mathf.Abs(d) < 1e-8f) { miss = o < lo || o > hi; continue; }
                        float t1 = (lo - o) / d, t2 = (hi - o) / d;
                        tmin = Mathf.Max(tmin, Mathf.Min(t1, t2));
                        tmax = Mathf.Min(tmax, Mathf.Max(t1, t2));
                        miss = tmin > tmax;
                    }
                    if (miss || tmin >= best) continue;
                    best = tmin;
                    hitInfo = new RaycastHit { collider = box };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }
}
