namespace Belsavel.Core
{
    // The display hooks of the user's currencies: nothing in the game holds back an amount from
    // display, so each shows the amount as it is.
    public class UserInfoHookDisplayCash : IHook<UserInfo, int>
    {
        public int GetValue(UserInfo target, int baseValue)
        {
            return baseValue;
        }
    }

    public class UserInfoHookDisplayFavor : IHook<UserInfo, int>
    {
        public int GetValue(UserInfo target, int baseValue)
        {
            return baseValue;
        }
    }

    public class UserInfoHookDisplayExp : IHook<UserInfo, long>
    {
        public long GetValue(UserInfo target, long baseValue)
        {
            return baseValue;
        }
    }
}
