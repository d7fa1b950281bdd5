/*
 * Registers this object's camera in CameraUtils under a name and type for as long as the object
 * lives. An empty name skips registration, and the _registered flag makes OnDestroy unregister
 * only what Awake registered.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.CameraTools
{
    [RequireComponent(typeof(Camera))]
    public class CameraRegister : MonoBehaviour {

        [SerializeField]
        private Core.CameraUtils.CameraType _cameraType = Core.CameraUtils.CameraType.GameCamera;

        [SerializeField]
        private string _cameraName = "Default";

        private bool _registered;

        private void Awake() {
            if (string.IsNullOrEmpty(_cameraName)) {
                return;
            }

            var camera = gameObject.GetRequiredComponent<Camera>();
            // RegisterCamera adds by name with Dictionary.Add, so a second camera with the same
            // name throws here and _registered stays false.
            Core.CameraUtils.RegisterCamera(_cameraName, _cameraType, camera);

            _registered = true;
        }

        private void OnDestroy() {
            if (_registered) {
                Core.CameraUtils.UnregisterCamera(_cameraName, _cameraType);
            }
        }
    }
}
