/*
 * Fills tutorial action info from a tutorial action message.
 */
namespace Belsavel.Tutorials
{
	public interface ITutorialActionInfo
	{
		void LoadFromMessage(TutorialActionMessage message);
	}
}
