/*
 * Pairs a request with no body (group 2062, code 1021) with a reply (code 1022) that carries a
 * status, an Int64 gangId and a counted array of listProgress entries. The reply body has the same
 * layout as the point-info reply with the member and enemy lists left out: status, gangId, then
 * the progress count and its elements.
 */
using System;
using UnityEngine;
using Net.Package;
using Net;
#pragma warning disable 219,168
[CustomLuaClassAttribute]
/// <summary>
///2062_CG_GANG_WAR_GET_POINT_PROGRESS
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class C2062_CG_GANG_WAR_GET_POINT_PROGRESS_1021 : ProtocolBase
{
    public C2062_CG_GANG_WAR_GET_POINT_PROGRESS_1021()
    {
    }

    [DoNotToLua()]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 protoType = rnp.ReadShort();
        Int16 nProtoCode = rnp.ReadShort();
    }

    [DoNotToLua()]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2062);
        wnp.Write((Int16)1021);
    }

}

/// <summary>
///2062_GC_GANG_WAR_GET_POINT_PROGRESS
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
[CustomLuaClassAttribute]
public class C2062_GC_GANG_WAR_GET_POINT_PROGRESS : ProtocolBase
{
    public C2062_GC_GANG_WAR_GET_POINT_PROGRESS()
    {
    }

    public Int16 status { get; set; }
    //据点帮
    public Int64 gangId { get; set; }
    /// <summary>
    /// 进度 (type listProgress)
    /// </summary>
    public listProgress[] progressList { get; set; }
    /// <summary>
    /// 2062 * 10000 + 1022 = 20621022.
    /// </summary>
    public const int CmdKey = 20621022;

    [DoNotToLua()]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 protoType = rnp.ReadShort();
        Int16 nProtoCode = rnp.ReadShort();
        this.status = rnp.ReadShort();
        this.gangId = rnp.ReadLong();
        // The count comes after the long gangId. A count of 0 leaves an empty array, and each slot
        // is filled by a new listProgress reading its own fields.
        Int16 progressListLen = rnp.ReadShort();
        this.progressList = new listProgress[progressListLen];
        for (int i = 0; i < progressListLen; i++)
        {
            this.progressList[i] = new listProgress();
            this.progressList[i].Read(rnp);
        }
    }

    [DoNotToLua()]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2062);
        wnp.Write((Int16)1022);
        wnp.Write(status);
        wnp.Write(gangId);
        // A null progressList is written as count 0, so the receiver always gets an array.
        // Elements of a non-null array must all be set, because each one is called.
        int progressList_len = this.progressList == null ? 0 : this.progressList.Length;
        wnp.Write((Int16)progressList_len);
        for (int i = 0; i < progressList_len; i++)
        {
            this.progressList[i].Write(wnp);
        }
    }
}
