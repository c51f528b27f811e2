using Net.Package;
using System;

/// <summary>
/// A record of the messages: an attribute and its value. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listAttr
{
    public Int32 attrId { get; set; }
    public Int32 attrValue { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        attrId = rnp.ReadInt();
        attrValue = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(attrId);
        wnp.Write(attrValue);
    }
}
