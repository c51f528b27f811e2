/*
 * Maps message 2035/1072 to four fixed fields after the header: a status short, then index,
 * cardModelId and holdTime as Int32 values.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2035/1072, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2035_GC_GANG_HOLD_MERCENARY : ProtocolBase
{
    /// <summary>
    /// 20351072 is 2035 followed by 1072.
    /// </summary>
    public const int CmdKey = 20351072;
    public C2035_GC_GANG_HOLD_MERCENARY()
    {
    }

    public Int16 status { get; set; }
    public Int32 index { get; set; }
    public Int32 cardModelId { get; set; }
    public Int32 holdTime { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Order must match Write exactly; the body has no tags or lengths that could realign a
        // misordered read.
        status = rnp.ReadShort();
        index = rnp.ReadInt();
        cardModelId = rnp.ReadInt();
        holdTime = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2035);
        wnp.Write((Int16)1072);
        wnp.Write(status);
        wnp.Write(index);
        wnp.Write(cardModelId);
        wnp.Write(holdTime);
    }
}
