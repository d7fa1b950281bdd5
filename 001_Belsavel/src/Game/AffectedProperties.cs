/*
 * Gathers what an effect touches: slot properties, one primary tile property and secondary tile
 * properties. Both lists stay null until their first add, so code that reads them must allow for
 * null, as Empty does.
 */
using System.Collections.Generic;

namespace Belsavel.Game
{
    public class AffectedProperties
    {
        public List<TileSlotProperty> slotProperties;

        //These types apply to a specific Tile
        public ITilePrimaryProperty tilePrimaryProperty;
        public List<ITileSecondaryProperty> tileSecondaryProperties;

        /// <summary>
        /// A null list and an empty list count the same; the primary property must also be null for
        /// the result to be true.
        /// </summary>
        public bool Empty()
        {
            return (slotProperties == null || slotProperties.Count == 0) &&
                   (tilePrimaryProperty == null) &&
                   (tileSecondaryProperties == null || tileSecondaryProperties.Count == 0);
        }
        
        public void AddSlotProperty(TileSlotProperty property)
        {
            if (slotProperties == null)
            {
                slotProperties = new List<TileSlotProperty>();
            }
            slotProperties.Add(property);
        }
        public void AddTileSecondaryProperty(ITileSecondaryProperty secondaryProperty)
        {
            if (tileSecondaryProperties == null)
            {
                tileSecondaryProperties = new List<ITileSecondaryProperty>();
            }
            tileSecondaryProperties.Add(secondaryProperty);
        }
    }
}
