/*
 * Carries an Int16 status and a listFriend array. Write sends the header shorts 2009 and 6077,
 * then status, an Int16 count and each entry's own Write. Read skips two shorts, reads status and
 * the count, and builds a fresh listFriend for each slot, which then reads its own bytes.
 */
using Net.Package;
using System.Reflection;
using System;

[System.Reflection.ObfuscationAttribute(Exclude=true)]
[CustomLuaClassAttribute]
public class C2009_GC_FRIEND : ProtocolBase
{
    /// <summary>
    /// Equals 2009 * 10000 + 6077, the header pair that Write emits.
    /// </summary>
    public const int CmdKey = 20096077;
    public C2009_GC_FRIEND()
    {
    }
    
    public Int16 status
    {
        get;set;
    }   
    public listFriend[] friendList
    {
        get;set;
    }   
    
    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        int friendList_length = (Int32)rnp.ReadShort();
        friendList = new listFriend[friendList_length];
        for(int i = 0;i < friendList_length;i++)
        {
             friendList[i] = new listFriend();
             friendList[i].Read(rnp);
        }
        
    }
    
    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
            wnp.Write((Int16)2009);
            wnp.Write((Int16)6077);
            wnp.Write(status);

            // A null list is sent as count 0, so Read returns it as an empty array rather than
            // null.
            int friendList_length = friendList == null ? 0 : friendList.Length;
            wnp.Write((Int16)friendList_length) ;
            for(int i = 0; i < friendList_length;i++)
            {
                    friendList[i].Write(wnp);
            }
    }
}
