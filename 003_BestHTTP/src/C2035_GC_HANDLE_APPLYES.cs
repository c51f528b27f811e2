/*
 * Maps message 2035/1012 to a status short followed by an apply list, sent as an Int16 count and
 * then each listApply entry's own encoding; Read must mirror Write's order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2035/1012, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2035_GC_HANDLE_APPLYES : ProtocolBase
{
    public const int CmdKey = 20351012;
    public C2035_GC_HANDLE_APPLYES()
    {
    }

    public Int16 status { get; set; }
    public listApply[] applyList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        // The count is a signed short, so a negative value makes the array allocation below throw.
        int applyList_length = rnp.ReadShort();
        applyList = new listApply[applyList_length];
        for (int i = 0; i < applyList_length; i++)
        {
            applyList[i] = new listApply();
            applyList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2035);
        wnp.Write((Int16)1012);
        wnp.Write(status);
        // A null list is sent as count 0, and Read always rebuilds a non-null array, empty when
        // the count is 0.
        int applyList_length = applyList == null ? 0 : applyList.Length;
        wnp.Write((Int16)applyList_length);
        for (int i = 0; i < applyList_length; i++)
        {
            applyList[i].Write(wnp);
        }
    }
}
