/*
 * Handles a message holding only its header. Read consumes two shorts, and Write writes 2020
 * followed by 1020.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2020/1020: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2020_GC_REMINDER : ProtocolBase
{
    /// <summary>
    /// Built as 2020 * 10000 + 1020 = 20201020; the zero in the second number is kept in the low
    /// four digits.
    /// </summary>
    public const int CmdKey = 20201020;
    public C2020_GC_REMINDER()
    {
    }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2020);
        wnp.Write((Int16)1020);
    }
}
