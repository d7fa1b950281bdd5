namespace Belsavel.UI
{
	/// <summary>
	/// A component that animates a view in and out for ViewShowHideHelper: the helper begins the
	/// show or hide and is called back through the completion callbacks it sets.
	/// </summary>
	public interface IViewShowHideDelegate
	{
		StateEventCallback OnViewDelegateShowComplete { get; set; }
		StateEventCallback OnViewDelegateHideComplete { get; set; }

		void BeginViewDelegateShow();
		void BeginViewDelegateHide();
	}
}
