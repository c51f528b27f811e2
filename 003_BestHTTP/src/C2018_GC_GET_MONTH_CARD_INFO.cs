/*
 * Carries a Byte flag and two Int32 values after the header. Read and Write use the same order, so
 * the layout matches C2018_GC_RECEIVE_MONTH_CARD_REWARD except for the second header short.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2018/1004, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2018_GC_GET_MONTH_CARD_INFO : ProtocolBase
{
    /// <summary>
    /// 2018 * 10000 + 1004 = 20181004.
    /// </summary>
    public const int CmdKey = 20181004;
    public C2018_GC_GET_MONTH_CARD_INFO()
    {
    }

    public Byte canReceive { get; set; }
    public Int32 canReceiveDiamond { get; set; }
    public Int32 leftDay { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // One byte is followed by two ints. Swapping any two reads would shift every later value.
        canReceive = rnp.ReadByte();
        canReceiveDiamond = rnp.ReadInt();
        leftDay = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2018);
        wnp.Write((Int16)1004);
        wnp.Write(canReceive);
        wnp.Write(canReceiveDiamond);
        wnp.Write(leftDay);
    }
}
