using System.Collections.Generic;

/// <summary>
/// The player's friends, the requests to him, the players the server introduces or found, and the details of the
/// player looked at.
/// </summary>
public class FriendManager : IDispose
{
    // a friend's line state as the friend item reads it (1: off line)
    public const int OnLine = 0;
    public const int OffLine = 1;

    public List<FriendItemData> FriendList = new List<FriendItemData>();
    public List<FriendInviteData> InviteList = new List<FriendInviteData>();
    public List<object> IntroduceList = new List<object>();
    public List<object> PlayerList = new List<object>();
    public FriendDetail FriendDetailData = new FriendDetail();
    public bool IsInitData;
    private long lookPlayerId;

    /// <summary>The player whose strategos are looked at; another one drops the details of the last.</summary>
    public long LookPlayerId
    {
        get { return lookPlayerId; }
        set
        {
            if (value != lookPlayerId)
                FriendDetailData = new FriendDetail();
            lookPlayerId = value;
        }
    }
    /// <summary>The most friends the player may have, as the server tells (C2009_GC_FRIEND_UPPER_LIMIT).</summary>
    public int MaxFriendNum;

    /// <summary>The friends, those on line first, then by level (highest first).</summary>
    public List<FriendItemData> FriendOrderList
    {
        get
        {
            List<FriendItemData> list = new List<FriendItemData>(FriendList);
            list.Sort((a, b) => a.OnLineState != b.OnLineState ? b.OnLineState.CompareTo(a.OnLineState) : b.Level.CompareTo(a.Level));
            return list;
        }
    }

    public FriendItemData GetFriendById(long playerId)
    {
        return FriendList.Find(f => f.PlayerId == playerId);
    }

    public List<FriendItemData> OnLineFriendList()
    {
        return FriendList.FindAll(f => f.OnLineState == OnLine);
    }

    public override void Dispose(bool gc = false)
    {
        FriendList.Clear();
        InviteList.Clear();
        IntroduceList.Clear();
        PlayerList.Clear();
        FriendDetailData = new FriendDetail();
        IsInitData = false;
    }
}
