/*
 * Shows the selected general's model and name in the main UI and plays that general's animations.
 * Initialize finds the sibling name label and subscribes to the select-general and play-state
 * messages. A select message looks the id up in the strategos table, records it on the player
 * data, and has the base replace-window model load the matching model path. When loading
 * completes, the overridden callback attaches an animation controller to the model's Animator.
 * Play-state messages go to that controller with the stored model id, and Dispose removes both
 * subscriptions.
 */
using Assets.Scripts.model;
using Assets.Scripts.manager;
using Civil.Const;
using UnityEngine;

public class MainUIGeneralModel : ReplaceWindowModel {

    // 将军Id
    public int GeneralId;
    // 将军模型Id
    public int GeneralModelId;

    private GeneralAnimationController _controller;
    private Animator animator;


    // 将军名字
    public UILabel _generalName;
    readonly string _generalState = "GeneralState";

    public override void Initialize()
    {
        base.Initialize();
        // 获取将军姓名组件
        Transform generalName = transform.parent.Find("Label_Name");
        // The label must be a sibling named Label_Name under this object's parent; Transform.Find
        // returns null when it is absent, and GetComponent on that null throws.
        _generalName = generalName.GetComponent<UILabel>();

        // 播放动作
        Messenger.AddListener<GeneralState>(BattleEvent.PLAY_GENERAL_STATE.ToString(), PlayAnimation);
        // 修改将军
        Messenger.AddListener<int>(BattleEvent.SELECT_GENERAL.ToString(), InitGeneralModel);
    }

    // 初始化将军人物
    public void InitGeneralModel(int generalId) {
        // 通用一：战术大师 没有展示将军立绘 点击防守提示 不会显示将军
        if (GlobalData.SceneVo.FightScript == ConstGlobal.TACTORMASTER_SCRPTID)
        {
            // While the scene's fight script equals ConstGlobal.TACTORMASTER_SCRPTID, the name is
            // cleared and no model is loaded; GeneralId is left unchanged.
            _generalName.text = string.Empty;

            Debug.Log("战术大师   " + generalId);
            return;
        }

        // 相同将领跳出
        if (GeneralId == generalId)
            return;

        // 游戏中选择将军
        GlobalData.PlayerVo.GeneralId = generalId;
        // GeneralId is set before the table lookup, so an id missing from the table still counts
        // as current, and selecting it again returns at the equality check above.
        GeneralId = generalId;

        var general = (StrategosData)DATA.GetItemInFileById("strategos", GeneralId);
        if (general == null)
        {
            _generalName.text = string.Empty;

            Debug.Log("初始化将军失败，将军id不正确!" + GeneralId);
            return;
        }
        GeneralModelId = general.model;

        SetTextureSize(256);
        SetReplaceModelPath("Models/General/" + general.model);
        _generalName.text = general.name;
    }

    // 模型加载完成回调
    protected override void CallbackModelResourceComplete(Object gameobject)
    {
        base.CallbackModelResourceComplete(gameobject);

        // add GeneralAnimationController
        animator = modeHolder.GetComponentInChildren<Animator>();
        if (animator != null)
            _controller = animator.gameObject.AddMissingComponent<GeneralAnimationController>();
        
    }

    // 播放将军动作
    void PlayAnimation(GeneralState state) {
        // State messages that arrive before any model has loaded are dropped here.
        if (_controller != null)
            _controller.PlayAnimation(state, GeneralModelId);
    }

    public override void Dispose()
    {
        Messenger.RemoveListener<GeneralState> (BattleEvent.PLAY_GENERAL_STATE.ToString(), PlayAnimation);
        Messenger.RemoveListener<int>(BattleEvent.SELECT_GENERAL.ToString(), InitGeneralModel);
    }
}

//==========================================================================================
