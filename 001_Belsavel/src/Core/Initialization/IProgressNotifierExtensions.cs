/*
 * Helpers for any IProgressNotifier: whether its progress counts as complete, and its progress as
 * a whole-number percent string, e.g. 0.456 gives "46".
 */
using UnityEngine;

namespace Belsavel.Core.Initialization
{
    public static class IProgressNotifierExtensions
    {
        public static bool IsProgressComplete(this IProgressNotifier progressNotifier)
        {
            return progressNotifier.Progress >= 1f - Mathf.Epsilon;
        }

        public static string GetProgressPercentString(this IProgressNotifier progressNotifier)
        {
            float percentDone = progressNotifier.Progress * 100f;
            return percentDone.ToString("n0");
        }
    }
}
