using Net.Package;
using System;

/// <summary>
/// A record of the messages: a value of a template, in C2010 and C2019 messages. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listValue
{
    public Int32 type { get; set; }
    public string value { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        type = rnp.ReadInt();
        value = rnp.ReadString();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(type);
        wnp.Write(value);
    }
}
