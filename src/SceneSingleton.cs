/*
 * Generic base that gives each manager type one lazily found instance per scene. The first read of
 * Instance searches the loaded objects for a T; if there is none, it creates a GameObject named
 * after the type and adds a T to it. The result is cached in a static field that is separate for
 * each T and guarded by a lock.
 */
using UnityEngine;

public class SceneSingleton< T > : OakMonoBehaviour where T : OakMonoBehaviour
{
	protected static T _instance;
	
	protected SceneSingleton()
	{ }

    private static object _lock = new object();
    private static bool _applicationIsQuitting = false;

    public static T Instance
    {
        get
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    // Try to find anywhere
                    _instance = (T)FindObjectOfType(typeof(T));

                    if (_instance == null)
                    {
                        var singleton = new GameObject(typeof(T).Name);
                        _instance = singleton.AddComponent<T>();
                    }
                }
                return _instance;
            }
        }
    }

    public void OnDestroy()
    {
        _applicationIsQuitting = true;
    }
}
