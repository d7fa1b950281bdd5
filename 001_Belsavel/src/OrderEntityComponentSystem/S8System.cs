using Belsavel.Core.GameContext;
using UnityEngine;

namespace Belsavel.OrderEntityComponentSystem
{
	/// <summary>
	/// A system of a system manager: SetupWithManager binds it and lets it hook into the manager.
	/// </summary>
	public class S8System : IS8System
	{
		protected IS8SystemManager _manager;

		public void SetupWithManager(IS8SystemManager manager)
		{
			_manager = manager;
			SetupCallbacks();
		}

		protected virtual void SetupCallbacks()
		{
		}

		public virtual void InitGameContextModel(GameContextController gcController, MonoBehaviour parent)
		{
		}
	}
}
