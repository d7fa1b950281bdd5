/*
 * Told when a presentation manager will push, or did remove, an action, with that action passed
 * in.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IOtherPresentationEventSubscriber
	{
		void OnWillPushOtherAction(IViewPresentationManager viewPresentationManager, IPresentationAction presentationAction);
		void OnDidRemoveOtherAction(IViewPresentationManager viewPresentationManager, IPresentationAction presentationAction);
	}
}
