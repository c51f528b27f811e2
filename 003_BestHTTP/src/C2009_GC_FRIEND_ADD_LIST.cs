/*
 * Holds an Int16 status and a listFriendMsg array. Write sends the header shorts 2009 and 6093,
 * then status, the array length as an Int16 and each element's own Write. Read skips two shorts,
 * reads status and the count, then allocates that many listFriendMsg objects and has each read
 * itself in turn.
 */
using Net.Package;
using System.Reflection;
using System;

[System.Reflection.ObfuscationAttribute(Exclude=true)]
[CustomLuaClassAttribute]
public class C2009_GC_FRIEND_ADD_LIST : ProtocolBase
{
    /// <summary>
    /// Equals 2009 * 10000 + 6093, Write's header pair.
    /// </summary>
    public const int CmdKey = 20096093;
    public C2009_GC_FRIEND_ADD_LIST()
    {
    }
    
    public Int16 status
    {
        get;set;
    }   
    public listFriendMsg[] friendMsgList
    {
        get;set;
    }   
    
    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        int friendMsgList_length = (Int32)rnp.ReadShort();
        friendMsgList = new listFriendMsg[friendMsgList_length];
        for(int i = 0;i < friendMsgList_length;i++)
        {
             friendMsgList[i] = new listFriendMsg();
             friendMsgList[i].Read(rnp);
        }
        
    }
    
    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
            wnp.Write((Int16)2009);
            wnp.Write((Int16)6093);
            wnp.Write(status);

            // Null is written as count 0 and reads back as an empty array.
            int friendMsgList_length = friendMsgList == null ? 0 : friendMsgList.Length;
            wnp.Write((Int16)friendMsgList_length) ;
            for(int i = 0; i < friendMsgList_length;i++)
            {
                    friendMsgList[i].Write(wnp);
            }
    }
}
