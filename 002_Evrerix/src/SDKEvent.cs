
/// <summary>
/// The events of the platform SDK's sign-in flow, broadcast through Messenger by name.
/// </summary>
public enum SDKEvent
{
    sdk_login,
    sdk_login_callback,
    sdk_get_servers,
    sdk_login_servers_callback,
    sdk_select_server,
    sdk_get_server_url_callback,
    sdk_get_notices,
    sdk_switch_account,
}
