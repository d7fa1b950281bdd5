namespace Belsavel.UI
{
	/// <summary>
	/// How the presentation manager queues a view: Immediate views go on the stack and show at once;
	/// Background views wait in the priority queue until no Immediate view is left.
	/// </summary>
	public enum ViewPresentation
	{
		Immediate,
		Background
	}
}
