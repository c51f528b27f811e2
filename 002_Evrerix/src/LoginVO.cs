using System.Collections.Generic;

/// <summary>
/// The sign-in: the platform account (user id, auth key), the servers on offer and the last one played.
/// </summary>
public class LoginVO
{
    public class ServerList
    {
        public short serverId;
        public string name;
        public string Ip;
        public int port;
        public int Status;
        public string tip;
    }

    public int Platform;
    public string Userid;
    public string AuthKey;
    public bool IsLinkedSDK;
    public int LastServerId;
    public string LastServerName;
    public Dictionary<short, ServerList> ServersList = new Dictionary<short, ServerList>();
    public ServerList[] SDKServersList;
}
