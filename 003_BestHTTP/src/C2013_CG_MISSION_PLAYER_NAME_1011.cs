/*
 * Sends a 32-bit mission id and then a string name after the 2013/1011 pair. Read parses that same
 * layout back.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2013/1011, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2013_CG_MISSION_PLAYER_NAME_1011 : ProtocolBase
{
    public C2013_CG_MISSION_PLAYER_NAME_1011()
    {
    }

    public Int32 missionId { get; set; }
    public string playerName { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Order matters: Write emits missionId before playerName, and Read takes them in the same
        // order.
        missionId = rnp.ReadInt();
        playerName = rnp.ReadString();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2013);
        wnp.Write((Int16)1011);
        // The int goes out first, so the string always starts at a fixed offset after the two
        // header shorts.
        wnp.Write(missionId);
        wnp.Write(playerName);
    }
}
