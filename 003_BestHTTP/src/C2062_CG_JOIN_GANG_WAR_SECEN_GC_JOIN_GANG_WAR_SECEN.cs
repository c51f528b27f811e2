/*
 * Pairs a request with no body (group 2062, code 1005) with a reply (code 1006) that carries a
 * status, five Int32 values and a counted array of listGangWarPoint entries. The reply is read and
 * written field by field in one fixed order, with the array last. Nothing on the wire labels the
 * five ints, so their relative order is the only thing that tells them apart.
 */
using System;
using UnityEngine;
using Net.Package;
using Net;
#pragma warning disable 219,168
[CustomLuaClassAttribute]
/// <summary>
///2062_CG_JOIN_GANG_WAR_SECEN
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class C2062_CG_JOIN_GANG_WAR_SECEN_1005 : ProtocolBase
{
    public C2062_CG_JOIN_GANG_WAR_SECEN_1005()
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
        wnp.Write((Int16)1005);
    }

}

/// <summary>
///2062_GC_JOIN_GANG_WAR_SECEN
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
[CustomLuaClassAttribute]
public class C2062_GC_JOIN_GANG_WAR_SECEN : ProtocolBase
{
    public C2062_GC_JOIN_GANG_WAR_SECEN()
    {
    }

    public Int16 status { get; set; }
    //玩家积分
    public Int32 score { get; set; }
    //玩家帮积分
    public Int32 gangScore { get; set; }
    //帮占领数
    public Int32 attackPoint { get; set; }
    //类型数
    public Int32 count { get; set; }
    //类型数(不在据点上)
    public Int32 point { get; set; }
    public listGangWarPoint[] gangWarPointList { get; set; }
    /// <summary>
    /// 2062 * 10000 + 1006 = 20621006.
    /// </summary>
    public const int CmdKey = 20621006;

    [DoNotToLua()]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 protoType = rnp.ReadShort();
        Int16 nProtoCode = rnp.ReadShort();
        this.status = rnp.ReadShort();
        // The five ints follow status in the order score, gangScore, attackPoint, count, point.
        // Because all five share a type, swapping two in one method would still parse but would
        // exchange their values.
        this.score = rnp.ReadInt();
        this.gangScore = rnp.ReadInt();
        this.attackPoint = rnp.ReadInt();
        this.count = rnp.ReadInt();
        this.point = rnp.ReadInt();
        // The list count is read only after all five ints. A count of 0 still yields an empty
        // array.
        Int16 gangWarPointListLen = rnp.ReadShort();
        this.gangWarPointList = new listGangWarPoint[gangWarPointListLen];
        for (int i = 0; i < gangWarPointListLen; i++)
        {
            this.gangWarPointList[i] = new listGangWarPoint();
            this.gangWarPointList[i].Read(rnp);
        }
    }

    [DoNotToLua()]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2062);
        wnp.Write((Int16)1006);
        wnp.Write(status);
        wnp.Write(score);
        wnp.Write(gangScore);
        wnp.Write(attackPoint);
        wnp.Write(count);
        wnp.Write(point);
        // A null list is sent as count 0. Every element of a non-null list is called, so none may
        // be null.
        int gangWarPointList_len = this.gangWarPointList == null ? 0 : this.gangWarPointList.Length;
        wnp.Write((Int16)gangWarPointList_len);
        for (int i = 0; i < gangWarPointList_len; i++)
        {
            this.gangWarPointList[i].Write(wnp);
        }
    }
}
