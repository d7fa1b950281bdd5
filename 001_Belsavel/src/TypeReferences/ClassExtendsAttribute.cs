/*
 * Admits a type to a picker when it passes the abstract check, can be assigned to BaseType, and is
 * not BaseType itself unless IncludeBase is set.
 */
using System;

namespace TypeReferences
{
	/// <summary>
	/// Specifies which type to inherit from to be shown in TypeSelectors.  
	/// </summary>
	/// <see cref="ClassExtendsAttribute"/>
	/// <see cref="ClassTypeConstraintAttribute"/>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public sealed class ClassExtendsAttribute : ClassTypeConstraintAttribute
	{
		/// <inheritdoc />
		public ClassExtendsAttribute() {}

		/// <inheritdoc />
		public ClassExtendsAttribute(Type baseType)
		{
			BaseType = baseType;
		}

		/// <summary>
		/// The type serialized property must inherit
		/// </summary>
		public Type BaseType { get; private set; }

		/// <inheritdoc />
		public override bool IsConstraintSatisfied(Type type)
		{
			// With BaseType MonoBehaviour and IncludeBase false, a MonoBehaviour subclass passes
			// but MonoBehaviour itself fails.
			return base.IsConstraintSatisfied(type)
					// Covariance: if it can be assigned to me
					&& BaseType.IsAssignableFrom(type)
					&& (IncludeBase || type != BaseType);
		}
	}
}
