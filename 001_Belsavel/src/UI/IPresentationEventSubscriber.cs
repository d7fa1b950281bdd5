/*
 * Told when a presentation manager will push or did remove an action.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IPresentationEventSubscriber
	{
		void OnWillPushAction(IViewPresentationManager viewPresentationManager);
		void OnDidRemoveAction(IViewPresentationManager viewPresentationManager);
	}
}
