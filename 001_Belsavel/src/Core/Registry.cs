/*
 * Named lookup table with one lazily created instance per type argument, because every closed
 * generic type has its own static _instance. Register keeps the first value for a key. Unregister
 * removes an entry only when it still holds the given value. Lookups return default when the key
 * is absent.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core
{
    public class Registry<TRegistryType>
    {
        private static Registry<TRegistryType> _instance = null;

        private Dictionary<string, TRegistryType> _registry = null;
        
        private Registry()
        {
            _registry = new Dictionary<string, TRegistryType>();
        }

        public static Registry<TRegistryType> Instance
        {
            get
            {
                if (Registry<TRegistryType>._instance == null)
                {
                    Registry<TRegistryType>._instance = new Registry<TRegistryType>();
                }

                return Registry<TRegistryType>._instance;
            }
        }

        
        public void Register(string registryKeyName, TRegistryType unregisteredObject)
        {
            // A second Register with the same key is ignored, so the first object stays
            // registered.
            if (!_registry.ContainsKey(registryKeyName))
            {
                _registry.Add(registryKeyName, unregisteredObject);
            }
        }

        public void Unregister(string registryKeyName, TRegistryType registeredObject)
        {
            TRegistryType registryValue = default(TRegistryType);

            _registry.TryGetValue(registryKeyName, out registryValue);

            // Uses the type's default equality; a missing key leaves registryValue at default, and
            // Remove on that key then does nothing.
            if (EqualityComparer<TRegistryType>.Default.Equals(registryValue, registeredObject))
            {
                _registry.Remove(registryKeyName);
            }
        }

        public TRegistryType NamedObject(string registeredObjectName)
        {
            TRegistryType out_registeredObject = default(TRegistryType);
            
            _registry.TryGetValue(registeredObjectName, out out_registeredObject);

            return out_registeredObject;
        }

        public bool HasObject(string registeredObjectName)
        {
            return _registry.ContainsKey(registeredObjectName);
        }
    }
}
