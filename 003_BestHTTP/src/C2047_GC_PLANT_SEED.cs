/*
 * Carries only the pair 2047/1004. Read takes two shorts off the packet and stores nothing, since
 * there are no properties to fill.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2047/1004: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2047_GC_PLANT_SEED : ProtocolBase
{
    /// <summary>
    /// Folds the pair: 2047 × 10000 + 1004 = 20471004.
    /// </summary>
    public const int CmdKey = 20471004;
    public C2047_GC_PLANT_SEED()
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
        wnp.Write((Int16)2047);
        wnp.Write((Int16)1004);
    }
}
