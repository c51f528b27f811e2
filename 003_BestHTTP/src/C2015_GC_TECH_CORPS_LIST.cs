/*
 * Handles a body-less message. Read takes in exactly two shorts and Write sends exactly the same
 * two, 2015 then 6710.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2015/6710: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2015_GC_TECH_CORPS_LIST : ProtocolBase
{
    /// <summary>
    /// Formed as first * 10000 + second: 2015 * 10000 + 6710 = 20156710, so each header pair maps
    /// to one key.
    /// </summary>
    public const int CmdKey = 20156710;
    public C2015_GC_TECH_CORPS_LIST()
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
        wnp.Write((Int16)6710);
    }
}
