using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listRechargeGift
{
    public Int32 giftId { get; set; }
    public Int64 endTime { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        giftId = rnp.ReadInt();
        endTime = rnp.ReadLong();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(giftId);
        wnp.Write(endTime);
    }
}
