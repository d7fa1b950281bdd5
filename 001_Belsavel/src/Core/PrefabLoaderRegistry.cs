/*
 * Static facade over Registry<PrefabLoader> that registers, unregisters and looks up PrefabLoader
 * instances by string key, forwarding every call to the shared registry instance.
 */
#region Using Directives


#endregion

namespace Belsavel.Core
{
	public class PrefabLoaderRegistry
	{
		public static PrefabLoader GetPrefabLoader( string prefabLoaderKey )
		{
			return Registry<PrefabLoader>.Instance.NamedObject( prefabLoaderKey );
		}

		public static void Register( string prefabLoaderKey, PrefabLoader loader )
		{
			Registry<PrefabLoader>.Instance.Register( prefabLoaderKey, loader );
		}

		public static void Unregister( string prefabLoaderKey, PrefabLoader loader )
		{
			Registry<PrefabLoader>.Instance.Unregister( prefabLoaderKey, loader );
		}
	}
}
