/*
 * Turns a swap of two special tiles into one combined board effect. SwapSpecialEffectForTiles
 * reads each tile's special type, SwapSpecialEffectForSpecialTileType reduces the pair to a
 * SpecialSwapType, and MakeSpecialSwap builds the ISpecialSwap whose Apply carries that effect
 * out. Each Apply reads the swapped slots from levelState.slot1Swapped and slot2Swapped and
 * fetches a MatchedTiles from its registry. It records an activation (origin, affected rows and
 * columns, type), queues animations through the board controller, and keeps the slots on which
 * PropertiesAffectedBySpecialSwapType is non-empty. The type-destroyer variants also write
 * levelState.boardAnimations, and some set levelState.maxDamagePerProperty.
 */
using System;
using System.Collections.Generic;
using Belsavel.Puzzle;
using Belsavel.Core;

namespace Belsavel.Game
{
/// <summary>
/// Bomb plus column blaster: a three-column strike centred on the second swapped slot, recorded
/// across every visible interactable row.
/// </summary>
public class SpecialSwapBombPlusColumnBlaster : ISpecialSwap
{
    public SpecialSwapBombPlusColumnBlaster()
    {
    }

    public SpecialSwapType Type()
    {
        return SpecialSwapType.BombPlusColumnBlaster;
    }

    public MatchedTiles Apply(AppBoardController boardController)
    {
        // slot2Swapped is the origin for this combo, so both the activation record and the column
        // sweeps are centred on it rather than on the first swapped slot.
        TileSlot originSlot = boardController.levelState.slot2Swapped;
        MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
        matchedTiles.activatingSpecial = new SpecialTileActivation();
        matchedTiles.activatingSpecial.origin = originSlot;

        // Records columns X-1, X and X+1; with the origin at X=4 that gives 3, 4 and 5. Edge
        // values such as -1 or Width are recorded as they stand, with no bounds check here.
        for (int columnOffset = -1; columnOffset <= 1; ++columnOffset)
        {
            matchedTiles.activatingSpecial.affectedColumns.Add(originSlot.X + columnOffset);
        }

        AppPuzzleBoard board = boardController.BoardAsType<AppPuzzleBoard>();
        // Rows run from topVisibleRow up to but not including FirstNonInteractableRow; with 2 and
        // 9 that records rows 2 through 8.
        for (int row = board.topVisibleRow; row < board.FirstNonInteractableRow; ++row)
        {
            matchedTiles.activatingSpecial.affectedRows.Add(row);
        }

        matchedTiles.activatingSpecial.specialSwapType = Type();
        // The removal delay is set before the sweeps because every sweep call below reads
        // matchedTiles.RemovalDelay, so all three columns clear on the same timing.
        matchedTiles.SetRemovalDelay(originSlot, null);

        // The controller's sweep calls append the slots they reach to this list; it is only read
        // after all three sweeps have run.
        List<ITileSlot> affectedSlots = new List<ITileSlot>();
        for (int columnOffset = -1; columnOffset <= 1; ++columnOffset)
        {
            boardController.AddColumnSlotAnimationsForBlaster(originSlot.X + columnOffset, originSlot.Y, affectedSlots, false,
                                                     matchedTiles.RemovalDelay, true, true);
        }

        // Only slots on which this swap type has some effect are kept; each one joins TileSlots
        // and has its effects merged into affectedProperties.
        foreach (TileSlot slot in affectedSlots)
        {
            AffectedProperties effects = slot.PropertiesAffectedBySpecialSwapType(Type());
            if (effects.Empty())
                continue;

            matchedTiles.TileSlots.Add(slot);
            matchedTiles.affectedProperties.Update(slot, effects);
        }

        return matchedTiles;
    }
}

/// <summary>
/// Bomb plus row blaster: a three-row strike through the second swapped slot, recorded across every
/// column of the board.
/// </summary>
public class SpecialSwapBombPlusRowBlaster : ISpecialSwap
{
    public SpecialSwapBombPlusRowBlaster()
    {
    }

    public SpecialSwapType Type()
    {
        return SpecialSwapType.BombPlusRowBlaster;
    }

    public MatchedTiles Apply(AppBoardController boardController)
    {
        TileSlot originSlot = boardController.levelState.slot2Swapped;
        AppPuzzleBoard board = boardController.BoardAsType<AppPuzzleBoard>();
        MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
        matchedTiles.activatingSpecial = new SpecialTileActivation();
        matchedTiles.activatingSpecial.origin = originSlot;

        // Rows Y-1 to Y+1 enter the activation record only when RowIsInteractable holds, so an
        // origin on the first interactable row records two rows, not three.
        for (int rowOffset = -1; rowOffset <= 1; ++rowOffset)
        {
            if (!board.RowIsInteractable(originSlot.Y + rowOffset))
                continue;

            matchedTiles.activatingSpecial.affectedRows.Add(originSlot.Y + rowOffset);
        }

        // Every column from 0 to Width-1 is recorded because each blasted row runs the full width
        // of the board.
        for (int col = 0; col < boardController.Board.Width; ++col)
        {
            matchedTiles.activatingSpecial.affectedColumns.Add(col);
        }

        matchedTiles.activatingSpecial.specialSwapType = Type();
        matchedTiles.SetRemovalDelay(originSlot, null);

        List<ITileSlot> affectedSlots = new List<ITileSlot>();
        // All three rows are passed to the row sweep here, without the interactability test used
        // for the record above.
        for (int rowOffset = -1; rowOffset <= 1; ++rowOffset)
        {
            boardController.AddRowSlotAnimationsForBlaster(originSlot.X, originSlot.Y + rowOffset, affectedSlots, false,
                                                     matchedTiles.RemovalDelay, true, true);
        }

        // Same filter as the other blasters: only slots this swap type actually affects are kept
        // and merged into affectedProperties.
        foreach (TileSlot slot in affectedSlots)
        {
            AffectedProperties effects = slot.PropertiesAffectedBySpecialSwapType(Type());
            if (effects.Empty())
                continue;

            matchedTiles.TileSlots.Add(slot);
            matchedTiles.affectedProperties.Update(slot, effects);
        }

        return matchedTiles;
    }
}

/// <summary>
/// Sweeps rows Y-1, Y, Y+1 and columns X-1, X, X+1 around the second swapped slot, and tags the
/// activation with the cross blaster special tile type.
/// </summary>
public class SpecialSwapCrossBlasterPlusBomb : ISpecialSwap
{
    public SpecialSwapCrossBlasterPlusBomb()
    {
    }

    public SpecialSwapType Type()
    {
        return SpecialSwapType.TwoLineBlasters;
    }

    public MatchedTiles Apply(AppBoardController boardController)
    {
        TileSlot originSlot = boardController.levelState.slot2Swapped;
        AppPuzzleBoard board = boardController.BoardAsType<AppPuzzleBoard>();
        MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
        matchedTiles.activatingSpecial = new SpecialTileActivation();
        matchedTiles.activatingSpecial.origin = originSlot;

        // The activation record lists every visible interactable row and every column, which is
        // wider than the six lines swept below.
        for (int row = board.topVisibleRow; row < board.FirstNonInteractableRow; ++row)
        {
            matchedTiles.activatingSpecial.affectedRows.Add(row);
        }
        for (int col = 0; col < board.Width; ++col)
        {
            matchedTiles.activatingSpecial.affectedColumns.Add(col);
        }

        matchedTiles.activatingSpecial.specialTileType = SpecialTileType.CrossBlaster;
        // Set before the sweeps, since each of the six calls below reads RemovalDelay.
        matchedTiles.SetRemovalDelay(originSlot, null);

        List<ITileSlot> affectedSlots = new List<ITileSlot>();
        // Three row sweeps through the origin row and the rows directly above and below it, all
        // sharing one removal delay.
        boardController.AddRowSlotAnimationsForBlaster(originSlot.X, originSlot.Y - 1, affectedSlots, false, matchedTiles.RemovalDelay, true, true);
        boardController.AddRowSlotAnimationsForBlaster(originSlot.X, originSlot.Y, affectedSlots, false, matchedTiles.RemovalDelay, true, true);
        boardController.AddRowSlotAnimationsForBlaster(originSlot.X, originSlot.Y + 1, affectedSlots, false, matchedTiles.RemovalDelay, true, true);

        boardController.AddColumnSlotAnimationsForBlaster(originSlot.X - 1, originSlot.Y, affectedSlots, false, matchedTiles.RemovalDelay, true, true);

        // The centre column is the only sweep in this group that passes false for the last two
        // flags; the outer columns pass true.
        boardController.AddColumnSlotAnimationsForBlaster(originSlot.X, originSlot.Y, affectedSlots, false, matchedTiles.RemovalDelay, false, false);

        boardController.AddColumnSlotAnimationsForBlaster(originSlot.X + 1, originSlot.Y, affectedSlots, false, matchedTiles.RemovalDelay, true, true);

        // Indexed loop that casts each ITileSlot back to TileSlot before asking which properties
        // this swap type affects.
        for (int i = 0; i < affectedSlots.Count; ++i )
        {
            TileSlot slot = (TileSlot) affectedSlots[i];

            AffectedProperties effects = slot.PropertiesAffectedBySpecialSwapType(Type());
            if (effects.Empty())
                continue;

            matchedTiles.TileSlots.Add(slot);
            matchedTiles.affectedProperties.Update(slot, effects);
        }

        return matchedTiles;
    }
}

/// <summary>
/// Cross blaster plus column blaster: the origin row plus columns X-1, X and X+1, giving a cross
/// with a three-wide vertical bar.
/// </summary>
public class SpecialSwapCrossBlasterPlusColumnBlaster : ISpecialSwap
{
    public SpecialSwapCrossBlasterPlusColumnBlaster()
    {
    }

    public SpecialSwapType Type()
    {
        return SpecialSwapType.CrossBlasterPlusColumnBlaster;
    }

    public MatchedTiles Apply(AppBoardController boardController)
    {
        TileSlot originSlot = boardController.levelState.slot2Swapped;

        MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
        matchedTiles.activatingSpecial = new SpecialTileActivation();
        matchedTiles.activatingSpecial.origin = originSlot;
        // Only three columns and the single origin row are recorded, matching the four sweeps
        // below.
        matchedTiles.activatingSpecial.affectedColumns.Add(originSlot.X - 1);
        matchedTiles.activatingSpecial.affectedColumns.Add(originSlot.X);
        matchedTiles.activatingSpecial.affectedColumns.Add(originSlot.X + 1);
        matchedTiles.activatingSpecial.affectedRows.Add(originSlot.Y);
        matchedTiles.activatingSpecial.specialTileType = SpecialTileType.CrossBlaster;
        matchedTiles.SetRemovalDelay(originSlot, null);

        List<ITileSlot> affectedSlots = new List<ITileSlot>();
        boardController.AddRowSlotAnimationsForBlaster(originSlot.X, originSlot.Y, affectedSlots, false, matchedTiles.RemovalDelay, true, true);
        // The centre column passes false for the last two flags; the two outer columns below pass
        // true, like the row sweep.
        boardController.AddColumnSlotAnimationsForBlaster(originSlot.X, originSlot.Y, affectedSlots, false, matchedTiles.RemovalDelay, false, false);

        boardController.AddColumnSlotAnimationsForBlaster(originSlot.X - 1, originSlot.Y, affectedSlots, false, matchedTiles.RemovalDelay, true, true);

        boardController.AddColumnSlotAnimationsForBlaster(originSlot.X + 1, originSlot.Y, affectedSlots, false, matchedTiles.RemovalDelay, true, true);

        foreach(TileSlot slot in affectedSlots)
        {
            AffectedProperties effects = slot.PropertiesAffectedBySpecialSwapType(Type());
            if (effects.Empty())
                continue;

            matchedTiles.TileSlots.Add(slot);
            matchedTiles.affectedProperties.Update(slot, effects);
        }

        return matchedTiles;
    }
}

/// <summary>
/// Cross blaster plus row blaster: the origin column plus rows Y-1, Y and Y+1, a cross with a
/// three-tall horizontal bar.
/// </summary>
public class SpecialSwapCrossBlasterPlusRowBlaster : ISpecialSwap
{
    public SpecialSwapCrossBlasterPlusRowBlaster()
    {
    }

    public SpecialSwapType Type()
    {
        return SpecialSwapType.CrossBlasterPlusRowBlaster;
    }

    public MatchedTiles Apply(AppBoardController boardController)
    {
        TileSlot originSlot = boardController.levelState.slot2Swapped;

        MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
        matchedTiles.activatingSpecial = new SpecialTileActivation();
        matchedTiles.activatingSpecial.origin = originSlot;

        // One column and three rows are recorded, mirroring the column-blaster variant above.
        matchedTiles.activatingSpecial.affectedColumns.Add(originSlot.X);
        matchedTiles.activatingSpecial.affectedRows.Add(originSlot.Y - 1);
        matchedTiles.activatingSpecial.affectedRows.Add(originSlot.Y);
        matchedTiles.activatingSpecial.affectedRows.Add(originSlot.Y + 1);
        matchedTiles.activatingSpecial.specialTileType = SpecialTileType.CrossBlaster;
        matchedTiles.SetRemovalDelay(originSlot, null);

        List<ITileSlot> affectedSlots = new List<ITileSlot>();
        boardController.AddRowSlotAnimationsForBlaster(originSlot.X, originSlot.Y, affectedSlots, false, matchedTiles.RemovalDelay, true, true);
        boardController.AddRowSlotAnimationsForBlaster(originSlot.X, originSlot.Y - 1, affectedSlots, false, matchedTiles.RemovalDelay, true, true);
        boardController.AddRowSlotAnimationsForBlaster(originSlot.X, originSlot.Y + 1, affectedSlots, false, matchedTiles.RemovalDelay, true, true);

        // The single column sweep is the only call here with false for the last two flags.
        boardController.AddColumnSlotAnimationsForBlaster(originSlot.X, originSlot.Y, affectedSlots, false, matchedTiles.RemovalDelay, false, false);

        foreach(TileSlot slot in affectedSlots)
        {
            AffectedProperties effects = slot.PropertiesAffectedBySpecialSwapType(Type());
            if (effects.Empty())
                continue;

            matchedTiles.TileSlots.Add(slot);
            matchedTiles.affectedProperties.Update(slot, effects);
        }

        return matchedTiles;
    }
}

/// <summary>
/// Maps swapped tiles to a SpecialSwapType and maps that type to an ISpecialSwap; all three methods
/// are static, so no instance is needed.
/// </summary>
public class SpecialSwapFactory
{
    public SpecialSwapFactory()
    {
    }

    /// <summary>
    /// Builds a new handler on every call. Any type without a case, SpecialSwapType.None included,
    /// returns null, so the caller must check before calling Apply.
    /// </summary>
    public static ISpecialSwap MakeSpecialSwap(SpecialSwapType type)
    {
        switch(type)
        {
            case SpecialSwapType.TwoLineBlasters:
                return new SpecialSwapTwoLineBlasters();
            case SpecialSwapType.BombPlusRowBlaster:
                return new SpecialSwapBombPlusRowBlaster();
            case SpecialSwapType.BombPlusColumnBlaster:
                return new SpecialSwapBombPlusColumnBlaster();
            case SpecialSwapType.TwoBombs:
                return new SpecialSwapTwoBombs();
            case SpecialSwapType.CrossBlasterPlusRowBlaster:
                return new SpecialSwapCrossBlasterPlusRowBlaster();
            case SpecialSwapType.CrossBlasterPlusColumnBlaster:
                return new SpecialSwapCrossBlasterPlusColumnBlaster();
            case SpecialSwapType.CrossBlasterPlusBomb:
                return new SpecialSwapCrossBlasterPlusBomb();
            case SpecialSwapType.TwoCrossBlasters:
                return new SpecialSwapTwoCrossBlasters();
            case SpecialSwapType.TypeDestroyerPlusLineBlaster:
                return new SpecialSwapLineBlasterPlusTypeDestroyer();
            case SpecialSwapType.TypeDestroyerPlusBomb:
                return new SpecialSwapTypeDestroyerPlusBomb();
            case SpecialSwapType.TypeDestroyerPlusCrossBlaster:
                return new SpecialSwapTypeDestroyerPlusCrossBlaster();
            case SpecialSwapType.TypeDestroyer:
                return new SpecialSwapTypeDestroyer();
            case SpecialSwapType.TwoTypeDestroyers:
                return new SpecialSwapTwoTypeDestroyers();
            default:
                return null;
        }
    }

    /// <summary>
    /// A tile whose primary property is not Special counts as SpecialTileType.None. Swapping a
    /// special with a plain tile therefore reaches the lookup with one real type.
    /// </summary>
    public static SpecialSwapType SwapSpecialEffectForTiles(Tile specialTile1, Tile specialTile2)
    {
        SpecialTileType tile1Type = SpecialTileType.None;
        SpecialTileType tile2Type = SpecialTileType.None;
        if (specialTile1.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Special)
        {
            TilePrimaryPropertySpecial specialProperty1 = specialTile1.PrimaryPropertyForType<TilePrimaryPropertySpecial>();
            tile1Type =  specialProperty1.specialTile.Type;
        }
        if (specialTile2.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Special)
        {
            TilePrimaryPropertySpecial specialProperty2 = specialTile2.PrimaryPropertyForType<TilePrimaryPropertySpecial>();
            tile2Type =  specialProperty2.specialTile.Type;
        }

        return SwapSpecialEffectForSpecialTileType(tile1Type, tile2Type);
    }

    /// <summary>
    /// Order-independent lookup from two special tile types to the combined swap effect, returning
    /// None for any pair or single type it does not handle.
    /// </summary>
    public static SpecialSwapType SwapSpecialEffectForSpecialTileType(SpecialTileType type1, SpecialTileType type2)
    {
        // None entries are dropped and the rest sorted by enum value, so swapping A onto B or B
        // onto A yields the same list. Each unordered pair is then keyed by its lower value first.
        List<SpecialTileType> types = new List<SpecialTileType>();
        if (type1 != SpecialTileType.None)
        {
            types.Add(type1);
        }
        if (type2 != SpecialTileType.None)
        {
            types.Add(type2);
        }
        types.Sort();

        switch(types.Count)
        {
            // Two plain tiles, or two tiles with no special type, give no special swap.
            case 0:
                return SpecialSwapType.None;
            // A lone special only produces an effect when it is a TypeDestroyer; a bomb swapped
            // with a plain tile falls through to None.
            case 1:
                if (types[0] == SpecialTileType.TypeDestroyer)
                {
                    return SpecialSwapType.TypeDestroyer;
                }
                break;
            case 2:
                // Outer switch on the lower-valued type, inner switch on the higher; any
                // combination without a case breaks out and ends at the final return of None.
                switch(types[0])
                {
                    case SpecialTileType.RowBlaster:
                        switch(types[1])
                        {
                        case SpecialTileType.RowBlaster:
                            return SpecialSwapType.TwoLineBlasters;
                        case SpecialTileType.Bomb:
                            return SpecialSwapType.BombPlusRowBlaster;
                        case SpecialTileType.CrossBlaster:
                            return SpecialSwapType.CrossBlasterPlusRowBlaster;
                        case SpecialTileType.TypeDestroyer:
                            return SpecialSwapType.TypeDestroyerPlusLineBlaster;
                        default:
                            break;
                        }
                       break;
                    case SpecialTileType.ColumnBlaster:
                        switch(types[1])
                        {
                        case SpecialTileType.ColumnBlaster:
                        case SpecialTileType.RowBlaster:
                            return SpecialSwapType.TwoLineBlasters;
                        case SpecialTileType.Bomb:
                            return SpecialSwapType.BombPlusColumnBlaster;
                        case SpecialTileType.CrossBlaster:
                            return SpecialSwapType.CrossBlasterPlusColumnBlaster;
                        case SpecialTileType.TypeDestroyer:
                            return SpecialSwapType.TypeDestroyerPlusLineBlaster;
                        default:
                            break;
                        }
                        break;
                    case SpecialTileType.Bomb:
                        switch(types[1])
                        {
                        case SpecialTileType.Bomb:
                            return SpecialSwapType.TwoBombs;
                        case SpecialTileType.CrossBlaster:
                            return SpecialSwapType.CrossBlasterPlusBomb;
                        case SpecialTileType.TypeDestroyer:
                            return SpecialSwapType.TypeDestroyerPlusBomb;
                        default:
                            break;
                        }
                        break;
                    case SpecialTileType.CrossBlaster:
                        switch(types[1])
                        {
                        case SpecialTileType.CrossBlaster:
                            return SpecialSwapType.TwoCrossBlasters;
                        case SpecialTileType.TypeDestroyer:
                            return SpecialSwapType.TypeDestroyerPlusCrossBlaster;
                        default:
                            break;
                        }
                        break;
                    case SpecialTileType.TypeDestroyer:
                        switch(types[1])
                        {
                        case SpecialTileType.TypeDestroyer:
                            return SpecialSwapType.TwoTypeDestroyers;
                        default:
                            break;
                        }
                        break;
                }
                break;
        }

        // Reached for a lone non-destroyer special and for every pair the nested switches do not
        // list.
        return SpecialSwapType.None;
    }
}

/// <summary>
/// Type destroyer plus line blaster: every tile of the blaster's colour is matched, and plain ones
/// are animated into random row or column blasters.
/// </summary>
public class SpecialSwapLineBlasterPlusTypeDestroyer : ISpecialSwap
{
    public SpecialSwapLineBlasterPlusTypeDestroyer()
    {
    }

    public SpecialSwapType Type()
    {
        return SpecialSwapType.TypeDestroyerPlusLineBlaster;
    }

    public MatchedTiles Apply(AppBoardController boardController)
    {
        MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
        matchedTiles.activatingSpecial = new SpecialTileActivation();
        matchedTiles.activatingSpecial.specialSwapType = Type();
        // Both swapped slots are always added first, before any same-coloured tiles from the scan.
        matchedTiles.TileSlots.Add(boardController.levelState.slot1Swapped);
        matchedTiles.TileSlots.Add(boardController.levelState.slot2Swapped);

        TileSlot originSlot, tileSlot;
        Tile.Color color;
        UnityEngine.Vector3 originTileSlotPosition;

        // Checks slot1's special type to find which side holds the destroyer. originSlot ends up
        // as the other side, whose colour is targeted, and the flights start from the destroyer's
        // world position.
        TilePrimaryPropertySpecial specialPrimaryProperty = boardController.levelState.slot1Swapped.TileObject.PrimaryPropertyForType<TilePrimaryPropertySpecial>();
        if (specialPrimaryProperty.specialTile.Type == SpecialTileType.TypeDestroyer)
        {
            originTileSlotPosition = boardController.levelState.slot1Swapped.gameObject.transform.position;
            originSlot = boardController.levelState.slot2Swapped;
            tileSlot = boardController.levelState.slot1Swapped;
        }
        else
        {
            originTileSlotPosition = boardController.levelState.slot2Swapped.gameObject.transform.position;
            originSlot = boardController.levelState.slot1Swapped;
            tileSlot = boardController.levelState.slot2Swapped;
        }

        BoardAnimationSpecialSwapTypeDestroyer.PlayRainbowActivateOnTileSlot(tileSlot);

        // The target colour comes from the line blaster's tile, not the destroyer's.
        color = originSlot.TileObject.TileColor;
        SlotWithTileEnumerator<TileSlot> enumerator = boardController.Board.SlotWithTileEnumerator<TileSlot>();
        while (enumerator.MoveNext())
        {
            TileSlot otherSlot = enumerator.Current;

            // The origin is already in TileSlots from above, so it is skipped rather than added
            // again.
            if (otherSlot == originSlot)
                continue;

            if (otherSlot.TileObject.TileColor != color)
                continue;

            // Breakable and Morph tiles of the target colour are left out entirely: not matched
            // and not animated.
            if (otherSlot.TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Breakable ||
                otherSlot.TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Morph)
                continue;

            AffectedProperties effects = otherSlot.PropertiesAffectedBySpecialSwapType(Type());
            if (effects.Empty())
                continue;

            matchedTiles.TileSlots.Add(otherSlot);
            matchedTiles.affectedProperties.Update(otherSlot, effects);

            // Special tiles of the colour are matched but get no conversion animation; only plain
            // tiles go on to become blasters.
            if (otherSlot.TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Special)
                continue;

            // UnityEngine.Random.value lies in [0, 1], so each tile has roughly even odds of a
            // column or a row blaster. The new type is only passed when TileCanBeUpdatedAfterMatch
            // holds; otherwise None is passed.
            SpecialTileType newSpecialType = UnityEngine.Random.value >= 0.5f ? SpecialTileType.ColumnBlaster : SpecialTileType.RowBlaster;
            BoardAnimationSpecialSwapTypeDestroyer animation = BoardAnimationSpecialSwapTypeDestroyer.MakeObject(originTileSlotPosition,
                                                                                                            otherSlot, otherSlot.TileCanBeUpdatedAfterMatch(matchedTiles) ? newSpecialType : SpecialTileType.None);
            boardController.levelState.boardAnimations.Add(animation);
        }

        // Set after the scan, as the two-destroyer combo also does.
        boardController.levelState.maxDamagePerProperty = 1;
        return matchedTiles;
    }
}

/// <summary>
/// Two bombs: a five-by-five square centred on the second swapped slot, with a bomb animation
/// queued at each swapped slot.
/// </summary>
public class SpecialSwapTwoBombs : ISpecialSwap
{
    public SpecialSwapTwoBombs()
    {
    }

    public SpecialSwapType Type()
    {
        return SpecialSwapType.TwoBombs;
    }

    public MatchedTiles Apply(AppBoardController boardController)
    {
        TileSlot originSlot = boardController.levelState.slot2Swapped;
        TileSlot swappedSlot = boardController.levelState.slot1Swapped;

        MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
        matchedTiles.activatingSpecial = new SpecialTileActivation();
        matchedTiles.activatingSpecial.origin = originSlot;

        PuzzleBoard board = boardController.BoardAsType<PuzzleBoard>();

        // The origin's bomb animation gets 2.0f as its last argument and the other slot's gets
        // 1.0f; each uses its own tile's colour.
        boardController.AddBombAnimation(originSlot.X, originSlot.Y, false, matchedTiles.RemovalDelay, originSlot.TileObject.TileColor, 2.0f);
        boardController.AddBombAnimation(swappedSlot.X, swappedSlot.Y, false, matchedTiles.RemovalDelay, swappedSlot.TileObject.TileColor, 1.0f);
        // Offsets -2 to 2 on both axes; with the origin at (3,3) this covers x 1..5 and y 1..5, at
        // most 25 slots. Each outer pass records one column and one row index.
        for (int x = -2; x <= 2; ++x)
        {
            matchedTiles.activatingSpecial.affectedColumns.Add(originSlot.X + x);
            matchedTiles.activatingSpecial.affectedRows.Add(originSlot.Y + x);
            for (int y = -2; y <= 2; ++y)
            {
                TileSlot slot = board.SlotAtPosition<TileSlot>(originSlot.X + x, originSlot.Y + y);
                // Positions with no slot come back null and are skipped, as are slots in rows that
                // are not interactable, so an edge origin yields fewer than 25 slots.
                if (slot == null)
                    continue;

                if (!board.RowIsInteractable(slot.Y))
                    continue;

                AffectedProperties effects = slot.PropertiesAffectedBySpecialSwapType(Type());
                if (effects.Empty())
                    continue;

                matchedTiles.TileSlots.Add(slot);
                matchedTiles.affectedProperties.Update(slot, effects);
            }
        }

        // The swap type and removal delay are written after the square has been collected.
        matchedTiles.activatingSpecial.specialSwapType = Type();
        matchedTiles.SetRemovalDelay(originSlot, null);

        return matchedTiles;
    }
}

/// <summary>
/// Two cross blasters: both diagonals plus the row and column through the second swapped slot, so
/// all eight directions from the origin.
/// </summary>
public class SpecialSwapTwoCrossBlasters : ISpecialSwap
{
    public SpecialSwapTwoCrossBlasters()
    {
    }

    public SpecialSwapType Type()
    {
        return SpecialSwapType.TwoCrossBlasters;
    }

    public MatchedTiles Apply(AppBoardController boardController)
    {
        TileSlot originSlot = boardController.levelState.slot2Swapped;

        MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
        matchedTiles.activatingSpecial = new SpecialTileActivation();
        matchedTiles.activatingSpecial.origin = originSlot;
        matchedTiles.activatingSpecial.specialTileType = SpecialTileType.CrossBlaster;
        matchedTiles.SetRemovalDelay(originSlot, null);

        // The list starts with the diagonal slots, and the row and column sweeps append to the
        // same list, so one filter pass covers all four lines.
        List<ITileSlot> affectedSlots = ((PuzzleBoard) boardController.Board).SlotsInDiagonals(originSlot.X, originSlot.Y);

        boardController.AddRowSlotAnimationsForBlaster(originSlot.X, originSlot.Y, affectedSlots, false, matchedTiles.RemovalDelay, true, true);
        boardController.AddColumnSlotAnimationsForBlaster(originSlot.X, originSlot.Y, affectedSlots, false, matchedTiles.RemovalDelay, false, false);
        // Spawns the x_blast prefab on the origin slot's game object for the diagonal effect.
        Core.PrefabLoader.InstantiateOnObject(originSlot.gameObject, "x_blast");

        for(int i = 0; i < affectedSlots.Count; ++i )
        {
            TileSlot slot = (TileSlot) affectedSlots[i];

            AffectedProperties effects = slot.PropertiesAffectedBySpecialSwapType(Type());
            if (effects.Empty())
                continue;

            matchedTiles.TileSlots.Add(slot);
            matchedTiles.affectedProperties.Update(slot, effects);
        }

        return matchedTiles;
    }
}

/// <summary>
/// Two line blasters: one row and one column through the second swapped slot, recorded with the
/// cross blaster special tile type.
/// </summary>
public class SpecialSwapTwoLineBlasters : ISpecialSwap
{
    public SpecialSwapTwoLineBlasters()
    {
    }

    public SpecialSwapType Type()
    {
        return SpecialSwapType.TwoLineBlasters;
    }

    public MatchedTiles Apply(AppBoardController boardController)
    {
        TileSlot originSlot = boardController.levelState.slot2Swapped;

        MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
        matchedTiles.activatingSpecial = new SpecialTileActivation();
        matchedTiles.activatingSpecial.origin = originSlot;
        // Only the origin's column and row are recorded, matching the two sweeps below.
        matchedTiles.activatingSpecial.affectedColumns.Add(originSlot.X);
        matchedTiles.activatingSpecial.affectedRows.Add(originSlot.Y);
        matchedTiles.activatingSpecial.specialTileType = SpecialTileType.CrossBlaster;
        matchedTiles.SetRemovalDelay(originSlot, null);

        List<ITileSlot> affectedSlots = new List<ITileSlot>();
        boardController.AddRowSlotAnimationsForBlaster(originSlot.X, originSlot.Y, affectedSlots, false, matchedTiles.RemovalDelay, true, true);
        boardController.AddColumnSlotAnimationsForBlaster(originSlot.X, originSlot.Y, affectedSlots, false, matchedTiles.RemovalDelay, false, false);

        foreach(TileSlot slot in affectedSlots)
        {
            AffectedProperties effects = slot.PropertiesAffectedBySpecialSwapType(Type());
            if (effects.Empty())
                continue;

            matchedTiles.TileSlots.Add(slot);
            matchedTiles.affectedProperties.Update(slot, effects);
        }

        return matchedTiles;
    }
}

/// <summary>
/// Two type destroyers: every slot on the board that this swap type affects is matched and gets a
/// flight animation from the second swapped slot.
/// </summary>
public class SpecialSwapTwoTypeDestroyers : ISpecialSwap
{
    public SpecialSwapTwoTypeDestroyers()
    {
    }

    public SpecialSwapType Type()
    {
        return SpecialSwapType.TwoTypeDestroyers;
    }

    public MatchedTiles Apply(AppBoardController boardController)
    {
        MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
        matchedTiles.activatingSpecial = new SpecialTileActivation();
        matchedTiles.activatingSpecial.specialSwapType = Type();
        // Records indices 0 through 8 in both lists, regardless of the board's actual width or
        // height.
        for (int i = 0; i < 9; ++i)
        {
            matchedTiles.activatingSpecial.affectedColumns.Add(i);
            matchedTiles.activatingSpecial.affectedRows.Add(i);
        }
        TileSlot originSlot = boardController.levelState.slot1Swapped;
        TileSlot tileSlot = boardController.levelState.slot2Swapped;

        // The rainbow activation plays on both swapped slots, since both are destroyers.
        BoardAnimationSpecialSwapTypeDestroyer.PlayRainbowActivateOnTileSlot(originSlot);
        BoardAnimationSpecialSwapTypeDestroyer.PlayRainbowActivateOnTileSlot(tileSlot);

        // Uses SlotEnumerator rather than SlotWithTileEnumerator and applies no colour, Breakable
        // or Morph filter; any slot with non-empty effects is matched.
        SlotEnumerator<TileSlot> enumerator = boardController.Board.SlotEnumerator<TileSlot>();
        while (enumerator.MoveNext())
        {
            TileSlot otherSlot = enumerator.Current;

            AffectedProperties effects = otherSlot.PropertiesAffectedBySpecialSwapType(Type());
            if (effects.Empty())
                continue;

            matchedTiles.TileSlots.Add(otherSlot);
            matchedTiles.affectedProperties.Update(otherSlot, effects);

            // Every flight starts at slot2Swapped's position and passes None, so no tile is
            // converted into a new special.
            BoardAnimationSpecialSwapTypeDestroyer animation = BoardAnimationSpecialSwapTypeDestroyer.MakeObject(tileSlot.gameObject.transform.position,
                                                                                                            otherSlot, SpecialTileType.None);

            boardController.levelState.boardAnimations.Add(animation);
        }

        // Hides the special visuals of both swapped tiles once the scan and animations are queued.
        TilePrimaryPropertySpecial specialProperty = originSlot.TileObject.PrimaryPropertyForType<TilePrimaryPropertySpecial>();
        specialProperty.SetGameObjectActive(false);

        TilePrimaryPropertySpecial specialProperty1 = tileSlot.TileObject.PrimaryPropertyForType<TilePrimaryPropertySpecial>();
        specialProperty1.SetGameObjectActive(false);

        // Shows the flavour popup keyed InGameTextPraise3 through the game controller singleton.
        AppGameController.Instance.ShowFlavorTextPopup("InGameTextPraise3");

        boardController.levelState.maxDamagePerProperty = 1;
        return matchedTiles;
    }
}

/// <summary>
/// A type destroyer swapped with a plain tile clears every tile of that plain tile's colour, then
/// marks bordering slots for adjacent-match effects.
/// </summary>
public class SpecialSwapTypeDestroyer : ISpecialSwap
{
    public SpecialSwapTypeDestroyer()
    {
    }

    public SpecialSwapType Type()
    {
        return SpecialSwapType.TypeDestroyer;
    }

    public MatchedTiles Apply(AppBoardController boardController)
    {
        MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
        matchedTiles.TileSlots.Add(boardController.levelState.slot1Swapped);
        matchedTiles.TileSlots.Add(boardController.levelState.slot2Swapped);

        Tile.Color color;
        UnityEngine.Vector3 originTileSlotPosition;
        TileSlot tileSlot;

        // Whichever swapped slot has a Special primary property is taken as the destroyer; the
        // target colour comes from the other slot. If slot1 is special, slot2's colour is used.
        if (boardController.levelState.slot1Swapped.TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Special)
        {
            originTileSlotPosition = boardController.levelState.slot1Swapped.gameObject.transform.position;
            color = boardController.levelState.slot2Swapped.TileObject.TileColor;
            tileSlot = boardController.levelState.slot1Swapped;
        }
        else
        {
            originTileSlotPosition = boardController.levelState.slot2Swapped.gameObject.transform.position;
            color = boardController.levelState.slot1Swapped.TileObject.TileColor;
            tileSlot = boardController.levelState.slot2Swapped;
        }

        BoardAnimationSpecialSwapTypeDestroyer.PlayRainbowActivateOnTileSlot(tileSlot);

        SlotWithTileEnumerator<TileSlot> enumerator = boardController.Board.SlotWithTileEnumerator<TileSlot>();
        while (enumerator.MoveNext())
        {
            TileSlot otherSlot = enumerator.Current;

            if (otherSlot.TileObject.TileColor != color)
                continue;

            // A continue inside a switch applies to the enclosing while loop, so Breakable and
            // Morph slots skip the rest of the iteration here.
            switch (otherSlot.TileObject.PrimaryProperty.PropertyType())
            {
            case TilePrimaryPropertyType.Breakable:
            case TilePrimaryPropertyType.Morph:
                continue;
            }

            AffectedProperties effects = otherSlot.PropertiesAffectedBySpecialSwapType(Type());
            if (effects.Empty())
                continue;

            matchedTiles.TileSlots.Add(otherSlot);
            matchedTiles.affectedProperties.Update(otherSlot, effects);

            // Flights start from the destroyer's position and pass None, so unlike the
            // line-blaster combo nothing is converted.
            BoardAnimationSpecialSwapTypeDestroyer animation = BoardAnimationSpecialSwapTypeDestroyer.MakeObject(originTileSlotPosition,
                                                                                                            otherSlot, SpecialTileType.None);

            boardController.levelState.boardAnimations.Add(animation);
        }

        // Collects slots the match finder already reports as adjacent matches for any matched
        // slot, so the neighbour pass below leaves them alone.
        HashSet<TileSlot> slotsToSkipWhenAddingAdjacents = new HashSet<TileSlot>();
        // One temporary MatchedTiles is shared by every FindMatchForTileSlot call in the loop
        // below.
        MatchedTiles tempMatchedTiles = MatchedTiles.Registry.Fetch();
        foreach (TileSlot slot in matchedTiles.TileSlots)
        {
            boardController.Board.MatchFinder.FindMatchForTileSlot(slot, tempMatchedTiles);
            foreach (TileSlot adjacentMatch in tempMatchedTiles.adjacentMatchSlots)
            {
                slotsToSkipWhenAddingAdjacents.Add(adjacentMatch);
            }
        }

        // Runs only after the full colour scan, so the Contains check sees every matched slot and
        // matched tiles are never added as their own neighbours.
        foreach (TileSlot slot in matchedTiles.TileSlots)
        {
            for (int n = 0; n < slot.Neighbors.Count; ++n)
            {
                TileSlot neighbor = (TileSlot) slot.Neighbors[n];
                if (slotsToSkipWhenAddingAdjacents.Contains(neighbor))
                    continue;

                if (matchedTiles.TileSlots.Contains(neighbor))
                    continue;

                // A neighbour is taken only when the matched slot affects it and it accepts
                // adjacent-match effects; both checks must pass.
                if (!slot.AffectsAdjacentMatch(neighbor))
                    continue;

                if (neighbor.AffectedByAdjacentMatch())
                {
                    matchedTiles.adjacentMatchSlots.Add(neighbor);

                    // The neighbour takes the colour of the matched tile that reached it. When
                    // several matched slots border it, the last one in TileSlots order sets the
                    // final colour.
                    if (neighbor.TileObject != null)
                        neighbor.TileObject.AdjacentMatchColor = slot.TileObject.TileColor;

                }
            }
        }

        return matchedTiles;
    }
}
}
