using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listEmbattleCard
{
    public Int32 cardModelId { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        cardModelId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(cardModelId);
    }
}
