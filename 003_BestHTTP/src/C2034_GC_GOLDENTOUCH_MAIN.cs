/*
 * Carries message 2034/6571 with three ints: diamond, gold and multiple. Read consumes the two
 * header shorts and then the ints, and Write emits 2034, 6571 and the ints in the same order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2034/6571, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2034_GC_GOLDENTOUCH_MAIN : ProtocolBase
{
    /// <summary>
    /// 2034 and 6571 joined as digits give 20346571.
    /// </summary>
    public const int CmdKey = 20346571;
    public C2034_GC_GOLDENTOUCH_MAIN()
    {
    }

    public Int32 diamond { get; set; }
    public Int32 gold { get; set; }
    public Int32 multiple { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The three ints are all the same width, so swapping their order on one side alone would
        // still parse but put values in the wrong fields.
        diamond = rnp.ReadInt();
        gold = rnp.ReadInt();
        multiple = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2034);
        wnp.Write((Int16)6571);
        wnp.Write(diamond);
        wnp.Write(gold);
        wnp.Write(multiple);
    }
}
