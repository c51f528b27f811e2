/*
 * Carries a status, a player name and four Int32 values for message 2006/1010. Read drops the two
 * 16-bit header values and reads the status, the name and the integers in declaration order. Write
 * emits the codes and the same fields in the same order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2006/1010, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2006_GC_CONQUEST_OPPONENT : ProtocolBase
{
    /// <summary>
    /// The key is 2006 × 10000 + 1010 = 20061010.
    /// </summary>
    public const int CmdKey = 20061010;
    public C2006_GC_CONQUEST_OPPONENT()
    {
    }

    public Int16 status { get; set; }
    public string playerName { get; set; }
    public Int32 icon { get; set; }
    public Int32 rank { get; set; }
    public Int32 rankId { get; set; }
    public Int32 sword { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        // The name is the only variable-length field, so how ReadString consumes it decides where
        // icon starts.
        playerName = rnp.ReadString();
        icon = rnp.ReadInt();
        rank = rnp.ReadInt();
        rankId = rnp.ReadInt();
        sword = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2006);
        wnp.Write((Int16)1010);
        wnp.Write(status);
        wnp.Write(playerName);
        wnp.Write(icon);
        wnp.Write(rank);
        wnp.Write(rankId);
        wnp.Write(sword);
    }
}
