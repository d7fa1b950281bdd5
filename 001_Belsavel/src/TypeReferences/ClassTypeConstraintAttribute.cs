/*
 * Holds the options shared by the type-picker constraints: display grouping, whether abstract
 * types may appear, and whether the constraint type itself may. It also gives the base check that
 * subclasses combine with their own tests.
 */
using System;
using UnityEngine;

namespace TypeReferences
{
	/// <summary>
	/// Abstract base class for inheritance type contraint attributes
	/// </summary>
	public abstract class ClassTypeConstraintAttribute : PropertyAttribute
	{
		private bool _allowAbstract;
		private bool _includeBase;
		/// <summary>
		/// Grouping defaults to a flat by-namespace list, and both flags default to false.
		/// </summary>
		private ClassGrouping _grouping = ClassGrouping.ByNamespaceFlat;

		/// <summary>
		/// Specifies how to show content of the Popup to the user
		/// <see cref="ClassGrouping"/>
		/// </summary>
		public ClassGrouping Grouping
		{
			get
			{
				return _grouping;
			}
			set
			{
				_grouping = value;
			}
		}

		/// <summary>
		/// Specifies if this constraint should ignore abstract types
		/// </summary>
		public bool AllowAbstract
		{
			get
			{
				return _allowAbstract;
			}
			set
			{
				_allowAbstract = value;
			}
		}

		/// <summary>
		/// Specifies if this constraint should include the type selected as constraint
		/// </summary>
		public bool IncludeBase
		{
			get
			{
				return _includeBase;
			}
			set
			{
				_includeBase = value;
			}
		}

		/// <summary>
		/// Return a <see cref="bool"/> value to indicate whether or not the constraint is satisfied by the passed type.
		/// </summary>
		public virtual bool IsConstraintSatisfied(Type type)
		{
			// Interfaces and static classes also report IsAbstract, so by default all of them are
			// rejected here.
			return AllowAbstract || !type.IsAbstract;
		}
	}
}
