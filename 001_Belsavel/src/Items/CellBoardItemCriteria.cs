using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Items
{
    /// <summary>
    /// Exposes a single shared static Criteria over cell board item messages.
    /// </summary>
    public static class CellBoardItemCriteria
    {
        public static Criteria<CellBoardItemMessage> isUnlockedCriteria = new Criteria<CellBoardItemMessage>();
    }
}
