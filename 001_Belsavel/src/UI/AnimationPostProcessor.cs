/*
 * Copies the serialized _alpha onto the target CanvasGroup and activates that object only while
 * alpha is above zero. This happens in Awake, also in edit mode, and whenever the prefab editor's
 * animation mode changes.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.Prefabs;

namespace Belsavel.UI
{
  [ExecuteInEditMode]
  public class AnimationPostProcessor : MonoBehaviour, IPrefabEditorAnimationModeChangedHandler
  {
    [SerializeField] float _alpha = 0f;

    [SerializeField] CanvasGroup _target = null;

    void Awake()
    {
      OnDidApplyAnimationProperties();
    }

    public void OnAnimationModeChanged()
    {
      OnDidApplyAnimationProperties();
    }

    void OnDidApplyAnimationProperties()
    {
      if (_target != null)
      {
        _target.alpha = _alpha;
        _target.gameObject.SetActive(_alpha > 0);
      }
    }
  }
}
