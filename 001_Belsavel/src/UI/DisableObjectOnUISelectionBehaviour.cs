/*
 * Hides the given object while this UI element is selected and shows it again on deselect.
 */
using Belsavel.Core;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Belsavel.UI
{
  public class DisableObjectOnUISelectionBehaviour : MonoBehaviour, ISelectHandler, IDeselectHandler
  {
    [SerializeField] GameObject _objectToDisableOnSelection = null;

    public void OnSelect(BaseEventData eventData)
    {
      _objectToDisableOnSelection.SetActive(false);
    }

    public void OnDeselect(BaseEventData eventData)
    {
      _objectToDisableOnSelection.SetActive(true);
    }
  }
}
