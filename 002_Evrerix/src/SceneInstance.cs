using System.Collections;
using UnityEngine;

/// <summary>
/// A scene of the game (login, big map, battle, homestead) on its own object under GameController. Initialize
/// makes its loader, which loads what the scene needs and then runs EnterScene; AfterEnterScene tells the game
/// the scene is ready. ExitScene, DestoryScene and Dispose take it down.
/// </summary>
public class SceneInstance : MonoBehaviour
{
    protected SceneLoader sceneLoader;

    public bool IsEntered { get; private set; }

    public virtual void Initialize()
    {
    }

    public virtual IEnumerator EnterScene()
    {
        AfterEnterScene();
        yield return null;
    }

    public virtual void AfterEnterScene()
    {
        IsEntered = true;
        Messenger.Broadcast(SceneLoader.SceneEnteredEvent, (object)name, (object)this);
    }

    public virtual void ExitScene()
    {
    }

    public virtual void DestoryScene()
    {
    }

    public virtual void Dispose()
    {
        if (sceneLoader != null)
            Destroy(sceneLoader);
        sceneLoader = null;
    }
}
