/*
 * Request 2009/6117 carries one string, playerName, after the header pair. Its encoding is left to
 * ReadNetPacket.ReadString and WriteNetPacket.Write(string).
 */
using Net.Package;
using System;

/// <summary>
/// The request 2009/6117, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2009_CG_FRIEND_FIND_6117 : ProtocolBase
{
    public C2009_CG_FRIEND_FIND_6117()
    {
    }

    public string playerName { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Read and Write must use matching string forms so that the reader ends right after the
        // name.
        playerName = rnp.ReadString();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2009);
        wnp.Write((Int16)6117);
        wnp.Write(playerName);
    }
}
