using Net.Package;
using System;

/// <summary>
/// A record of the pyramid's answer: a chest, in map order: its model, its state (0 not earned, 1 ready, else opened) and the output it holds. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listPyramidChest
{
    public Int32 modelId { get; set; }
    public Byte state { get; set; }
    public Int32 outputId { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        modelId = rnp.ReadInt();
        state = rnp.ReadByte();
        outputId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(modelId);
        wnp.Write(state);
        wnp.Write(outputId);
    }
}
