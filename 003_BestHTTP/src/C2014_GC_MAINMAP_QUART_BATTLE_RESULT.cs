/*
 * Has no body: Write sends only 2014 and 6647, and Read consumes exactly those two shorts and
 * nothing more.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2014/6647: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2014_GC_MAINMAP_QUART_BATTLE_RESULT : ProtocolBase
{
    /// <summary>
    /// 2014 * 10000 + 6647 = 20146647.
    /// </summary>
    public const int CmdKey = 20146647;
    public C2014_GC_MAINMAP_QUART_BATTLE_RESULT()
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
        wnp.Write((Int16)2014);
        wnp.Write((Int16)6647);
    }
}
