/*
 * Builds request 2001/121, which carries one string, playerName, after the two 16-bit header
 * values 2001 and 121.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2001/121, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2001_CG_PLAYER_UPDATE_NAME_121 : ProtocolBase
{
    public C2001_CG_PLAYER_UPDATE_NAME_121()
    {
    }

    public string playerName { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Read consumes the two header values first, so the string read starts right after them,
        // in the same place where Write puts playerName.
        playerName = rnp.ReadString();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2001);
        wnp.Write((Int16)121);
        wnp.Write(playerName);
    }
}
