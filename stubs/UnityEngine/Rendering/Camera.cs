// Stand-in for the Unity engine: Camera. Nothing is drawn; the projection math (perspective or
// orthographic, from the camera's transform, viewport rect and the screen size) is the engine's.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    public sealed class Camera : Behaviour
    {
        private Rect m_Rect = new Rect(0f, 0f, 1f, 1f);

        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public RenderTexture targetTexture { get; set; }
        public Rect rect { get { return m_Rect; } set { m_Rect = value; } }

        // The first enabled camera tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.isActiveAndEnabled)
                        return cam;
                }
                return null;
            }
        }

        public static Camera[] allCameras
        {
            get
            {
                List<Camera> cameras = new List<Camera>();
                foreach (Camera cam in FindObjectsOfType<Camera>())
                    if (cam.isActiveAndEnabled)
                        cameras.Add(cam);
                return cameras.ToArray();
            }
        }

        public Rect pixelRect
        {
            get
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width;
                float h = targetTexture != null ? targetTexture.height : Screen.height;
                return new Rect(m_Rect.x * w, m_Rect.y * h, m_Rect.width * w, m_Rect.height * h);
            }
        }

        /// <summary>
        /// Read-only here, always the pixel rect's width over its height, or 1 when the height is
        /// 0. In Unity, aspect can also be set and keeps that value until ResetAspect is called.
        /// </summary>
        public float aspect { get { Rect r = pixelRect; return r.height > 0f ? r.width / r.height : 1f; } }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, where Render draws the camera's view at once.
        /// </summary>
        public void Render() { }

        // Half height and half width of the view at the given distance along the camera's forward axis.
        private Vector2 HalfExtents(float distance)
        {
            float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * distance;
            return new Vector2(h * aspect, h);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = transform.InverseTransformPoint(position);
            Vector2 half = HalfExtents(local.z);
            return new Vector3(0.5f + local.x / (2f * half.x), 0.5f + local.y / (2f * half.y), local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector2 half = HalfExtents(position.z);
            return transform.TransformPoint(new Vector3((position.x - 0.5f) * 2f * half.x, (position.y - 0.5f) * 2f * half.y, position.z));
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }

        // The ray starts on the near plane, as in the engine.
        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 origin = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 direction = orthographic ? transform.forward : origin - transform.position;
            return new Ray(origin, direction);
        }

        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
    }
}

namespace UnityEngine
{
    public sealed class GeometryUtility
    {
        // The six planes around the camera's view, normals inward: left, right, bottom, top, near, far.
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Vector3[] n = new Vector3[4], f = new Vector3[4];
            for (int i = 0; i < 4; i++)
            {
                Vector3 v = new Vector3(i & 1, i >> 1, 0f);
                v.z = camera.nearClipPlane;
                n[i] = camera.ViewportToWorldPoint(v);
                v.z = camera.farClipPlane;
                f[i] = camera.ViewportToWorldPoint(v);
            }
            Vector3 inside = (n[0] + n[3] + f[0] + f[3]) * 0.25f;
            // corners: 0 bottom-left, 1 bottom-right, 2 top-left, 3 top-right
            return new[]
            {
                Inward(n[0], n[2], f[0], inside), Inward(n[1], f[1], n[3], inside), Inward(n[0], f[0], n[1], inside),
                Inward(n[2], n[3], f[2], inside), Inward(n[0], n[1], n[2], inside), Inward(f[0], f[2], f[1], inside)
            };
        }

        private static Plane Inward(Vector3 a, Vector3 b, Vector3 c, Vector3 inside)
        {
            Vector3 normal = Vector3.Cross(b - a, c - a);
            Plane plane = new Plane(normal, a);
            return plane.GetDistanceToPoint(inside) < 0f ? new Plane(-normal, a) : plane;
        }

        // False when the box lies wholly outside one of the planes.
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            foreach (Plane plane in planes)
            {
                Vector3 n = plane.normal, e = bounds.extents;
                Vector3 farthest = bounds.center + new Vector3(n.x >= 0f ? e.x : -e.x, n.y >= 0f ? e.y : -e.y, n.z >= 0f ? e.z : -e.z);
                if (plane.GetDistanceToPoint(farthest) < 0f)
                    return false;
            }
            return true;
        }
    }
}
