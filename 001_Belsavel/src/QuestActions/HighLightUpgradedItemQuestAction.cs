/*
 * Quest action for the highLightUpgradedItem command. It parses an id from the second command
 * component, finds a board cell by base item id, highlights that cell and centers the camera on
 * it. It returns false when the id component is missing or no cell matches.
 */
namespace Belsavel.QuestActions
{
    using System;
    using Belsavel.Actions;
    using Belsavel.Core;
    using Belsavel.CellBoard;
    using UnityEngine;

    public class HighLightUpgradedItemQuestAction : IQuestAction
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

            // The lookup uses the base item id rather than the item id, and a null result means no
            // cell matched.
            var cell = Cell.GetCellWithBaseItemId(itemId);
            if (cell == null)
            {
                return false;
            }

            var cellHighlight = new GameActionHighlightTransform(cell.transform);
            var centerOnCell = new GameActionCenterCameraOnTransform(cell.transform);
            cellHighlight.Execute();
            centerOnCell.Execute();
            return true;
        }

        public string GetCommand()
        {
            return "highLightUpgradedItem";
        }

        public QuestActionPriority GetPriority()
        {
            return QuestActionPriority.Shared;
        }
    }
}
