/*
 * Pairs a request with no body (group 2062, code 1015) with a reply (code 1016) that carries an
 * Int16 status and an array of listGangWarGangRank entries. The array travels as an Int16 count
 * followed by its elements. Each element serializes itself through its own Read or Write on the
 * shared packet, so each element must consume exactly what it wrote for the next one to line up.
 */
using System;
using UnityEngine;
using Net.Package;
using Net;
#pragma warning disable 219,168
[CustomLuaClassAttribute]
/// <summary>
///2062_CG_GANG_WAR_GET_GANG_RANK
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class C2062_CG_GANG_WAR_GET_GANG_RANK_1015 : ProtocolBase
{
    public C2062_CG_GANG_WAR_GET_GANG_RANK_1015()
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
        wnp.Write((Int16)1015);
    }

}

/// <summary>
///2062_GC_GANG_WAR_GET_GANG_RANK
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
[CustomLuaClassAttribute]
public class C2062_GC_GANG_WAR_GET_GANG_RANK : ProtocolBase
{
    public C2062_GC_GANG_WAR_GET_GANG_RANK()
    {
    }

    public Int16 status { get; set; }
    /// <summary>
    /// Ranks (type listGangWarGangRank)
    /// </summary>
    public listGangWarGangRank[] gangWarGangRankList { get; set; }
    /// <summary>
    /// 2062 * 10000 + 1016 = 20621016.
    /// </summary>
    public const int CmdKey = 20621016;

    [DoNotToLua()]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 protoType = rnp.ReadShort();
        Int16 nProtoCode = rnp.ReadShort();
        this.status = rnp.ReadShort();
        // The count is read as a signed short. A count of 0 gives an empty array, never null, and
        // the loop creates a fresh element for each slot before asking it to read.
        Int16 gangWarGangRankListLen = rnp.ReadShort();
        this.gangWarGangRankList = new listGangWarGangRank[gangWarGangRankListLen];
        for (int i = 0; i < gangWarGangRankListLen; i++)
        {
            this.gangWarGangRankList[i] = new listGangWarGangRank();
            this.gangWarGangRankList[i].Read(rnp);
        }
    }

    [DoNotToLua()]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2062);
        wnp.Write((Int16)1016);
        wnp.Write(status);
        // A null array is sent as count 0. Every element of a non-null array is dereferenced, so
        // none may be null.
        int gangWarGangRankList_len = this.gangWarGangRankList == null ? 0 : this.gangWarGangRankList.Length;
        wnp.Write((Int16)gangWarGangRankList_len);
        for (int i = 0; i < gangWarGangRankList_len; i++)
        {
            this.gangWarGangRankList[i].Write(wnp);
        }
    }
}
