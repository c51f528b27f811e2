using UnityEngine;

/// <summary>
/// A MonoBehaviour with one instance: Instance finds it in the scene, or makes it on a GameObject of its own that
/// survives scene changes, and runs Initialize once on it.
/// </summary>
public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;
    private bool initialized;

    public static T Instance
    {
        get { return GetInstance(); }
    }

    public static T GetInstance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType<T>();
            if (instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                instance = go.AddComponent<T>();
            }
        }
        SingletonMono<T> self = instance as SingletonMono<T>;
        if (self != null && !self.initialized)
        {
            self.initialized = true;
            self.Initialize();
        }
        return instance;
    }

    public virtual void Initialize()
    {
    }

    /// <summary>Drops the instance and its GameObject; the next Instance makes a new one.</summary>
    public virtual void Destroy()
    {
        if (instance == this)
            instance = null;
        Destroy(gameObject);
    }
}
