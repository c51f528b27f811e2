/*
 * Carries two time and count pairs for message 2007/6046: an Int64 diamondTime with an Int32
 * diamondCount, then an Int64 goldTime with an Int32 goldCount. Read discards the two 16-bit
 * header values and reads them in that interleaved order. Write emits the codes and then the same
 * order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2007/6046, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2007_GC_CARD_FREE_DEAL : ProtocolBase
{
    /// <summary>
    /// The key is 2007 × 10000 + 6046 = 20076046.
    /// </summary>
    public const int CmdKey = 20076046;
    public C2007_GC_CARD_FREE_DEAL()
    {
    }

    public Int64 diamondTime { get; set; }
    public Int32 diamondCount { get; set; }
    public Int64 goldTime { get; set; }
    public Int32 goldCount { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        diamondTime = rnp.ReadLong();
        diamondCount = rnp.ReadInt();
        goldTime = rnp.ReadLong();
        goldCount = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2007);
        wnp.Write((Int16)6046);
        wnp.Write(diamondTime);
        wnp.Write(diamondCount);
        wnp.Write(goldTime);
        wnp.Write(goldCount);
    }
}
