/*
 * Holds the request cap, time frame and cooldown, read from a limit message.
 */
namespace Belsavel.Social
{
    public class AppRequestLimit
    {
        public AppRequestLimit()
        {
            // No cap by default; time frame and cooldown stay 0.
            MaxLimit = int.MaxValue;
        }

        public AppRequestLimit(AppRequestLimitMessage message)
        {
            // A zero max limit in the message means no cap and is stored as int.MaxValue.
            MaxLimit = message.maxLimit != 0 ? message.maxLimit : int.MaxValue;
            TimeFrame = message.timeFrame;
            Cooldown = message.cooldown;
        }

        public int MaxLimit { get; private set; }
        public int TimeFrame { get; private set; }
        public int Cooldown { get; private set; }
    }
}
