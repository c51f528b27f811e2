using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listPath
{
    public Int32 x { get; set; }
    public Int32 y { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        x = rnp.ReadInt();
        y = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(x);
        wnp.Write(y);
    }
}
