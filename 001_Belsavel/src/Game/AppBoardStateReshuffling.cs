/*
 * Shows a no-matches popup for about a second, then randomly rearranges the tiles on reshufflable
 * slots. A layout is kept only if it offers a suggested move and has no ready-made match, with at
 * most 100 tries. If every try fails, the tiles go back to their old slots. TryToAddMatch then
 * recolors up to three colored tiles through six pattern checks, all of which end in
 * ValidateTileSlots, and if none succeeds the game is marked impossible. OnStateUpdate counts
 * down, calls ReshuffleBoard once, and then waits until no shuffled tile is still in the Shuffling
 * state before moving to the Matching state. The lists and dictionaries are buffers shared by
 * these methods and cleared before each use.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Audio;
using Belsavel.Core.Protobuf;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
    public class AppBoardStateReshuffling : AppBoardStateBehaviour
    {
        private const string SFX_BOARD_SHUFFLE = "sfx_board_shuffle.wav";
        public static readonly string stateName = "Reshuffling";

        /// <summary>
        /// Signature shared by CheckPattern1 to CheckPattern6. Each takes a candidate slot, the
        /// list of recolorable slots and the board, and returns true once ValidateTileSlots has
        /// accepted and applied a recoloring.
        /// </summary>
        private delegate bool PatternCheck (TileSlot slot, List<TileSlot> slots, AppPuzzleBoard board);
        private List<PatternCheck> _patternsToCheck;

        /// <summary>
        /// Built on first use with the six checks. TryToAddMatch shuffles this list in place, so
        /// its order persists between calls and changes on each one.
        /// </summary>
        private List<AppBoardStateReshuffling.PatternCheck> _PatternsToCheck {
            get {
                if (_patternsToCheck == null) {
                    _patternsToCheck = new List<PatternCheck>();
                    _patternsToCheck.Add(CheckPattern1);
                    _patternsToCheck.Add(CheckPattern2);
                    _patternsToCheck.Add(CheckPattern3);
                    _patternsToCheck.Add(CheckPattern4);
                    _patternsToCheck.Add(CheckPattern5);
                    _patternsToCheck.Add(CheckPattern6);
                }
                return _patternsToCheck;
            }
        }

        /// <summary>
        /// Tiles moved by the last reshuffle. OnStateUpdate drops each one once it leaves the
        /// Shuffling state, and an empty list lets the state end.
        /// </summary>
        private List<Tile> _tilesToShuffle = new List<Tile>();
        /// <summary>
        /// Maps a slot to the tile it held before ValidateTileSlots placed a new colored tile
        /// there, so the old tile can be put back or pooled.
        /// </summary>
        private Dictionary<TileSlot, Tile> _tilesToRemove = new Dictionary<TileSlot, Tile>();
        /// <summary>
        /// Reshufflable slots in board order. On each try, index i receives _tilesToShuffle[i].
        /// </summary>
        private List<TileSlot> _tileSlotsToShuffle = new List<TileSlot>();
        /// <summary>
        /// Starting slot-to-tile layout, restored when no try succeeds.
        /// </summary>
        private Dictionary<TileSlot, Tile> _originalConfiguration = new Dictionary<TileSlot, Tile>();

        /// <summary>
        /// Colors of the colored tile kinds that can fall, filled by TryToAddMatch. These are the
        /// only colors ValidateTileSlots will paint.
        /// </summary>
        private List<Tile.Color> _colorsToAssign = new List<Tile.Color>();
        /// <summary>
        /// Order in which ValidateTileSlots tries colors for one candidate.
        /// </summary>
        private List<Tile.Color> _colorsToCheck = new List<Tile.Color>();

        /// <summary>
        /// Seconds left before the reshuffle runs, counting down from 1.
        /// </summary>
        private float _noMatchesDisplayTime;
        /// <summary>
        /// Set after the single ReshuffleBoard call made in each visit to this state.
        /// </summary>
        private bool _hasProcessedReshuffle;

        /// <summary>
        /// Sets ignorePostSettleActions, which the Spread state reads to skip spreading. It also
        /// counts the reshuffle and rearms the countdown. The popup is shown here so it stays up
        /// during the countdown.
        /// </summary>
        override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            AppBoardControllerObject.levelState.ignorePostSettleActions = true;
            AppBoardControllerObject.levelState.timesReshuffled++;

            _hasProcessedReshuffle = false;
            _noMatchesDisplayTime = 1;

            AppGameController.Instance.ShowFlavorTextPopup("EndGameTextNoMatches", false);
        }

        /// <summary>
        /// Each try is a random permutation of the collected tiles over the same slots. Example:
        /// slots A, B, C with tiles a, b, c shuffled to c, a, b put c in A, a in B and b in C.
        /// </summary>
        private void ReshuffleBoard() {
            _tileSlotsToShuffle.Clear();
            _tilesToShuffle.Clear();
            _originalConfiguration.Clear();

            // After 100 rejected layouts the fallback below runs.
            int maximumTries = 100;

            SlotEnumerator<TileSlot> tileSlotEnumerator = Board.SlotEnumerator<TileSlot>();
            while (tileSlotEnumerator.MoveNext()) {
                TileSlot tileSlot = tileSlotEnumerator.Current;
                // Slots that are not reshufflable keep their tiles and are left out of every list.
                if (!tileSlot.Reshufflable()) {
                    continue;
                }

                _tileSlotsToShuffle.Add(tileSlot);
                _tilesToShuffle.Add(tileSlot.TileObject);
                _originalConfiguration.Add(tileSlot, tileSlot.TileObject);
            }

            // One MatchedTiles instance is fetched here and reused for every slot query in the
            // loop.
            MatchFinder puzzleMatcher = (MatchFinder)Board.MatchFinder;
            MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();

            for (int try_ = 0; try_ < maximumTries; try_++) {
                ListExtensions.Shuffle(_tilesToShuffle);
                for (int i = 0; i < _tileSlotsToShuffle.Count; i++) {
                    TileSlot tileSlot = _tileSlotsToShuffle[i];
                    Tile tile = _tilesToShuffle[i];
                    // On a successful try tiles stay in Shuffling, and OnStateUpdate waits until
                    // they are moved out of that state.
                    tile.TileState = Tile.State.Shuffling;
                    tile.AssignSlot(tileSlot);
                }

                // A null result means this layout offers no move, so another permutation is tried.
                if( puzzleMatcher.FindSuggestedTiles() == null )
                    continue;

                bool madeMatch = false;
                // A fresh enumerator is needed because the first one was used up collecting slots.
                tileSlotEnumerator = Board.SlotEnumerator<TileSlot>();
                while (tileSlotEnumerator.MoveNext()) {
                    TileSlot tileSlot = tileSlotEnumerator.Current;
                    Board.MatchFinder.FindMatchForTileSlot(tileSlot, matchedTiles);

                    // A layout with a match already on the board is rejected as well.
                    if (matchedTiles.TileSlots.Count > 0) {
                        madeMatch = true;
                        break;
                    }
                }

                if (madeMatch) {
                    continue;
                }

                // Success: the current layout is kept.
                return;
            }

            // All tries failed: every tile goes back to its slot and to Idle, so OnStateUpdate
            // finds none still shuffling.
            foreach (var entry in _originalConfiguration) {
                entry.Value.AssignSlot(entry.Key);
                entry.Value.TileState = Tile.State.Idle;
            }

            // _tileSlotsToShuffle is passed as the candidate list and is filtered and reordered in
            // place by TryToAddMatch.
            if( !TryToAddMatch(_tileSlotsToShuffle) )
                AppBoardControllerObject.SetGameIsImpossible(true);
        }

        /// <summary>
        /// Returns true as soon as one pattern check succeeds for one slot, visiting both slots and
        /// checks in random order. Returns false when no pair works. Entries are removed from the
        /// list that is passed in.
        /// </summary>
        public bool TryToAddMatch(List<TileSlot> slots) {
            var tilePicker = (ColorPicker)AppBoardControllerObject.Board.TilePicker;
            // Walks backwards so RemoveAt does not skip the entry that slides into index i. Only
            // slots holding colored tiles remain as candidates.
            for( int i = slots.Count - 1; i >= 0; i-- ) {
                if( slots[i].TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Colored )
                    continue;

                slots.RemoveAt(i);
            }

            _colorsToAssign.Clear();

            // Keeps only the falling-probability keys that describe colored tiles and records
            // their colors.
            var enumerator = tilePicker.fallingProbabilities.Keys.GetEnumerator();
            while( enumerator.MoveNext() ) {
                var message = enumerator.Current;
                if( message.primary.type != (int)TilePrimaryPropertyType.Colored )
                    continue;

                var colorProperty = (TilePrimaryPropertyColoredMessage)message.primary.Property;
                _colorsToAssign.Add((Tile.Color)colorProperty.color);
            }

            // Both shuffles randomize which slot and which pattern are tried first.
            ListExtensions.Shuffle(slots);
            var puzzleBoard = (AppPuzzleBoard)AppBoardControllerObject.Board;
            ListExtensions.Shuffle(_PatternsToCheck);

            for( int i = 0; i < slots.Count; i++ ) {
                var slot = slots[i];

                for( int j = 0; j < _PatternsToCheck.Count; j++ ) {
                    if( _PatternsToCheck[j](slot, slots, puzzleBoard) ) {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// For each neighbor at offset d, looks at the two slots at slot+2d shifted one step
        /// sideways. Example: slot (2,2) with neighbor (2,3) gives checkSlot (1,4) or (3,4) and
        /// slot2 (2,4). Those three are recolored and checkSlot is swapped into (2,4), lining up
        /// (2,2), (2,3) and (2,4).
        /// </summary>
        private bool CheckPattern1(TileSlot slot, List<TileSlot> slots, AppPuzzleBoard board) {
            for( int i = 0; i < slot.Neighbors.Count; i++ ) {
                var neighborSlot = (TileSlot)slot.Neighbors[i];
                var direction_x = neighborSlot.X - slot.X;
                var direction_y = neighborSlot.Y - slot.Y;

                int[] startIndexes = new int[2] { -1, 1 };
                for( int j = 0; j < startIndexes.Length; j++ ) {
                    TileSlot checkSlot = null;

                    // A nonzero y step is treated as vertical, otherwise the step is treated as
                    // horizontal.
                    if( direction_y != 0 ) {
                        checkSlot = board.SlotAtPosition<TileSlot>(neighborSlot.X+startIndexes[j], neighborSlot.Y+direction_y);
                    } else {
                        checkSlot = board.SlotAtPosition<TileSlot>(neighborSlot.X+direction_x, neighborSlot.Y+startIndexes[j]);
                    }

                    if( checkSlot == null )
                        continue;

                    var slot2 = direction_y != 0 ? board.SlotAtPosition<TileSlot>(slot.X, checkSlot.Y) : board.SlotAtPosition<TileSlot>(checkSlot.X, slot.Y);
                    if( ValidateTileSlots(slot, neighborSlot, checkSlot, slot2, slots) )
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Tries the four diagonal slots slot+(a,b), with slot2 at slot+(2a,b). Swapping slot into
        /// slot+(0,b) completes a horizontal run on that row. Example: slot (3,3) with a=1 and b=-1
        /// gives (4,2), (5,2) and swap partner (3,2).
        /// </summary>
        private bool CheckPattern2(TileSlot slot, List<TileSlot> slots, AppPuzzleBoard board) {
            int[] startIndexes1 = new int[2] { -1, 1 };
            int[] startIndexes2 = new int[2] { -1, 1 };

            for( int i = 0; i < startIndexes1.Length; i++ ) {
                for( int j = 0; j < startIndexes2.Length; j++ ) {
                    var slot1 = board.SlotAtPosition<TileSlot>(slot.X+startIndexes1[i], slot.Y+startIndexes2[j]);
                    if( slot1 == null )
                        continue;

                    var slot2 = board.SlotAtPosition<TileSlot>(slot1.X+startIndexes1[i], slot1.Y);
                    if( slot2 == null )
                        continue;

                    var slot1ToSwap = board.SlotAtPosition<TileSlot>(slot.X, slot2.Y);
                    if( ValidateTileSlots(slot1, slot2, slot, slot1ToSwap, slots) )
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Vertical form of CheckPattern2: slot1 is slot+(a,b), slot2 is slot+(a,2b), and slot is
        /// swapped into slot+(a,0) to complete a column. Example: slot (3,3) with a=1 and b=1 gives
        /// (4,4), (4,5) and partner (4,3).
        /// </summary>
        private bool CheckPattern3(TileSlot slot, List<TileSlot> slots, AppPuzzleBoard board) {
            int[] startIndexes1 = new int[2] { -1, 1 };
            int[] startIndexes2 = new int[2] { -1, 1 };

            for( int i = 0; i < startIndexes1.Length; i++ ) {
                for( int j = 0; j < startIndexes2.Length; j++ ) {
                    var slot1 = board.SlotAtPosition<TileSlot>(slot.X+startIndexes1[i], slot.Y+startIndexes2[j]);
                    if( slot1 == null )
                        continue;

                    var slot2 = board.SlotAtPosition<TileSlot>(slot1.X, slot1.Y+startIndexes2[j]);
                    if( slot2 == null )
                        continue;

                    var slot1ToSwap = board.SlotAtPosition<TileSlot>(slot2.X, slot.Y);
                    if( ValidateTileSlots(slot1, slot2, slot, slot1ToSwap, slots) )
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Probes slot1 at slot+(a,b) and slot2 at slot+(2a,0), recoloring them together with slot
        /// and testing a swap of slot with slot+(a,0). Example: slot (3,3) with a=-1 and b=1 gives
        /// (2,4), (1,3) and partner (2,3).
        /// </summary>
        private bool CheckPattern4(TileSlot slot, List<TileSlot> slots, AppPuzzleBoard board) {
            int[] startIndexes1 = new int[2] { -1, 1 };
            int[] startIndexes2 = new int[2] { -1, 1 };

            for( int i = 0; i < startIndexes1.Length; i++ ) {
                for( int j = 0; j < startIndexes2.Length; j++ ) {
                    var slot1 = board.SlotAtPosition<TileSlot>(slot.X+startIndexes1[i], slot.Y+startIndexes2[j]);
                    if( slot1 == null )
                        continue;

                    var slot2 = board.SlotAtPosition<TileSlot>(slot1.X+startIndexes1[i], slot.Y);
                    if( slot2 == null )
                        continue;

                    var slot1ToSwap = board.SlotAtPosition<TileSlot>(slot1.X, slot.Y);
                    if( ValidateTileSlots(slot1, slot2, slot, slot1ToSwap, slots) )
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// For neighbor offset d, recolors slot, slot+d and slot+3d, then swaps slot+3d into the
        /// gap at slot+2d to make three in a row. Example: slot (0,0) with neighbor (1,0) uses
        /// (0,0), (1,0) and (3,0), with the gap at (2,0).
        /// </summary>
        private bool CheckPattern5(TileSlot slot, List<TileSlot> slots, AppPuzzleBoard board) {
            for( int i = 0; i < slot.Neighbors.Count; i++ ) {
                var neighborSlot = (TileSlot)slot.Neighbors[i];
                var direction_x = neighborSlot.X - slot.X;
                var direction_y = neighborSlot.Y - slot.Y;

                var slot1 = board.SlotAtPosition<TileSlot>(neighborSlot.X+2*direction_x, neighborSlot.Y+2*direction_y);
                if( slot1 == null )
                    continue;

                var slot1ToSwap = board.SlotAtPosition<TileSlot>(neighborSlot.X+direction_x, neighborSlot.Y+direction_y);
                if( ValidateTileSlots(slot, neighborSlot, slot1, slot1ToSwap, slots) )
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Mirror of CheckPattern5: recolors slot+2d, slot+3d and slot, then swaps slot into
        /// slot+d. Example: slot (0,0) with neighbor (0,1) uses (0,2), (0,3) and (0,0), with the
        /// gap at (0,1).
        /// </summary>
        private bool CheckPattern6(TileSlot slot, List<TileSlot> slots, AppPuzzleBoard board) {
            for( int i = 0; i < slot.Neighbors.Count; i++ ) {
                var neighborSlot = (TileSlot)slot.Neighbors[i];
                var direction_x = neighborSlot.X - slot.X;
                var direction_y = neighborSlot.Y - slot.Y;

                var slot1 = board.SlotAtPosition<TileSlot>(neighborSlot.X+direction_x, neighborSlot.Y+direction_y);
                if( slot1 == null )
                    continue;

                var slot2 = board.SlotAtPosition<TileSlot>(slot1.X+direction_x, slot1.Y+direction_y);
                if( slot2 == null )
                    continue;

                if( ValidateTileSlots(slot1, slot2, slot, neighborSlot, slots) )
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Accepts a candidate only when three conditions hold. The three slots to recolor (slot1,
        /// slot2, slot1ToSwap) must all be candidates, swapping slot1ToSwap with slot2ToSwap must
        /// be a valid move, and some assignable color must fit on all three without any of them
        /// matching at once. On success the replacements are committed.
        /// </summary>
        private bool ValidateTileSlots(TileSlot slot1, TileSlot slot2, TileSlot slot1ToSwap, TileSlot slot2ToSwap, List<TileSlot> slots) {
            var puzzleBoard = (AppPuzzleBoard)AppBoardControllerObject.Board;

            _tilesToRemove.Clear();

            // Every slot to be recolored must come from the candidate list, that is, it must hold
            // a colored reshufflable tile.
            var slotsToCheck = new TileSlot[3] { slot1, slot2, slot1ToSwap };
            for( int i = 0; i < slotsToCheck.Length; i++ ) {
                if( !slots.Contains(slotsToCheck[i]) )
                    return false;
            }

            if( !puzzleBoard.IsValidMove(new ITileSlot[2] { slot1ToSwap, slot2ToSwap }) )
                return false;

            var matchedTiles = MatchedTiles.Registry.Fetch();

            // Colors already on these three tiles are tried first, since they need fewer
            // replacements. Example: tiles red, red, blue with assignable red, blue and green give
            // the order red, blue, green, and red replaces only the blue tile.
            _colorsToCheck.Clear();
            for( int i = 0; i < slotsToCheck.Length; i++ ) {
                var color = slotsToCheck[i].TileObject.TileColor;
                if( !_colorsToAssign.Contains(color) )
                    continue;

                if( !_colorsToCheck.Contains(color) )
                    _colorsToCheck.Add(color);
            }

            for( int i = 0; i < _colorsToAssign.Count; i++ ) {
                if( !_colorsToCheck.Contains(_colorsToAssign[i]) )
                    _colorsToCheck.Add(_colorsToAssign[i]);
            }

            bool isValid = true;

            for( int i = 0; i < _colorsToCheck.Count; i++ ) {
                _tilesToRemove.Clear();
                isValid = true;

                var color = _colorsToCheck[i];
                for( int j = 0; j < slotsToCheck.Length; j++ ) {
                    TileSlot currentSlot = slotsToCheck[j];
                    Tile tile = currentSlot.TileObject;

                    // A new tile of this color is placed on the slot and the old tile is
                    // remembered.
                    if( tile.TileColor != color ) {
                        var colorProperty = new TilePrimaryPropertyColoredMessage();
                        colorProperty.color = (int)color;

                        var message = new AppTileMessage();
                        message.primary.SetProperty(TilePrimaryPropertyType.Colored, colorProperty);

                        puzzleBoard.AddTileAtSlot(currentSlot, message);
                        _tilesToRemove.Add(currentSlot, tile);
                    }

                    // Checked right after each slot is painted, so a match involving slots painted
                    // earlier is caught too.
                    puzzleBoard.MatchFinder.FindMatchForTileSlot(currentSlot, matchedTiles);
                    if( matchedTiles.TileSlots.Count > 0 ) {
                        // Rejected color: each old tile is reassigned to its slot before the next
                        // color is tried.
                        var enumerator = _tilesToRemove.GetEnumerator();
                        while( enumerator.MoveNext() ) {
                            enumerator.Current.Value.AssignSlot(enumerator.Current.Key);
                        }
                        isValid = false;
                        break;
                    }
                }

                if( isValid ) {
                    break;
                }
            }

            // isValid reflects the last color tried, so false here means every color produced a
            // match.
            if( !isValid )
                return false;

            // Commit: each new tile is set up at its slot's world position and each replaced tile
            // is destroyed or pooled.
            var dictEnum = _tilesToRemove.GetEnumerator();
            while( dictEnum.MoveNext() ) {
                var slot = dictEnum.Current.Key;

                slot.TileObject.SetupTileObject(puzzleBoard.WorldPositionFromGamePosition(slot.X, slot.Y), slot, true);
                dictEnum.Current.Value.tileBehaviour.DestroyOrAddToObjectPool();
            }

            return true;
        }

        /// <summary>
        /// The first phase counts down and then reshuffles once. Example: with 0.25 s frames, the
        /// timer goes 1, 0.75, 0.5, 0.25, 0, then -0.25 on the fifth frame, and the reshuffle runs
        /// on the sixth.
        /// </summary>
        override public void OnStateUpdate(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            if( !_hasProcessedReshuffle ) {
                if( _noMatchesDisplayTime >= 0 ) {
                    _noMatchesDisplayTime -= Time.deltaTime;
                } else if( !_hasProcessedReshuffle ) {
                    AudioController.Instance.PlaySFX(SFX_BOARD_SHUFFLE);
                    ReshuffleBoard();
                    _hasProcessedReshuffle = true;
                }
                // Also returns on the reshuffle frame, so tile states are first checked on the
                // following frame.
                return;
            }

            // Backwards so RemoveAt leaves unvisited indices intact. Tiles no longer in Shuffling
            // are dropped.
            for( int i = _tilesToShuffle.Count - 1; i >= 0; i-- ) {
                var tile = _tilesToShuffle[i];
                if( tile.TileState == Tile.State.Shuffling )
                    continue;

                _tilesToShuffle.RemoveAt(i);
            }

            if (_tilesToShuffle.Count == 0)
            {
                StateMachineUtils.TransitionToState(animator, AppBoardStateMatching.stateName);
            }
        }
    }
}
