/*
 * Handles request 2004/1056, which has no body and no CmdKey constant. Write emits only the two
 * Int16 numbers.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2004/1056: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_CG_BATTLE_WIN_1056 : ProtocolBase
{
    public C2004_CG_BATTLE_WIN_1056()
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
        // The group number goes first and the sub-number second, the same order in which Read
        // skips them.
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1056);
    }
}
