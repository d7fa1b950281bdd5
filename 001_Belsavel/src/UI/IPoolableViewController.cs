/*
 * A pooled view controller that presents, refreshes and dismisses.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IPoolableViewController
	{
		void Present();
		void Refresh();
		void Dismiss();
	}
}
