/*
 * Reply 2051/1011: an Int16 status and then three Int32 counters, leftCount, maxCount and
 * buyCount. They are written after the pair and read in the same order after two skipped shorts.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2051/1011, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2051_GC_CHANNEL_BUY : ProtocolBase
{
    /// <summary>
    /// 2051 × 10000 + 1011 = 20511011.
    /// </summary>
    public const int CmdKey = 20511011;
    public C2051_GC_CHANNEL_BUY()
    {
    }

    /// <summary>
    /// The only 16-bit field here; Read uses ReadShort for it and ReadInt for the three counters.
    /// </summary>
    public Int16 status { get; set; }
    public Int32 leftCount { get; set; }
    public Int32 maxCount { get; set; }
    public Int32 buyCount { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        leftCount = rnp.ReadInt();
        maxCount = rnp.ReadInt();
        buyCount = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2051);
        wnp.Write((Int16)1011);
        wnp.Write(status);
        wnp.Write(leftCount);
        wnp.Write(maxCount);
        wnp.Write(buyCount);
    }
}
