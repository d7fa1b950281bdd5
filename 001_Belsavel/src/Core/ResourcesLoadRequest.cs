/*
 * Wraps an object that is already loaded as a finished AssetLoadRequest with progress 1 and a null
 * error; Asset<T> casts with as, so a mismatched type gives null.
 */
#region Using Directives

using UnityEngine;

#endregion

namespace Belsavel.Core
{
	public class ResourcesLoadRequest : AssetLoadRequest
	{
		protected UnityEngine.Object obj;

		public ResourcesLoadRequest( UnityEngine.Object obj )
		{
			this.obj = obj;
		}

		public override string Error { get { return null; } }
		public override bool IsFinished { get { return true; } }
		public override float Progress { get { return 1.0f; } }

		public override T Asset<T>()
		{
			return obj as T;
		}
	}
}
