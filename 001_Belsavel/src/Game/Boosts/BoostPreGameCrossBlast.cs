/*
 * Pre-game boost that converts the tile in a given slot into a CrossBlaster special by replacing
 * its primary property, keeping the tile's colour. The boost count is not read or changed here. A
 * null slot leaves the board as it is while still reporting success.
 */
namespace Belsavel.Game.Boosts
{
    public class BoostPreGameCrossBlast : IBoost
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
            return "boost_cross_blast.png";
        }
        public UseMethod GetUseMethod()
        {
            return UseMethod.UseMethodPreGameAutomatic;
        }
        public bool AttemptToUse(TileSlot slot = null, AppBoardController boardController = null)
        {
            if (slot != null)
            {
                this.ReplaceTilePrimaryProperty(slot.TileObject);
            }
            return true;
        }
        /// <summary>
        /// The colour is read from the tile before the property is swapped, so the new special
        /// keeps the colour of the tile it replaces.
        /// </summary>
        private void ReplaceTilePrimaryProperty(Tile tileObject)
        {
            TilePrimaryPropertySpecialMessage tilePropMessage = new TilePrimaryPropertySpecialMessage();
            tilePropMessage.specialType = (int)SpecialTileType.CrossBlaster;
            tilePropMessage.tileColor = (int)tileObject.TileColor;
            ITilePrimaryProperty tileProp = new TilePrimaryPropertySpecial();
            tileProp.SetupWithMessage(tilePropMessage);
            tileObject.PrimaryProperty = tileProp;
        }
    }
}
