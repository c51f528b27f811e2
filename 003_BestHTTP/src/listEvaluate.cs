using Net.Package;
using System;

/// <summary>
/// A record of the messages: an evaluation. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listEvaluate
{
    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
    }
}
