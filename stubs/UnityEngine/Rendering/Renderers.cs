// Stand-in for the Unity engine: renderers and the assets they draw (Material, Shader, Texture,
// Texture2D, RenderTexture, Sprite, Mesh, MeshFilter, Font). Nothing is drawn; each keeps its values.
// Missing art is a blank placeholder.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7, ARGB2101010 = 8, DefaultHDR = 9 }

    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        /// <summary>
        /// A fixed value in this stub. Unity reports whether the shader can run on the current
        /// graphics hardware.
        /// </summary>
        public bool isSupported { get { return true; } }

        /// <summary>
        /// Any name gives a shader here: an unknown name gets a new one, and the same name always
        /// gives back that same object. Unity's Shader.Find returns null for a name it does not
        /// know.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader shader;
            if (!s_Shaders.TryGetValue(name, out shader))
                s_Shaders[name] = shader = new Shader { name = name };
            return shader;
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();

        public Material(Shader shader) { this.shader = shader; name = ""; }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            m_Properties = new Dictionary<string, object>(source.m_Properties);
        }

        public Shader shader { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        // The shaders are absent, so a property exists once something has been set on it.
        public bool HasProperty(string name) { return m_Properties.ContainsKey(name); }

        public void SetColor(string name, Color value) { m_Properties[name] = value; }
        public Color GetColor(string name) { object v; return m_Properties.TryGetValue(name, out v) ? (Color)v : Color.white; }
        public void SetFloat(string name, float value) { m_Properties[name] = value; }
        public float GetFloat(string name) { object v; return m_Properties.TryGetValue(name, out v) ? (float)v : 0f; }
        public void SetTexture(string name, Texture value) { m_Properties[name] = value; }
        public Texture GetTexture(string name) { object v; return m_Properties.TryGetValue(name, out v) ? (Texture)v : null; }
        public void SetTextureOffset(string name, Vector2 value) { m_Properties[name + "_ST.offset"] = value; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        private Color[] m_Pixels;

        public Texture2D(int width, int height)
        {
            base.width = width;
            base.height = height;
            m_Pixels = new Color[width * height];
            name = "";
        }

        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != width * height)
                throw new ArgumentException("Texture2D.SetPixels: size of data to be filled was larger than the size of data available.");
            m_Pixels = (Color[])colors.Clone();
        }

        public void Apply() { }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }

        /// <summary>
        /// depth and format are dropped in this stub, and the texture keeps only its size. Unity
        /// keeps both as the texture's depth buffer and format.
        /// </summary>
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            name = "";
        }

        /// <summary>
        /// Always reports success here and allocates nothing. Unity returns whether the texture was
        /// actually created.
        /// </summary>
        public bool Create() { return true; }
        public void MarkRestoreExpected() { }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }

        // In world units, centred by the pivot.
        public Bounds bounds
        {
            get
            {
                Vector2 size = new Vector2(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit);
                return new Bounds(new Vector3(size.x * 0.5f - pivot.x / pixelsPerUnit, size.y * 0.5f - pivot.y / pixelsPerUnit, 0f), size);
            }
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }

        // pivot is given relative to the rect (0..1), kept in pixels as the engine does.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, name = "" };
        }
    }

    public sealed class Font : Object
    {
    }

    public sealed class Mesh : Object
    {
        private Vector3[] m_Vertices = new Vector3[0];
        private Bounds m_Bounds;

        public Mesh() { name = ""; }

        public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); RecalculateBounds(); } }
        public int vertexCount { get { return m_Vertices.Length; } }
        /// <summary>
        /// triangles, uv and colors return the stored array itself, so editing the returned array
        /// changes the mesh, and any array is accepted on assignment. Unity returns a fresh copy on
        /// every read and rejects triangle indices past the vertex count.
        /// </summary>
        public int[] triangles { get; set; } = new int[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Bounds bounds { get { return m_Bounds; } set { m_Bounds = value; } }

        public void MarkDynamic() { }

        // Joins the meshes, each moved by its matrix, into this one.
        public void CombineMeshes(CombineInstance[] combine)
        {
            List<Vector3> verts = new List<Vector3>();
            List<int> tris = new List<int>();
            List<Vector2> uvs = new List<Vector2>();
            List<Color> cols = new List<Color>();
            foreach (CombineInstance ci in combine)
            {
                if (ci.mesh == null)
                    continue;
                int offset = verts.Count;
                foreach (Vector3 v in ci.mesh.m_Vertices)
                    verts.Add(ci.transform.MultiplyPoint3x4(v));
                foreach (int t in ci.mesh.triangles)
                    tris.Add(t + offset);
                uvs.AddRange(ci.mesh.uv.Length == ci.mesh.vertexCount ? ci.mesh.uv : new Vector2[ci.mesh.vertexCount]);
                cols.AddRange(ci.mesh.colors.Length == ci.mesh.vertexCount ? ci.mesh.colors : new Color[ci.mesh.vertexCount]);
            }
            vertices = verts.ToArray();
            triangles = tris.ToArray();
            uv = uvs.ToArray();
            colors = cols.ToArray();
        }

        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0)
            {
                m_Bounds = new Bounds();
                return;
            }
            m_Bounds = new Bounds(m_Vertices[0], Vector3.zero);
            foreach (Vector3 v in m_Vertices)
                m_Bounds.Encapsulate(v);
        }

        internal Mesh Copy()
        {
            Mesh copy = new Mesh { name = name + " Instance", m_Vertices = (Vector3[])m_Vertices.Clone(), m_Bounds = m_Bounds };
            copy.triangles = (int[])triangles.Clone();
            copy.uv = (Vector2[])uv.Clone();
            copy.colors = (Color[])colors.Clone();
            return copy;
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public sealed class MeshFilter : Component
    {
        private Mesh m_Mesh;
        private bool m_Owned;

        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; m_Owned = false; } }

        // The first read makes the filter's own copy of the shared mesh, as in the engine.
        public Mesh mesh
        {
            get
            {
                if (!m_Owned)
                {
                    m_Mesh = m_Mesh == null ? new Mesh() : m_Mesh.Copy();
                    m_Owned = true;
                }
                return m_Mesh;
            }
            set { m_Mesh = value; m_Owned = true; }
        }
    }

    public class Renderer : Component
    {
        private Material[] m_Materials = new Material[0];
        private bool m_Owned;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { sharedMaterials = new[] { value }; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); m_Owned = false; }
        }

        // The first read gives the renderer its own copies of the shared materials, as in the engine.
        public Material[] materials
        {
            get
            {
                if (!m_Owned)
                {
                    for (int i = 0; i < m_Materials.Length; i++)
                        if (m_Materials[i] != null)
                            m_Materials[i] = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
                    m_Owned = true;
                }
                return (Material[])m_Materials.Clone();
            }
            set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); m_Owned = true; }
        }

        public Material material
        {
            get { Material[] m = materials; return m.Length > 0 ? m[0] : null; }
            set { materials = new[] { value }; }
        }

        // The world box around the local bounds of what it draws.
        public Bounds bounds
        {
            get
            {
                Bounds local = LocalBounds();
                Vector3 c = local.center, e = local.extents;
                Bounds world = new Bounds(transform.TransformPoint(c), Vector3.zero);
                for (int i = 0; i < 8; i++)
                    world.Encapsulate(transform.TransformPoint(c + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
                return world;
            }
        }

        internal virtual Bounds LocalBounds()
        {
            MeshFilter filter = GetComponent<MeshFilter>();
            return filter != null && filter.sharedMesh != null ? filter.sharedMesh.bounds : new Bounds();
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }

        internal override Bounds LocalBounds() { return sharedMesh != null ? sharedMesh.bounds : new Bounds(); }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;

        internal override Bounds LocalBounds() { return sprite != null ? sprite.bounds : new Bounds(); }
    }

    public sealed class TrailRenderer : Renderer
    {
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
    }
}
