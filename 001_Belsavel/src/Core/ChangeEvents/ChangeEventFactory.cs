using System;
using System.Collections.Generic;
using System.Reflection;

using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    /// <summary>
    /// Indicates that a class is a Change Event Wrapper, and what type it wraps
    /// </summary>
    public class ChangeEventWrapperAttribute : Attribute
    {
        public ChangeEventWrapperAttribute(Type type)
        {
            WrapperType = type;
        }

        public Type WrapperType { get; private set;}
    }
    
    /// <summary>
    /// Factory for creating change events.
    /// </summary>
    public static class ChangeEventFactory
    {
        static ChangeEventFactory()
        {
            _changeEventWrapperMap = new Dictionary<Type, Type>();
            ChangeEventFactoryInit.Init(); // call the init when the factory is called, so in preparation for the new wrapper lookup
        }
        
        /// <summary>
        /// Registers the change event with a related wrapper.
        /// </summary>
        public static void RegisterChangeEventWrapper(IChangeEvent changeEvent, IChangeEvent wrapper)
        {
            RegisterChangeEventWrapper(changeEvent.GetType(), wrapper.GetType());
        }

        public static void RegisterChangeEventWrapper(Type changeEventType, Type wrapperType)
        {
            if (_changeEventWrapperMap.ContainsKey(changeEventType))
                return;
            
            _changeEventWrapperMap[changeEventType] = wrapperType;        
        }
        
        /// <summary>
        /// This method bundles the change event in a wrapper to be consumed by different game systems
        /// </summary>
        public static IChangeEvent MakeChangeEventWrapper(IChangeEvent changeEvent)
        {
            Type changeEventType = changeEvent.GetType();
            if (!_changeEventWrapperMap.ContainsKey(changeEventType))
                return changeEvent; // no wrappers for this change event that is registered, return change event itself
            
            Type wrapperType = _changeEventWrapperMap[changeEventType];
            object newWrapperInstance = Activator.CreateInstance(wrapperType);
            
            // set the change event
            MethodInfo setChangeEventMethodInfo = wrapperType.GetMethod("SetChangeEvent");
            if (setChangeEventMethodInfo == null)
                return changeEvent;
            
            setChangeEventMethodInfo.Invoke(newWrapperInstance, new object[]{changeEvent});

            return newWrapperInstance as IChangeEvent;
        }
        
        private static Dictionary<Type, Type> _changeEventWrapperMap;
    }
}
