/*
 * Pairs a request that carries one Int32 attackPoint (group 2062, code 1003) with a reply (code
 * 1004). The reply returns a status, an attackPoint, the caller's own gang summary and a counted
 * array of listGangWarApply entries. Its body is a fixed sequence: status, two ints, a long, two
 * strings, two ints, then the Int16 count and the elements. Fields carry no names or tags, so
 * position alone decides which value lands in which property, and Read and Write must walk the
 * sequence identically.
 */
using System;
using UnityEngine;
using Net.Package;
using Net;
#pragma warning disable 219,168
[CustomLuaClassAttribute]
/// <summary>
///2062_CG_GET_GANG_WAR_ATTACK_INFO
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class C2062_CG_GET_GANG_WAR_ATTACK_INFO_1003 : ProtocolBase
{
    public C2062_CG_GET_GANG_WAR_ATTACK_INFO_1003()
    {
    }

    //舵点
    public Int32 attackPoint { get; set; }

    [DoNotToLua()]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 protoType = rnp.ReadShort();
        Int16 nProtoCode = rnp.ReadShort();
        // The request body is just this one int, read after the two discarded header shorts.
        this.attackPoint = rnp.ReadInt();
    }

    [DoNotToLua()]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2062);
        wnp.Write((Int16)1003);
        wnp.Write(attackPoint);
    }

}

/// <summary>
///2062_GC_GET_GANG_WAR_ATTACK_INFO
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
[CustomLuaClassAttribute]
public class C2062_GC_GET_GANG_WAR_ATTACK_INFO : ProtocolBase
{
    public C2062_GC_GET_GANG_WAR_ATTACK_INFO()
    {
    }

    public Int16 status { get; set; }
    //舵点
    public Int32 attackPoint { get; set; }
    //自己舵点
    public Int32 selfAttackPoint { get; set; }
    //自己帮ID
    public Int64 selfGangId { get; set; }
    //自己帮名称
    public string selfGangName { get; set; }
    //自己帮长名称
    public string selfLeaderName { get; set; }
    //自己帮长等级
    public Int32 selfLeaderLevel { get; set; }
    //自己图标ID
    public Int32 selfIconId { get; set; }
    public listGangWarApply[] gangWarApplyList { get; set; }
    /// <summary>
    /// 2062 * 10000 + 1004 = 20621004.
    /// </summary>
    public const int CmdKey = 20621004;

    [DoNotToLua()]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 protoType = rnp.ReadShort();
        Int16 nProtoCode = rnp.ReadShort();
        this.status = rnp.ReadShort();
        this.attackPoint = rnp.ReadInt();
        this.selfAttackPoint = rnp.ReadInt();
        this.selfGangId = rnp.ReadLong();
        // Both strings sit between selfGangId and selfLeaderLevel. How their length is encoded is
        // up to the packet classes, but Write must emit them in this same slot.
        this.selfGangName = rnp.ReadString();
        this.selfLeaderName = rnp.ReadString();
        this.selfLeaderLevel = rnp.ReadInt();
        this.selfIconId = rnp.ReadInt();
        // This count comes only after every fixed field, so any field added to the reply must go
        // on the same side of the list in both methods.
        Int16 gangWarApplyListLen = rnp.ReadShort();
        this.gangWarApplyList = new listGangWarApply[gangWarApplyListLen];
        for (int i = 0; i < gangWarApplyListLen; i++)
        {
            this.gangWarApplyList[i] = new listGangWarApply();
            this.gangWarApplyList[i].Read(rnp);
        }
    }

    [DoNotToLua()]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2062);
        wnp.Write((Int16)1004);
        wnp.Write(status);
        wnp.Write(attackPoint);
        wnp.Write(selfAttackPoint);
        wnp.Write(selfGangId);
        wnp.Write(selfGangName);
        wnp.Write(selfLeaderName);
        wnp.Write(selfLeaderLevel);
        wnp.Write(selfIconId);
        // A null gangWarApplyList is written as count 0, which the far Read turns into an empty
        // array.
        int gangWarApplyList_len = this.gangWarApplyList == null ? 0 : this.gangWarApplyList.Length;
        wnp.Write((Int16)gangWarApplyList_len);
        for (int i = 0; i < gangWarApplyList_len; i++)
        {
            this.gangWarApplyList[i].Write(wnp);
        }
    }
}
