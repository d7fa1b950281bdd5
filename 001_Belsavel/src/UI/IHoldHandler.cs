/*
 * Receives the start and end of a hold.
 */
namespace Belsavel.UI
{
	public interface IHoldHandler
	{
		void OnBeginHold();
		void OnEndHold();
	}
}
