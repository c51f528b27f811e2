using UnityEngine;
using Module.Log;
using Com.Game.Module;
using Mission.Lib;
using Module.MissionGuid.Controller;
using Mission;
using Game.Relic;

/// <summary>
/// 左上角的各种元素：包括玩家信息（头像、昵称、vip）、体力（购买界面）、金币（购买界面）、钻石（购买界面）
/// </summary>
public class MainUIPanel : WindowLayerBase
{
	public BigMapInstance instance;
	public MainUIProperty mainUIProperty;
    public MainUIButton mainUIButton;
    public RedManager redManager;
    public MainUILeftTipButton mainUIButtonLeftTip;
    public MainUITooltip mainUITooltip;
    public FunctionOpen mainUIFunctionOpen;

	public MainUIPanel ()
    {
	}

    /// <summary>
    /// Wraps each child node found by name and initializes it right away; a missing node makes the
    /// cast yield null and the following Initialize call throws, so the node names must match the
    /// prefab.
    /// </summary>
    public override void Initialize()
    {
		mainUIProperty  = ScriptManager.Instance.WrapperScriptBehaviour<MainUIProperty> (Find("MainUIProperty") as GameObject);
        mainUIProperty.Initialize();
        mainUIButton = ScriptManager.Instance.WrapperScriptBehaviour<MainUIButton>(Find("MainUIButton") as GameObject);
        mainUIButton.Initialize();
        redManager = mainUIButton.gameObject.AddMissingComponent<RedManager>();
        redManager.mainUIButton = mainUIButton;
        redManager.Initialize();
        redManager.CheckFriendInviteList();
        redManager.CheckEmailRed();
        mainUIButtonLeftTip = ScriptManager.Instance.WrapperScriptBehaviour<MainUILeftTipButton>(Find("MainUILeftTipButton") as GameObject);
        mainUIButtonLeftTip.Initialize();
        mainUITooltip = ScriptManager.Instance.WrapperScriptBehaviour<MainUITooltip>(Find("MainUITooltip") as GameObject);
        mainUITooltip.Initialize();
        mainUIFunctionOpen = ScriptManager.Instance.WrapperScriptBehaviour<FunctionOpen>(Find("MainUIFunctionOpen") as GameObject);
        mainUIFunctionOpen.Initialize();
        // the recharge gifts on offer, each opening its gift window
        ScriptManager.Instance.WrapperScriptBehaviour<RechargeGiftSmallPanel>(Find("RechargeGiftSmallPanel") as GameObject).Initialize();
    }

    /// <summary>
    /// The parts remove their own listeners in their own Dispose, which runs when the main screen goes (OnDestroy),
    /// so a main screen left for a battle or another scene no longer takes the player's events.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (WindowControl part in new WindowControl[] { mainUIProperty, mainUIButton, mainUIButtonLeftTip, mainUITooltip, mainUIFunctionOpen })
            if ((object)part != null)
                part.Dispose();
    }

    public override void Dispose()
    {
		return;
    }
}
