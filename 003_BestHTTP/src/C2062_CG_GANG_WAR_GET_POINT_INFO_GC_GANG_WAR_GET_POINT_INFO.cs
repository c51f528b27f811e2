/*
 * Pairs a request with no body (group 2062, code 1019) with a reply (code 1020) that holds a
 * status, an Int64 gangId and three arrays: memberList, enemyList and progressList. Each array
 * carries its own Int16 count, and both methods handle them strictly in that order: members, then
 * enemies, then progress. memberList and enemyList share the element type ListGangWarMember, so
 * swapping those two in one method would not fail to parse; it would only exchange the data.
 */
using System;
using UnityEngine;
using Net.Package;
using Net;
#pragma warning disable 219,168
[CustomLuaClassAttribute]
/// <summary>
///2062_CG_GANG_WAR_GET_POINT_INFO
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class C2062_CG_GANG_WAR_GET_POINT_INFO_1019 : ProtocolBase
{
    public C2062_CG_GANG_WAR_GET_POINT_INFO_1019()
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
        wnp.Write((Int16)1019);
    }

}

/// <summary>
///2062_GC_GANG_WAR_GET_POINT_INFO
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
[CustomLuaClassAttribute]
public class C2062_GC_GANG_WAR_GET_POINT_INFO : ProtocolBase
{
    public C2062_GC_GANG_WAR_GET_POINT_INFO()
    {
    }

    public Int16 status { get; set; }
    //据点帮
    public Int64 gangId { get; set; }
    /// <summary>
    /// 成员 (type ListGangWarMember)
    /// </summary>
    public ListGangWarMember[] memberList { get; set; }
    /// <summary>
    /// 敌方 (type ListGangWarMember)
    /// </summary>
    public ListGangWarMember[] enemyList { get; set; }
    /// <summary>
    /// 进度 (type listProgress)
    /// </summary>
    public listProgress[] progressList { get; set; }
    /// <summary>
    /// 2062 * 10000 + 1020 = 20621020.
    /// </summary>
    public const int CmdKey = 20621020;

    [DoNotToLua()]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 protoType = rnp.ReadShort();
        Int16 nProtoCode = rnp.ReadShort();
        this.status = rnp.ReadShort();
        // gangId is a long read before any count, so the first count sits after both status and
        // gangId.
        this.gangId = rnp.ReadLong();
        Int16 memberListLen = rnp.ReadShort();
        this.memberList = new ListGangWarMember[memberListLen];
        for (int i = 0; i < memberListLen; i++)
        {
            this.memberList[i] = new ListGangWarMember();
            this.memberList[i].Read(rnp);
        }
        // This count is read only after every member element has consumed its own fields. For
        // example, two members and three enemies arrive as count 2, two member bodies, count 3,
        // then three enemy bodies.
        Int16 enemyListLen = rnp.ReadShort();
        this.enemyList = new ListGangWarMember[enemyListLen];
        for (int i = 0; i < enemyListLen; i++)
        {
            this.enemyList[i] = new ListGangWarMember();
            this.enemyList[i].Read(rnp);
        }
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
        wnp.Write((Int16)1020);
        wnp.Write(status);
        wnp.Write(gangId);
        // Each null list is written as count 0 on its own, so any of the three may be null without
        // affecting the others.
        int memberList_len = this.memberList == null ? 0 : this.memberList.Length;
        wnp.Write((Int16)memberList_len);
        for (int i = 0; i < memberList_len; i++)
        {
            this.memberList[i].Write(wnp);
        }
        int enemyList_len = this.enemyList == null ? 0 : this.enemyList.Length;
        wnp.Write((Int16)enemyList_len);
        for (int i = 0; i < enemyList_len; i++)
        {
            this.enemyList[i].Write(wnp);
        }
        int progressList_len = this.progressList == null ? 0 : this.progressList.Length;
        wnp.Write((Int16)progressList_len);
        for (int i = 0; i < progressList_len; i++)
        {
            this.progressList[i].Write(wnp);
        }
    }
}
