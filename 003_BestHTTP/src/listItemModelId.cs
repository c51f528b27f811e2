using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listItemModelId
{
    public Int32 itemModelId { get; set; }
    public Int32 num { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        itemModelId = rnp.ReadInt();
        num = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(itemModelId);
        wnp.Write(num);
    }
}
