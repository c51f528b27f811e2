/*
 * Handles a message with an empty body. Write outputs 2016 then 6807, and Read takes just those
 * two shorts.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2016/6807: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2016_GC_ACHIEVEMENT_NEW : ProtocolBase
{
    /// <summary>
    /// 2016 * 10000 + 6807 = 20166807; the pattern holds only while the second number stays below
    /// 10000.
    /// </summary>
    public const int CmdKey = 20166807;
    public C2016_GC_ACHIEVEMENT_NEW()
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
        wnp.Write((Int16)2016);
        wnp.Write((Int16)6807);
    }
}
