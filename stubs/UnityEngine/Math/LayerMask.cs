// Stand-in for the Unity engine: LayerMask. The engine's built-in layers are named; the project's
// own layer names (kept in the engine's project settings, absent here) take free user layers 8-31
// in the order they are first asked for.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null };
        private static readonly List<string> s_UserNames = new List<string>();

        private int m_Mask;

        public int value { get { return m_Mask; } set { m_Mask = value; } }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask mask; mask.m_Mask = intVal; return mask; }

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName))
                return -1;
            int builtIn = System.Array.IndexOf(s_Names, layerName);
            if (builtIn >= 0)
                return builtIn;
            int index = s_UserNames.IndexOf(layerName);
            if (index < 0)
            {
                if (s_UserNames.Count >= 24)
                    return -1;
                s_UserNames.Add(layerName);
                index = s_UserNames.Count - 1;
            }
            return 8 + index;
        }

        public static string LayerToName(int layer)
        {
            if (layer >= 0 && layer < 8)
                return s_Names[layer] ?? "";
            return layer >= 8 && layer - 8 < s_UserNames.Count ? s_UserNames[layer - 8] : "";
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string layerName in layerNames)
            {
                int layer = NameToLayer(layerName);
                if (layer != -1)
                    mask |= 1 << layer;
            }
            return mask;
        }
    }
}
