/*
 * On Start, moves this object under the first object found with one of the listed tags, trying
 * them in order; if none is found the parent is left unchanged.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public class ParentObjectToTag : MonoBehaviour
    {
        [Tooltip("Tags to parent this object to, in priority order.\nIf one tag is not found, the next one in the array will be searched for.")]
        public string[] tags = new string[]{};

        private void Start()
        {
            for (int i = 0; i < tags.Length; i++)
            {
                GameObject worldGroup = GameObject.FindWithTag(tags[i]);
                if (worldGroup != null)
                {
                    if (worldGroup.transform != transform.parent)
                    {
                        // Passing false keeps the local position, rotation and scale values, so
                        // the world placement follows the new parent.
                        transform.SetParent(worldGroup.transform, false);
                    }

                    break;
                }
            }
        }
    }
}
