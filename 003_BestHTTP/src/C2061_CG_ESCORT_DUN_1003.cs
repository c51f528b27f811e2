/*
 * Request 2061/1003 with one Int32 index. Write emits the two header values and then index, and
 * Read mirrors this by discarding two Int16 values first.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2061/1003, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2061_CG_ESCORT_DUN_1003 : ProtocolBase
{
    public C2061_CG_ESCORT_DUN_1003()
    {
    }

    public Int32 index { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        // Both header values are read only to move past them, and neither is checked.
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        index = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2061);
        wnp.Write((Int16)1003);
        wnp.Write(index);
    }
}
