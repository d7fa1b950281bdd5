namespace Belsavel.Core
{
    /// <summary>
    /// Offsets added to the user's shown cash, gems and experience while credited rewards are still
    /// flying to their counters; the UserInfo display hooks add them.
    /// </summary>
    public class UserInfoDisplayAdjustmentValues
    {
        private static UserInfoDisplayAdjustmentValues _instance;

        public static UserInfoDisplayAdjustmentValues Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new UserInfoDisplayAdjustmentValues();
                }
                return _instance;
            }
        }

        public int AdjustmentValueForCash { get; set; }

        public int AdjustmentValueForFavor { get; set; }

        public long AdjustmentValueForExp { get; set; }
    }
}
