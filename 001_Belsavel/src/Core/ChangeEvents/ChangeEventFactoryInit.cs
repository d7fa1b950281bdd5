/*
 * Fills ChangeEventFactory's type map so that ChangeEventController.AddChangeEvent can wrap each
 * listed cell, craft, storage or global craft queue message before queuing it. The factory's
 * static constructor runs Init before the factory is first used. Add and upgrade messages get
 * their own wrappers, and the rest share the generic CellChangeEvent. Any message mapped to
 * CellChangeEvent must implement ICellChangeEvent, because the factory passes the message to
 * SetChangeEvent by reflection.
 */
using Belsavel.CellBoard;

namespace Belsavel.Core.ChangeEvents
{
    public static class ChangeEventFactoryInit
    {
        /// <summary>
        /// This is an example for mapping a change event message to its wrapper class
        /// </summary>
        public static void Init()
        {
            // Registration skips a type that is already mapped, so the first mapping for a message
            // type wins and a later line for the same type has no effect.
            ChangeEventFactory.RegisterChangeEventWrapper(typeof(AddCellChangeEventMessage), typeof(AddCellChangeEvent));
            ChangeEventFactory.RegisterChangeEventWrapper(typeof(FertilizeBuildingChangeEventMessage), typeof(CellChangeEvent));
            ChangeEventFactory.RegisterChangeEventWrapper(typeof(MoveCellChangeEventMessage), typeof(CellChangeEvent));
            ChangeEventFactory.RegisterChangeEventWrapper(typeof(SellCellChangeEventMessage), typeof(CellChangeEvent));
            ChangeEventFactory.RegisterChangeEventWrapper(typeof(StoreCellChangeEventMessage), typeof(CellChangeEvent));
            ChangeEventFactory.RegisterChangeEventWrapper(typeof(TapOnCellChangeEventMessage), typeof(CellChangeEvent));
            ChangeEventFactory.RegisterChangeEventWrapper(typeof(UnstoreCellChangeEventMessage), typeof(CellChangeEvent));
            ChangeEventFactory.RegisterChangeEventWrapper(typeof(UpgradeCellChangeEventMessage), typeof(UpgradeCellChangeEvent));
            
            ChangeEventFactory.RegisterChangeEventWrapper(typeof(FertilizeCraftChangeEventMessage), typeof(CellChangeEvent));
            ChangeEventFactory.RegisterChangeEventWrapper(typeof(HarvestCraftChangeEventMessage), typeof(CellChangeEvent));
            ChangeEventFactory.RegisterChangeEventWrapper(typeof(StartCraftChangeEventMessage), typeof(CellChangeEvent));

            ChangeEventFactory.RegisterChangeEventWrapper(typeof(Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage), typeof(Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEvent));

            ChangeEventFactory.RegisterChangeEventWrapper(typeof(SellItemFromStorageChangeEventMessage), typeof(CellChangeEvent));        
        }
    }
}
