/*
 * Request 2058/1003 has no body: Write sends the two constants, and Read consumes two shorts.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2058/1003, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2058_CG_BATTLE_DIGDIAMOND_1003 : ProtocolBase
{
    public C2058_CG_BATTLE_DIGDIAMOND_1003()
    {
    }


    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        // The shorts are dropped unchecked, so Read accepts any header values.
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2058);
        wnp.Write((Int16)1003);
    }
}
