/*
 * Looks up systems by type and checks whether one or several system types are present.
 */
using System;

namespace Belsavel.OrderEntityComponentSystem
{
	public interface IS8SystemManager
	{
		T GetSystem<T>() where T : class, IS8System;
		bool HasSystem(Type t);
		bool HasSystem<T>() where T : IS8System;
		bool CheckIfSystemsExist(params Type[] types);
	}
}
