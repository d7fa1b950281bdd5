/*
 * Quest task that adds 1 to progress for each shared start-craft event it receives and never sends
 * change events. It also exposes its criteria through ICraftQuestTask.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
    internal class StartCraftQuestTask : QuestTask, ICraftQuestTask
    {
        public StartCraftQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest)
        {
            
        }
        
        public override void AttachToEvents()
        {
            EventManager.AttachListenerToEvent(StartCraftEvent.GetSharedEvent(), this);
        }
        
        protected override bool HandleReceivedEvent(IEvent eventReceived)
        {
            StartCraftEvent startCraftEvent = eventReceived as StartCraftEvent;
            if (startCraftEvent == null)
            {
                return false;
            }
            
            // The handler does not read the event's fields and adds one for each event it accepts,
            // so three started crafts add 3.
            AddToProgress(1);
            return true;
        }
        
        public override void DetachFromEvents()
        {
            EventManager.DetachListenerForEvent(StartCraftEvent.GetSharedEvent(), this);
        }


        public override QuestTaskType GetTaskType()
        {
            return QuestTaskType.QuestTaskStartCraft;
        }
        
        protected override void SetSendChangeEventMode() 
        {
            _sendCEMode = SendQTChangeEventMode.NeverSend;
        }
        
        /// <summary>
        /// This explicit interface implementation forwards to the inherited Criteria property, so
        /// code that holds only an ICraftQuestTask can read the task's matchers.
        /// </summary>
        List<IRequirementMatcher> ICraftQuestTask.Criteria { get { return Criteria; } }
    }
}
