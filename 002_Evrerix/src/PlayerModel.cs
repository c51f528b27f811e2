
/// <summary>
/// Sends the requests of the player to the server, and takes its answers about the player's gold, diamonds,
/// stamina, rank score, level and experience, and the cross-server conquest ranking, into <see cref="GlobalData.PlayerVo"/>, telling the main screen, and its
/// rewards into the output totals, which a battle's result and the reward summary show.
/// </summary>
public class PlayerModel
{
    private static PlayerModel instance;

    public static PlayerModel Instance
    {
        // Created on first access and kept for the rest of the run.
        get { return instance ?? (instance = new PlayerModel()); }
    }

    /// <summary>Whether a request of this model waits for its answer.</summary>
    public bool isRequest;

    /// <summary>Registers the answers; called once at start.</summary>
    public void Init()
    {
        // Each handler writes the server's value into GlobalData.PlayerVo before broadcasting, so
        // listeners read the new value.
        NetService.Add(C2001_GC_UPDATE_GOLD.CmdKey, m =>
        {
            GlobalData.PlayerVo.gold = ((C2001_GC_UPDATE_GOLD)m).gold;
            Messenger.Broadcast<int>(PlayerEvent.Gold_Change.ToString(), GlobalData.PlayerVo.gold);
        });
        NetService.Add(C2001_GC_UPDATE_DIAMOND.CmdKey, m =>
        {
            GlobalData.PlayerVo.diamond = ((C2001_GC_UPDATE_DIAMOND)m).diamond;
            Messenger.Broadcast<int>(PlayerEvent.Diamond_Change.ToString(), GlobalData.PlayerVo.diamond);
        });
        NetService.Add(C2001_GC_UPDATE_RATION.CmdKey, m =>
        {
            C2001_GC_UPDATE_RATION msg = (C2001_GC_UPDATE_RATION)m;
            // The maximum is set before PowerChange, so its broadcast carries the new maximum with
            // the current ration.
            GlobalData.PlayerVo.MaxPower = msg.max_ration;
            PowerChange(msg.ration, false);
        });
        NetService.Add(C2001_GC_BUY_RATIONS.CmdKey, m =>
        {
            C2001_GC_BUY_RATIONS msg = (C2001_GC_BUY_RATIONS)m;
            GlobalData.PlayerVo.RemainingPurchaseFatigueTime = msg.times;
            // Passing true lets Power_Change listeners tell a purchase from a plain ration update.
            PowerChange(msg.ration, true);
        });
        NetService.Add(C2001_GC_BASIS.CmdKey, m =>
        {
            GlobalData.PlayerVo.Basis = ((C2001_GC_BASIS)m).basis;
            Messenger.Broadcast(PlayerEvent.CALLBACK_DanGrading.ToString());
        });
        NetService.Add(C2021_GC_LEVEL_INFO.CmdKey, m =>
        {
            // LevelChange gets false here, so a full level info message is never reported as an
            // upgrade.
            GlobalData.PlayerVo.InitExp((C2021_GC_LEVEL_INFO)m);
            LevelChange(false);
        });
        NetService.Add(C2021_GC_LEVEL_GET_EXP.CmdKey, m =>
        {
            C2021_GC_LEVEL_GET_EXP msg = (C2021_GC_LEVEL_GET_EXP)m;
            GlobalData.PlayerVo.UpdateExp(msg);
            // A nonzero upgrade means this experience raised the level; the flag goes out with
            // ROLE_EXP1.
            LevelChange(msg.upgrade != 0);
        });
        NetService.Add(C2001_GC_CROSS_SERVER_RANKLIST_LIST.CmdKey, m =>
        {
            GlobalData.ConquestCrossServerRankListVO.SetData((C2001_GC_CROSS_SERVER_RANKLIST_LIST)m);
            Messenger.Broadcast(ConquestEvent.CONQUEST_RANK_LIST_UPDATE.ToString());
        });
        NetService.Add(C2001_GC_PLAYER_UPDATE_NAME.CmdKey, m =>
        {
            C2001_GC_PLAYER_UPDATE_NAME msg = (C2001_GC_PLAYER_UPDATE_NAME)m;
            GlobalData.CitySystemVo.UpdateHoldCity(msg); // the cities he holds take his new name
            // Renames of other players stop after the city update. Only the own id changes
            // playerName and sends both rename events.
            if (msg.playerId != GlobalData.PlayerVo.playerId)
                return;
            GlobalData.PlayerVo.playerName = msg.name;
            Messenger.Broadcast(PlayerInformationEvent.EditorNameCallback.ToString());
            Messenger.Broadcast(PlayerInformationEvent.Change_Player_Name.ToString());
        });
        NetService.Add(C2001_GC_GET_RATION_CD.CmdKey, m => TimeManager.Instance.SetNextFatigue(((C2001_GC_GET_RATION_CD)m).cdTime));
        NetService.Add(C2001_GC_PLAYER_UPDATE_ICON.CmdKey, m =>
        {
            GlobalData.PlayerVo.playerIconId = ((C2001_GC_PLAYER_UPDATE_ICON)m).iconId;
            Messenger.Broadcast(PlayerInformationEvent.UpdateIcon.ToString());
        });
        NetService.Add(C2001_GC_PUSH_SWORD.CmdKey, m => GlobalData.PlayerVo.UpdateSword((C2001_GC_PUSH_SWORD)m));
        NetService.Add(C2001_GC_CDK.CmdKey, m =>
        {
            // An isOpen of 1 turns CDK on; any other value turns it off.
            GlobalData.PlayerVo.CDK = ((C2001_GC_CDK)m).isOpen == 1;
            Messenger.Broadcast(PlayerEvent.UPDATE_CDK.ToString());
        });
        NetService.Add(C2001_GC_OUTPUT.CmdKey, m =>
        {
            // a fight's output: its source is the fight it came from
            GlobalData.OutputDataMng.AddRewards(((C2001_GC_OUTPUT)m).rewardList);
            // Unlike Rewards, OutputTotal is not cleared first, so a fight's output adds onto what
            // the total already holds.
            GlobalData.OutputDataMng.OutputTotal.Source = GlobalData.SceneVo.FightScript;
        });
        // General rewards carry no output id, so 0 goes out with the UNIFY_AWARD broadcast.
        NetService.Add(C2001_GC_REWARDS.CmdKey, m => Rewards(((C2001_GC_REWARDS)m).rewardList, 0));
        NetService.Add(C2001_GC_OUTPUT_REWARD.CmdKey, m => Rewards(((C2001_GC_OUTPUT_REWARD)m).rewardList, ((C2001_GC_OUTPUT_REWARD)m).outputId));
    }

    private void Rewards(RewardList[] rewards, int outputId)
    {
        // Clearing first makes the summary show only this reward list, not output gathered
        // earlier.
        GlobalData.OutputDataMng.OutputTotal.Clear();
        GlobalData.OutputDataMng.AddRewards(rewards);
        Messenger.Broadcast<int>(UnifyAwardEvent.UNIFY_AWARD.ToString(), outputId);
    }

    private void PowerChange(int ration, bool bought)
    {
        GlobalData.PlayerVo.CurrPower = ration;
        Messenger.Broadcast(PlayerEvent.Power_Change.ToString(), GlobalData.PlayerVo.CurrPower, GlobalData.PlayerVo.MaxPower, bought);
    }

    private void LevelChange(bool upgrade)
    {
        // Runs on every level message, so functions up to the current level are opened whether or
        // not the level rose.
        GlobalData.FunctionOpenVO.OpenByLevel(GlobalData.PlayerVo.Level);
        Messenger.Broadcast<bool>(RoleEvent.ROLE_EXP1.ToString(), upgrade);
    }

    public void CG_BUY_RATIONS()
    {
        NetService.Send(new C2001_CG_BUY_RATIONS_126());
    }

    public void CG_CROSS_SERVER_RANKLIST_LIST()
    {
        NetService.Send(new C2001_CG_CROSS_SERVER_RANKLIST_LIST_141());
    }

    /// <summary>
    /// Nothing is stored here. The ration countdown is set only when a C2001_GC_GET_RATION_CD
    /// message reaches its handler.
    /// </summary>
    public void CG_GET_RATION_CD()
    {
        NetService.Send(new C2001_CG_GET_RATION_CD_153());
    }

    public void CG_PLAYER_UPDATE_ICON(int iconId)
    {
        NetService.Send(new C2001_CG_PLAYER_UPDATE_ICON_119 { iconId = iconId });
    }

    /// <summary>
    /// PlayerVo.playerName is not changed here, only when a C2001_GC_PLAYER_UPDATE_NAME message for
    /// the own id arrives.
    /// </summary>
    public void CG_PLAYER_UPDATE_NAME(string playerName)
    {
        NetService.Send(new C2001_CG_PLAYER_UPDATE_NAME_121 { playerName = playerName });
    }
}
