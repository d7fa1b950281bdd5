/*
 * Keeps exactly one of two objects active, the portrait one or the landscape one, to match the
 * game's current orientation.
 */
using UnityEngine;

using Belsavel.Core;

namespace Belsavel.UI
{
  public class DeviceOrientationGameObjectSwitcher : MonoBehaviour
  {
    [SerializeField] GameObject _landscapeObject = null;
    [SerializeField] GameObject _portraitObject = null;

    void Awake()
    {
      Singleton<DeviceOrientationEventManager>.Instance.DeviceOrientationChanged += OnDeviceOrientationChanged;
      // Applied at once, so the right object shows before the first change event.
      OnDeviceOrientationChanged();
    }

    void OnDestroy()
    {
      Singleton<DeviceOrientationEventManager>.Instance.DeviceOrientationChanged -= OnDeviceOrientationChanged;
    }

    void OnDeviceOrientationChanged()
    {
      if (DeviceUtils.IsGamePortraitOrientation())
      {
        _portraitObject.SetActive(true);
        _landscapeObject.SetActive(false);
      }
      else
      {
        _portraitObject.SetActive(false);
        _landscapeObject.SetActive(true);
      }
    }
  }
}
