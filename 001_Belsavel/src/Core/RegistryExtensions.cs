/*
 * Registers and unregisters MonoBehaviours in a Registry under their GameObject's name; the name
 * must be the same at both calls, or Unregister looks under another key and the entry stays.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public static class RegistryExtensions
    {
        public static void Register<TRegistryType>(this Registry<TRegistryType> registry, TRegistryType unregisteredObject)
            where TRegistryType: MonoBehaviour
        {
            registry.Register(unregisteredObject.name, unregisteredObject);
        }

        public static void Unregister<TRegistryType>(this Registry<TRegistryType> registry, TRegistryType registeredObject)
            where TRegistryType: MonoBehaviour
        {
            registry.Unregister(registeredObject.name, registeredObject);
        }
    }
}
