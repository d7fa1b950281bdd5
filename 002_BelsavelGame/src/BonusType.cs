/*
 * Integer codes for bonus kinds, from extra moves and energy to pre-game boosters and board tools.
 * The values are sparse and not in declaration order, so match them exactly.
 */
using Belsavel.Core;

// Auto-generated statics, do not modify.
namespace Belsavel.Game
{
    public enum BonusType : int
    {
        BonusTypeNone = 0,
        BonusTypeExtraMoves = 300,
        BonusTypeEnergy = 31,
        /// <summary>
        /// Pre-game boosters use codes 100 to 102, and board tools use 200 to 202.
        /// </summary>
        BonusTypePreGameBomb = 100,
        BonusTypePreGameCrossBlast = 101,
        BonusTypePreGameRainbow = 102,
        BonusTypeTileRemover = 200,
        BonusTypeCrossBlaster = 201,
        BonusTypeTypeDestroyer = 202,
        BonusTypeGemKey = 6,
        BonusTypeGems = 26,
        BonusTypeInfiniteEnergy = 35,
        BonusTypeUnused = 21,
        BonusTypeUnused2 = 22,
        BonusTypeUnused3 = 28,
        BonusTypeUnused5 = 53,
        BonusTypeUnused6 = 301,
        BonusTypeUnused7 = 302,
    }
}
