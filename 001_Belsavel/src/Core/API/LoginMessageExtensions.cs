/*
 * Fills a LoginMessage with the app version and points from AppConfig, device and locale details
 * from DeviceUtils, and social sign-on fields from SocialSignOnManager. It returns the same
 * message so the call can be chained.
 */
namespace Belsavel.Core.API {
	using System;
	using Initialization;
	using Belsavel.Core;
	using Belsavel.Core.SocialSignOn;

	public static class LoginMessageExtensions {

		public static LoginMessage Initialize (this LoginMessage message) {
			message.clientVersion = AppConfig.Instance.Version;
			message.asid = DeviceUtils.Instance.Asid;
			message.adid = DeviceUtils.Instance.Adid;
			message.loc = DeviceUtils.Instance.LocaleCode;
			message.idfa = DeviceUtils.Instance.Idfa;
			message.idfv = DeviceUtils.Instance.Idfv;
			message.tefa = DeviceUtils.Instance.TrackingEnabled;
			message.advertisingId = DeviceUtils.Instance.AdvertisingId;
            // source is set only on Amazon devices; elsewhere it keeps whatever value the message
            // already had.
            if (DeviceUtils.Instance.IsAmazonDevice) {
                message.source = "amazon";
            }
			message.premium = true;
			message.points = AppConfig.Instance.Points;
			message.osVersion = DeviceUtils.Instance.OSVersion;
			message.lang = DeviceUtils.Instance.LanguageCode;
			message.osName = DeviceUtils.Instance.OSName;
			message.model = DeviceUtils.Instance.Model;
			message.sr = "320_568";
			SocialSignOnManager.Instance.SetSocialSignOnFieldsForLogin(message);

			return message;
		}
	}
}
