/*
 * Holds one static list of quantity hooks over item messages, starting as a NullHookList.
 */
using Belsavel.Core;

namespace Belsavel.Items
{
    public static class ItemHooks
    {
        public static HookList<ItemMessage, int> quantityHooks;

        static ItemHooks()
        {
            quantityHooks = new NullHookList<ItemMessage, int>();
        }
    }
}
