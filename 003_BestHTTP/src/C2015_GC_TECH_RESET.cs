/*
 * Handles a message without a body. Write sends the pair 2015, 6708, and Read skips over the same
 * two shorts.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2015/6708: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2015_GC_TECH_RESET : ProtocolBase
{
    /// <summary>
    /// Equals 2015 * 10000 + 6708 = 20156708; the second header number fills the low four digits.
    /// </summary>
    public const int CmdKey = 20156708;
    public C2015_GC_TECH_RESET()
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
        wnp.Write((Int16)2015);
        wnp.Write((Int16)6708);
    }
}
