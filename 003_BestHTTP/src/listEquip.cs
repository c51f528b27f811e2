using Net.Package;
using System;

/// <summary>
/// A record of the messages: an equipped item. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listEquip
{
    public Int32 itemId { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        itemId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(itemId);
    }
}
