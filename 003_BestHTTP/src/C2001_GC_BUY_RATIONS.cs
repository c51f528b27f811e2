/*
 * Models message 2001/127, which has two 32-bit fields, ration then times, after the two 16-bit
 * header values.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2001/127, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2001_GC_BUY_RATIONS : ProtocolBase
{
    /// <summary>
    /// 2001 × 10000 + 127 = 20010127, the pair that Write sends first.
    /// </summary>
    public const int CmdKey = 20010127;
    public C2001_GC_BUY_RATIONS()
    {
    }

    public Int32 ration { get; set; }
    public Int32 times { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Read and Write both keep ration before times; changing the order on one side alone would
        // swap the two values.
        ration = rnp.ReadInt();
        times = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2001);
        wnp.Write((Int16)127);
        wnp.Write(ration);
        wnp.Write(times);
    }
}
