using System.Collections.Generic;

namespace Belsavel.Game
{
    public class TileRefillState
    {
        public float probability;
        public int refillIntervalMin;
        public int refillIntervalMax;
        public int numberToSkip;
        public int numberOnBoardMin;
        public int numberOnBoardMax;
        public int numberOnBoardFillMax;
        public int obstacleValue;

        public int numberOfMovesSinceLastRefill;
        public int numberOfTilesToRefill;
        public bool mustRefillThisTurn;
        public bool canRefillThisTurn;
        public int currentNumberToSkip;
        bool _refilledThisTurn;
        int _cachedNumberOnBoardForCascade;

        public TileRefillState() {}

        public TileRefillState(TileAttributeMessage attributeMessage)
        {
            probability = attributeMessage.fallProbability;
            refillIntervalMin = attributeMessage.refillIntervalMin;
            refillIntervalMax = attributeMessage.refillIntervalMax;

            numberToSkip = attributeMessage.numberToSkip;
            numberOnBoardMin = attributeMessage.numberOnBoardMin;
            numberOnBoardMax = attributeMessage.numberOnBoardMax;
            numberOnBoardFillMax = attributeMessage.numberOnBoardFillMax;

            numberOfMovesSinceLastRefill = refillIntervalMin;
            currentNumberToSkip = 0;

            canRefillThisTurn = false;
            mustRefillThisTurn = false;
        }

        public enum ShouldRefill
        {
            Yes,
            Maybe,
            No
        }

        public ShouldRefill ShouldTileRefill()
        {
            //Do not create new tile if we're already over the limit:
            if (_cachedNumberOnBoardForCascade >= numberOnBoardMax)
            {
                return ShouldRefill.No;
            }

            //If we have not already refilled or attempted to refill this turn, and we are under minimum, force a new tile
            if (!_refilledThisTurn && (mustRefillThisTurn || _cachedNumberOnBoardForCascade < numberOnBoardMin))
            {
                return ShouldRefill.Yes;
            }

            //If we are not forced, check to see if it is time to create a new one
            if (currentNumberToSkip <= 0 && (canRefillThisTurn || _cachedNumberOnBoardForCascade < numberOnBoardMin))
            {
                return ShouldRefill.Maybe;
            }
            return ShouldRefill.No;
        }

        /// <summary>
        /// This function is called when a new tile is asked to be created and is repeatedly called for a given slot until one is created
        /// Note that we don't immediately decrement since it is possible this will still not return a tile message because of tiles that allow multiple
        /// affinities
        /// </summary>
        /// <param name="success"></param>
        public void TriedToCreateTile(bool success)
        {
            if (success)
            {
                _cachedNumberOnBoardForCascade++;
                _refilledThisTurn = true;
                currentNumberToSkip = numberToSkip;
            }
            else 
            {
                currentNumberToSkip--;
            }
        }

        ///After we have finished our turn and potentially created a new one, update our state
        public void ResetAtEndOfTurn()
        {
            if (!_refilledThisTurn)
            {
                numberOfMovesSinceLastRefill++;
            }
            else
            {
                numberOfMovesSinceLastRefill = 0;
            }
        }

        /// <summary>
        /// Handle updating of refill at the start of a turn
        /// </summary>
        public void UpdateRefillStateAtStartOfTurn(int numberOnBoard)
        {
            //This handles the case where we have more than one tile slot to fill over one refill cycle
            _refilledThisTurn = false;
            canRefillThisTurn = false;
            mustRefillThisTurn = false;
            _cachedNumberOnBoardForCascade = numberOnBoard;

            if (numberOfMovesSinceLastRefill >= refillIntervalMin)
            {
                canRefillThisTurn = true;
                if (numberOfMovesSinceLastRefill >= refillIntervalMax)
                {
                    mustRefillThisTurn = true;
                }
            }
        }

        /// <summary>
        /// Handle updating of refill at the end of a cascade
        /// </summary>
        public void UpdateRefillStateAtStartOfCascade(int numberOnBoard)
        {
            _cachedNumberOnBoardForCascade = numberOnBoard;
            currentNumberToSkip = 0; //We always want to force a fill in this case if we need one
        }

        public virtual TileAttributeMessage NextRandomAppTileAttributeMessage(double probability)
        {
            return null;
        }
    }

    public class TileRefillStateGroup : TileRefillState
    {
        List<TileAttributeMessage> _tileAttributes;

        public TileRefillStateGroup() {}

        public TileRefillStateGroup(List<TileAttributeMessage> attributeMessages)
        {
            //This contructor is used when there is a common set of attributes for a set of tile messages.
            if (attributeMessages.Count > 0)
            {
                TileAttributeMessage defaultMessage = attributeMessages[0];
                refillIntervalMin = defaultMessage.refillIntervalMin;
                refillIntervalMax = defaultMessage.refillIntervalMax;

                numberToSkip = defaultMessage.numberToSkip;
                numberOnBoardMin = defaultMessage.numberOnBoardMin;
                numberOnBoardMax = defaultMessage.numberOnBoardMax;
                numberOnBoardFillMax = defaultMessage.numberOnBoardFillMax;

                numberOfMovesSinceLastRefill = refillIntervalMin;
                currentNumberToSkip = 0;

                canRefillThisTurn = false;
                mustRefillThisTurn = false;
            }

            float sumProbability = 0f;
            for (int i = 0; i < attributeMessages.Count; i++)
            {
                sumProbability += attributeMessages[i].fallProbability;
            }
            probability = sumProbability;
            _tileAttributes = attributeMessages;
        }

        public override TileAttributeMessage NextRandomAppTileAttributeMessage(double probability)
        {
            if (_tileAttributes.Count == 0)
            {
                return null;
            }

            //This is a fallback in case we screw something up. super bad if this happens,b ut we should return a default of our first tile message
            var fallbackTileMessage = _tileAttributes[0];
            float currentProbability = 0f;
            for(var i = 0; i < _tileAttributes.Count; ++i)
            {
                currentProbability += _tileAttributes[i].fallProbability;
                if (probability < currentProbability)
                {
                    fallbackTileMessage = _tileAttributes[i];
                    break;
                }
            }
            return fallbackTileMessage;
        }
    }

    
}
