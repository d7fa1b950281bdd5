/*
 * Integer codes for what a tutorial step highlights, such as resources, energy, power-up slots or
 * the full screen, with zero meaning nothing.
 */
using Belsavel.Core;

// Auto-generated statics, do not modify.
namespace Belsavel.Game
{
    public enum TutorialHighlightType : int
    {
        TutorialHighlightTypeNone = 0,
        TutorialHighlightTypeResource = 1,
        /// <summary>
        /// The three HUD baby slots use consecutive codes 2 to 4, and the three power-ups use 9 to
        /// 11. Slot n therefore equals the first code plus n minus one.
        /// </summary>
        TutorialHighlightTypeGameHudBaby1 = 2,
        TutorialHighlightTypeGameHudBaby2 = 3,
        TutorialHighlightTypeGameHudBaby3 = 4,
        TutorialHighlightTypeEnergy = 5,
        TutorialHighlightTypeFavor = 6,
        TutorialHighlightTypeRecipesLeft = 7,
        TutorialHighlightTypeFullScreen = 8,
        TutorialHighlightTypePowerUp1 = 9,
        TutorialHighlightTypePowerUp2 = 10,
        TutorialHighlightTypePowerUp3 = 11,
        TutorialHighlightTypeLevelCompleteRewards = 12,
        TutorialHighlightTypeCollectionsButton = 13,
        TutorialHighlightTypeCandyBar = 14,
        TutorialHighlightTypeFlyingGopher = 15,
    }
}
