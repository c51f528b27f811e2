/*
 * Request 2063/1003 carrying one Int32 index. Write emits the two header values and then index,
 * and Read skips two Int16 values before reading index back.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2063/1003, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2063_CG_VIP_SHOP_BUY_1003 : ProtocolBase
{
    public C2063_CG_VIP_SHOP_BUY_1003()
    {
    }

    public Int32 index { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        // These are read only to advance the packet, and the values go unchecked.
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        index = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2063);
        wnp.Write((Int16)1003);
        wnp.Write(index);
    }
}
