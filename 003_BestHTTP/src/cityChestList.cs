using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class cityChestList
{
    public Int32 id { get; set; }
    public Byte isReceive { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        id = rnp.ReadInt();
        isReceive = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(id);
        wnp.Write(isReceive);
    }
}
