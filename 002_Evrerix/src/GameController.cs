/*
 * Singleton that owns the one active scene instance and switches between login, big map, battle
 * and homestead scenes. EnterScene notifies listeners, exits the current scene, destroys and
 * disposes it, clears assets, and only then builds the next one through that type's
 * CreateInstance. Registered listeners receive exit and destroy events in registration order.
 * LastSceneWindow is a public slot that BigMapInstance reads and clears after its panels are
 * built.
 */
using UnityEngine;
using System.Collections.Generic;

[CustomLuaClassAttribute]
public class GameController : SingletonMono<GameController>
{
    /// <summary>
    /// Assigned in Initialize; EnterScene logs through it, so Initialize must run first.
    /// </summary>
    protected static Logger log;
    private SceneInstance lastSceneInstance;
    private SceneInstance sceneInstance;
    /// <summary>
    /// Null entries are skipped by Notify; Add accepts duplicates, so a listener added twice is
    /// notified twice, and each RemoveListener call removes one entry.
    /// </summary>
    private List<SceneListener> sceneListeners = new List<SceneListener>(); //场景更新监听者
    public SceneDefinition sceneDefinition;   //进入的场景是什么(大地图，战斗)

    public WindowRes LastSceneWindow;

    public override void Initialize()
    {
        log = SingletonMono<LoggerFactory>.GetInstance().GetLogger(typeof(GameController));
    }

    public void AddListener(SceneListener listener)
    {
        sceneListeners.Add(listener);
    }

    public void RemoveListener(SceneListener listener)
    {
        sceneListeners.Remove(listener);
    }
    /// <summary>
    /// 通知进入或者退出场景
    /// </summary>
    /// <param name="evt"></param>
    private void Notify(SceneEvent evt, SceneInstance instance)
    {
        for (int i = 0; i < sceneListeners.Count; i++)
        {
            SceneListener listener = sceneListeners[i];

            if (listener == null)
            {
                continue;
            }

            listener.Event(evt);
        }
    }
    /// <summary>
    /// 进入场景
    /// </summary>
    public void EnterScene(SceneDefinition sceneDefine, string sceneName = null, LoadType loadType = LoadType.ltNormal, bool isFirst = false)
    {
        log.Debug("EnterScene " + sceneDefine.ToString() + " name : " + sceneName);

        // On the first call there is no scene yet, so only CreateScene runs.
        if (sceneInstance != null)
        {
            Notify(SceneEvent.seExit, this.sceneInstance);
            sceneInstance.ExitScene();
            // Kept in lastSceneInstance because DelayDestoryScene works on that field, not on
            // sceneInstance.
            this.lastSceneInstance = sceneInstance;
            DelayDestoryScene();
        }

        CreateScene(sceneDefine, sceneName, loadType, isFirst);
    }

    /// <summary>
    /// 延期删除上个场景
    /// </summary>
    private void DelayDestoryScene()
    {
        // Runs synchronously within EnterScene, so the old scene is destroyed and disposed before
        // the new one is created.
        if (lastSceneInstance != null)
        {
            // 退出场景
            Notify(SceneEvent.seDestory, lastSceneInstance);
            lastSceneInstance.DestoryScene();
            lastSceneInstance.Dispose();
        }

        GameObjectUtility.DestoryGameObject(lastSceneInstance.gameObject, false);

        // Resources.UnloadUnusedAssets frees only assets nothing still references, so it runs
        // after the loader's assets are cleared.
        SingletonMono<AssetLoader>.Instance.ClearAssets();
        Resources.UnloadUnusedAssets();
    }

    private void CreateScene(SceneDefinition sceneDefine, string sceneName, LoadType loadType, bool isFirst)
    {
        sceneDefinition = sceneDefine;
        switch (sceneDefine)
        {
            case SceneDefinition.sdBattle:
                sceneInstance = WarInstance.CreateInstance(this, sceneName, loadType);
                break;

            case SceneDefinition.sdBigMap:
                sceneInstance = BigMapInstance.CreateInstance(this);
                break;

            case SceneDefinition.sdLogin:
                // On the first login the window, audio, tooltip, alert and priority-manager
                // cleanup is skipped; the loading alert is destroyed either way.
                if (!isFirst)
                {
                    WindowStack.Instance.DestoryAll();
                    AudioPlayer.instance.CloseBackgroundMusic();
                    ApplicationGlobal.tooltip.CloseAllTipsPanel();
                    ApplicationGlobal.alert.CloseAllAlertPanel();
                    SingletonMono<UIPriorityManager>.Instance.Reset();
                }
                GameObject.Destroy(ApplicationGlobal.loadingAlert.gameObject);
                sceneInstance = LoginInstance.CreateInstance(this, isFirst);
                break;

            case SceneDefinition.sdHomestead:
                sceneInstance = HomesteadInstance.CreateInstance(this);
                break;
        }
    }

    public SceneInstance GetSceneInstance()
    {
        return sceneInstance;
    }
}
