/*
 * Carries a short status and then an Int32 guideId. This extends the 2022/8020 request, which
 * sends the guideId alone.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2022/8021, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2022_GC_NEWGUID_SAVE : ProtocolBase
{
    /// <summary>
    /// 2022 * 10000 + 8021 = 20228021.
    /// </summary>
    public const int CmdKey = 20228021;
    public C2022_GC_NEWGUID_SAVE()
    {
    }

    public Int16 status { get; set; }
    public Int32 guideId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // status is read as Int16 before guideId as Int32. Write keeps the same widths and order.
        status = rnp.ReadShort();
        guideId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2022);
        wnp.Write((Int16)8021);
        wnp.Write(status);
        wnp.Write(guideId);
    }
}
