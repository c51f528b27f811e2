/*
 * Models message 2001/146: the two 16-bit header values are followed by one byte, isOpen.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2001/146, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2001_GC_CDK : ProtocolBase
{
    /// <summary>
    /// 2001 × 10000 + 146 = 20010146, the header pair that Write sends.
    /// </summary>
    public const int CmdKey = 20010146;
    public C2001_GC_CDK()
    {
    }

    /// <summary>
    /// isOpen is kept as a raw Byte; nothing here limits it to 0 or 1.
    /// </summary>
    public Byte isOpen { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        isOpen = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2001);
        wnp.Write((Int16)146);
        wnp.Write(isOpen);
    }
}
