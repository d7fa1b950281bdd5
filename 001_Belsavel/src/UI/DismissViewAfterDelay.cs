/*
 * Hides its view through ViewShowHideHelper a set number of seconds after each show begins.
 */
using System.Collections;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

using Belsavel.Core;

namespace Belsavel.UI
{
  public class DismissViewAfterDelay : MonoBehaviour, IRecyclable, IViewEventSubscriber, IViewShowBeginSubscriber
  {
    ViewShowHideHelper _viewShowHideHelper;

    [SerializeField] float _dismissDelay = 3.0f;

    void Awake()
    {
      _viewShowHideHelper = this.GetRequiredComponent<ViewShowHideHelper>();
      _viewShowHideHelper.Subscribe(this);
    }

    void OnDestroy()
    {
      _viewShowHideHelper.Unsubscribe(this);
    }

    public void OnReuse()
    {
    }

    public void OnStore()
    {
      // Stops a pending dismissal, so a view stored in the pool is not hidden later. Each show
      // starts a fresh timer.
      StopAllCoroutines();
    }

    public void OnViewShowBegin(GameObject view)
    {
      StartCoroutine(DismissAfterDelay(_dismissDelay));
    }

    IEnumerator DismissAfterDelay(float delay)
    {
      yield return new WaitForSeconds(delay);
      _viewShowHideHelper.DoHideView();
    }

  }
}
