using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class RewardList
{
    public Byte type { get; set; }
    public Int32 id { get; set; }
    public Int32 count { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        type = rnp.ReadByte();
        id = rnp.ReadInt();
        count = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(type);
        wnp.Write(id);
        wnp.Write(count);
    }
}
