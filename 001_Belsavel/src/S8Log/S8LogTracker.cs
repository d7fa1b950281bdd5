using System;
using System.Collections.Generic;

namespace Belsavel.S8Log
{
    /// <summary>
    /// Turns the track data of its category into the values of its schema's keys.
    /// </summary>
    public abstract class S8LogTracker
    {
        public virtual Type TrackDataClass
        {
            get { return typeof(S8LogTrackData); }
        }

        public abstract List<string> SchemaKeyArray { get; }

        // The row's track id also names the category.
        public virtual bool UseExtendedTrackId
        {
            get { return false; }
        }

        public abstract List<string> ConstructArrayWithTrackData(S8LogTrackData trackingData);
    }
}
