/*
 * Event signature, in the usual sender-plus-args form, for prefab loader failures.
 */
namespace Belsavel.Core
{
	public delegate void PrefabLoaderFailureEventHandler(object sender, PrefabLoaderFailureEventArgs e);
}
