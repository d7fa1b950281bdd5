using System;

namespace Belsavel.Core
{
    public static class ActionExtensions
    {
        /// <summary>
        /// Invokes the action unless it is null.
        /// </summary>
        public static void CheckInvoke(this Action action)
        {
            if (action != null)
            {
                action();
            }
        }
    }
}
