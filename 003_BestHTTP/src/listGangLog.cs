using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listGangLog
{
    public Int32 job { get; set; }
    public string log { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        job = rnp.ReadInt();
        log = rnp.ReadString();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(job);
        wnp.Write(log);
    }
}
