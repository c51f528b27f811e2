using Net.Package;
using System;

/// <summary>
/// A revenue box of the castellan's page already opened (its position, 1 to 6, as the box's own answer gives it).
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class ListRevenue
{
    public Int32 index { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        index = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(index);
    }
}
