using Net.Package;
using System;

/// <summary>
/// A record of the guide's progress answer: a guide step the player has finished. Read and Write take its fields in
/// one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listNewGuide
{
    public Int32 guideId { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        guideId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(guideId);
    }
}
