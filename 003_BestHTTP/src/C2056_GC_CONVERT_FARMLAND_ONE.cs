/*
 * Reply 2056/1006 carries a status short followed by an index byte; Read takes the same fields in
 * the order Write puts them.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2056/1006, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2056_GC_CONVERT_FARMLAND_ONE : ProtocolBase
{
    /// <summary>
    /// Code times 10000 plus sub-code: 2056 * 10000 + 1006 = 20561006.
    /// </summary>
    public const int CmdKey = 20561006;
    public C2056_GC_CONVERT_FARMLAND_ONE()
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
        // index must be read after status, matching Write; reading them in the other order would
        // misread both.
        index = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2056);
        wnp.Write((Int16)1006);
        wnp.Write(status);
        wnp.Write(index);
    }
}
