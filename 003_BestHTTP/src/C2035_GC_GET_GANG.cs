/*
 * Maps message 2035/1004 to a flat record of twelve fields after the header: status, gangId,
 * gangName, iconId, gangLevel, leaderName, gangNum, gangMaxNum, cont, gangNotice, job and
 * gangCoin, each in a fixed type and position.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2035/1004, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2035_GC_GET_GANG : ProtocolBase
{
    public const int CmdKey = 20351004;
    public C2035_GC_GET_GANG()
    {
    }

    public Int16 status { get; set; }
    public Int64 gangId { get; set; }
    public string gangName { get; set; }
    public Int32 iconId { get; set; }
    public Int32 gangLevel { get; set; }
    public string leaderName { get; set; }
    /// <summary>
    /// Both counts travel as Int16, so their values must stay within -32768 to 32767.
    /// </summary>
    public Int16 gangNum { get; set; }
    public Int16 gangMaxNum { get; set; }
    public Int32 cont { get; set; }
    public string gangNotice { get; set; }
    public Int32 job { get; set; }
    public Int32 gangCoin { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Fields are read in the exact order Write emits them; the three strings sit between
        // fixed-size fields, so each must be consumed whole before the next read starts.
        status = rnp.ReadShort();
        gangId = rnp.ReadLong();
        gangName = rnp.ReadString();
        iconId = rnp.ReadInt();
        gangLevel = rnp.ReadInt();
        leaderName = rnp.ReadString();
        gangNum = rnp.ReadShort();
        gangMaxNum = rnp.ReadShort();
        cont = rnp.ReadInt();
        gangNotice = rnp.ReadString();
        job = rnp.ReadInt();
        gangCoin = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        // CmdKey 20351004 is 2035 and 1004 side by side; keep these header writes in step with it.
        wnp.Write((Int16)2035);
        wnp.Write((Int16)1004);
        wnp.Write(status);
        wnp.Write(gangId);
        wnp.Write(gangName);
        wnp.Write(iconId);
        wnp.Write(gangLevel);
        wnp.Write(leaderName);
        wnp.Write(gangNum);
        wnp.Write(gangMaxNum);
        wnp.Write(cont);
        wnp.Write(gangNotice);
        wnp.Write(job);
        wnp.Write(gangCoin);
    }
}
