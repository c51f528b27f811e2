/*
 * Reply 2055/1006 carries a status short and then an index byte; Read mirrors Write field for
 * field.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2055/1006, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2055_GC_CONVERT_BANANA_ONE : ProtocolBase
{
    /// <summary>
    /// Code times 10000 plus sub-code: 2055 * 10000 + 1006 = 20551006.
    /// </summary>
    public const int CmdKey = 20551006;
    public C2055_GC_CONVERT_BANANA_ONE()
    {
    }

    public Int16 status { get; set; }
    public Byte index { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        // The byte comes after status, so swapping these reads would misalign both fields.
        index = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2055);
        wnp.Write((Int16)1006);
        wnp.Write(status);
        wnp.Write(index);
    }
}
