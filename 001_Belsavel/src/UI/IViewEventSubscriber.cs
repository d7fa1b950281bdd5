using UnityEngine;

namespace Belsavel.UI
{
	/// <summary>
	/// Marks an object that subscribes to a view's show and hide events through
	/// ViewShowHideHelper.Subscribe; it receives the events of each IView*Subscriber it implements.
	/// </summary>
	public interface IViewEventSubscriber
	{
	}

	public interface IViewShowBeginSubscriber : IViewEventSubscriber
	{
		void OnViewShowBegin(GameObject view);
	}

	public interface IViewShowEndSubscriber : IViewEventSubscriber
	{
		void OnViewShowEnd(GameObject view);
	}

	public interface IViewHideBeginSubscriber : IViewEventSubscriber
	{
		void OnViewHideBegin(GameObject view);
	}

	public interface IViewHideEndSubscriber : IViewEventSubscriber
	{
		void OnViewHideEnd(GameObject view);
	}

	public interface IViewDismissSubscriber : IViewEventSubscriber
	{
		void OnViewDismiss(GameObject view);
	}
}
