/*
 * Transform helpers for building hierarchy paths, creating child objects, and finding children or
 * the combined center of the renderers. The AddChild overloads all lead to the four-argument
 * version, which fills in the name "GameObject", a zero position and no extra components.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public static class TransformExtensions
    {
        /// <summary>
        /// Recurses to the root, so a child "Arm" under "Body" under the root "Hero" gives
        /// "Hero/Body/Arm".
        /// </summary>
        public static string GetPath(this Transform current)
        {
            if (current.parent == null)
                return current.name;
            return current.parent.GetPath() + "/" + current.name;
        }

        public static GameObject AddChild(this Transform transform)
        {
            return transform.AddChild("GameObject");
        }

        public static GameObject AddChild(this Transform transform, string name)
        {
            return transform.AddChild(name, new System.Type[] { });
        }

        public static GameObject AddChild(this Transform transform, Vector3 position)
        {
            return transform.AddChild("GameObject", position);
        }

        public static GameObject AddChild(this Transform transform, string name, Vector3 position)
        {
            return transform.AddChild(name, position, new System.Type[] { });
        }

        public static GameObject AddChild(this Transform transform, string name, System.Type[] components)
        {
            return transform.AddChild(name, Vector3.zero, components);
        }

        public static GameObject AddChild(this Transform transform, string name, Vector3 position, System.Type[] components)
        {
            // The parent is assigned before localPosition, so the position is relative to the new
            // parent.
            return new GameObject(name, components)
                 {
                     transform = {parent = transform, localPosition = position}
                 };
        }

        public static int FindIndexOfChild(this Transform transform, Transform child)
        {
            for (int i = 0; i < transform.childCount; ++i)
            {
                if (child == transform.GetChild(i))
                    return i;
            }
            // -1 means the object is not a direct child; deeper descendants are not searched.
            return -1;
        }

        /// <summary>
        /// Searches depth-first, checking each child before its own subtree and before the next
        /// sibling, and returns the first match in that order. With onlyActive, an inactive match
        /// is passed over, but its children are still searched.
        /// </summary>
        public static Transform FindRecursively(this Transform self, string name, bool onlyActive = false)
        {
            int childCount = self.childCount;
            for (int index = 0; index < childCount; ++index)
            {
                Transform child = self.GetChild(index);
                if (child.name == name)
                {
                    if (!onlyActive || child.gameObject.activeInHierarchy)
                        return child;
                }
                Transform transform = child.FindRecursively(name, onlyActive);
                if (transform != null)
                    return transform;
            }
            return null;
        }

        public static Vector3 GetRendererCenter( this Transform self )
        {
            // GetComponentsInChildren includes the object itself and, called without arguments,
            // skips inactive objects.
            Renderer[] renderers = self.GetComponentsInChildren<Renderer>();

            if ( renderers.Length > 0 )
            {
                Bounds bBox = renderers[0].bounds;
                for ( int i = 1; i < renderers.Length; i++ )
                {
                    bBox.Encapsulate(renderers[i].bounds);
                }

                return bBox.center;
            }

            // With no renderers, the result is the world origin, not the transform's position.
            return Vector3.zero;
        }
    }
}
