/*
 * Maps message 2035/1070 to a status short followed by a mercenary list, sent as an Int16 count
 * and then each listGangMercenary entry's own encoding; Read must mirror Write's order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2035/1070, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2035_GC_GANG_GET_MERCENARY : ProtocolBase
{
    public const int CmdKey = 20351070;
    public C2035_GC_GANG_GET_MERCENARY()
    {
    }

    public Int16 status { get; set; }
    public listGangMercenary[] mercenaryList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        // The count is a signed short, so a negative value makes the array allocation below throw.
        int mercenaryList_length = rnp.ReadShort();
        mercenaryList = new listGangMercenary[mercenaryList_length];
        for (int i = 0; i < mercenaryList_length; i++)
        {
            // Each entry is created, then reads its own bytes in turn.
            mercenaryList[i] = new listGangMercenary();
            mercenaryList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2035);
        wnp.Write((Int16)1070);
        wnp.Write(status);
        // A null list goes out as count 0, and Read always returns an array, never null.
        int mercenaryList_length = mercenaryList == null ? 0 : mercenaryList.Length;
        wnp.Write((Int16)mercenaryList_length);
        for (int i = 0; i < mercenaryList_length; i++)
        {
            mercenaryList[i].Write(wnp);
        }
    }
}
