using System;
using System.Collections.Generic;
using Belsavel.Core.GameContext;
using UnityEngine;

namespace Belsavel.OrderEntityComponentSystem
{
	/// <summary>
	/// A singleton holding systems by type. AddSystem binds the system to this manager and lets it
	/// register its game context models under this object.
	/// </summary>
	public abstract class S8SystemManager<S> : Singleton<S>, IS8SystemManager where S : MonoBehaviour
	{
		private readonly List<IS8System> _systems = new List<IS8System>();

		public void AddSystem(IS8System system, GameContextController gcController)
		{
			_systems.Add(system);
			system.SetupWithManager(this);
			system.InitGameContextModel(gcController, this);
		}

		public T GetSystem<T>() where T : class, IS8System
		{
			return FindSystem(typeof(T)) as T;
		}

		public bool HasSystem(Type t)
		{
			return FindSystem(t) != null;
		}

		public bool HasSystem<T>() where T : IS8System
		{
			return HasSystem(typeof(T));
		}

		public bool CheckIfSystemsExist(params Type[] types)
		{
			foreach (Type t in types)
			{
				if (!HasSystem(t))
				{
					return false;
				}
			}
			return true;
		}

		private IS8System FindSystem(Type t)
		{
			return _systems.Find(t.IsInstanceOfType);
		}
	}
}
