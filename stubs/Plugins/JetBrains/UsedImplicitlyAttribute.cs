/*
 * Stand-in for JetBrains' code annotation [UsedImplicitly] (marks code used by reflection), which
 * the game uses in the global namespace; the served JetBrains.Annotations package puts it in a
 * namespace the code does not import. It has no effect.
 */
using System;

[AttributeUsage(AttributeTargets.All)]
public sealed class UsedImplicitlyAttribute : Attribute
{
}
