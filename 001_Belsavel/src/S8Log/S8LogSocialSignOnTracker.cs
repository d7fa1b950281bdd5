/*
 * Logs social sign-on steps under one category. TrackSocialSignOnEvent fills a track data row and
 * sends it. The logger hands the row to the tracker registered for that category, which turns it
 * into values in the order of its schema keys.
 */
using System.Collections.Generic;

namespace Belsavel.S8Log
{
    public class S8LogSocialSignOnTrackData : S8LogTrackData
    {
        public bool Success { get; set; }
        public string Flow { get; set; }
        public string Network { get; set; }
        public string Step { get; set; }
        public string Detail { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Tracks the steps of the social sign-on flows.
    /// </summary>
    public class S8LogSocialSignOnTracker : S8LogTracker
    {
        public const string kCategory = "com.belsavel.prod.realid";

        /// <summary>
        /// This order must match the values ConstructArrayWithTrackData builds, because the logger
        /// pairs keys and values by index.
        /// </summary>
        private static readonly List<string> kSchemaKeys = new List<string> { "Success", "Flow", "Network", "Step", "Detail", "ErrorCode", "ErrorMessage" };

        public override List<string> SchemaKeyArray
        {
            get { return kSchemaKeys; }
        }

        public override List<string> ConstructArrayWithTrackData(S8LogTrackData trackingData)
        {
            // Track data of any other type throws InvalidCastException here.
            S8LogSocialSignOnTrackData data = (S8LogSocialSignOnTrackData)trackingData;
            // Success becomes "1" or "0" and null strings become empty, so the row always has
            // seven values.
            return new List<string>
            {
                data.Success ? "1" : "0",
                data.Flow ?? string.Empty,
                data.Network ?? string.Empty,
                data.Step ?? string.Empty,
                data.Detail ?? string.Empty,
                data.ErrorCode ?? string.Empty,
                data.ErrorMessage ?? string.Empty
            };
        }

        public static void TrackSocialSignOnEvent(bool success, string flow, string network, string step, string detail, string errorCode, string errorMessage)
        {
            // The logger returns new data on each call, with only its Category set.
            S8LogSocialSignOnTrackData data = S8Logger.Instance.GetTrackDataWithCategory<S8LogSocialSignOnTrackData>(kCategory);
            data.Success = success;
            data.Flow = flow;
            data.Network = network;
            data.Step = step;
            data.Detail = detail;
            data.ErrorCode = errorCode;
            data.ErrorMessage = errorMessage;
            data.Send();
        }
    }
}
