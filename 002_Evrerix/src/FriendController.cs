
/// <summary>
/// Sends the requests of friends to the server.
/// </summary>
public class FriendController
{
    private static FriendController instance;

    public static FriendController Instance
    {
        get { return instance ?? (instance = new FriendController()); }
    }

    public void CG_FRIEND()
    {
        NetService.Send(new C2009_CG_FRIEND_6076());
    }

    public void CG_FRIEND_ADD(long playerId)
    {
        NetService.Send(new C2009_CG_FRIEND_ADD_6084 { playerId = playerId });
    }

    public void CG_FRIEND_ADD_AGREE(long playerId)
    {
        NetService.Send(new C2009_CG_FRIEND_ADD_AGREE_6087 { playerId = playerId });
    }

    public void CG_FRIEND_ADD_LIST()
    {
        NetService.Send(new C2009_CG_FRIEND_ADD_LIST_6092());
    }

    public void CG_FRIEND_ADD_REFUSE(long playerId)
    {
        NetService.Send(new C2009_CG_FRIEND_ADD_REFUSE_6089 { playerId = playerId });
    }

    public void CG_FRIEND_APPLY_AGREE_ALL()
    {
        NetService.Send(new C2009_CG_FRIEND_APPLY_AGREE_ALL_6124());
    }

    public void CG_FRIEND_CLEAR_ADD_LIST()
    {
        NetService.Send(new C2009_CG_FRIEND_CLEAR_ADD_LIST_6094());
    }

    public void CG_FRIEND_DETAIL(long playerId)
    {
        NetService.Send(new C2009_CG_FRIEND_DETAIL_6119 { playerId = playerId });
    }

    public void CG_FRIEND_FIND(string playerName)
    {
        NetService.Send(new C2009_CG_FRIEND_FIND_6117 { playerName = playerName });
    }

    public void CG_FRIEND_PVP(long playerId)
    {
        NetService.Send(new C2009_CG_FRIEND_PVP_6099 { playerId = playerId });
    }

    public void CG_FRIEND_PVP_AGREE(long playerId)
    {
        NetService.Send(new C2009_CG_FRIEND_PVP_AGREE_6105 { playerId = playerId });
    }

    public void CG_FRIEND_PVP_REFUSE(long playerId)
    {
        NetService.Send(new C2009_CG_FRIEND_PVP_REFUSE_6110 { playerId = playerId });
    }

    public void CG_FRIEND_RECOMMEND()
    {
        NetService.Send(new C2009_CG_FRIEND_RECOMMEND_6078());
    }

    public void CG_FRIEND_REMOVE(long playerId)
    {
        NetService.Send(new C2009_CG_FRIEND_REMOVE_6096 { playerId = playerId });
    }
}
