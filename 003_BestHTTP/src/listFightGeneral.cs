using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listFightGeneral
{
    public byte position { get; set; }
    public Int32 skillId { get; set; }
    public byte isOpen { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        position = rnp.ReadByte();
        skillId = rnp.ReadInt();
        isOpen = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(position);
        wnp.Write(skillId);
        wnp.Write(isOpen);
    }
}
