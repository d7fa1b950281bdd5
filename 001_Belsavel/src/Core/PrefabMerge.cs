/*
 * Copies a source GameObject's children and missing components onto a target. It first
 * instantiates a throwaway clone of the source and moves the clone's children under the target. It
 * then copies each clone component whose type the target lacks, field by field and property by
 * property through reflection. Finally it destroys the clone.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Component = UnityEngine.Component;
using Object = UnityEngine.Object;

namespace Belsavel.Core
{
    public static class PrefabMerge
    {
        
        public static void MergeGameObjectIntoGameObject(GameObject sourceGameObject, GameObject targetGameObject)
        {

            var go = GameObject.Instantiate(sourceGameObject);

            var sourceComponents = GetComponentsOnGameObjectAsHashset(go);
            
            // Move the children over first, this way, the object has the correct state
            // when components are copied.
            var childList = new List<Transform>();
            // Children are gathered into a list first because reparenting while enumerating the
            // transform would change the sequence being walked.
            foreach (Transform child in go.transform)
            {
                childList.Add(child);
            }
            
            foreach(var child in childList)
            {
                // Setting parent keeps each child's world position, and because the children leave
                // the clone before Destroy, they survive it.
                child.parent = targetGameObject.transform;
            }
            

            foreach (var sourceComponent in sourceComponents)
            {
                Type type = sourceComponent.GetType();


                // Types the target already has, which always includes Transform, are left
                // untouched.
                if (targetGameObject.GetComponent(type) != null)
                {

                }
                else
                {
                    CopyComponent(sourceComponent, targetGameObject);
                }
            }

            Object.Destroy(go);
            
        }
        
        public static Component CopyComponent(Component original, GameObject target)
        {
            if (original==null || target == null)
                return null;
                        
            var type = original.GetType();
            var copy = target.GetComponent(type);
            if (copy == null)
                copy = target.AddComponent(type);

            // DeclaredOnly limits the copy to members declared on the component's own type, so
            // fields and properties inherited from base classes keep the target's values.
            var flags = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            var fields = type.GetFields(flags);
            foreach (var field in fields)
            {
                field.SetValue(copy, field.GetValue(original));
            }

            var props = type.GetProperties(flags);
            foreach(var prop in props)
            {
                if (!prop.CanWrite)
                    continue;
                prop.SetValue(copy, prop.GetValue(original, null), null);
            }

            return copy;
        }
        
        private static HashSet<Component> GetComponentsOnGameObjectAsHashset(GameObject go)
        {
            var hashSet = new HashSet<Component>();
            foreach (var component in go.GetComponents<Component>())
            {
                hashSet.Add(component);
            }
            return hashSet;
        }
        
    }
}
