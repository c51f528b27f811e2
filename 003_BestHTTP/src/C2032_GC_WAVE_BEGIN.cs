/*
 * Carries message 2032/3215 with an empty body. Read consumes just the two header shorts, and
 * Write sends only 2032 followed by 3215.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2032/3215: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2032_GC_WAVE_BEGIN : ProtocolBase
{
    /// <summary>
    /// Header digits side by side: 2032 then 3215 is 20323215.
    /// </summary>
    public const int CmdKey = 20323215;
    public C2032_GC_WAVE_BEGIN()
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
        wnp.Write((Int16)2032);
        wnp.Write((Int16)3215);
    }
}
