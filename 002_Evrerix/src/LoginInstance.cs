/*
 * Login scene with no panels: EnterScene calls AfterEnterScene at once, and the isFirst flag
 * decides between LoginNoBackgroundLoader and LoginLoader.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoginInstance : SceneInstance
{
    public bool isFirst;

    public static LoginInstance CreateInstance(GameController gameController, bool _isFirst = false)
    {
        LoginInstance instance = GameObjectUtility.FindAndAddChild<LoginInstance>(string.Empty, gameController.gameObject, "LoginInstance");
        // Must be set before Initialize, which reads isFirst to choose the loader.
        instance.isFirst = _isFirst;
        instance.Initialize();
        return instance as LoginInstance;
    }

    public override IEnumerator EnterScene()
    {
        AfterEnterScene();
        yield return null;
    }

    public override void Initialize()
    {
        if (isFirst)
        {
            sceneLoader = LoginNoBackgroundLoader.CreateInstance(this);
        }
        else
        {
            sceneLoader = LoginLoader.CreateInstance(this);
        }
    }
}
