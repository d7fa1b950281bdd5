/*
 * Installs fresh cash, favor and experience display hook lists on UserInfo, each holding one hook;
 * calling it again replaces the lists and drops any hooks added since.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public class SharedHooks
    {
        public static void RegisterHooks()
        {
            UserInfo.displayCashHooks = new SummatedIntHookList<UserInfo>();
            UserInfo.displayCashHooks.AddHook(new UserInfoHookDisplayCash());

            UserInfo.displayFavorHooks = new SummatedIntHookList<UserInfo>();
            UserInfo.displayFavorHooks.AddHook(new UserInfoHookDisplayFavor());

            UserInfo.displayExpHooks = new SummatedLongHookList<UserInfo>();
            UserInfo.displayExpHooks.AddHook(new UserInfoHookDisplayExp());
        }
    }
}
