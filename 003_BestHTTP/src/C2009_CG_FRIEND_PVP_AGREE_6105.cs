/*
 * Request 2009/6105 has a single Int64 playerId. Its layout matches 2009/6110 and 2009/6119; only
 * the second header short differs.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2009/6105, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2009_CG_FRIEND_PVP_AGREE_6105 : ProtocolBase
{
    public C2009_CG_FRIEND_PVP_AGREE_6105()
    {
    }

    public Int64 playerId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The long follows the two header shorts directly.
        playerId = rnp.ReadLong();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2009);
        wnp.Write((Int16)6105);
        wnp.Write(playerId);
    }
}
