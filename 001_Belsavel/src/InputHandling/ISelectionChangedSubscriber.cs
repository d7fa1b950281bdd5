/*
 * Adds a notice carrying both the old and the new selected GameObject.
 */
using UnityEngine;

namespace Belsavel.InputHandling
{
	public interface ISelectionChangedSubscriber : ISelectionSubscriber
	{
		void OnManagedSelectionWillChange(GameObject oldSelection, GameObject newSelection);
	}
}
