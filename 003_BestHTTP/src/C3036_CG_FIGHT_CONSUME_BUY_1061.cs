/*
 * Request 3036/1061 sends one Int32 count named num, preceded on the wire by the Int16 codes 3036
 * and 1061.
 */
using Net.Package;
using System;

/// <summary>
/// The request 3036/1061, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_CG_FIGHT_CONSUME_BUY_1061 : ProtocolBase
{
    public C3036_CG_FIGHT_CONSUME_BUY_1061()
    {
    }

    public Int32 num { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        // The header values are read to move past them and are not stored; only num survives Read.
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        num = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1061);
        wnp.Write(num);
    }
}
