using Net.Package;
using System;

/// <summary>
/// A record of the messages: an output (a reward of the output table) offered. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listOutput
{
    public Int32 outputId { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        outputId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(outputId);
    }
}
