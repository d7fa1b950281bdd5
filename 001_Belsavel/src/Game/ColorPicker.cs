/*
 * Chooses which tile message goes into a slot, both when the board is first filled and when tiles
 * fall in during play. Setup sorts the level's tile attributes into weighted fill and fall
 * buckets, a fill cap map, and refill-rule descriptors for special tiles, grouping the colored
 * ones by color. FillBoard places tiles slot by slot, testing each one with the board's match
 * finder, and NextFallingAppTileMessage lets a descriptor claim a falling slot before it falls
 * back to a weighted pick. UpdateSpecialTileRefill and ResetSpecialTilesRefillAtEndOfTurn drive
 * the descriptors' counters from outside, and all random draws share one static generator.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Game;
using Belsavel.Puzzle;
using Belsavel.Levels;
using UnityEngine;

namespace Belsavel.Game
{
    public class ColorPicker : ITilePicker
    {
        //Main tile pickers for each piece
        public Dictionary<AppTileMessage, float> fallingProbabilities;
        public Dictionary<AppTileMessage, float> fillingProbabilities;

        //Special tile pickers for each piece that have different rules
        public Dictionary<AppTileMessage, TileRefillState> specialTiles;
        /// <summary>
        /// Holds colored tiles with a board limit, keyed by the first message seen for each color;
        /// Setup turns each list into one TileRefillStateGroup.
        /// </summary>
        public Dictionary<AppTileMessage, List<TileAttributeMessage>> groupedTileMessages;

        /// <summary>
        /// Caps how many of a fill tile FillBoardWithMatches may place through its fallback pick;
        /// only positive numberOnBoardFillMax values are stored.
        /// </summary>
        public Dictionary<AppTileMessage, int> boardFillMaxMap;
        List<AppTileMessage> _blacklistedMessages = new List<AppTileMessage>();
        Dictionary<AppTileMessage, int> _messagesToCounts = new Dictionary<AppTileMessage, int>();

        /// <summary>
        /// Static, so every ColorPicker shares it and SetupWithSeed reseeds all of them.
        /// </summary>
        static System.Random _random = new System.Random();

        public void Setup(ILevelDataMessage levelData)
        {
            fallingProbabilities = new Dictionary<AppTileMessage, float>();
            fillingProbabilities = new Dictionary<AppTileMessage, float>();
            groupedTileMessages = new Dictionary<AppTileMessage, List<TileAttributeMessage>>();
            boardFillMaxMap = new Dictionary<AppTileMessage, int>();
            specialTiles = new Dictionary<AppTileMessage, TileRefillState>();
            
            var appMessage = levelData as AppLevelDataMessage;
            AppTileMessage copyMessage = null;
            foreach (var pair in appMessage.appLevel.tileAttributes.data)
            {
                var attributeMessage = pair.Value;
                copyMessage = new AppTileMessage(pair.Key);

                // This test is independent of the ones below, so an entry can land in the fill
                // bucket and also in the special or fall branch.
                if (attributeMessage.fillProbability > 0)
                {
                    fillingProbabilities.Add(copyMessage, attributeMessage.fillProbability);
                    if (attributeMessage.numberOnBoardFillMax > 0)
                    {
                        boardFillMaxMap[copyMessage] = attributeMessage.numberOnBoardFillMax;
                    }
                }

                // A positive numberOnBoardMax marks a limited tile; such tiles never enter
                // fallingProbabilities, so they fall only through NextSpecialTileDescriptor.
                if (attributeMessage.numberOnBoardMax > 0)
                {
                    //We have a valid number on board max setting, so this tile may requir special refill rules
                    if (copyMessage.primary.type == (int)TilePrimaryPropertyType.Colored)
                    {
                        //It is a normal color tile with possilby multiple special refill rules, we need to group these by color
                        List<TileAttributeMessage> attributesForSimilarTiles = null;
                        AppTileMessage matchingMessage = null;

                        //In hopes of not having to write one like this in the future!
                        var foundMatch = false;
                        // A linear search for an existing group with the same primary type and
                        // color; tiles that differ only in other fields share one group.
                        foreach (var pairInner in groupedTileMessages)
                        {
                            matchingMessage = pairInner.Key;
                            if (matchingMessage.primary.type == copyMessage.primary.type && matchingMessage.primary.colored.color == copyMessage.primary.colored.color)
                            {
                                attributesForSimilarTiles = pairInner.Value;
                                foundMatch = true;
                                break;
                            }
                        }
                        if (!foundMatch)
                        {
                            matchingMessage = copyMessage;
                            attributesForSimilarTiles = new List<TileAttributeMessage>();
                        }

                        attributesForSimilarTiles.Add(attributeMessage);
                        groupedTileMessages[matchingMessage] = attributesForSimilarTiles;

                    }
                    else
                    {
                        //This is some other type of special tile with a sincle spacial refill rule, mud for example
                        copyMessage = new AppTileMessage(pair.Key);
                        TileRefillState tileRefillState = new TileRefillState(attributeMessage);
                        specialTiles.Add(copyMessage, tileRefillState);
                    }

                }
                else
                {
                    copyMessage = new AppTileMessage(pair.Key);
                    //it's not a defined spacial new tile just add it to the probability bucket
                    if (attributeMessage.fallProbability > 0)
                    {
                        fallingProbabilities.Add(copyMessage, attributeMessage.fallProbability);
                    }
                }
            }

            foreach (var pair in groupedTileMessages)
            {
                var attributesForSimilarTiles = pair.Value;
                if (attributesForSimilarTiles.Count > 0)
                {
                    // The group takes its interval and count rules from the first attribute in the
                    // list and uses the sum of all fall probabilities as its chance.
                    var descriptor = new TileRefillStateGroup(attributesForSimilarTiles);
                    specialTiles.Add(pair.Key, descriptor);
                }
            }
        }

        public void FillBoard(List<ITileSlot> tileSlotsToFill, ILevelDataMessage levelData, IPuzzleBoard board)
        {
            FillBoardWithMatches(tileSlotsToFill, board);
            
            var levelMessage = levelData as AppLevelDataMessage;
            // A level minimum of 0 or below is raised to 1, so at least one available move is
            // wanted.
            var minMatches = Math.Max(levelMessage.appLevel.minMatches, 1);
            
            if (board.MatchFinder.MoveCount() < minMatches)
            {
                AddMatches(tileSlotsToFill, minMatches, board);
            }
        }

        #region Random messages

        public void SetupWithSeed(int seed)
        {
            // The same seed gives the same sequence of picks, as long as the calls happen in the
            // same order.
            _random = new System.Random(seed);
        }

        public AppTileMessage NextFallingAppTileMessage(PuzzleBoard board)
        {
            AppTileMessage message = null;

            //Handle possible cases to replace a colored tile that falls off board with something special
            //Obstacles / Special tile generation
            message = NextSpecialTileDescriptor(board);

            //Colored background pieces and regular colored pieces
            if (message == null)
            {
                message = NextAppTileMessage(fallingProbabilities);
            }
            return message;
        }

        public AppTileMessage NextFallingAppTileColoredMessage(PuzzleBoard board)
        {
            // Skips the special tiles and draws straight from the fall weights.
            return NextAppTileMessage(fallingProbabilities);
        }

        AppTileMessage NextSpecialTileDescriptor(PuzzleBoard board)
        {
            //This function will iterate only the special tiles that have a descriptor that it is possible to create
            foreach (var pair in specialTiles)
            {
                //If we could refill, test to see if we rolled the correct probability
                var descriptor = pair.Value;
                var shouldRefill = false;
                double randomValue = 0.0f;
                // Yes refills without a roll and leaves randomValue at 0; Maybe rolls once in [0,
                // 1) against the descriptor's chance; No never refills.
                var shouldRefillState = descriptor.ShouldTileRefill();
                if (shouldRefillState == TileRefillState.ShouldRefill.Yes)
                {
                    shouldRefill = true;
                }
                else if (shouldRefillState == TileRefillState.ShouldRefill.Maybe)
                {
                    randomValue = _random.NextDouble();
                    if (randomValue < descriptor.probability)
                    {
                        shouldRefill = true;
                    }
                }

                // Every descriptor visited gets this call, so a failed try lowers its skip
                // counter; descriptors after the one that refills are not visited on this call.
                descriptor.TriedToCreateTile(shouldRefill);

                if (shouldRefill)
                {
                    // A group reuses the same roll to pick one of its attributes. With fall
                    // probabilities 0.2 and 0.1, a roll of 0.25 picks the second. A forced refill
                    // passes 0, which picks the first attribute with a positive probability.
                    var attributeMessage = descriptor.NextRandomAppTileAttributeMessage(randomValue);
                    if (attributeMessage != null)
                    {
                        var tileMessage = new AppTileMessage(pair.Key);
                        // A breakable tile takes its count from the chosen attribute's
                        // obstacleValue.
                        if (tileMessage.primary.breakable != null)
                        {
                            tileMessage.primary.breakable.count = attributeMessage.obstacleValue;
                        }
                        return tileMessage;
                    }
                    else
                    {
                        // A single-rule descriptor returns null here, so the stored key itself is
                        // handed out.
                        return pair.Key;
                    }

                }
            }

            return null;
        }

        //End of turn, reset our tiles for next turn
        public void ResetSpecialTilesRefillAtEndOfTurn()
        {
            foreach (var pair in specialTiles)
            {
                pair.Value.ResetAtEndOfTurn();
            }
        }

        //End of cascade update our refill number on board
        public void UpdateSpecialTileRefill(TilePrimaryPropertyType primaryPropertyType, int numberOnBoard, bool startOfTurn)
        {
            foreach (var pair in specialTiles)
            {
                // Matching is on primary type only, so an update for Colored reaches every color
                // group with the same count.
                if (primaryPropertyType == (TilePrimaryPropertyType)pair.Key.primary.type)
                {
                    if (startOfTurn)
                    {
                        pair.Value.UpdateRefillStateAtStartOfTurn(numberOnBoard);
                    }
                    else
                    {
                        pair.Value.UpdateRefillStateAtStartOfCascade(numberOnBoard);
                    }
                }
            }
        }


        
        public T NextFillingAppTileMessage<T>(IPuzzleBoard board) where T : AppTileMessage
        {
            AppTileMessage message = null;
            
            //Colored background pieces and regular colored pieces
            if (message == null)
            {
                message = NextAppTileMessage(fillingProbabilities);
            }
            return message as T;
        }

        
        #endregion

        #region Private methods

        /// <summary>
        /// Makes a weighted roulette pick: one draw is scaled by the total weight, then a walk adds
        /// weights until the draw falls below the running sum. Example: weights 2, 1 and 1 give a
        /// total of 4; a draw of 0.6 becomes 2.4, passes the first entry (2) and stops at the
        /// second (3). Excluded primary types are left out of both passes, and an empty dictionary,
        /// or one with nothing left, gives null.
        /// </summary>
        public AppTileMessage NextAppTileMessage(Dictionary<AppTileMessage, float> probabilities,
                                                 HashSet<TilePrimaryPropertyType> excludedTiles = null)
        {
            var totalProbability = 0f;
            var currentProbability = 0f;
            
            foreach (var pair in probabilities) 
            {
                // if we have a list of tiles to exclude, and this piece IS one of them, skip it
                if (excludedTiles != null && excludedTiles.Contains( (TilePrimaryPropertyType)pair.Key.primary.type ) )
                {
                    continue;
                }
                
                totalProbability += pair.Value;
            }

            double randomValue = _random.NextDouble()*totalProbability;
            foreach (var pair in probabilities)
            {
                if( pair.Value <= 0 || ( excludedTiles != null && excludedTiles.Contains( (TilePrimaryPropertyType)pair.Key.primary.type)))
                {
                    continue;
                }

                currentProbability += pair.Value;
                if (randomValue < currentProbability)
                {
                    return pair.Key;
                }
            }
            return null;
        }
        
        
        void FillBoardWithMatches(List<ITileSlot> tileSlotsToFill, IPuzzleBoard board)
        {
            // Allows up to 100 whole attempts; each one clears every slot, the blacklist and the
            // counts, then refills from the first slot.
            int maxIterations = 100;
            Dictionary<AppTileMessage, float> messageToProbability;

            bool foundBoard;
            var matches = MatchedTiles.Registry.Fetch();

            for (int z = 0; z < maxIterations; z++)
            {
                foundBoard = true;
                MatchedTiles.Registry.Reset();
                //clear all slots first
                foreach (TileSlot candidateSlot in tileSlotsToFill)
                {
                    candidateSlot.TileObject = null;
                }
                _blacklistedMessages.Clear();
                _messagesToCounts.Clear();
    
                foreach (TileSlot candidateSlot in tileSlotsToFill)
                {
                    if (candidateSlot.TileObject != null) continue;
                    
                    // Makes a fresh copy of the fill weights for each slot, minus the tiles that
                    // reached their cap in this attempt.
                    messageToProbability = new Dictionary<AppTileMessage, float>(fillingProbabilities);
                    for (int x = 0; x < _blacklistedMessages.Count; x++)
                    {
                        messageToProbability.Remove(_blacklistedMessages[x]);
                    }
                    
                    var forceTryAgain = false;
                    AppTileMessage potentialMatchAppTile = null;
                    // Tries candidates until one fits. A tile that makes an immediate match is
                    // struck off; one that only has potential matches is remembered and struck
                    // off; one with neither stays in the slot and ends the search.
                    while (messageToProbability.Count > 0)
                    {
                        AppTileMessage randomAppTile = NextAppTileMessage(messageToProbability);
                        board.AddTileAtSlot(candidateSlot, randomAppTile);
                        board.MatchFinder.FindMatchForTileSlot(candidateSlot, matches);
                        
                        if (matches.TileSlots.Count > 0)
                        {
                            //cool! It's a match, we are golden family! :)
                            messageToProbability.Remove(randomAppTile);
                        }
                        else
                        {
                            int potentialMatchCount = board.MatchFinder.CountPotentialMatchesForTileSlot(candidateSlot);
                            if (potentialMatchCount > 0)
                            {
                                //It has future potential to match
                                potentialMatchAppTile = randomAppTile;
                                messageToProbability.Remove(randomAppTile);
                            }
                            else
                            {
                                forceTryAgain = true;
                                break;
                            }
                        }
                    }

                    if (!forceTryAgain)
                    {
                        //We didn't get a straight up match, but we found one we could set that has future match potential
                        if (potentialMatchAppTile != null)
                        {
                            board.AddTileAtSlot(candidateSlot, potentialMatchAppTile);

							// Only tiles placed here count toward the cap. Example: a cap of 3
							// blacklists the tile on its third placement, for the rest of this
							// attempt.
							var numberOfPiecesAllowed = boardFillMaxMap.GetValueOrDefault(potentialMatchAppTile);
                            if (numberOfPiecesAllowed > 0)
                            {
                                //count of each piece exceeded, add it to blacklist so we don't pick it again
								var countOfPieces = _messagesToCounts.GetValueOrDefault(potentialMatchAppTile);
                                countOfPieces++;
                                if (countOfPieces >= numberOfPiecesAllowed)
                                {
                                    _blacklistedMessages.Add(potentialMatchAppTile);
                                }
                                _messagesToCounts[potentialMatchAppTile] = countOfPieces;
                            }
                        }
                        else
                        {
                            //unable to find a match for this slot, generate a new board
                            foundBoard = false;
                            // Every candidate made an immediate match, so this attempt is
                            // abandoned and the outer loop starts over.
                            break;
                        }
                    }
                }
                // After 100 failed attempts the method returns with the last attempt's slots as
                // they stand.
                if (foundBoard)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Walks the slots, trying each fill tile in turn until one makes no immediate match but
        /// has potential matches; that tile stays in the slot. If none qualifies, the last one
        /// tried stays. The method returns as soon as MoveCount reaches minMatches.
        /// </summary>
        void AddMatches(List<ITileSlot> tileSlotsToFill, int minMatches, IPuzzleBoard board)
        {
            var matches = MatchedTiles.Registry.Fetch();

            foreach (TileSlot candidateSlot in tileSlotsToFill)
            {
                foreach (var appTile in fillingProbabilities.Keys)
                {
                    var tile = candidateSlot.TileObject;
                    board.AddTileAtSlot(candidateSlot, appTile);
                    board.MatchFinder.FindMatchForTileSlot(candidateSlot, matches);
                    if (matches.TileSlots.Count > 0)
                    {
                        // On an immediate match, the tile object that was in the slot before this
                        // try is assigned back to it.
                        if (tile != null)
                        {
                            tile.AssignSlot(candidateSlot);
                        }
                    }
                    else
                    {
                        int potentialMatchCount = board.MatchFinder.CountPotentialMatchesForTileSlot(candidateSlot);
                        if (potentialMatchCount > 0)
                        {
                            //We found a potential future match, we ojust need to trigger a move to complete it by swapping pieces around
                            break;
                        }
                    }
                }
                if (board.MatchFinder.MoveCount() >= minMatches)
                {
                    return;
                }
            }
        }
        #endregion
    }
}
