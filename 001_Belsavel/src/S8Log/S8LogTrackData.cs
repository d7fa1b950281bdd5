namespace Belsavel.S8Log
{
    /// <summary>
    /// One row of tracking data of a category; Send hands it to the logger.
    /// </summary>
    public class S8LogTrackData
    {
        public string Category { get; set; }

        public void Send()
        {
            S8Logger.Instance.Track(this);
        }
    }
}
