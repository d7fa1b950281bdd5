/*
 * Whether a quest action is game-specific or shared.
 */
namespace Belsavel.QuestActions
{
	public enum QuestActionPriority
	{
		GameSpecific,
		Shared
	}
}
