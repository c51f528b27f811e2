using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listMission
{
    public Int32 missionId { get; set; }
    public Byte missionState { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        missionId = rnp.ReadInt();
        missionState = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(missionId);
        wnp.Write(missionState);
    }
}
