/*
 * Exposes one special-world event message to the rest of the game: the constructor turns each task
 * message into a SpecialWorldEventTask kept in the same order, and the getters read times, texts,
 * image names and flags straight from the message. Timing checks compare the current time, cast to
 * int, with the message's start and end times. Progress lives in the shared GameContextModel store
 * rather than in this object, and GetEventProgress creates and registers a record on first use, so
 * HasUserStarted and GetCurrentTask can add one as a side effect. The current task is picked by
 * the stored progress index into the task list.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.LimitedTimeEvents;
using Belsavel.Puzzle;
using Belsavel.Rewards;

namespace Belsavel.Game.LimitedTimeEvents
{
    public class SpecialWorldEvent : ILimitedTimeEvent
    {
	    private SpecialWorldEventMessage _eventMessage;
        /// <summary>
        /// Task wrappers in message order; GetCurrentTask indexes this list by the progress's
        /// CurrentTaskIndex, and GetSpecialWorldEventTask takes its first entry.
        /// </summary>
        private List<SpecialWorldEventTask> _tasks = new List<SpecialWorldEventTask>();


        public SpecialWorldEvent(SpecialWorldEventMessage message)
        {
            _eventMessage = message;

            // Each task message becomes one wrapper, so task i here matches message task i.
            for (int i = 0; i < _eventMessage.tasks.Count; i++) {
                SpecialWorldEventTask localTask = new SpecialWorldEventTask(_eventMessage.tasks[i]);
                _tasks.Add(localTask);
            }
        }

        /// <summary>
        /// Key for this event's progress record in the shared store, used by GetEventProgress.
        /// </summary>
        public int EventId
        {
            get
            { 
                return _eventMessage.eventMessage.eventId; 
            }
        }

        public int StartTime
        { 
            get
            { 
                return _eventMessage.eventMessage.startTime; 
            } 
        }

        public int EndTime
        { 
            get 
            {
                return _eventMessage.eventMessage.endTime; 
            } 
        }

        public int MinLevel
        {
            get
            { 
                return _eventMessage.eventMessage.minLevel; 
            } 
        }

        public bool IsUpcomingEvent()
        {
            return (int)TimeUtils.Now < this.StartTime;
        }

        /// <summary>
        /// Active means neither upcoming nor expired, so both bounds are inclusive: with StartTime
        /// 100 and EndTime 200, times 100 and 200 are active, 99 is upcoming and 201 is expired.
        /// </summary>
        public bool IsActiveEvent()
        {
            return !(this.IsUpcomingEvent() || this.IsExpiredEvent());
        }

        /// <summary>
        /// Strictly after EndTime, so the end time itself still counts as active.
        /// </summary>
        public bool IsExpiredEvent()
        {
            return this.EndTime < (int)TimeUtils.Now;	
        }

        /// <summary>
        /// True only strictly inside the window before EndTime: with EndTime 1000 and a threshold
        /// of 60, times 941 to 999 qualify, while 940 and 1000 do not. A threshold of 0 or less
        /// never qualifies.
        /// </summary>
        public bool IsAlmostExpiredEvent()
        {
            int threshold = this.AlmostExpiredThreshold;
            return (int)TimeUtils.Now < this.EndTime && (int)TimeUtils.Now > ( this.EndTime - threshold);	
        }

        /// <summary>
        /// Started means the stored progress has recorded the intro dialog as seen; reading it goes
        /// through GetEventProgress, which may create and register an empty record.
        /// </summary>
        public bool HasUserStarted()
        {
            LimitedTimeEventProgress eventProgress = this.GetEventProgress();

            if (eventProgress.HasSeenIntroDialog())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns null once the progress index reaches the task count, which includes an event
        /// with no tasks.
        /// </summary>
        public ILimitedTimeEventTask GetCurrentTask()
        {
            int currentIndex = GetEventProgress().CurrentTaskIndex;
            if (currentIndex < _tasks.Count)
            {
                return _tasks[currentIndex];
            }
            return null;	
        }

        /// <summary>
        /// Fetches the shared progress for EventId or, when none exists, creates one, marks an
        /// already expired event with the expired dialog-seen state, and adds it to the store so
        /// later calls return that same record instead of making another.
        /// </summary>
        public LimitedTimeEventProgress GetEventProgress()
        {
            var progress = GameContextModel<LimitedTimeEventProgressListMessage, LimitedTimeEventProgressDictionary>.Instance.GetEventProgressById(this.EventId);
            if (progress == null)
            {
                progress = new LimitedTimeEventProgress(this.EventId);
                if (this.IsExpiredEvent())
                {
                    progress.UpdateDialogSeenState(LimitedTimeEventDialogSeenState.DialogSeenStateExpired);
                }
                GameContextModel<LimitedTimeEventProgressListMessage, LimitedTimeEventProgressDictionary>.Instance.AddEventProgress(progress);
            }

            return progress;
        }

        /// <summary>
        /// Requires more than MinimumSecondsToDisplayEvent left before EndTime: at time 1000 with a
        /// minimum of 300, an EndTime of 1300 fails and 1301 passes.
        /// </summary>
        public bool HasEnoughTimeToStartEventNow()
        {
            return ((int)TimeUtils.Now + this.MinimumSecondsToDisplayEvent) < this.EndTime;
        }
	
	    /// <summary>
	    /// Added to the current time by HasEnoughTimeToStartEventNow.
	    /// </summary>
	    public int MinimumSecondsToDisplayEvent
	    { 
	    	get
	    	{ 
	    		return _eventMessage.minSecondsToDisplayEvent;
	    	} 
	    }
	
	    /// <summary>
	    /// Width of the window before EndTime used by IsAlmostExpiredEvent.
	    /// </summary>
	    public int AlmostExpiredThreshold
	    {
	    	get
	    	{ 
	    		return _eventMessage.almostExpiredThreshold;
	    	}
	    }

	    public int SecondsForOfflineSuccess
	    { 
	    	get
	    	{ 
	    		return _eventMessage.secondsForOfflineSuccess; 
	    	} 
	    }
	
	    public int DialogPopupCooldown
	    { 
	    	get
	    	{ 
	    		return _eventMessage.dialogPopupCooldown; 
	    	} 
	    } 
	
	    /// <summary>
	    /// Returns the message field unchanged; this and the text and image getters below add no
	    /// defaults of their own.
	    /// </summary>
	    public string EventExpiredLongString
	    { 
	    	get
	    	{ 
	    		return _eventMessage.eventExpiredLong; 
	    	} 
	    }
	
	    public string EventExpiredHeader
	    { 
	    	get
	    	{ 
	    		return _eventMessage.eventExpiredHeader; 
	    	}
	    }
	
	    public string EventCompletedHeader
	    {
            get
            {
                return _eventMessage.eventCompletedHeader;
            }
	    }
	
	    public string EventCompleted
	    {
            get
            {
                return _eventMessage.eventCompleted;
            }
	    }
	
	    public string EventCompletedOfflineString
	    {
            get
            {
                return _eventMessage.eventCompletedOffline;
            }
	    }

	    public string EventIntroString
	    {
            get
            {
                return _eventMessage.eventIntro; 
            }
	    }
	
	
	    public string EventIntroHeaderString
	    {
            get
            {
                return _eventMessage.eventIntroHeader; 
            }
	    }
	
	    public string EventExpiringString
	    {
            get
            {
                return _eventMessage.eventExpiring; 
            }
	    }
	
	
	    public string EventExpiringHeaderString
	    {
            get
            {
                return _eventMessage.eventExpiringHeader; 
            }
	    }
	
	
	    public string EventLockedHeaderString
	    {
            get
            {
                return _eventMessage.eventLockedHeader; 
            }
	    }
	
	
	    public string EventLockedDescriptionString
	    {
            get
            {
                return _eventMessage.eventLockedDescription; 
            }
	    }
	
	
	    public string RewardDescriptionString
	    {
            get
            {
                return _eventMessage.rewardsDescription; 
            }
	    }
	
	
	    public string EventConnectionHeaderString
	    {
            get
            {
                return _eventMessage.eventConnectionHeader; 
            }
	    }
	
	
	    public string EventConnectToGainPrizeImageFileNameString
	    {
            get
            {
                return _eventMessage.eventConnectToGainPrizeImage; 
            }
	    }
	
	
	    /// <summary>
	    /// Reads the same message field as EventConnectToGainPrizeImageFileNameString.
	    /// </summary>
	    public string EventConnectToGainPrizeImageFilenameString
	    {
            get
            {
                return _eventMessage.eventConnectToGainPrizeImage; 
            }
	    }
	
	
	    public string EventCompleteLeftImageFilenameString
	    {
            get
            {
                return _eventMessage.eventCompleteLeftImage; 
            }
	    }
	
	
	    public string EventCompleteRightImageFilenameString
	    {
            get
            {
                return _eventMessage.eventCompleteRightImage; 
            }
	    }
	
	
	    public string EventLockedImageFilenameString
	    {
            get
            {
                return _eventMessage.eventLockedImage; 
            }
	    }
	
	
	    public string EventExpiredImageFilenameString
	    {
            get
            {
                return _eventMessage.eventExpiredImage; 
            }
	    }
	
	
	    public string EventExpiringImageFilenameString
	    {
            get
            {
                return _eventMessage.eventExpiringImage; 
            }
	    }
	
	
	    public string EventTimerBackgroundImageFilenameString
	    {
            get
            {
                return _eventMessage.eventTimerBackgroundImage; 
            }
	    }
	
	
	    public string EventRewardImageFilenameString
	    {
            get
            {
                return _eventMessage.rewardImage; 
            }
	    }
	
	
	    public bool EventIconIsAnimated
	    {
            get
            {
                return _eventMessage.isIconAnimated; 
            }
	    }

        public bool EventExitIconIsAnimated
        {
            get
            {
                return _eventMessage.isExitIconAnimated;
            }
        }

        public string EventExitIconPrefabNameString
        {
            get
            {
                return _eventMessage.exitIconPrefabName;
            }
        }

        public string EventEnterIconPrefabNameString
        {
            get
            {
                return _eventMessage.enterIconPrefabName;
            }
        }

        public string EventExitIconImageFilenameString
        {
            get
            {
                return _eventMessage.exitIconImage;
            }
        }
	
	    public string EventIconImageFilenameString
	    {
            get
            {
                return _eventMessage.iconImage; 
            }
	    }
	
	
	    public int FavorRewards
	    {
            get
            {
                return _eventMessage.favorRewards; 
            }
	    }
	
	
	    public string EventRegionImageFilenameString
	    {
            get
            {
                return _eventMessage.regionImage; 
            }
	    }
	
	
	    public string RewardSuccessDescription
	    {
            get
            {
                return _eventMessage.rewardSuccessDescription; 
            }
	    }
	
	    /// <summary>
	    /// Zero or negative favor rewards count as no rewards.
	    /// </summary>
	    public bool HasRewards()
	    {
            return FavorRewards > 0;
	    }

        /// <summary>
        /// True only when every task reports its world downloaded; it stops at the first task that
        /// does not, and an event with no tasks counts as downloaded.
        /// </summary>
        public bool HasRelevantDataDownLoaded()
        {
	        for (int i = 0; i < _tasks.Count; i++)
            {
                if (_tasks[i].HasRelevantDataDownloaded() == false) {
                    return false;
                }
            }
            return true;
	    }

        /// <summary>
        /// Always the first task regardless of progress, or null when the event has no tasks.
        /// </summary>
        public SpecialWorldEventTask GetSpecialWorldEventTask() {
            if (_tasks.Count > 0) {
                return _tasks[0];
            }
            return null;
        }
    }    
}
