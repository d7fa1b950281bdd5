/*
 * Exposes a selection mode as a plain string property.
 */
using UnityEngine;

namespace Belsavel.InputHandling
{
	public interface ISelectionMode
	{
		string SelectionMode { get; }
	}
}
