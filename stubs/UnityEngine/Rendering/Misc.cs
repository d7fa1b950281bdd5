// Stand-in for the Unity engine: rendering settings and debug drawing (QualitySettings, Gizmos, GUI). Nothing is
// drawn; the values are kept.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
        public static int antiAliasing { get; set; }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public class GUI
    {
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
    }
}
