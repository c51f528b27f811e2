
/// <summary>
/// The settings' requests and answers: the player's settings (sound, music) reach SettingVO; a redeemed CDK shows
/// its result. Init registers the answers once, from GameMain.
/// </summary>
public class SettingModel
{
    private static SettingModel instance;

    public static SettingModel Instance
    {
        get { return instance ?? (instance = new SettingModel()); }
    }

    public void Init()
    {
        NetService.Add(C2026_GC_SETTING.CmdKey, m => GlobalData.SettingVo.SetSetting((C2026_GC_SETTING)m));
        NetService.Add(C2026_GC_CDKEY.CmdKey, m => ErrorInfo.Refused(((C2026_GC_CDKEY)m).status));
    }

    public void CG_CDKEY(string cdkey)
    {
        NetService.Send(new C2026_CG_CDKEY_8034 { cdkey = cdkey });
    }

    public void CG_SETTING_OPTION(string setting)
    {
        NetService.Send(new C2026_CG_SETTING_OPTION_8032 { setting = setting });
    }
}
