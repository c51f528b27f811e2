using Net.Package;
using System;

/// <summary>
/// A record of the messages: a piece worn by a strategos: its slot (equipment type) and its item. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listStrategosEquip
{
    public Byte equipType { get; set; }
    public Int32 itemId { get; set; }
    public Int32 itemModelId { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        equipType = rnp.ReadByte();
        itemId = rnp.ReadInt();
        itemModelId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(equipType);
        wnp.Write(itemId);
        wnp.Write(itemModelId);
    }
}
