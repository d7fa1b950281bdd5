/*
 * Pairs a bonus notice controller with its message in one holder that has no logic.
 */
namespace Belsavel.DisplayNotice.UI
{
    public class DailyBonusNoticeViewConfig
	{
        public DailyBonusNoticeViewController controller;
        public DailyBonusNoticeMessage message;
	}
}
