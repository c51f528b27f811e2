/*
 * Carries message 2004/1029 as one Int64 time after the header. Read takes it with ReadLong, and
 * Write sends it through the Int64 overload.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1029, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_BEGIN_FIGHT : ProtocolBase
{
    /// <summary>
    /// 2004 * 10000 + 1029 = 20041029.
    /// </summary>
    public const int CmdKey = 20041029;
    public C2004_GC_BEGIN_FIGHT()
    {
    }

    public Int64 time { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // This read follows the two header reads directly.
        time = rnp.ReadLong();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1029);
        wnp.Write(time);
    }
}
