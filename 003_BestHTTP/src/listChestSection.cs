using Net.Package;
using System;

/// <summary>
/// A record of the messages: a section whose chest is open. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listChestSection
{
    public Int32 section_id { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        section_id = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(section_id);
    }
}
