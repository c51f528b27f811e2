public class ConquestRankSingleItemVO {
    /// <summary> 玩家段位 </summary>
    public short ranking;

    /// <summary> 玩家Id </summary>
    public long playerId;

    /// <summary> 玩家头像 </summary>
    public int playerIcon;

    /// <summary> 玩家别名 </summary>
    public string playerName;

    /// <summary> 玩家区服Id </summary>
    public int serverId;

    /// <summary> 玩家区服名字 </summary>
    public string serverName;

    /// <summary> 玩家 积分 </summary>
    public int integral;

    public int danGrading;   // 段位

    public ConquestRankSingleItemVO() {
    }

    public void SetData(listCrossServerRanklist value) {
        ranking = value.ranking;
        playerId = value.playerId;
        playerIcon = value.icon;
        playerName = value.name;
        serverId = value.server;
        serverName = value.serverName;
        integral = value.integral;
        // The tier is worked out on the client from the score. This needs ConqMng to have parsed
        // the rank table already, otherwise it falls back to 1.
        danGrading = GlobalData.ConqMng.GetRankIdByScore(integral);   // 段位
    }
}
