/*
 * Holds how many app requests were made and the latest timestamp, either empty or copied from a
 * history message.
 */
namespace Belsavel.Social
{
    public class AppRequestHistory
    {
        public AppRequestHistory()
        {
        }

        public AppRequestHistory(AppRequestHistoryMessage message)
        {
            LatestTimestamp = message.latestTimestamp;
            NumOfRequests = message.numOfRequests;
        }

        public long LatestTimestamp { get; private set; }
        /// <summary>
        /// Publicly settable so the model can update the count, while the timestamp stays
        /// read-only.
        /// </summary>
        public int NumOfRequests { get; set; }
    }
}
