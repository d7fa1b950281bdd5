namespace Belsavel.UI
{
	/// <summary>
	/// Called when a RectTransformEventHandler's rect changes size.
	/// </summary>
	public delegate void OnRectTransformDimensionsChangeDelegate();
}
