/*
 * Kinds of tutorial action, with TutorialActionNone first as the zero default. Values are
 * implicit, so inserting a member renumbers every later one.
 */
namespace Belsavel.Game {
	public enum TutorialActionType {
		TutorialActionNone,
		TutorialActionTypeSwapTiles,
        TutorialActionTypeShowTooltip,
        TutorialActionTypeShowDialog,
        TutorialActionTypeSelectPowerUp,
        TutorialActionTypeUseSlotPowerUp,
        TutorialActionTypeTapStarGate,
        TutorialActionTypeShowUnlockStarGateDialog,
        TutorialActionTypePlayCollectionsAnimation,
        TutorialActionTypeAutoCloseDialog,
        TutorialActionTypeTapCollectionsButton,
	}
}
