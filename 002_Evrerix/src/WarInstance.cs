/*
 * Battle scene: CreateInstance stores the scene name and load type before Initialize passes them
 * to WarSceneLoader. EnterScene clears the window stack, starts the UI priority manager, adds
 * effect, operation, scene and drag-and-drop components to this object, builds the battle and
 * guide panels, then calls AfterEnterScene. ExitScene clears battle data, and DestoryScene frees
 * the scene's assets, its named root objects, both panels and the Unity scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WarInstance : SceneInstance
{
    public MainUIBattlePanel mainUIBattlePanel;
    public EffectManager effectManager;
    public OpController opController;
    public DragAndDropManager dragAndDropManager;
    /// <summary>
    /// A game component of its own, not UnityEngine.SceneManagement, which is why DestoryScene
    /// writes the Unity namespace in full.
    /// </summary>
    public SceneManager sceneManager;
    public BattleGuidePanel battleGuidePanel;
    private string sceneName;
    private LoadType loadType;

    public static WarInstance CreateInstance(GameController gameController, string _sceneName, LoadType _loadType)
    {
        WarInstance instance = GameObjectUtility.FindAndAddChild<WarInstance>(string.Empty, gameController.gameObject, "WarInstance");
        // Both fields must be set before Initialize, which reads them to create the loader.
        instance.sceneName = _sceneName;
        instance.loadType = _loadType;
        instance.Initialize();
        return instance as WarInstance;
    }

    public override void Initialize()
    {
        sceneLoader = WarSceneLoader.CreateInstance(this, sceneName, loadType);
    }

    public override IEnumerator EnterScene()
    {
        WindowStack.Instance.DestoryAll();
        yield return new WaitForEndOfFrame();
        SingletonMono<UIPriorityManager>.Instance.StartWork();
        // 初始管理引擎
        effectManager = gameObject.AddComponent<EffectManager>();
        opController = gameObject.AddComponent<OpController>();
        sceneManager = gameObject.AddComponent<SceneManager>();
        // The scene manager gets a back-reference to this instance before the panels are built.
        sceneManager.warInstance = this;
        dragAndDropManager = gameObject.AddComponent<DragAndDropManager>();
        // 初始界面
        mainUIBattlePanel = WindowLayer.Builder<MainUIBattlePanel>("UI/Battle/MainUIBattlePanel", WindowLayerDefinition.Layer17000);
        GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer17000), mainUIBattlePanel.gameObject);
        mainUIBattlePanel.Initialize();
        battleGuidePanel = WindowLayer.Builder<BattleGuidePanel>("UI/Battle/BattleGuidePanel", WindowLayerDefinition.Layer30000);
        GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer30000), battleGuidePanel.gameObject);
        battleGuidePanel.Initialize();
        yield return new WaitForEndOfFrame();
        AfterEnterScene();
    }

    public override void ExitScene()
    {
        base.ExitScene();
        GlobalData.ClearBattleData(); 
    }

    public override void DestoryScene()
    {
        base.DestoryScene();
        // 设置本场景资源的自动释放
        SingletonMono<AssetLoader>.Instance.ClearAsset(WarSceneLoader.GetScenePath(sceneName), true);
        // 自动释放默认场景个object
        string[] rootList = { "BattleEffect", "BattleTroop", "SceneMap", "SceneEffect" };
        for (int i = 0; i < rootList.Length; ++i)
        {
            string treeName = rootList[i];
            DestorySceneObjetByName(treeName);
        }
        if (mainUIBattlePanel != null)
            GameObjectUtility.DestoryGameObject(mainUIBattlePanel.gameObject, false);
        if (battleGuidePanel != null)
        {
            GameObjectUtility.DestoryGameObject(battleGuidePanel.gameObject, false);
            battleGuidePanel = null;
        }

        UnityEngine.SceneManagement.SceneManager.UnloadScene(sceneName);
    }

    private void DestorySceneObjetByName(string name)
    {
        GameObject go = GameObjectUtility.Find(name, null, false);
        if (go != null)
            GameObjectUtility.DestoryGameObject(go, false);
    }


}
