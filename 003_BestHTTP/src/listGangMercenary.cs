using Net.Package;
using System;

/// <summary>
/// A record of the messages: a gang mercenary: its card, its owner, and for the player's own, its slot and when it was stationed (seconds). Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listGangMercenary
{
    public Int32 id { get; set; }
    public Int32 index { get; set; }
    public Int32 cardModelId { get; set; }
    public Int16 star { get; set; }
    public Byte quality { get; set; }
    public Int32 grade { get; set; }
    public Int32 holdTime { get; set; }
    public string playerName { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        id = rnp.ReadInt();
        index = rnp.ReadInt();
        cardModelId = rnp.ReadInt();
        star = rnp.ReadShort();
        quality = rnp.ReadByte();
        grade = rnp.ReadInt();
        holdTime = rnp.ReadInt();
        playerName = rnp.ReadString();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(id);
        wnp.Write(index);
        wnp.Write(cardModelId);
        wnp.Write(star);
        wnp.Write(quality);
        wnp.Write(grade);
        wnp.Write(holdTime);
        wnp.Write(playerName);
    }
}
