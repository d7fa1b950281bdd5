using UnityEngine;

/// <summary>
/// A component of which one instance is used. Instance returns the live one, looking it up in the
/// scene, and creates it on a new persistent game object when there is none.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = (T)FindObjectOfType(typeof(T));
                if (_instance == null)
                {
                    GameObject singleton = new GameObject(typeof(T).Name);
                    _instance = singleton.AddComponent<T>();
                    DontDestroyOnLoad(singleton);
                }
            }
            return _instance;
        }
    }

    public static bool IsInstantiated()
    {
        if (_instance == null)
        {
            _instance = (T)FindObjectOfType(typeof(T));
        }
        return _instance != null;
    }

    protected virtual void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }
}
