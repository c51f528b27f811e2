/*
 * Carries one Int32 gold amount under header 2001/111. Write emits 2001, 111 and then gold, and
 * Read discards the two header shorts before reading gold.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2001/111, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2001_GC_UPDATE_GOLD : ProtocolBase
{
    /// <summary>
    /// 2001 * 10000 + 111 = 20010111.
    /// </summary>
    public const int CmdKey = 20010111;
    public C2001_GC_UPDATE_GOLD()
    {
    }

    public Int32 gold { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        gold = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2001);
        wnp.Write((Int16)111);
        wnp.Write(gold);
    }
}
