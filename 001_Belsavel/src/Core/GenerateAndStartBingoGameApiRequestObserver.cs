/*
 * Sends a request to start a bingo game at most once per more than five TimeUtils.UnixTime units,
 * and runs the caller's callback, kept in a static field, once on success.
 */
using Belsavel.Core.API;
using System;

namespace Belsavel.Core {
	public class GenerateAndStartBingoGameApiRequestObserver : IAPIRequestObserver
	{
		private const long kTimeout = 5;
		private const string kFeatureName = "GenerateAndStartBingoGame";
		private static long _lastRequest = 0;
		private static Action _callback;

		public static bool MakeRequest(GenerateAndStartBingoGameMessage msg, Action callback = null)
		{
			long curr = TimeUtils.UnixTime;
			// Example: with the last request sent at 100, a call at 105 is refused and one at 106
			// goes through; a refused call returns false and keeps the earlier callback.
			if ((curr - _lastRequest) > kTimeout)
			{
				Singleton<StormAPI>.Instance.PerformRequest(msg, new GenerateAndStartBingoGameApiRequestObserver());
				_lastRequest = curr;
				_callback = callback;
				return true;
			}
			return false;
		}


		public void OnAPIRequestSuccess (IAPIRequest request, ResponseMessage response)
		{
			if (_callback != null) {
				_callback ();
			}
			_callback = null;
		}

		public void OnAPIRequestError (IAPIRequest request, ResponseMessage response)
		{
		}
	}
}
