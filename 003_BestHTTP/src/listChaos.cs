using Net.Package;
using System;

/// <summary>
/// A record of the messages: a fort of a section, with its stars and state. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listChaos
{
    public Int32 chaos_id { get; set; }
    public Int32 section_id { get; set; }
    public Int32 star { get; set; }
    public Int32 state { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        chaos_id = rnp.ReadInt();
        section_id = rnp.ReadInt();
        star = rnp.ReadInt();
        state = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(chaos_id);
        wnp.Write(section_id);
        wnp.Write(star);
        wnp.Write(state);
    }
}
