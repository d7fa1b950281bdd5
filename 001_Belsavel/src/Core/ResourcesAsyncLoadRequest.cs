/*
 * Adapts a Unity ResourceRequest to AssetLoadRequest, reading finish state, progress and asset
 * live from the request, with an empty error and Asset<T> giving null for a mismatched type.
 */
#region Using Directives

using UnityEngine;

#endregion

namespace Belsavel.Core
{
	public class ResourcesAsyncLoadRequest : AssetLoadRequest
	{
		protected ResourceRequest _request;

		public ResourcesAsyncLoadRequest( ResourceRequest request )
		{
			_request = request;
		}

		public override string Error { get { return string.Empty; } }
		public override bool IsFinished { get { return _request.isDone; } }
		public override float Progress { get { return _request.progress; } }

		public override T Asset<T>()
		{
			return _request.asset as T;
		}
	}
}
