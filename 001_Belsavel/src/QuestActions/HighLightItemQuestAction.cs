/*
 * Quest action for the highLightItem command. It parses an item id from the second command
 * component, finds the board cell holding that item, highlights the cell and centers the camera on
 * it. It returns false when the id component is missing or no cell holds the item.
 */
namespace Belsavel.QuestActions
{
    using System;
    using Belsavel.Actions;
    using Belsavel.Core;
    using Belsavel.CellBoard;
    using UnityEngine;

    public class HighLightItemQuestAction : IQuestAction
    {
        private const int INDEX_OF_ITEM_ID = 1;

        public bool Perform(string[] commandComponents)
        {
            if (commandComponents.Length <= 1)
            {
                return false;
            }
            // Convert.ToInt32 throws FormatException for non-numeric text instead of the method
            // returning false.
            var itemId = Convert.ToInt32(commandComponents[1]);

            var cell = Cell.GetCellWithItemId(itemId);
            if (cell == null)
            {
                return false;
            }

            var cellHighlight = new GameActionHighlightTransform(cell.transform);
            var centerOnCell = new GameActionCenterCameraOnTransform(cell.transform);
            // Both game actions target the same cell transform; the highlight runs first and the
            // camera move second.
            cellHighlight.Execute();
            centerOnCell.Execute();
            return true;
        }

        public string GetCommand()
        {
            return "highLightItem";
        }

        public QuestActionPriority GetPriority()
        {
            return QuestActionPriority.Shared;
        }
    }
}
