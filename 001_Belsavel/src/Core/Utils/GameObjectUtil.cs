/*
 * Reuses plain GameObjects through ObjectPool under one pool name. The getters take a pooled
 * object or create a new one, and DestroyOrAddToObjectPool strips and resets an object before
 * trying to return it to the pool, destroying it if the pool refuses. FindWithWildcard resolves a
 * star-separated path by searching under each previous match.
 */
using System;
using UnityEngine;



namespace Belsavel.Core.Utils
{
/// <summary>
///  Helper function for Gameobjects
/// </summary>
public class GameObjectUtil
{
    public static string OBJECT_POOL_NAME = "GameObjectUtil";

    /// <summary>
    /// Returns a GO from the object pool, if it can. Otherwise it returns a new GO.
    /// </summary>
    public static GameObject GetGameObject()
    {
        GameObject objectFromPool = ObjectPool.Instance.InstantiateObject(OBJECT_POOL_NAME);
        return (objectFromPool != null) ? objectFromPool : new GameObject();
    }

    /// <summary>
    /// Returns a GO from the object pool with the given name.
    /// </summary>
    public static GameObject GetGameObjectWithName(string name)
    {
        GameObject newGo = GetGameObject();
        newGo.name = name;

        return newGo;
    }

    /// <param name="path">Supports wildcards with the * operator.</param>
    public static GameObject FindWithWildcard(string path)
    {
        char[] charsToSplitOn = new char[] {'*'};
        // For example, "UI*Panel*Button" finds UI at the root, then Panel anywhere beneath it,
        // then Button beneath that; any missing step returns null.
        string[] splitPath = path.Split(charsToSplitOn);

        GameObject foundNode = GameObject.Find(splitPath[0]);
        for (int i = 1; i < splitPath.Length; i++)
        {
            if (foundNode == null) return null;
            foundNode = foundNode.FindRecursively(splitPath[i]);
        }
        return foundNode;
    }

    /// <summary>
    /// Resets the go parameters and either places it in the object pool or destroys it.
    /// </summary>
    public static void DestroyOrAddToObjectPool(GameObject gameObject)
    {
        if (gameObject == null) return;
            
        // Components and transform are reset first, so a later getter receives a bare object at
        // the origin with unit scale.
        gameObject.DestroyAllMonobehaviours();
        gameObject.transform.position = Vector3.zero;
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localScale = Vector3.one;
        gameObject.transform.rotation = Quaternion.identity;
        gameObject.transform.localRotation = Quaternion.identity;

        const int MAX_POOLED_OBJECTS = 100;
        // At most 100 objects are kept under this pool name; when the pool does not accept the
        // object, it is destroyed instead.
        bool successfullyAdded = ObjectPool.Instance.AddObjectAsync(gameObject, OBJECT_POOL_NAME, MAX_POOLED_OBJECTS);

        if (successfullyAdded)
        {
            gameObject.name = "GameObject";
            gameObject.DestroyAllChildren();
        }
        else
        {
            GameObject.Destroy(gameObject);
        }
    }
}
}
