/*
 * Component that finds its own MeshRenderer and MeshFilter and forwards requests to stop, restart
 * or drop merging to the MeshMergeManager. When no manager exists, each of these requests does
 * nothing.
 */
using UnityEngine;

namespace Belsavel.Core.MeshMerge
{
    /// <summary>
    /// Marks a mesh for merging by the MeshMergeManager and holds its original renderer and filter.
    /// </summary>
    public class MeshMergeComponent : MonoBehaviour
    {
        private MeshRenderer _meshRenderer;
        private MeshFilter _meshFilter;

        public MeshRenderer OriginalMeshRenderer
        {
            get
            {
                if (_meshRenderer == null)
                {
                    // Looked up once and cached. If the component is missing, the field stays null
                    // and the lookup runs again on the next access.
                    _meshRenderer = GetComponent<MeshRenderer>();
                }
                return _meshRenderer;
            }
        }

        public MeshFilter OriginalMeshFilter
        {
            get
            {
                if (_meshFilter == null)
                {
                    _meshFilter = GetComponent<MeshFilter>();
                }
                return _meshFilter;
            }
        }

        public void DisableMerge()
        {
            if (MeshMergeManager.Instance != null)
            {
                MeshMergeManager.Instance.DisableMerge(this);
            }
        }

        public void ReenableMerge()
        {
            if (MeshMergeManager.Instance != null)
            {
                MeshMergeManager.Instance.ReenableMerge(this);
            }
        }

        private void OnDestroy()
        {
            // Skips unregistering while the application quits or when there is no manager, so
            // teardown does not call into it.
            if (!MeshMergeManager.IsApplicationQuitting && MeshMergeManager.Instance != null)
            {
                MeshMergeManager.Instance.Unregister(this);
            }
        }
    }
}
