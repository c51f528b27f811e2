/*
 * Frames a list of listMission records behind the 2013/1002 header: a short count, then each
 * element serialized by listMission itself, in the same order in Read and Write.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2013/1002, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2013_GC_GET_MISSIONS : ProtocolBase
{
    /// <summary>
    /// 2013 * 10000 + 1002 = 20131002.
    /// </summary>
    public const int CmdKey = 20131002;
    public C2013_GC_GET_MISSIONS()
    {
    }

    public listMission[] missionList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The count is read as a signed short. Zero gives an empty array, and a negative value
        // makes the allocation throw.
        int missionList_length = rnp.ReadShort();
        missionList = new listMission[missionList_length];
        for (int i = 0; i < missionList_length; i++)
        {
            missionList[i] = new listMission();
            missionList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2013);
        wnp.Write((Int16)1002);
        // Null is written as count zero, so a null list and an empty list produce identical bytes.
        int missionList_length = missionList == null ? 0 : missionList.Length;
        wnp.Write((Int16)missionList_length);
        for (int i = 0; i < missionList_length; i++)
        {
            missionList[i].Write(wnp);
        }
    }
}
