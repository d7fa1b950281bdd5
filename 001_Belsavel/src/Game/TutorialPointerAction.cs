/*
 * Tutorial pointer motions: none, a single direction, two directions, or a bounce.
 */
namespace Belsavel.Game{
	public enum TutorialPointerAction {
		TutorialPointerActionNone,
		TutorialPointerActionSingleDirection,
		TutorialPointerActionTwoDirections,
		TutorialPointerActionBounce
	}
	
} // end namespace Belsavel.Game
