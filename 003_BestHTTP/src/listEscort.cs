using Net.Package;
using System;

/// <summary>
/// A record of the escort's answer: an escort route, its place (1 to 4), its battle, the level it opens at and the
/// output it rewards. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listEscort
{
    public Int32 index { get; set; }
    public Int32 battleModelId { get; set; }
    public Int32 openLevel { get; set; }
    public Int32 outputId { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        index = rnp.ReadInt();
        battleModelId = rnp.ReadInt();
        openLevel = rnp.ReadInt();
        outputId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(index);
        wnp.Write(battleModelId);
        wnp.Write(openLevel);
        wnp.Write(outputId);
    }
}
