/*
 * Carries message 2032/3212 with no body. Read only consumes the two header shorts, and Write only
 * emits 2032 and then 3212.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2032/3212: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2032_GC_ADD_MONERY_REWARD : ProtocolBase
{
    /// <summary>
    /// The two header values as digits: 2032 and 3212 give 20323212.
    /// </summary>
    public const int CmdKey = 20323212;
    public C2032_GC_ADD_MONERY_REWARD()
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
        wnp.Write((Int16)3212);
    }
}
