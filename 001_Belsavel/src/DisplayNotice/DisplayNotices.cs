/*
 * Exposes the display notice list from the game context, returning a new empty list whenever the
 * singleton is missing or holds no data yet.
 */
using System.Collections.Generic;


namespace Belsavel.DisplayNotice
{
    public class DisplayNotices : Belsavel.Core.GameContextModel<DisplayNoticesMessage, DisplayNotices>
    {
        public List<object> Notices
        {
            get
            {
                if (!IsAvailable())
                    return new List<object>();
                return this.Data.displayNotices;
            }
        }

        public static bool IsAvailable()
        {
            return IsInstantiated() && Instance.HasData();
        }
    }
}
