/*
 * Request 2051/1007 with cityId and then times, both Int32. They are written after the pair and
 * read back in that order after two discarded shorts.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2051/1007, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2051_CG_CHANNEL_SWEEP_1007 : ProtocolBase
{
    public C2051_CG_CHANNEL_SWEEP_1007()
    {
    }

    public Int32 cityId { get; set; }
    public Int32 times { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        cityId = rnp.ReadInt();
        times = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2051);
        wnp.Write((Int16)1007);
        // cityId must precede times to match Read; swapping the two writes would swap the decoded
        // values.
        wnp.Write(cityId);
        wnp.Write(times);
    }
}
