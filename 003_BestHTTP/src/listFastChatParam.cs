using Net.Package;
using System;

/// <summary>
/// A record of the messages: a key and its value filled into a quick-chat text. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listFastChatParam
{
    public string paramKey { get; set; }
    public string paramValue { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        paramKey = rnp.ReadString();
        paramValue = rnp.ReadString();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(paramKey);
        wnp.Write(paramValue);
    }
}
