using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listControlInit
{
    public Int64 playerId { get; set; }
    public Int32 campId { get; set; }
    public Int32 controlId { get; set; }
    public Int32 vidiconId { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        playerId = rnp.ReadLong();
        campId = rnp.ReadInt();
        controlId = rnp.ReadInt();
        vidiconId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(playerId);
        wnp.Write(campId);
        wnp.Write(controlId);
        wnp.Write(vidiconId);
    }
}
