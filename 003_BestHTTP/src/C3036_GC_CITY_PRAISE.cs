/*
 * Message 3036/1026 holds a Byte flag followed by four Int32 values: praise count, praise value,
 * diamond and tili. Read and Write handle them in the same order after the header.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1026, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_CITY_PRAISE : ProtocolBase
{
    /// <summary>
    /// Built as 3036 × 10000 + 1026 = 30361026.
    /// </summary>
    public const int CmdKey = 30361026;
    public C3036_GC_CITY_PRAISE()
    {
    }

    /// <summary>
    /// The flag is a Byte rather than a bool, so callers compare it as a number.
    /// </summary>
    public Byte isPraise { get; set; }
    public Int32 praiseCount { get; set; }
    public Int32 praiseVal { get; set; }
    public Int32 diamond { get; set; }
    public Int32 tili { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The flag is read first and the four Int32 fields after it. This order must match the
        // sender's layout, or every later value shifts.
        isPraise = rnp.ReadByte();
        praiseCount = rnp.ReadInt();
        praiseVal = rnp.ReadInt();
        diamond = rnp.ReadInt();
        tili = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1026);
        wnp.Write(isPraise);
        wnp.Write(praiseCount);
        wnp.Write(praiseVal);
        wnp.Write(diamond);
        wnp.Write(tili);
    }
}
