namespace Belsavel.Core
{
    // The display hooks of the user's currencies: rewards already credited but still flying to
    // their counters are held back from the shown amounts (UserInfoDisplayAdjustmentValues).
    public class UserInfoHookDisplayCash : IHook<UserInfo, int>
    {
        public int GetValue(UserInfo target, int baseValue)
        {
            return baseValue + UserInfoDisplayAdjustmentValues.Instance.AdjustmentValueForCash;
        }
    }

    public class UserInfoHookDisplayFavor : IHook<UserInfo, int>
    {
        public int GetValue(UserInfo target, int baseValue)
        {
            return baseValue + UserInfoDisplayAdjustmentValues.Instance.AdjustmentValueForFavor;
        }
    }

    public class UserInfoHookDisplayExp : IHook<UserInfo, long>
    {
        public long GetValue(UserInfo target, long baseValue)
        {
            return baseValue + UserInfoDisplayAdjustmentValues.Instance.AdjustmentValueForExp;
        }
    }
}
