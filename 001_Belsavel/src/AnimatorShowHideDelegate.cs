/*
 * Drives a view's show and hide transitions through the AnimatorStateMachineAdapter on the same
 * object. Beginning a show or hide sets an animator trigger. The completion callbacks are stored
 * on the adapter against the exit of the named show or hide state. The adapter is fetched lazily
 * on first use, so the state and parameter names here are what connect this view to its animator
 * controller.
 */
using UnityEngine;
using Belsavel.UI;

[RequireComponent(typeof(AnimatorStateMachineAdapter))]
[DisallowMultipleComponent]
public class AnimatorShowHideDelegate : MonoBehaviour, IViewShowHideDelegate
{
    [SerializeField]
    private AnimatorStateMachineAdapter _adapter;
    public string ShowStateName = "Show";
    public string HideStateName = "Hide";
    public string ShowParameter = "ViewShouldShow";
    public string HideParameter = "ViewShouldHide";

    public AnimatorStateMachineAdapter Adapter
    {
        get
        {
            if(_adapter == null)
            {
                _adapter = GetComponent<AnimatorStateMachineAdapter>();
            }
            return _adapter;
        }
    }

	/// <summary>
	/// Assigning hands the callback to the adapter for the show state's StateExit event, so it runs
	/// when the animator leaves that state; reading asks the adapter for what is stored under the
	/// same state and event.
	/// </summary>
	public StateEventCallback OnViewDelegateShowComplete
	{
		get
		{
            return Adapter.GetAnimatorStateCallback(ShowStateName, AnimatorStateEventBitmask.StateExit);
		}
		set
		{
            Adapter.AddAnimatorStateCallback(ShowStateName, AnimatorStateEventBitmask.StateExit, value);
		}
	}

	/// <summary>
	/// Same as the show callback, but keyed on the exit of the hide state.
	/// </summary>
	public StateEventCallback OnViewDelegateHideComplete
	{
		get
		{
            return Adapter.GetAnimatorStateCallback(HideStateName, AnimatorStateEventBitmask.StateExit);        }
		set
		{
            Adapter.AddAnimatorStateCallback(HideStateName, AnimatorStateEventBitmask.StateExit, value);
		}
	}

    public void BeginViewDelegateShow()
    {
        Adapter.SetTrigger(ShowParameter);
    }

    public void BeginViewDelegateHide()
    {
        // Clears any show trigger the animator has not yet consumed before setting the hide
        // trigger, so a pending show cannot play after the hide has begun.
        Adapter.ResetTrigger(ShowParameter);
        Adapter.SetTrigger(HideParameter);
    }
}
