/*
 * Finds groups of tiles that can match each other on the puzzle board and searches for swaps that
 * would create such groups. FindMatchForTileSlot flood-fills outward from one slot through
 * MatchSlotNeighbors. It collects every slot that belongs to a run of three or more or to a 2x2
 * block, and picks the special tile the shape earns. FindSuggestedTiles and
 * CountPotentialMatchesForTileSlot try each valid neighbor swap in place, run that search on both
 * swapped slots, then swap the tiles back. All search state lives in reused fields and three
 * MatchedTiles buffers, so calls must not overlap, and a returned suggestion is overwritten by the
 * next search.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
    public class MatchFinder : IMatchFinder
    {
        private IPuzzleBoard _board;
        /// <summary>
        /// Reused for every slot the flood fill visits; Setup clears it each time.
        /// </summary>
        private MatchSlotNeighbors _neighbors = new MatchSlotNeighbors ();
        /// <summary>
        /// Frontier of the flood fill; being a set, a slot queued twice is held once.
        /// </summary>
        private HashSet<TileSlot> _slotsToCheck = new HashSet<TileSlot> ();
        /// <summary>
        /// Visited slots, so no slot is queued again once it has been a center.
        /// </summary>
        private HashSet<TileSlot> _slotsChecked = new HashSet<TileSlot> ();
        /// <summary>
        /// Scratch buffers shared by FindSuggestedTiles and CountPotentialMatchesForTileSlot; the
        /// third holds the best suggestion and is the object FindSuggestedTiles returns.
        /// </summary>
        private MatchedTiles _tempMatchedTiles = new MatchedTiles ();
        private MatchedTiles _tempMatchedTiles2 = new MatchedTiles ();
        private MatchedTiles _tempMatchedTiles3 = new MatchedTiles ();

        public MatchFinder (IPuzzleBoard board)
        {
            _board = board;
        }

        /// <summary>
        /// Fills match with the group found from tileSlot, then lets the board add adjacent tiles
        /// to it. The explicit cast throws for an IMatchedTiles of another type; only null returns
        /// early.
        /// </summary>
        public void FindMatchForTileSlot (ITileSlot tileSlot, Puzzle.IMatchedTiles match)
        {
            var matchedTiles = (MatchedTiles)match;
            if (matchedTiles == null) {
                return;
            }

            // Reset first so no special, swap slots or adjacent slots from an earlier search leak
            // into this result.
            matchedTiles.Reset ();

            var slot = tileSlot as TileSlot;

            FindPossibleMatchedNeighborForTile (slot, matchedTiles);	

            (_board as AppPuzzleBoard).AddAdjacentTilesToMatch (matchedTiles);

            // This runs after the size check inside the flood fill, so a slot with a collectible
            // falling obstacle is in the result even when fewer than three tiles matched.
            if (slot.HasCollectibleFallingObstacle ()) {
                matchedTiles.TileSlots.Add (slot);
            }
        }
        /// <summary>
        /// Flood fill: each visited slot becomes a center, and every run of three or more through
        /// it and every 2x2 block it corners queue their slots as new centers. A whole connected
        /// shape, for example a row of three and a column of three sharing a corner, ends up in one
        /// match.
        /// </summary>
        private void FindPossibleMatchedNeighborForTile (TileSlot tileSlot, Game.MatchedTiles matchedTiles)
        {
            if (matchedTiles == null) {
                return;
            }

            // An empty start slot leaves matchedTiles empty and specialToCreate untouched.
            var tileEntity = tileSlot.TileObject;
            if (tileEntity == null) {
                return;
            }

            matchedTiles.TileSlots.Add (tileSlot);

            // The shared sets are cleared here, so each search starts from just the start slot
            // whatever ran before.
            _slotsChecked.Clear();
            _slotsToCheck.Clear ();
            _neighbors.Clear ();

            SpecialTileDescriptor specialDescriptor = null;

            _slotsToCheck.Add (tileSlot);
            while (_slotsToCheck.Count > 0)
            {
                // Takes whichever slot the set enumerates first. Visit order does not change which
                // slots are found; it only affects which center, and so which tile color, a
                // special is recorded with when several centers earn the same type.
                HashSet<TileSlot>.Enumerator enu = _slotsToCheck.GetEnumerator();
                enu.MoveNext ();
                TileSlot centerSlot = enu.Current;

                // Marking the center visited before its neighbors are queued keeps it from being
                // queued again by them.
                _slotsChecked.Add (centerSlot);
                _slotsToCheck.Remove (centerSlot);

                matchedTiles.TileSlots.Add (centerSlot);

                _neighbors.Setup (centerSlot, _board as AppPuzzleBoard);
                HashSet<TileSlot> slotsToAdd = _neighbors.CenterSlotsForExtendedMatch ();
                foreach (TileSlot slot in slotsToAdd) {
                    if (!_slotsChecked.Contains (slot)) {
                        _slotsToCheck.Add (slot);
                    }
                }

                // v and h count the center plus contiguous matching slots up to two away on each
                // side, so each ranges from 1 to 5; matches at up, down and down-down give v = 4.
                int v = _neighbors.VerticalMatches();
                int h = _neighbors.HorizontalMatches();
                // Each rule below replaces the descriptor only when its type ranks strictly higher
                // in SpecialTileType's order than the type already stored, so the best special of
                // the shape wins and stays on the first center that earned it.
                if (v >= 5 || h >= 5) {
                    specialDescriptor = specialDescriptor ?? new SpecialTileDescriptor();
                    if( SpecialTileType.TypeDestroyer > specialDescriptor.specialTileType ) {
                        specialDescriptor.specialTileType = SpecialTileType.TypeDestroyer;
                        specialDescriptor.slot = centerSlot;
                        specialDescriptor.tileColor = centerSlot.TileObject.TileColor;
                    }
                }
                if (_neighbors.Has2x2Match()) {
                    specialDescriptor = specialDescriptor ?? new SpecialTileDescriptor();
                    if( SpecialTileType.Bomb > specialDescriptor.specialTileType ) {
                        specialDescriptor.specialTileType = SpecialTileType.Bomb;
                        specialDescriptor.slot = centerSlot;
                        specialDescriptor.tileColor = centerSlot.TileObject.TileColor;
                    }
                }
                // Runs of at least three in both directions through one center mean a row and a
                // column cross there.
                if (v >= 3 && h >= 3) {
                    specialDescriptor = specialDescriptor ?? new SpecialTileDescriptor();
                    if( SpecialTileType.CrossBlaster > specialDescriptor.specialTileType ) {
                        specialDescriptor.specialTileType = SpecialTileType.CrossBlaster;
                        specialDescriptor.slot = centerSlot;
                        specialDescriptor.tileColor = centerSlot.TileObject.TileColor;
                    }
                }
                // As coded, a vertical run of four asks for a RowBlaster and a horizontal run of
                // four asks for a ColumnBlaster.
                if (v >= 4) {
                    specialDescriptor = specialDescriptor ?? new SpecialTileDescriptor();
                    if( SpecialTileType.RowBlaster > specialDescriptor.specialTileType ) {
                        specialDescriptor.specialTileType = SpecialTileType.RowBlaster;
                        specialDescriptor.slot = centerSlot;
                        specialDescriptor.tileColor = centerSlot.TileObject.TileColor;
                    }
                }
                if (h >= 4) {
                    specialDescriptor = specialDescriptor ?? new SpecialTileDescriptor();
                    if( SpecialTileType.ColumnBlaster > specialDescriptor.specialTileType ) {
                        specialDescriptor.specialTileType = SpecialTileType.ColumnBlaster;
                        specialDescriptor.slot = centerSlot;
                        specialDescriptor.tileColor = centerSlot.TileObject.TileColor;
                    }
                }

                // The same descriptor object is stored on every pass, so the match ends with the
                // best special over all visited centers, or null if no center qualified.
                matchedTiles.specialToCreate = specialDescriptor;
            }

            // Fewer than three slots means the start tile is not part of any group.
            if (matchedTiles.TileSlots.Count < 3)
                matchedTiles.TileSlots.Clear();
        }

        /// <summary>
        /// Tries every valid swap and returns one to suggest, or null if none produces anything. A
        /// swap that triggers a special effect beats any plain match; among plain matches the
        /// larger group wins and equal sizes are settled by a coin flip. The returned object is the
        /// shared third buffer and stays valid only until the next search.
        /// </summary>
        public MatchedTiles FindSuggestedTiles()
        {
            MatchedTiles tempMatch = _tempMatchedTiles;
            MatchedTiles tempMatch2 = _tempMatchedTiles2;
            MatchedTiles suggestedMatch = _tempMatchedTiles3;
            suggestedMatch.Reset ();

            bool hasSpecialSwap = false;
            bool foundSuggestedMatch = false;

            SlotEnumerator<TileSlot> everySlot = _board.SlotEnumerator<TileSlot> ();
            while (everySlot.MoveNext())
            {
                TileSlot tileSlot = everySlot.Current;

                for (int j = 0; j < tileSlot.Neighbors.Count; j++)
                {
                    TileSlot neighborSlot = (TileSlot)tileSlot.Neighbors[j];
                    // Each adjacent pair is tried only from the slot whose CompareTo against the
                    // other is not positive, so a pair is not tested twice.
                    if (tileSlot.CompareTo(neighborSlot) > 0) {
                        continue;
                    }

                    ITile neighborTile = neighborSlot.TileObject;
                    if (neighborTile == null) {
                        continue;
                    }

                    if (!_board.IsValidMove(new[] { tileSlot, neighborSlot })) {
                        continue;
                    }

                    // The tiles are really swapped so the search sees the post-swap layout; every
                    // path through the rest of the loop body reaches the swap back below.
                    tileSlot.SwapTilesWithSlot(neighborSlot);
                    SpecialSwapType specialSwapType = tileSlot.SwapSpecialEffectWithSlot(neighborSlot);
                    // A special swap is suggested with just its two slots. The first one found
                    // always wins; each later one replaces it on a coin flip, because
                    // foundSuggestedMatch is already true by then.
                    if(specialSwapType != SpecialSwapType.None) {
                        tempMatch.Reset();
                        tempMatch.slot1ToSwap = tileSlot;
                        tempMatch.slot2ToSwap = neighborSlot;
                        tempMatch.isSpecialSwap = true;
                        tempMatch.TileSlots.Add (tileSlot);
                        tempMatch.TileSlots.Add (neighborSlot);
                        if( hasSpecialSwap ) {
                            if( !foundSuggestedMatch || FlipCoinMatches() ) {
                                suggestedMatch.Copy (tempMatch);
                                foundSuggestedMatch = true;
                            }
                        }
                        else {
                            suggestedMatch.Copy (tempMatch);
                            hasSpecialSwap = true;
                            foundSuggestedMatch = true;
                        }
                    }
                    else
                    if(!hasSpecialSwap) {
                        // Both sides are searched, since after the swap each moved tile can form
                        // its own group.
                        FindMatchForTileSlot (tileSlot, tempMatch);
                        FindMatchForTileSlot (neighborSlot, tempMatch2);

                        if (tempMatch.TileSlots.Count >= 3) {
                            tempMatch.slot1ToSwap = tileSlot;
                            tempMatch.slot2ToSwap = neighborSlot;

                            // Larger groups replace the current suggestion; the reset suggestion
                            // starts with 0 slots, so the first group of three or more is always
                            // taken.
                            if(	tempMatch.TileSlots.Count > suggestedMatch.TileSlots.Count ||
                                (tempMatch.TileSlots.Count == suggestedMatch.TileSlots.Count && (!foundSuggestedMatch || FlipCoinMatches()))) {
                                suggestedMatch.Copy (tempMatch);
                                foundSuggestedMatch = true;
                            }
                        }
                        if (tempMatch2.TileSlots.Count >= 3) {
                            // The slot whose group matched is stored as slot1, so here
                            // neighborSlot comes first.
                            tempMatch2.slot1ToSwap = neighborSlot;
                            tempMatch2.slot2ToSwap = tileSlot;
                            if (tempMatch2.TileSlots.Count > suggestedMatch.TileSlots.Count || 
                                (tempMatch2.TileSlots.Count == suggestedMatch.TileSlots.Count  && (!foundSuggestedMatch || FlipCoinMatches()))) {
                                suggestedMatch.Copy (tempMatch2);
                                foundSuggestedMatch = true;
                            }
                        }
                    }

                    tileSlot.SwapTilesWithSlot (neighborSlot); // swap back :)
                }
            }

            // After all trial swaps, AdjacentMatchColor is set back to None on every tile, so no
            // value from the trial searches stays on the board.
            SlotWithTileEnumerator<TileSlot> clearAdjacentEnumerator = _board.SlotWithTileEnumerator<TileSlot> ();
            while (clearAdjacentEnumerator.MoveNext()) {
                clearAdjacentEnumerator.Current.TileObject.AdjacentMatchColor = Tile.Color.None;
            }

            if(foundSuggestedMatch) {
                return suggestedMatch;
            }

            return null;
        }

        /// <summary>
        /// Range over floats can return both ends, so this is true for about half of calls.
        /// </summary>
        private bool FlipCoinMatches() {
            return UnityEngine.Random.Range(0f, 1f) >= 0.5f;
        }

        /// <summary>
        /// Counts the valid swaps of tileSlot with its neighbors that produce something. A special
        /// swap counts once; a plain swap counts once for each side whose group reaches three, so
        /// one pair adds at most 2. A swap that completes a row of three for each moved tile adds
        /// 2.
        /// </summary>
        private int CountPotentialMatchesForTileSlot (ITileSlot iTileSlot, MatchedTiles matchedTiles, MatchedTiles matchedTiles2) {
            int count = 0;

            TileSlot tileSlot = (TileSlot)iTileSlot;
            if (tileSlot.TileObject == null) {
                return count;
            }

            matchedTiles.Reset ();
            matchedTiles2.Reset ();
            for (int i = 0; i < tileSlot.Neighbors.Count; i++)
            {
                TileSlot neighborSlot = (TileSlot)tileSlot.Neighbors[i];
                // Same pair filter as FindSuggestedTiles, so MoveCount counts each pair once over
                // the whole board.
                if (tileSlot.CompareTo(neighborSlot) > 0) {
                    continue;
                }

                ITile neighborTile = neighborSlot.TileObject;
                if (neighborTile == null) {
                    continue;
                }

                if (!_board.IsValidMove(new[] { tileSlot, neighborSlot })) {
                    continue;
                }

                tileSlot.SwapTilesWithSlot(neighborSlot);
                SpecialSwapType specialSwapType = tileSlot.SwapSpecialEffectWithSlot(neighborSlot);
                if(specialSwapType != SpecialSwapType.None) {
                    count ++;
                }
                else {
                    FindMatchForTileSlot (tileSlot, matchedTiles);
                    FindMatchForTileSlot (neighborSlot, matchedTiles2);
                    if (matchedTiles.TileSlots.Count >= 3) {
                        count ++;
                    }
                    if (matchedTiles2.TileSlots.Count >= 3) {
                        count ++;
                    }
                }
                tileSlot.SwapTilesWithSlot (neighborSlot); // swap back :)
            }
            return count;
        }

        /// <summary>
        /// Uses the same first two buffers as FindSuggestedTiles, so the two must not run at once;
        /// a suggestion held from FindSuggestedTiles lives in the third buffer and is not touched.
        /// </summary>
        public int CountPotentialMatchesForTileSlot (ITileSlot slot)
        {
            _tempMatchedTiles.Reset();
            _tempMatchedTiles2.Reset();
            return CountPotentialMatchesForTileSlot (slot, _tempMatchedTiles, _tempMatchedTiles2);
        }

        /// <summary>
        /// Sums the per-slot counts over every slot; 0 means no valid swap produces a match or a
        /// special swap.
        /// </summary>
        public int MoveCount()
        {
            SlotEnumerator<TileSlot> everySlot = _board.SlotEnumerator<TileSlot> ();
            int movecount = 0;
            while (everySlot.MoveNext()) {
                TileSlot tileSlot = everySlot.Current;
                movecount += CountPotentialMatchesForTileSlot (tileSlot);
            }
            return movecount;
        }
    }
}
