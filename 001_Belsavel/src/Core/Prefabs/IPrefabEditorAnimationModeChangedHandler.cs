using UnityEngine;
using UnityEngine.EventSystems;

namespace Belsavel.Core.Prefabs {
	/// <summary>
	/// Event-system handler, so it can be reached through ExecuteEvents.
	/// </summary>
	public interface IPrefabEditorAnimationModeChangedHandler: IEventSystemHandler {

		//Called when prefab editor animation mode changes
		void OnAnimationModeChanged();
	}
}
