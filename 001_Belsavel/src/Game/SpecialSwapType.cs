/*
 * Swap kinds named after the special tiles involved. Values are implicit, running from None at 0
 * to TwoTypeDestroyers at 13, so inserting a member renumbers every later one.
 */
namespace Belsavel.Game
{
    public enum SpecialSwapType
    {
        None,
        TwoLineBlasters,
        BombPlusRowBlaster,
        BombPlusColumnBlaster,
        TwoBombs,
        CrossBlasterPlusRowBlaster,
        CrossBlasterPlusColumnBlaster,
        CrossBlasterPlusBomb,
        TwoCrossBlasters,
        TypeDestroyer,
        TypeDestroyerPlusLineBlaster,
        TypeDestroyerPlusBomb,
        TypeDestroyerPlusCrossBlaster,
        TwoTypeDestroyers
    }
}
