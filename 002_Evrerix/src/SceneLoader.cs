using System.Collections;
using UnityEngine;

/// <summary>
/// Loads a scene for its SceneInstance, on the instance's object: once the frame after it was made comes, it
/// loads (Load, a coroutine each loader fills) and then runs the instance's EnterScene.
/// </summary>
public class SceneLoader : MonoBehaviour
{
    /// <summary>What Messenger broadcasts (scene name, instance) when a scene is entered.</summary>
    public const string SceneEnteredEvent = "scene_entered";

    protected SceneInstance instance;

    public bool Loaded { get; private set; }

    protected static T Create<T>(SceneInstance owner) where T : SceneLoader
    {
        T loader = owner.gameObject.AddComponent<T>();
        loader.instance = owner;
        return loader;
    }

    private IEnumerator Start()
    {
        yield return StartCoroutine(Load());
        Loaded = true;
        yield return StartCoroutine(instance.EnterScene());
        Entered();
    }

    /// <summary>Runs once the scene has been entered.</summary>
    protected virtual void Entered()
    {
    }

    protected virtual IEnumerator Load()
    {
        yield return null;
    }
}
