/*
 * Keeps the camera's frustum planes current so other code can test bounding boxes for visibility.
 * The planes are computed in Awake and again in OnPreCull before each cull, so IsInsideFrustum
 * reflects the camera as of its latest render.
 */
using UnityEngine;

namespace Belsavel.Core
{
    [RequireComponent(typeof(Camera))]
    public class CameraFrustum : MonoBehaviour
    {
        private Camera _camera;
        private Plane[] _frustumPlanes;

        private void Awake()
        {
            _camera = gameObject.GetRequiredComponent<Camera>();
            _frustumPlanes = GeometryUtility.CalculateFrustumPlanes(_camera);
        }

        private void OnPreCull()
        {
            _frustumPlanes = GeometryUtility.CalculateFrustumPlanes(_camera);
        }

        public bool IsInsideFrustum(Bounds bounds)
        {
            // True for boxes fully or partly inside all planes.
            return GeometryUtility.TestPlanesAABB(_frustumPlanes, bounds);
        }
    }
}
