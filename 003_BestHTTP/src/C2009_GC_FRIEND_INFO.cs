/*
 * Serializes a fixed block of fields (status, playerId, playerName, icon, potency, level,
 * vipLevel, pvpState, signature) followed by two counted arrays, evaluateList of listEvaluate and
 * rankList of listFriendRank. Write emits the header shorts 2009 and 6081, then the fixed fields,
 * then for each array an Int16 count and each element's own Write. Read skips two shorts and walks
 * the same layout, allocating each array from its count before letting every element read itself.
 */
using Net.Package;
using System.Reflection;
using System;

[System.Reflection.ObfuscationAttribute(Exclude=true)]
[CustomLuaClassAttribute]
public class C2009_GC_FRIEND_INFO : ProtocolBase
{
    /// <summary>
    /// Equals 2009 * 10000 + 6081, the header pair that Write emits.
    /// </summary>
    public const int CmdKey = 20096081;
    public C2009_GC_FRIEND_INFO()
    {
    }
    
    public Int16 status
    {
        get;set;
    }   
    public Int64 playerId
    {
        get;set;
    }   
    public string playerName
    {
        get;set;
    }   
    public Int32 icon
    {
        get;set;
    }   
    public Int32 potency
    {
        get;set;
    }   
    public Byte level
    {
        get;set;
    }   
    public Byte vipLevel
    {
        get;set;
    }   
    public Byte pvpState
    {
        get;set;
    }   
    public string signature
    {
        get;set;
    }   
    public listEvaluate[] evaluateList
    {
        get;set;
    }   
    public listFriendRank[] rankList
    {
        get;set;
    }   
    
    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        playerId = rnp.ReadLong();
        playerName = rnp.ReadString();
        icon = rnp.ReadInt();
        potency = rnp.ReadInt();
        level = rnp.ReadByte();
        vipLevel = rnp.ReadByte();
        pvpState = rnp.ReadByte();
        signature = rnp.ReadString();
        int evaluateList_length = (Int32)rnp.ReadShort();
        evaluateList = new listEvaluate[evaluateList_length];
        for(int i = 0;i < evaluateList_length;i++)
        {
             evaluateList[i] = new listEvaluate();
             evaluateList[i].Read(rnp);
        }
        
        // rankList's count is reached only after every listEvaluate element has consumed its
        // bytes, so the two arrays must keep this order in both Read and Write.
        int rankList_length = (Int32)rnp.ReadShort();
        rankList = new listFriendRank[rankList_length];
        for(int i = 0;i < rankList_length;i++)
        {
             rankList[i] = new listFriendRank();
             rankList[i].Read(rnp);
        }
        
    }
    
    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
            wnp.Write((Int16)2009);
            wnp.Write((Int16)6081);
            wnp.Write(status);
            wnp.Write(playerId);
            wnp.Write(playerName);
            wnp.Write(icon);
            wnp.Write(potency);
            wnp.Write((byte)level);
            wnp.Write((byte)vipLevel);
            wnp.Write((byte)pvpState);
            wnp.Write(signature);

            // Null arrays are written as count 0 and come back from Read as empty arrays.
            int evaluateList_length = evaluateList == null ? 0 : evaluateList.Length;
            // The cast to Int16 caps a count at 32767. In an unchecked context, 40000 becomes
            // -25536, and Read would then try to allocate a negative-length array, which throws
            // OverflowException.
            wnp.Write((Int16)evaluateList_length) ;
            for(int i = 0; i < evaluateList_length;i++)
            {
                    evaluateList[i].Write(wnp);
            }


            int rankList_length = rankList == null ? 0 : rankList.Length;
            wnp.Write((Int16)rankList_length) ;
            for(int i = 0; i < rankList_length;i++)
            {
                    rankList[i].Write(wnp);
            }
    }
}
