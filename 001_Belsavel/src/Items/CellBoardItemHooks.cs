using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Items
{
    /// <summary>
    /// Holds static hook points for cell board item messages: a list of income hooks and one legacy
    /// currency cost hook.
    /// </summary>
    public static class CellBoardItemHooks
    {
        public static HookList<CellBoardItemMessage, int> incomeHooks;
        public static IHook<CellBoardItemMessage, int> legacyCurrencyCostHook;

        /// <summary>
        /// Both fields start as Null variants, so reading them before other code replaces them
        /// never gives null.
        /// </summary>
        static CellBoardItemHooks()
        {
            incomeHooks = new NullHookList<CellBoardItemMessage, int>();
            legacyCurrencyCostHook = new NullHook<CellBoardItemMessage, int>();
        }
    }
}
