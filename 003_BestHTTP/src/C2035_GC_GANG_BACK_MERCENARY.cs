/*
 * Carries message 2035/1074: a short status followed by two ints, index and coin. Read consumes
 * the two header shorts and then the fields, and Write emits 2035, 1074 and the fields in that
 * order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2035/1074, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2035_GC_GANG_BACK_MERCENARY : ProtocolBase
{
    /// <summary>
    /// 2035 and 1074 as digits give 20351074.
    /// </summary>
    public const int CmdKey = 20351074;
    public C2035_GC_GANG_BACK_MERCENARY()
    {
    }

    public Int16 status { get; set; }
    public Int32 index { get; set; }
    public Int32 coin { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Status is read as a short and the others as ints. Write mirrors this order, so a change
        // to one side must be made to both.
        status = rnp.ReadShort();
        index = rnp.ReadInt();
        coin = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2035);
        wnp.Write((Int16)1074);
        wnp.Write(status);
        wnp.Write(index);
        wnp.Write(coin);
    }
}
