using UnityEngine;
using Civil.Data.Email;

/// <summary>
/// Starts the game: makes the global services (the UI root and its camera, the loading alert, the scene
/// controller, the Lua state with its bindings, the battle's Lua support, and the message handlers of the battle,
/// the first recharge, the cities, the player and the lineup, the queue of pop-ups and the reward summary), enters the login scene, and each frame hands the server's messages to their
/// handlers. A lost connection shows the reconnect dialog, whose retry enters the login scene again.
/// </summary>
public class GameMain : MonoBehaviour
{
    public const string LoadingAlertPath = "UI/Alert/LoadingAlert";
    public const string ReConnectDialogPath = "UI/Alert/ReConnectDialog";
    private static ReConnectDialog reConnectDialog;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        ApplicationGlobal.UIRoot = LayerHolder.UIRoot;
        ApplicationGlobal.MainUICamera = ApplicationGlobal.UIRoot.GetComponentInChildren<Camera>();
        if (ApplicationGlobal.MainUICamera == null)
            ApplicationGlobal.MainUICamera = NGUITools.AddChild(ApplicationGlobal.UIRoot).AddComponent<Camera>();
        ApplicationGlobal.loadingAlert = ResourceLoader.Instantiate(LoadingAlertPath, ApplicationGlobal.UIRoot);
        ApplicationGlobal.gameController = SingletonMono<GameController>.Instance;
        SingletonMono<ScriptManager>.GetInstance();
        // on its own object: a battle turns it on and off (SceneManager), which must not stop the game's loop
        ApplicationGlobal.battleLuaSupport = new GameObject("BattleLuaSupport").AddComponent<BattleLuaSupport>();
        DontDestroyOnLoad(ApplicationGlobal.battleLuaSupport.gameObject);
        FightModel.Instance.Init();
        FirstRechargeModel.Instance.Init();
        CitySystemDataModel.Instance.Init();
        PlayerModel.Instance.Init();
        BattleLineDataModel.Instance.Init();
        BagDataModel.Instance.Init();
        StoreDataModel.Instance.Init();
        VipModel.Instance.Init();
        ShopModel.Instance.Init();
        VipShopModel.Instance.Init();
        RechargeGiftController.Instance.Init();
        GoldenTouchModel.Instance.Init();
        ChatModel.Instance.Init();
        FriendController.Instance.Init();
        EmailController.Instance.Init();
        SettingModel.Instance.Init();
        CardModel.Instance.Init();
        StrategosDataModel.Instance.Init();
        StoneMatrixModel.Instance.Init();
        MissionModel.Instance.Init();
        RankDataModel.Instance.Init();
        ColosseumModel.Instance.Init();
        ScoopDiamondModel.Instance.Init();
        CruciataModel.Instance.Init();
        ConquestModel.Instance.Init();
        GangModel.Instance.Init();
        EscortModel.Instance.Init();
        PyramidMapModel.Instance.Init();
        FuBenCollectModel.Instance.Init();
        BigSailModel.Instance.Init();
        GuideNewData.Init();
        SingletonMono<UIPriorityManager>.GetInstance();
        SingletonMono<CommonPopupWindow>.GetInstance();
        Messenger.RemoveListener("NetEvent_CommunicationDisconnect", OnDisconnect);
        Messenger.AddListener("NetEvent_CommunicationDisconnect", OnDisconnect);
    }

    /// <summary>A lost connection: the reconnect dialog shows its failed state; its retry logs in again as the start does.</summary>
    static void OnDisconnect()
    {
        if (reConnectDialog == null)
        {
            GameObject layer = LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer120000);
            reConnectDialog = WindowLayer.Builder<ReConnectDialog>(ResourceLoader.Instantiate(ReConnectDialogPath, layer), WindowLayerDefinition.Layer120000);
            reConnectDialog.Initialize();
        }
        reConnectDialog.ShowMannualConnect(() =>
        {
            reConnectDialog.HideAll();
            ApplicationGlobal.gameController.EnterScene(SceneDefinition.sdLogin, null, LoadType.ltNormal, true);
        });
    }

    void Start()
    {
        ApplicationGlobal.gameController.EnterScene(SceneDefinition.sdLogin, null, LoadType.ltNormal, true);
    }

    void Update()
    {
        NetService.Update();
    }
}
