/*
 * Homestead scene: Initialize fixes the Unity scene name and creates its loader, and EnterScene
 * builds the house UI module and instantiates the house manager prefab a frame apart, then calls
 * AfterEnterScene itself. DestoryScene finds those objects again by name to destroy them, then
 * clears the scene's assets and unloads the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class HomesteadInstance : SceneInstance
{
    private TimerTask loadTask;

    private string sceneName;

    public static HomesteadInstance CreateInstance(GameController gameController)
    {
        HomesteadInstance instance = GameObjectUtility.FindAndAddChild<HomesteadInstance>(string.Empty, gameController.gameObject, "HomesteadInstance");
        instance.Initialize();
        return instance as HomesteadInstance;
    }

    public override void Initialize()
    {
        // The same name goes to HomesteadLoader here and to ClearAsset and UnloadScene in
        // DestoryScene, so all three must agree.
        sceneName = "DGYZ_JiaYuan01";
        sceneLoader = HomesteadLoader.CreateInstance(this, sceneName);
    }

    public override IEnumerator EnterScene()
    {
        yield return new WaitForEndOfFrame();
        // 初始系统按钮界面
        HouseUIModule houseUI = WindowLayer.Builder<HouseUIModule>("UI/House/HouseUIModule", WindowLayerDefinition.Layer20000);
        // DestoryScene finds this object by the name HouseUIModule, so renaming it here would
        // leave it alive after the scene is destroyed.
        houseUI.gameObject.name = "HouseUIModule";
        GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer20000), houseUI.gameObject);
        houseUI.Initialize();
        yield return new WaitForEndOfFrame();
        // 管理类对象
        GameObject go = ResourceLoader.Instantiate("UI/House/HouseManager");
        // Named for the same reason: DestoryScene looks up HouseManager by name.
        go.name = "HouseManager";
        yield return new WaitForEndOfFrame();
        //结束通知
        this.AfterEnterScene();
    }

    public override void DestoryScene()
    {
        base.DestoryScene();
        SingletonMono<AssetLoader>.Instance.ClearAsset(sceneName, true);
        // 释放管理
        GameObject houseMan = GameObjectUtility.Find("HouseManager", null, true);
        if (houseMan != null)
        {
            GameObjectUtility.DestoryGameObject(houseMan, false);
        }
        // 释放ui
        GameObject houseUI = GameObjectUtility.Find("HouseUIModule", null, true);
        if (houseUI != null)
        {
            GameObjectUtility.DestoryGameObject(houseUI, false);
        }
        // 释放场景
        GameObject sceneMap = GameObjectUtility.Find("SceneMap", null, true);
        GameObjectUtility.DestoryGameObject(sceneMap, false);
        // 释放
        UnityEngine.SceneManagement.SceneManager.UnloadScene(sceneName);
    }
}
