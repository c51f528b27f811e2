/*
 * Builds and tears down the big-map scene's twelve UI panels. Initialize creates the BigMapLoader
 * and subscribes AfterEnterScene to the bm_fog_of_war_first_time message, so the end of entry is
 * signalled by that message and not by EnterScene itself; Dispose removes the subscription.
 * EnterScene creates the panels one frame apart at fixed window layers and gives every panel
 * except the background a reference to this instance. It then reopens any window GameController
 * saved in LastSceneWindow, broadcasts initBigmapFinish, starts UIPriorityManager and requests the
 * function-permission check, while DestoryScene disposes and destroys whichever panels exist.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BigMapInstance : SceneInstance
{
    public BackgroundPanel backgroundPanel;  // 背景面板
    public SceneCityPanel sceneCityPanel;  // 城市界面
    public BigMapEnterRelic bigMapEnterRelic; // 进入遗迹
    public BigMapEnterBigSail bigMapEnterBigSail; // 进入大航海
    public AutoRoleManager sceneRolePanel;  // 角色管理器
    public SceneTreasurePanel treasurePanel;  // 模式界面
    public FogOfWarPanel fogOfWarPanel;  // 战争迷雾管理器
    public CityGroupPanel sceneCityGroupPanel; // 城市迷雾管理器
    public MainUIPanel mainUIPanel; // 下方行动力栏，士兵栏，船栏
    public CloudSplashPanel cloudSplashPanel;// 云
    public GuidePanel guideNewControl;//新手引导
    public MissionDialogueManager dialogueManager;//剧情对白

    public static BigMapInstance CreateInstance(GameController gameController)
    {
        // The component is obtained through FindAndAddChild under the GameController's object with
        // the name BigMapInstance, and Initialize runs before returning so the loader and the
        // message subscription exist before the caller uses the instance.
        BigMapInstance instance = GameObjectUtility.FindAndAddChild<BigMapInstance>(string.Empty, gameController.gameObject, "BigMapInstance");
        instance.Initialize();
        return instance as BigMapInstance;
    }

    public override void Initialize()
    {
        // sceneLoader is the base-class field; the AddListener call below is paired with
        // RemoveListener in Dispose, which uses the same message name and handler.
        sceneLoader = BigMapLoader.CreateInstance(this);
        // 添加
        Messenger.AddListener("bm_fog_of_war_first_time", AfterEnterScene);
    }

    /// <summary>
    /// Every panel goes through the same steps: build it from a prefab path at a layer, parent it
    /// under that layer's root object, set instance where it has one, call Initialize, then wait
    /// until the end of the frame, so entry takes at least twelve frames. Build order does not
    /// follow layer order: the city panel at Layer14000 is created after the cloud panel at
    /// Layer120000.
    /// </summary>
    public override IEnumerator EnterScene()
    {
        // 初始化背景层
        backgroundPanel = WindowLayer.Builder<BackgroundPanel>("UI/BigMap/BackgroundPanel", WindowLayerDefinition.Layer10000);
        GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer10000), backgroundPanel.gameObject);
        backgroundPanel.Initialize();
        // Set after Initialize, so this offset replaces any local position Initialize gave the
        // background; the treasure panel gets the same treatment with z 500.
        backgroundPanel.transform.localPosition = new Vector3(0, 0, 1000);
        yield return new WaitForEndOfFrame();
        // 进入遗迹
        bigMapEnterRelic = WindowLayer.Builder<BigMapEnterRelic>("UI/BigMap/SceneEnterRelicPanel", WindowLayerDefinition.Layer13000);
        GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer13000), bigMapEnterRelic.gameObject);
        // The back-reference is assigned before Initialize runs, and every later panel keeps that
        // same order.
        bigMapEnterRelic.instance = this;
        bigMapEnterRelic.Initialize();
        yield return new WaitForEndOfFrame();
        // 进入大航海
        bigMapEnterBigSail = WindowLayer.Builder<BigMapEnterBigSail>("UI/BigMap/SceneEnterBigSailPanel", WindowLayerDefinition.Layer12000);
        GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer12000), bigMapEnterBigSail.gameObject);
        bigMapEnterBigSail.instance = this;
        bigMapEnterBigSail.Initialize();
        yield return new WaitForEndOfFrame();
        // 初始化宝箱
        treasurePanel = WindowLayer.Builder<SceneTreasurePanel>("UI/BigMap/SceneTreasurePanel", WindowLayerDefinition.Layer11000);
        GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer11000), treasurePanel.gameObject);
        treasurePanel.instance = this;
        treasurePanel.Initialize();
        treasurePanel.transform.localPosition = new Vector3(0, 0, 500);
        yield return new WaitForEndOfFrame();
        // 角色管理器
        sceneRolePanel = WindowLayer.Builder<AutoRoleManager>("UI/BigMap/SceneRolePanel", WindowLayerDefinition.Layer14100);
        GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer14100), sceneRolePanel.gameObject);
        sceneRolePanel.instance = this;
        sceneRolePanel.Initialize();
        yield return new WaitForEndOfFrame();
        // 迷雾管理器
        fogOfWarPanel = WindowLayer.Builder<FogOfWarPanel>("UI/BigMap/FogOfWarPanel", WindowLayerDefinition.Layer15000);
        GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer15000), fogOfWarPanel.gameObject);
        fogOfWarPanel.instance = this;
        fogOfWarPanel.Initialize();
        yield return new WaitForEndOfFrame();
        // 城市迷雾管理器
        sceneCityGroupPanel = WindowLayer.Builder<CityGroupPanel>("UI/BigMap/SceneCityGroupPanel", WindowLayerDefinition.Layer16000);
        GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer16000), sceneCityGroupPanel.gameObject);
        sceneCityGroupPanel.instance = this;
        sceneCityGroupPanel.Initialize();
        yield return new WaitForEndOfFrame();
        // 行动力注册表及数值显示
        mainUIPanel = WindowLayer.Builder<MainUIPanel>("UI/BigMap/MainUIPanel", WindowLayerDefinition.Layer17000);
        GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer17000), mainUIPanel.gameObject);
        mainUIPanel.instance = this;
        mainUIPanel.Initialize();
        yield return new WaitForEndOfFrame();
        // 初始化云
        cloudSplashPanel = WindowLayer.Builder<CloudSplashPanel>("UI/BigMap/CloudSplashPanel", WindowLayerDefinition.Layer120000);
        GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer120000), cloudSplashPanel.gameObject);
        cloudSplashPanel.instance = this;
        cloudSplashPanel.Initialize();
        yield return new WaitForEndOfFrame();
        // 初始化地点显示界面
        sceneCityPanel = WindowLayer.Builder<SceneCityPanel>("UI/BigMap/SceneCityPanel", WindowLayerDefinition.Layer14000);
        GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer14000), sceneCityPanel.gameObject);
        sceneCityPanel.instance = this;
        sceneCityPanel.Initialize();
        yield return new WaitForEndOfFrame();
        // 新手引导
        guideNewControl = WindowLayer.Builder<GuidePanel>("UI/Guide/GuidePanel", WindowLayerDefinition.Layer30000);
        GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer30000), guideNewControl.gameObject);
        guideNewControl.instance = this;
        guideNewControl.Initialize();
        yield return new WaitForEndOfFrame();
        // 剧情对白
        GameObject dialogueObject = new GameObject("DialogueObject");
        dialogueManager = WindowLayer.Builder<MissionDialogueManager>(dialogueObject, WindowLayerDefinition.Layer100000);
        GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer100000), dialogueManager.gameObject);
        dialogueManager.instance = this;
        dialogueManager.Initialize();
        yield return new WaitForEndOfFrame();
        // 是否进入新的大地图及打开面板
        if (ApplicationGlobal.gameController.LastSceneWindow != null)
        {
            WindowStack.Instance.OpenWindow(ApplicationGlobal.gameController.LastSceneWindow);
            ApplicationGlobal.gameController.LastSceneWindow = null;
        }
        // Sent only after all twelve panel fields are set and initialized, so any listener that
        // reads them through this instance finds them in place.
        Messenger.Broadcast("initBigmapFinish");
        SingletonMono<UIPriorityManager>.Instance.StartWork(); // the queued pop-ups (rewards, level-up) may show now
        // 一切初始化之后开始检测功能权限
        Messenger.Broadcast("fo_need_check_function_open");
    }

    public override void DestoryScene()
    {
        base.DestoryScene();
        // Children of Layer20000 and Layer35000 are cleared wholesale because no field here tracks
        // them; HomesteadInstance, for one, parents its house UI under Layer20000.
        GameObjectUtility.ClearChildGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer20000));
        GameObjectUtility.ClearChildGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer35000));
        // Each panel is null-checked because EnterScene is a coroutine: if it stopped before
        // reaching a panel, that field is still null. Every existing panel is disposed before its
        // GameObject is destroyed.
        if (backgroundPanel != null)
        {
            backgroundPanel.Dispose();
            GameObjectUtility.DestoryGameObject(backgroundPanel.gameObject, false);
        }
        if (sceneCityPanel != null)
        {
            sceneCityPanel.Dispose();
            GameObjectUtility.DestoryGameObject(sceneCityPanel.gameObject, false);
        }
        if (bigMapEnterRelic != null)
        {
            bigMapEnterRelic.Dispose();
            GameObjectUtility.DestoryGameObject(bigMapEnterRelic.gameObject, false);
        }
        if (bigMapEnterBigSail != null)
        {
            bigMapEnterBigSail.Dispose();
            GameObjectUtility.DestoryGameObject(bigMapEnterBigSail.gameObject, false);
        }
        if (sceneRolePanel != null)
        {
            sceneRolePanel.Dispose();
            GameObjectUtility.DestoryGameObject(sceneRolePanel.gameObject, false);
        }
        if (treasurePanel != null)
        {
            treasurePanel.Dispose();
            GameObjectUtility.DestoryGameObject(treasurePanel.gameObject, false);
        }
        if (fogOfWarPanel != null)
        {
            fogOfWarPanel.Dispose();
            GameObjectUtility.DestoryGameObject(fogOfWarPanel.gameObject, false);
        }
        if (sceneCityGroupPanel != null)
        {
            sceneCityGroupPanel.Dispose();
            GameObjectUtility.DestoryGameObject(sceneCityGroupPanel.gameObject, false);
        }
        if (mainUIPanel != null)
        {
            mainUIPanel.Dispose();
            GameObjectUtility.DestoryGameObject(mainUIPanel.gameObject, false);
        }
        if (cloudSplashPanel != null)
        {
            cloudSplashPanel.Dispose();
            GameObjectUtility.DestoryGameObject(cloudSplashPanel.gameObject, false);
        }
        if (guideNewControl != null)
        {
            guideNewControl.Dispose();
            GameObjectUtility.DestoryGameObject(guideNewControl.gameObject, false);
        }
        if (dialogueManager != null)
        {
            dialogueManager.Dispose();
            GameObjectUtility.DestoryGameObject(dialogueManager.gameObject, false);
        }
    }

    /// <summary>
    /// Only drops the message subscription; GameController calls this right after DestoryScene, so
    /// the panels are already gone by then.
    /// </summary>
    public override void Dispose()
    {
        // 移除
        Messenger.RemoveListener("bm_fog_of_war_first_time", AfterEnterScene);
    }
}
