/*
 * Defines one social or share analytics event and the tracker that turns it into an ordered row of
 * strings. The static helpers fetch event data for the social or share category, fill in
 * funnel-start or mid-funnel fields, and send it. The tracker remembers the last channel and
 * channel context it saw, so later events inherit them. TrySocialLogin stores the view name and
 * detail in static fields. It then hooks the Facebook login result once, so the outcome is logged
 * against that view.
 */
using System;
using System.Collections.Generic;
using Belsavel.S8Log;

namespace Belsavel.Game.S8Log
{
	/// <summary>
	/// Plain event record. Unset strings are written as empty and unset numbers as 0 when the row
	/// is built.
	/// </summary>
	public class AppS8LogSocialTrackData : S8LogTrackData
	{
		public AppS8LogSocialTrackData() {}

		public string Funnel { get; set; }
		public string Channel { get; set; }
		public string ChannelContext { get; set; }
		public string ViewName { get; set; }
		public string Action { get; set; }
		public string Status { get; set; }
		public string ViewDetail { get; set; }
		public int DaysToCollect { get; set; }
		public int NumberOfRequests { get; set; }
		public int ItemAmount { get; set; }
		public int ItemBalance { get; set; }
		public string ItemName { get; set; }
		public string ErrorInfo { get; set; }
		public bool IsFunnelStart { get; set; }
	}

	public class AppS8LogSocialTracker : S8LogTracker
	{
		/// <summary>
		/// Shared by TrySocialLogin and the Facebook callbacks. A newer TrySocialLogin call
		/// overwrites these values before an older login reports back.
		/// </summary>
		private static string kCurrentLoginViewName = string.Empty;
		private static string kCurrentLoginViewDetail = string.Empty;

		public const string kCatSocial = "com.belsavel.prod.social";
		public const string kCatShare  = "com.belsavel.prod.share";

		public const string kLogChannelAuth 	 = "Authorization";
		public const string kLogChannelRequest 	 = "Request";
		public const string kLogContextAsk 		 = "Ask";
		public const string kLogContextIncent 	 = "Incentivized";
		public const string kLogContextNoIncent  = "NotIncentivized";

		public const string kLogActionClick = "Click";
		public const string kLogActionView  = "View";

		public const string kLogStatusSuccess = "Success";
		public const string kLogStatusFailure = "Failure";

		/// <summary>
		/// These values stick across events on this tracker and are only replaced by a non-null
		/// value from incoming data.
		/// </summary>
		public string Channel { get; set; }
		public string ChannelContext { get; set; }
		List<string> _schemaArray = null;

		public AppS8LogSocialTracker()
		{

		}

		public override Type TrackDataClass
		{
			get { return typeof(AppS8LogSocialTrackData); }
		}

		public override List<string> SchemaKeyArray
		{
			get {
				if (_schemaArray == null)
				{
					// Built lazily once. The keys match the row from ConstructArrayWithTrackData
					// by position, so both lists must change together.
					_schemaArray = new List<string>() { "Funnel", "Channel", "ChannelContext", "ViewName", "Action", "Status", "ViewDetail", "DaysToCollect", "NumberOfRequest", "ItemAmount", "ItemBalance", "ItemName", "ErrorInfo", "IsFunnelStart" };
				}
				return _schemaArray;
			}
		}

		public override bool UseExtendedTrackId { get { return true;} }

		/// <summary>
		/// The cast throws InvalidCastException for any other track data type. Example: a funnel
		/// start with channel Authorization and context Ask, followed by a mid-funnel event with
		/// neither set, yields a row still carrying Authorization and Ask.
		/// </summary>
		public override List<string> ConstructArrayWithTrackData(S8LogTrackData trackingData)
		{
			var data = (AppS8LogSocialTrackData)trackingData;

			if (data.Channel != null)
			{
				Channel = data.Channel;
			}
			if (data.ChannelContext != null)
			{
				ChannelContext = data.ChannelContext;
			}

			// The funnel-start flag is written as 1 or 0.
			var isStart = data.IsFunnelStart ? "1" : "0";

			string channel = Channel;
			// Null is reached only if no event has ever supplied a channel. The row then gets an
			// empty channel and a debug log line.
			if (channel == null)
			{
				channel = string.Empty;
				UnityEngine.Debug.Log ("Channel was not set. A funnel is missing!");
			}
			var schemaStrs = new List<string>() {
				data.Funnel == null ? string.Empty : data.Funnel,
				channel,
				ChannelContext == null ? string.Empty : ChannelContext,
				data.ViewName == null ? string.Empty : data.ViewName,
				data.Action == null ? string.Empty : data.Action,
				data.Status == null ? string.Empty : data.Status,
				data.ViewDetail == null ? string.Empty : data.ViewDetail,
				data.DaysToCollect.ToString(),
				data.NumberOfRequests.ToString(),
				data.ItemAmount.ToString(),
				data.ItemBalance.ToString(),
				data.ItemName == null ? string.Empty : data.ItemName,
				data.ErrorInfo == null ? string.Empty : data.ErrorInfo,
				isStart
			};
			return schemaStrs;
		}

		public static void TrackSocialFunnelStartChannel (string channel, string context, string viewName, string viewDetail, string action)
		{
			var data = Singleton<S8Logger>.Instance.GetTrackDataWithCategory<AppS8LogSocialTrackData>(AppS8LogSocialTracker.kCatSocial);
			data.IsFunnelStart = true;
			data.Channel = channel;
			data.ChannelContext = context;
			data.ViewName = viewName;
			data.ViewDetail = viewDetail;
			data.Action = action;

			data.Send ();
		}

		public static void TrackSocialMidFunnelViewName (string viewName,
			string viewDetail, string status = "", string action = "", int numberOfRequests = 0)
		{
			var data = Singleton<S8Logger>.Instance.GetTrackDataWithCategory<AppS8LogSocialTrackData>(AppS8LogSocialTracker.kCatSocial);
			data.ViewName = viewName;
			data.ViewDetail = viewDetail;
			// Defaults leave Status, Action and NumberOfRequests untouched, so whatever the
			// fetched data already holds is kept.
			if (status != string.Empty) 
			{
				data.Status = status;
			}
			if (action != string.Empty) 
			{
				data.Action = action;
			}
			if (numberOfRequests > 0)
			{
				data.NumberOfRequests = numberOfRequests;
			}

			data.Send ();
		}

		public static void TrackShareFunnelStartFunnel (string funnel, string channel, string context, string viewName, string viewDetail, string action)
		{
			var data = Singleton<S8Logger>.Instance.GetTrackDataWithCategory<AppS8LogSocialTrackData>(AppS8LogSocialTracker.kCatShare);
			data.IsFunnelStart = true;
			data.Funnel = funnel;
			data.Channel = channel;
			data.ChannelContext = context;
			data.ViewName = viewName;
			data.ViewDetail = viewDetail;
			data.Action = action;

			data.Send ();
		}

		public static void TrackShareMidFunnelViewName (string viewName,
			string viewDetail, string status = "", string action = "", int numberOfRequests = 0)
		{
			var data = Singleton<S8Logger>.Instance.GetTrackDataWithCategory<AppS8LogSocialTrackData>(AppS8LogSocialTracker.kCatShare);
			data.ViewName = viewName;
			data.ViewDetail = viewDetail;
			if (status != string.Empty) 
			{
				data.Status = status;
			}
			if (action != string.Empty) 
			{
				data.Action = action;
			}
			if (numberOfRequests > 0)
			{
				data.NumberOfRequests = numberOfRequests;
			}

			data.Send ();
		}

		/// <summary>
		/// Removing handlers that are not subscribed is harmless, so this can run before every
		/// subscribe.
		/// </summary>
		static void RemoveFacebookListeners() {
			Belsavel.Social.FacebookManager.OnLoginSuccess -= FacebookLoginSuccess;
			Belsavel.Social.FacebookManager.OnLoginFailure -= FacebookLoginFailure;
		}

		/// <summary>
		/// Unhooks first, so only the first login result after TrySocialLogin is logged.
		/// </summary>
		private static void FacebookLoginSuccess() {
			RemoveFacebookListeners();
			TrackSocialMidFunnelViewName(kCurrentLoginViewName, kCurrentLoginViewDetail, AppS8LogSocialTracker.kLogStatusSuccess, string.Empty, 0);
		}

		private static void FacebookLoginFailure(string messageAppStringKey, bool userCancelled) {
			RemoveFacebookListeners();
			TrackSocialMidFunnelViewName(kCurrentLoginViewName, kCurrentLoginViewDetail, AppS8LogSocialTracker.kLogStatusFailure, string.Empty, 0);
		}

		/// <summary>
		/// Unsubscribing before subscribing keeps repeated calls from logging one outcome several
		/// times.
		/// </summary>
		public static void TrySocialLogin(string viewName, string viewDetail) {
			kCurrentLoginViewName = viewName;
			kCurrentLoginViewDetail = viewDetail;
			RemoveFacebookListeners();
			Belsavel.Social.FacebookManager.OnLoginSuccess += FacebookLoginSuccess;
			Belsavel.Social.FacebookManager.OnLoginFailure += FacebookLoginFailure;
		}

	}
}
