/*
 * A quest action run from command components, reporting its command and priority.
 */
namespace Belsavel.QuestActions
{
	public interface IQuestAction
	{
		bool Perform( string[] commandComponents );
		string GetCommand();
		QuestActionPriority GetPriority();
	}
}
