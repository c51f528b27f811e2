/*
 * Sends two 32-bit ids after the 2013/1009 pair, talkId and then missionId. Read takes them back
 * in that order.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2013/1009, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2013_CG_MISSION_TALK_1009 : ProtocolBase
{
    public C2013_CG_MISSION_TALK_1009()
    {
    }

    public Int32 talkId { get; set; }
    public Int32 missionId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Both fields are Int32 with no tag, so swapping the two reads in Read or Write would
        // exchange talkId and missionId.
        talkId = rnp.ReadInt();
        missionId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2013);
        wnp.Write((Int16)1009);
        wnp.Write(talkId);
        wnp.Write(missionId);
    }
}
