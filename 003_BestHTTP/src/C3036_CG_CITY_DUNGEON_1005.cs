/*
 * Request 3036/1005 carrying one Int32 dungeonId. Write emits the two header values and then
 * dungeonId, and Read mirrors this after discarding two Int16 values.
 */
using Net.Package;
using System;

/// <summary>
/// The request 3036/1005, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_CG_CITY_DUNGEON_1005 : ProtocolBase
{
    public C3036_CG_CITY_DUNGEON_1005()
    {
    }

    public Int32 dungeonId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        // These are read only to advance the packet.
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        dungeonId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1005);
        wnp.Write(dungeonId);
    }
}
