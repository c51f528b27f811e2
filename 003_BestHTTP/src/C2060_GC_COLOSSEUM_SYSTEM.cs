/*
 * Holds the four numeric fields of message 2060/1002. Read skips a two-value header and then fills
 * the properties in declaration order. Write emits the header and the same fields in the same
 * order, so the two methods must change together.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2060/1002, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2060_GC_COLOSSEUM_SYSTEM : ProtocolBase
{
    /// <summary>
    /// Equals 2060 × 10000 + 1002, which joins the two header values that Write emits.
    /// </summary>
    public const int CmdKey = 20601002;
    public C2060_GC_COLOSSEUM_SYSTEM()
    {
    }

    public Int32 times { get; set; }
    public Int32 freeTimes { get; set; }
    public Int64 cdTime { get; set; }
    public Int32 outputId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        times = rnp.ReadInt();
        freeTimes = rnp.ReadInt();
        cdTime = rnp.ReadLong();
        outputId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2060);
        wnp.Write((Int16)1002);
        wnp.Write(times);
        wnp.Write(freeTimes);
        wnp.Write(cdTime);
        wnp.Write(outputId);
    }
}
