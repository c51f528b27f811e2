using Net.Package;
using System;

/// <summary>
/// A record of the messages: one of the player's items: its own id, its model and its count. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listItem
{
    public Int32 itemId { get; set; }
    public Int32 itemModelId { get; set; }
    public Int32 numb { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        itemId = rnp.ReadInt();
        itemModelId = rnp.ReadInt();
        numb = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(itemId);
        wnp.Write(itemModelId);
        wnp.Write(numb);
    }
}
