/*
 * Sends one 32-bit mission id after the 2013/1003 pair. Read parses the same layout.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2013/1003, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2013_CG_SUBMIT_MISSION_1003 : ProtocolBase
{
    public C2013_CG_SUBMIT_MISSION_1003()
    {
    }

    public Int32 missionId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Read skips the two header shorts first, because Write places 2013 and 1003 ahead of
        // missionId.
        missionId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2013);
        wnp.Write((Int16)1003);
        wnp.Write(missionId);
    }
}
