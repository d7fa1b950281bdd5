/*
 * Instant boost that adds moves to the running game. The number of moves comes from the item's
 * bonusAmount, cast to int, and one boost is then taken off the controller's count.
 */
namespace Belsavel.Game.Boosts
{
    public class BoostExtraMoves : IBoost
    {
        private AppItemMessage _item;
        public AppItemMessage Item { get
            {
                return this._item;
            }
            set
            {
                this._item = value;
            }
        }
        public string BoostIconName()
        {
            return "boost_5moves.png";
        }
        public UseMethod GetUseMethod()
        {
            return UseMethod.UseMethodInstant;
        }
        /// <summary>
        /// Both parameters are ignored, so callers may pass neither. The method returns true every
        /// time.
        /// </summary>
        public bool AttemptToUse(TileSlot slot = null, AppBoardController boardController = null)
        {
            AppGameController.Instance.AddMovesToGame((int)this._item.bonusAmount);

            // Decrease the boost count in the controller
            BoostController.Instance.RemoveSingleBoost(this);
            return true;
        }
    }
}
