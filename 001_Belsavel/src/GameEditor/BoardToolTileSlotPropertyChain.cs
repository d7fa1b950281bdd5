/*
 * Board tool that adds or removes the region number typed into worldField on each touched slot's
 * chain property. It keeps the board's region-to-chain map in step. A slot may join a region that
 * already has chains only if a neighbour already carries that region, so each region grows as a
 * connected patch. Touching a slot that already holds the region removes it from the slot.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Puzzle;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Belsavel.GameEditor
{
    public class BoardToolTileSlotPropertyChain : IBoardTool {

        /// <summary>
        /// This is refreshed from worldField on each touch. CanConnectToExistingChains reads it
        /// too, so that method sees the value parsed in the same call.
        /// </summary>
        public int world;
        public InputField worldField;
        
        public BoardToolTileSlotPropertyChain()
        {
            
        }
        
        public void TouchMovedOnSlot(EditorTileSlot slot, IPuzzleBoard board) 
        {
            int parsedWorld;
            // If the text is non-numeric or empty, the touch is ignored entirely and world keeps
            // its previous value.
            if (!int.TryParse(this.worldField.text, out parsedWorld))
            {
                return;
            }
            world = parsedWorld;

            // The board is cast to AppPuzzleBoard because that type provides regionToChainMap and
            // AddToRegionChains.
            AppPuzzleBoard appBoard = (AppPuzzleBoard)board;
            
            TileSlotPropertyChain prop = null;

            var slotPropertyType = TileSlotPropertyType.Chain;
            prop = slot.Property<TileSlotPropertyChain>(slotPropertyType);
            var regionToChainMap = appBoard.regionToChainMap;
            
            if (prop == null) 
            {   
                // The first slot of a region that has no map entry is always accepted. Later slots
                // need an adjacent chain slot in the same region.
                if(regionToChainMap.ContainsKey(world) && !CanConnectToExistingChains(slot, board))
                {
                    return;
                }
                
                TileSlotPropertyChainMessage message = new TileSlotPropertyChainMessage();
                message.regions.Add(world);

                prop = (TileSlotPropertyChain)EditorTileSlotPropertyFactory.TileSlotPropertyForProtobufMessage(slotPropertyType, message);
                prop.x = slot.X;
                prop.y = slot.Y;
                slot.AddProperty(slotPropertyType, prop);
                appBoard.AddToRegionChains(world, prop);
                //dont update regions yet, we'll have to check if two chains can be merged
            } 
            else
            {
                // This is the toggle-off path. For example, regions {2, 5} with world 5 leave {2}.
                // Touching again with world 2 empties the list and removes the whole property.
                if(prop.message.regions.Contains(world))
                {
                    prop.message.regions.Remove(world);
                    prop.UpdateRegions();
                    
                    if(prop.message.regions.Count == 0)
                    {
                        slot.RemoveProperty(slotPropertyType, null);
                    }

                    HashSet<TileSlotPropertyChain> chains;
                    regionToChainMap.TryGetValue(world, out chains);
                    // The chain is taken out of its region's set. When that set becomes empty, the
                    // map entry is dropped, so the next slot for that region counts as a first
                    // slot again.
                    chains.Remove(prop);
                    
                    if(chains.Count == 0)
                    {
                        regionToChainMap.Remove(world);
                    }
                }
                else
                {
                    if(regionToChainMap.ContainsKey(world) && !CanConnectToExistingChains(slot, board))
                    {
                        return;
                    }

                    prop.message.regions.Add(world);
                    appBoard.AddToRegionChains(world, prop);
                    prop.UpdateRegions();
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any neighbour has a chain property listing the current world.
        /// Neighbours without a chain property are skipped. A slot with no such neighbour gives
        /// false.
        /// </summary>
        public bool CanConnectToExistingChains(EditorTileSlot slot, IPuzzleBoard board)
        {
            foreach(TileSlot neighbor in slot.Neighbors)
            {
                if(!neighbor.properties.ContainsKey(TileSlotPropertyType.Chain))
                {
                    continue;
                }
                
                var neighborChain = neighbor.Property<TileSlotPropertyChain>(TileSlotPropertyType.Chain);
                if(neighborChain.message.regions.Contains(world))
                {
                    return true;
                }
            }
            
            return false;
        }

        public void TouchUpOnSlot(EditorTileSlot slot, IPuzzleBoard board)
        {
        }
        
        public bool UpdatesOnTouchUp()
        {
            return false;
        }
    }
}
