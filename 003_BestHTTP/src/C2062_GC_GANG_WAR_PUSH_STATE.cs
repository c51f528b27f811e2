/*
 * Message 2062/1044 carrying a single Int32 state after the two-value header. Read discards the
 * header values unchecked, and Write emits them followed by state.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2062/1044, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2062_GC_GANG_WAR_PUSH_STATE : ProtocolBase
{
    /// <summary>
    /// Equals 2062 × 10000 + 1044, which joins the two header values.
    /// </summary>
    public const int CmdKey = 20621044;
    public C2062_GC_GANG_WAR_PUSH_STATE()
    {
    }

    public Int32 state { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        state = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2062);
        wnp.Write((Int16)1044);
        wnp.Write(state);
    }
}
