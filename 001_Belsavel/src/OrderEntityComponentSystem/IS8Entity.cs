/*
 * An entity that looks up components by generic type or Type object and can check several types at
 * once.
 */
using System;

namespace Belsavel.OrderEntityComponentSystem
{
	public interface IS8Entity
	{
		T GetComponent<T>() where T : class, IS8Component;
		bool HasComponent(Type t);
		bool HasComponent<T>() where T : IS8Component;
		bool CheckIfComponentsExist(params Type[] types);
	}
}
