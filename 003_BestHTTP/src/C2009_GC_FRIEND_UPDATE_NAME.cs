/*
 * Carries nothing past its header. Read consumes two shorts, and Write emits the 2009/6122 pair.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2009/6122: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2009_GC_FRIEND_UPDATE_NAME : ProtocolBase
{
    /// <summary>
    /// 2009 * 10000 + 6122 = 20096122.
    /// </summary>
    public const int CmdKey = 20096122;
    public C2009_GC_FRIEND_UPDATE_NAME()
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
        wnp.Write((Int16)2009);
        wnp.Write((Int16)6122);
    }
}
