/*
 * Stamps a RequestMessage with the client version, the OS name and the current StormAPI session
 * token, and returns it for chaining.
 */
namespace Belsavel.Core.API {
	using System;
	using Initialization;
	using Belsavel.Core;

	public static class RequestMessageExtensions {

		public static RequestMessage Initialize (this RequestMessage requestMessage) {
			requestMessage.cv = AppConfig.Instance.Version;
			requestMessage.osName = DeviceUtils.Instance.OSName;
			requestMessage.st = StormAPI.Instance.sessionToken;
			return requestMessage;
		}
	}
}
