/*
 * A system that receives its manager and initializes its model from a game context controller and
 * a parent MonoBehaviour.
 */
using Belsavel.Core.GameContext;

using UnityEngine;

namespace Belsavel.OrderEntityComponentSystem
{
	public interface IS8System
	{
		void SetupWithManager(IS8SystemManager manager);
		void InitGameContextModel(GameContextController gcController, MonoBehaviour parent);
	}
}
