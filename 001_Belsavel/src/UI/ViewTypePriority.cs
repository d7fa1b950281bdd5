using System;
using System.Collections.Generic;
using System.Reflection;

namespace Belsavel.UI
{
  public static partial class ViewTypePriority
  {
    // _sharedPriorities must be initialized first in order to pick up all of the new priorities in DisplayNotice via reflection
    // The notice and app priorities are in ViewTypePriority.App.cs, beside the types they name.
    private static Dictionary<Type, int> _sharedPriorities;
    static ViewTypePriority()
    {
      _sharedPriorities = new Dictionary<Type, int>();

      // Update sharedPriorities with Shared and New AppPriorities
      FieldInfo[] priorityFields = typeof(ViewTypePriority).GetFields(BindingFlags.Static | BindingFlags.NonPublic);
      foreach (FieldInfo field in priorityFields)
      {
        if (field.FieldType == typeof(Dictionary<Type, int>))
        {
          Dictionary<Type, int> priorities = (Dictionary<Type, int>)field.GetValue(null);
          if (priorities != _sharedPriorities)
          {
            foreach (var pair in priorities)
            {
              _sharedPriorities[pair.Key] = pair.Value;
            }
          }
        }
      }
    }

    /// <summary>
    /// Returns the display priority for a notice view type.
    ///
    /// If the type that matches precisely is not found, we'll look through the priority table modules for the first
    /// that corresponds to the given class hierarchy/interface list `type` is an instance of.
    /// </summary>
    public static int GetPriority(Type type)
    {
      while (type != null)
      {
        if (_sharedPriorities.ContainsKey(type))
        {
          return _sharedPriorities[type];
        }

        Type[] interfaceTypes = type.GetInterfaces();
        foreach (var interfaceType in interfaceTypes)
        {
          if (_sharedPriorities.ContainsKey(interfaceType))
          {
            return _sharedPriorities[interfaceType];
          }
        }

        // on to the base class!
        type = type.BaseType;
      }

      // not found? lowest priority
      return int.MaxValue;
    }
  }
}
