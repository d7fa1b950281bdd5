using UnityEngine;

namespace Belsavel.UI
{
	/// <summary>
	/// Receives the object an element factory loaded.
	/// </summary>
	public delegate void OnLoadCallback(GameObject loadedObject);
}
