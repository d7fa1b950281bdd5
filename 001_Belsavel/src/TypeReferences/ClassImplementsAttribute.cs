/*
 * Admits a type to a picker when it passes the abstract check and InterfaceType is among the
 * interfaces it implements.
 */
using System;

namespace TypeReferences
{
	/// <summary>
	/// Specifies which interface type to implement to be shown in a TypeSelector.  
	/// </summary>
	/// <see cref="ClassImplementsAttribute"/>
	/// <see cref="ClassTypeConstraintAttribute"/>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public sealed class ClassImplementsAttribute : ClassTypeConstraintAttribute
	{
		/// <inheritdoc />
		public ClassImplementsAttribute() { }

		/// <inheritdoc />
		public ClassImplementsAttribute(Type interfaceType)
		{
			InterfaceType = interfaceType;
		}

		/// <summary>
		/// The interface type serialized property must inherit
		/// </summary>
		public Type InterfaceType { get; private set; }

		/// <inheritdoc />
		public override bool IsConstraintSatisfied(Type type)
		{
			if (base.IsConstraintSatisfied(type))
			{
				// GetInterfaces includes interfaces inherited through base types and other
				// interfaces, but never the type itself, so InterfaceType on its own is rejected
				// even with AllowAbstract set.
				var interfaces = type.GetInterfaces();
				foreach (var t in interfaces)
				{
					if (t == InterfaceType) return true;
				}
			}

			return false;
		}
	}
}
