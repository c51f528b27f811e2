using Net.Package;
using System;

/// <summary>
/// The request 2018/1099, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2018_CG_SHOP_JOIN_1099 : ProtocolBase
{
    public C2018_CG_SHOP_JOIN_1099()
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
        // The casts select the Int16 overload. A bare literal would go through Write(int) and take
        // four bytes.
        wnp.Write((Int16)2018);
        wnp.Write((Int16)1099);
    }
}
