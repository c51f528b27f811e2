/*
 * Request 3036/1035 carries a single Int32 chest id, written after the Int16 codes 3036 and 1035.
 */
using Net.Package;
using System;

/// <summary>
/// The request 3036/1035, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_CG_RECEIVE_CITY_CHEST_1035 : ProtocolBase
{
    public C3036_CG_RECEIVE_CITY_CHEST_1035()
    {
    }

    public Int32 chestId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        // Read passes over the two Int16 header values without storing them, then reads the chest
        // id.
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        chestId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1035);
        wnp.Write(chestId);
    }
}
