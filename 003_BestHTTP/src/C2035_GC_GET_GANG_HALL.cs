/*
 * Maps message 2035/1052 to gang summary fields followed by a log list; up to cont the layout
 * matches message 2035/1004, then an Int16 count and each listGangLog entry's own encoding take
 * the place of the notice, job and coin fields.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2035/1052, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2035_GC_GET_GANG_HALL : ProtocolBase
{
    public const int CmdKey = 20351052;
    public C2035_GC_GET_GANG_HALL()
    {
    }

    public Int16 status { get; set; }
    public Int64 gangId { get; set; }
    public string gangName { get; set; }
    public Int32 iconId { get; set; }
    public Int32 gangLevel { get; set; }
    public string leaderName { get; set; }
    public Int16 gangNum { get; set; }
    public Int16 gangMaxNum { get; set; }
    public Int32 cont { get; set; }
    /// <summary>
    /// Read always leaves this non-null, possibly empty; Write treats null as an empty list.
    /// </summary>
    public listGangLog[] logList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        gangId = rnp.ReadLong();
        gangName = rnp.ReadString();
        iconId = rnp.ReadInt();
        gangLevel = rnp.ReadInt();
        leaderName = rnp.ReadString();
        gangNum = rnp.ReadShort();
        gangMaxNum = rnp.ReadShort();
        cont = rnp.ReadInt();
        // The count is a signed short; a negative value makes the allocation throw, and otherwise
        // each entry reads its own bytes in order.
        int logList_length = rnp.ReadShort();
        logList = new listGangLog[logList_length];
        for (int i = 0; i < logList_length; i++)
        {
            logList[i] = new listGangLog();
            logList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2035);
        wnp.Write((Int16)1052);
        wnp.Write(status);
        wnp.Write(gangId);
        wnp.Write(gangName);
        wnp.Write(iconId);
        wnp.Write(gangLevel);
        wnp.Write(leaderName);
        wnp.Write(gangNum);
        wnp.Write(gangMaxNum);
        wnp.Write(cont);
        // The length is narrowed to Int16, so a list longer than 32767 entries cannot be sent with
        // a matching count.
        int logList_length = logList == null ? 0 : logList.Length;
        wnp.Write((Int16)logList_length);
        for (int i = 0; i < logList_length; i++)
        {
            logList[i].Write(wnp);
        }
    }
}
