/*
 * Models message 2001/140, whose one field, a 32-bit sword value, follows the two 16-bit header
 * values.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2001/140, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2001_GC_PUSH_SWORD : ProtocolBase
{
    /// <summary>
    /// 2001 × 10000 + 140 = 20010140, which matches the header pair that Write puts out.
    /// </summary>
    public const int CmdKey = 20010140;
    public C2001_GC_PUSH_SWORD()
    {
    }

    public Int32 sword { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // sword is read from the bytes right after the header.
        sword = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2001);
        wnp.Write((Int16)140);
        wnp.Write(sword);
    }
}
