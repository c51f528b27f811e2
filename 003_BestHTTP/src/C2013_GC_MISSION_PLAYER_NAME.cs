/*
 * Carries a status short and then a string name after the 2013/1012 header, read and written in
 * that order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2013/1012, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2013_GC_MISSION_PLAYER_NAME : ProtocolBase
{
    /// <summary>
    /// 2013 * 10000 + 1012 = 20131012.
    /// </summary>
    public const int CmdKey = 20131012;
    public C2013_GC_MISSION_PLAYER_NAME()
    {
    }

    public Int16 status { get; set; }
    public string playerName { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        // Here status comes before the name, while the 2013/1011 request puts a 32-bit missionId
        // ahead of it.
        playerName = rnp.ReadString();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2013);
        wnp.Write((Int16)1012);
        wnp.Write(status);
        wnp.Write(playerName);
    }
}
