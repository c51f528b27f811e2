/*
 * Holds five Int32 values and four Int64 times for message 2006/1022, as a fixed sequence with no
 * lists or counts. Read drops the two 16-bit header values and then fills the properties in
 * declaration order. Write emits the codes and the same nine values in the same order, so a new
 * field must be added at the same position in both methods.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2006/1022, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2006_GC_CONQUEST_DATA : ProtocolBase
{
    /// <summary>
    /// The key is 2006 × 10000 + 1022 = 20061022.
    /// </summary>
    public const int CmdKey = 20061022;
    public C2006_GC_CONQUEST_DATA()
    {
    }

    public Int32 rank { get; set; }
    public Int32 score { get; set; }
    public Int32 treasureId { get; set; }
    public Int32 curConWinNum { get; set; }
    public Int32 nextCwNum { get; set; }
    public Int64 cbResetTime { get; set; }
    public Int64 cwtbResetTime { get; set; }
    public Int64 woodCDTime { get; set; }
    public Int64 woodResetTime { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        rank = rnp.ReadInt();
        score = rnp.ReadInt();
        treasureId = rnp.ReadInt();
        curConWinNum = rnp.ReadInt();
        nextCwNum = rnp.ReadInt();
        // From here the four times are read with ReadLong, which matches the Int64 overloads that
        // Write uses for them.
        cbResetTime = rnp.ReadLong();
        cwtbResetTime = rnp.ReadLong();
        woodCDTime = rnp.ReadLong();
        woodResetTime = rnp.ReadLong();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2006);
        wnp.Write((Int16)1022);
        wnp.Write(rank);
        wnp.Write(score);
        wnp.Write(treasureId);
        wnp.Write(curConWinNum);
        wnp.Write(nextCwNum);
        wnp.Write(cbResetTime);
        wnp.Write(cwtbResetTime);
        wnp.Write(woodCDTime);
        wnp.Write(woodResetTime);
    }
}
