/*
 * Request 2046/1001 with a single storeType. Write emits the pair and then storeType. Read skips
 * two shorts before reading it.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2046/1001, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2046_CG_STORE_GET_GOODS_1001 : ProtocolBase
{
    public C2046_CG_STORE_GET_GOODS_1001()
    {
    }

    /// <summary>
    /// Declared Int16, so Write picks the Int16 overload and Read has to pair it with ReadShort.
    /// </summary>
    public Int16 storeType { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        storeType = rnp.ReadShort();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2046);
        wnp.Write((Int16)1001);
        wnp.Write(storeType);
    }
}
