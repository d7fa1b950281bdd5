using Belsavel.DisplayNotice;
using Belsavel.Game;
using System;
using System.Collections.Generic;

namespace Belsavel.UI
{
  // The notice and app view priorities; the static constructor in ViewTypePriority.cs merges them
  // into _sharedPriorities by reflection.
  public static partial class ViewTypePriority
  {
    private static Dictionary<Type, int> _noticePriorities = new Dictionary<Type, int>
    {
      { typeof(INoticeViewController), 0 },
    };

    // Type of View => Priority
    private static Dictionary<Type, int> _appPriorities = new Dictionary<Type, int>
    {
      { typeof(LevelStartViewController), 1 },
      { typeof(LevelCompletionViewController), 1 },
      { typeof(Game.Gate.GateDialogViewController), 2 },
      { typeof(Game.LimitedTimeEvents.AppLimitedTimeEventCompleteDialogViewController), 3 },
      { typeof(Game.LimitedTimeEvents.AppLimitedTimeEventDialogViewController), 3 },
      { typeof(Game.LimitedTimeEvents.AppLimitedTimeEventExpiredDialogViewController), 3 },
      { typeof(Game.LimitedTimeEvents.AppLimitedTimeEventExpiringDialogViewController), 4 },
    };
  }
}
