using Net.Package;
using System;

/// <summary>
/// A record of the messages: a VIP level whose gift the player can get. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listVipGoods
{
    public Int32 vipLevel { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        vipLevel = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(vipLevel);
    }
}
