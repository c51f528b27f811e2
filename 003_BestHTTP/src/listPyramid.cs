using Net.Package;
using System;

/// <summary>
/// A record of the pyramid's answer: a pyramid, in map order: its battle, its state (0 locked, 1 open to attack, else held) and the rations an attack costs. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listPyramid
{
    public Int32 modelId { get; set; }
    public Byte state { get; set; }
    public Int32 rations { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        modelId = rnp.ReadInt();
        state = rnp.ReadByte();
        rations = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(modelId);
        wnp.Write(state);
        wnp.Write(rations);
    }
}
