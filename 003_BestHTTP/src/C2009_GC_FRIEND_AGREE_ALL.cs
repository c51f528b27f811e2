/*
 * Message 2009/6126 holds a status short and a short-counted array of listFriend. Read allocates
 * the array from the count and lets each listFriend read itself. Write sends null as a count of 0
 * and then each entry.
 */
using Net.Package;
using System;

/// <summary>
/// The friends every invite accepted added (2009/6126): its status and their list.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2009_GC_FRIEND_AGREE_ALL : ProtocolBase
{
    /// <summary>
    /// Equals 2009 * 10000 + 6126.
    /// </summary>
    public const int CmdKey = 20096126;
    public C2009_GC_FRIEND_AGREE_ALL()
    {
    }

    public Int16 status { get; set; }
    public listFriend[] friendList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        // A negative count would make the allocation throw before any friend is read.
        int friendList_length = rnp.ReadShort();
        friendList = new listFriend[friendList_length];
        for (int i = 0; i < friendList_length; i++)
        {
            friendList[i] = new listFriend();
            friendList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2009);
        wnp.Write((Int16)6126);
        wnp.Write(status);
        int friendList_length = friendList == null ? 0 : friendList.Length;
        wnp.Write((Int16)friendList_length);
        for (int i = 0; i < friendList_length; i++)
            friendList[i].Write(wnp);
    }
}
