/*
 * Carries a list of listSweep entries: a two-short header, an Int16 count, then each entry in turn
 * through its own Read or Write, with Read mirroring Write's order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2051/1009, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2051_GC_CHANNEL_SWEEP_DETAIL : ProtocolBase
{
    /// <summary>
    /// Code times 10000 plus sub-code: 2051 * 10000 + 1009 = 20511009.
    /// </summary>
    public const int CmdKey = 20511009;
    public C2051_GC_CHANNEL_SWEEP_DETAIL()
    {
    }

    public listSweep[] sweepList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // A negative count makes the array allocation throw.
        int sweepList_length = rnp.ReadShort();
        sweepList = new listSweep[sweepList_length];
        for (int i = 0; i < sweepList_length; i++)
        {
            sweepList[i] = new listSweep();
            sweepList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2051);
        wnp.Write((Int16)1009);
        // A null list is sent as count 0 with no entries.
        int sweepList_length = sweepList == null ? 0 : sweepList.Length;
        wnp.Write((Int16)sweepList_length);
        for (int i = 0; i < sweepList_length; i++)
        {
            sweepList[i].Write(wnp);
        }
    }
}
