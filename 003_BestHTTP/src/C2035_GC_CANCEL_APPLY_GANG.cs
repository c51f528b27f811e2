/*
 * Carries message 2035/1082 with nothing after the header. Read only consumes the two header
 * shorts, and Write only emits 2035 then 1082.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2035/1082: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2035_GC_CANCEL_APPLY_GANG : ProtocolBase
{
    /// <summary>
    /// 2035 and 1082 written side by side give 20351082.
    /// </summary>
    public const int CmdKey = 20351082;
    public C2035_GC_CANCEL_APPLY_GANG()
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
        wnp.Write((Int16)2035);
        wnp.Write((Int16)1082);
    }
}
