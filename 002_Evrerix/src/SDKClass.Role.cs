using Civil.Data.Scene;

/// <summary>
/// Tells the native SDK about the player's role when it changes (level up, VIP, server chosen).
/// </summary>
public partial class SDKClass
{
    private void OnLevelup(bool isLevelUp)
    {
        ScenePlayerVO player = GlobalData.PlayerVo;
        if (player == null)
            return;
        SimpleJson.JsonObject json = new SimpleJson.JsonObject();
        json["roleId"] = player.playerId;
        json["roleName"] = player.playerName;
        json["level"] = GlobalData.PlayerVo.Level;
        json["vip"] = GlobalData.VipMng.CurrentVipLevel;
        json["serverName"] = GlobalData.LoginVo.LastServerName;
        json["levelUp"] = isLevelUp;
        sdkCallMethod("OnReport", json.ToString());
    }
}
