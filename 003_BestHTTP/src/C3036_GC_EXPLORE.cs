/*
 * Message 3036/1004 carries a single Int32 id after the two header shorts.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1004, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_EXPLORE : ProtocolBase
{
    /// <summary>
    /// 3036 × 10000 + 1004 = 30361004.
    /// </summary>
    public const int CmdKey = 30361004;
    public C3036_GC_EXPLORE()
    {
    }

    public Int32 id { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        id = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1004);
        wnp.Write(id);
    }
}
