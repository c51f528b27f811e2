using Net.Package;
using System;

/// <summary>
/// A record of the big sail's answer: a city (its place on the sail's map is its id), its state (0 locked) and the
/// player's conquest score there. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listChannel
{
    public Int32 cityId { get; set; }
    public Int32 state { get; set; }
    public Int32 score { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        cityId = rnp.ReadInt();
        state = rnp.ReadInt();
        score = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(cityId);
        wnp.Write(state);
        wnp.Write(score);
    }
}
