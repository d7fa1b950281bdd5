using System;
using System.Collections.Generic;

namespace Belsavel.OrderEntityComponentSystem
{
	/// <summary>
	/// An entity wrapping its data object, with components added by the game and looked up by
	/// type (a component of a subclass type answers a lookup of its base type).
	/// </summary>
	public abstract class S8Entity<TData> : IS8Entity, IContainer<TData>
	{
		private readonly TData _data;
		private readonly List<IS8Component> _components = new List<IS8Component>();

		protected S8Entity(TData data)
		{
			_data = data;
		}

		public TData GetContainedObject()
		{
			return _data;
		}

		public void AddComponent(IS8Component component)
		{
			_components.Add(component);
		}

		public T GetComponent<T>() where T : class, IS8Component
		{
			return FindComponent(typeof(T)) as T;
		}

		public bool HasComponent(Type t)
		{
			return FindComponent(t) != null;
		}

		public bool HasComponent<T>() where T : IS8Component
		{
			return HasComponent(typeof(T));
		}

		public bool CheckIfComponentsExist(params Type[] types)
		{
			foreach (Type t in types)
			{
				if (!HasComponent(t))
				{
					return false;
				}
			}
			return true;
		}

		private IS8Component FindComponent(Type t)
		{
			return _components.Find(t.IsInstanceOfType);
		}
	}
}
