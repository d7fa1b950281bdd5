/*
 * Typed accessors over the puzzle section of the game-context user data; they read and write the
 * message fields in place. Setting hints also queues a change event carrying the new value, while
 * the time fields are plain pass-throughs. The inventory maps an item type to a count, with
 * helpers to read a count, add to it, and take one away.
 */
namespace Belsavel.Puzzle
{
    using Belsavel.Core;
    using Belsavel.Core.ChangeEvents;
    using Belsavel.Core.GameContext;
    using Belsavel.Social;
    using System.Collections.Generic;

    public class PuzzleUserInfo : GameContextModel<IPuzzleUserInfoMessage, PuzzleUserInfo>
    {
        public bool HintsEnabled
        {
            get
            {
                return Data.PuzzleUserInfo.isHintsEnabled;
            }
            set
            {
                Data.PuzzleUserInfo.isHintsEnabled = value;
                // The event is queued after the write, so it carries the value that was just
                // stored.
                new PuzzleHintsChangeEventMessage
                { 
                    hintsEnabled = Data.PuzzleUserInfo.isHintsEnabled
                }.QueueEvent();
            }
        }

        public int TimeForInfiniteEnergy
        {
            get
            {
                return Data.PuzzleUserInfo.timeForInfiniteEnergy;
            }
            set
            {
                Data.PuzzleUserInfo.timeForInfiniteEnergy = value;
            }
        }

        public int InfiniteEnergyLastCheckPoint
        {
            get
            {
                return Data.PuzzleUserInfo.infiniteEnergyLastCheckPoint;
            }
            set
            {
                Data.PuzzleUserInfo.infiniteEnergyLastCheckPoint = value;
            }
        }

        public int LastPurchaseTime
        {
            get
            {
                return Data.PuzzleUserInfo.lastPurchaseTime;
            }
            set
            {
                Data.PuzzleUserInfo.lastPurchaseTime = value;
            }
        }

        public Dictionary<int, int> Inventory
        {
            get
            {
                return Data.PuzzleUserInfo.inventory.data;
            }
        }

        public int QuantityForItem(int bonusType)
        {
            // An item type that is not present reads as 0.
            return this.Inventory.GetValueOrDefault<int, int>(bonusType);
        }

        public void AddItem(int bonusType, int quantity)
        {
            // Adds quantity to the current count, starting from 0 when the item is absent, so 3
            // plus 2 stores 5; a negative quantity lowers the count.
            int val = this.Inventory.GetValueOrDefault<int, int>(bonusType);
            val += quantity;
            this.Inventory.Update(bonusType, val);
        }

        public void RemoveSingleItem(int bonusType)
        {
            int val = this.Inventory.GetValueOrDefault<int, int>(bonusType);
            --val;
            // A count that reaches 0 has its key removed instead of being stored. From 1 the key
            // is dropped, from 4 the count becomes 3, and an absent item goes from 0 to -1, which
            // is stored.
            if (val == 0)
            {
                this.Inventory.Remove(bonusType);
            }
            else
            {
                this.Inventory.Update(bonusType, val);
            }
        }
    }
}
