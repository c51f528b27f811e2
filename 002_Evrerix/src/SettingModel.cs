
/// <summary>
/// Sends the requests of settings to the server.
/// </summary>
public class SettingModel
{
    private static SettingModel instance;

    public static SettingModel Instance
    {
        get { return instance ?? (instance = new SettingModel()); }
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
