/*
 * Resolves which position finder type handles a cell by looking up the cell item's category in the
 * shared constants' BoardPositionFinderMap. The mapped name is tried first in the shared finder
 * namespace and then in the app namespace. Null is returned when the item is missing, when neither
 * the category nor category 0 has an entry, or when neither namespace yields a type.
 */
using Belsavel.Core;
using Belsavel.Core.AppConstants;
using System;

namespace Belsavel.CellBoard
{
    public class BoardPositionFinderMap
    {
        private const string kSharedFinderPrefix = "Belsavel.CellBoard.PositionFinders.";
        private const string kAppFinderPrefix = "Belsavel.Game.CellBoard.PositionFinders.";

        public static Type GetFinderTypeForCell(Cell cell)
        {
            if (cell.item == null)
            {
                return null;
            }

            int searchCategory = cell.item.Category;

            var map = GameContextModel<ISharedConstants, SharedConstants>.Instance.BoardPositionFinderMap;
            if (!map.ContainsKey(searchCategory))
            {
                // A category with no entry falls back to category 0's finder; category 5 with no
                // entry would use category 0.
                searchCategory = 0;
            }

            if (!map.ContainsKey(searchCategory))
            {
                return null;
            }

            string finderType = map[searchCategory];
            // Type.GetType with no assembly name searches only the calling assembly and the core
            // library.
            Type type =  Type.GetType(kSharedFinderPrefix + finderType);
            if (type == null)
            {
                type =  Type.GetType(kAppFinderPrefix + finderType);
            }
            return type;
        }
    }
}
