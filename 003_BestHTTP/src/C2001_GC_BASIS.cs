/*
 * Models message 2001/113, whose one field, a 32-bit basis value, follows the two 16-bit header
 * values.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2001/113, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2001_GC_BASIS : ProtocolBase
{
    /// <summary>
    /// 2001 × 10000 + 113 = 20010113, which matches the header pair Write sends.
    /// </summary>
    public const int CmdKey = 20010113;
    public C2001_GC_BASIS()
    {
    }

    public Int32 basis { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        basis = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2001);
        wnp.Write((Int16)113);
        wnp.Write(basis);
    }
}
