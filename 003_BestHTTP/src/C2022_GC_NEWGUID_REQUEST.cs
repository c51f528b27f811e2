/*
 * Decodes and encodes a list of listNewGuide entries. A short count precedes the entries, and each
 * entry reads and writes its own fields.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2022/8023, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2022_GC_NEWGUID_REQUEST : ProtocolBase
{
    /// <summary>
    /// 2022 * 10000 + 8023 = 20228023.
    /// </summary>
    public const int CmdKey = 20228023;
    public C2022_GC_NEWGUID_REQUEST()
    {
    }

    public listNewGuide[] guideList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // A count of 0 yields an empty array rather than null. A negative count makes the array
        // allocation throw OverflowException.
        int guideList_length = rnp.ReadShort();
        guideList = new listNewGuide[guideList_length];
        for (int i = 0; i < guideList_length; i++)
        {
            // Every slot gets a new listNewGuide before its Read, because the array starts with
            // null elements.
            guideList[i] = new listNewGuide();
            guideList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2022);
        wnp.Write((Int16)8023);
        // A null guideList is sent as count 0. Only arrays of up to 32767 entries survive the
        // short count.
        int guideList_length = guideList == null ? 0 : guideList.Length;
        wnp.Write((Int16)guideList_length);
        for (int i = 0; i < guideList_length; i++)
        {
            guideList[i].Write(wnp);
        }
    }
}
