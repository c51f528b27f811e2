/*
 * Pairs a request with no body (group 2062, code 1013) with a reply (code 1014) that carries an
 * Int16 status followed by a counted array of listGangWarPlayerRank entries. The header handling
 * matches the other messages: Write emits two shorts, and Read consumes and drops them. Between
 * the count and the next packet, only the elements' own Read and Write calls decide how far the
 * packet position moves.
 */
using System;
using UnityEngine;
using Net.Package;
using Net;
#pragma warning disable 219,168
[CustomLuaClassAttribute]
/// <summary>
///2062_CG_GANG_WAR_GET_PLAYER_RANK
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class C2062_CG_GANG_WAR_GET_PLAYER_RANK_1013 : ProtocolBase
{
    public C2062_CG_GANG_WAR_GET_PLAYER_RANK_1013()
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
        wnp.Write((Int16)1013);
    }

}

/// <summary>
///2062_GC_GANG_WAR_GET_PLAYER_RANK
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
[CustomLuaClassAttribute]
public class C2062_GC_GANG_WAR_GET_PLAYER_RANK : ProtocolBase
{
    public C2062_GC_GANG_WAR_GET_PLAYER_RANK()
    {
    }

    public Int16 status { get; set; }
    /// <summary>
    /// Ranks (type listGangWarPlayerRank)
    /// </summary>
    public listGangWarPlayerRank[] gangWarPlayerRankList { get; set; }
    /// <summary>
    /// 2062 * 10000 + 1014 = 20621014.
    /// </summary>
    public const int CmdKey = 20621014;

    [DoNotToLua()]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 protoType = rnp.ReadShort();
        Int16 nProtoCode = rnp.ReadShort();
        this.status = rnp.ReadShort();
        // The elements are read one after another right after this count. For example, a count of
        // 3 means three element bodies follow back to back, with nothing between them.
        Int16 gangWarPlayerRankListLen = rnp.ReadShort();
        this.gangWarPlayerRankList = new listGangWarPlayerRank[gangWarPlayerRankListLen];
        for (int i = 0; i < gangWarPlayerRankListLen; i++)
        {
            this.gangWarPlayerRankList[i] = new listGangWarPlayerRank();
            this.gangWarPlayerRankList[i].Read(rnp);
        }
    }

    [DoNotToLua()]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2062);
        wnp.Write((Int16)1014);
        wnp.Write(status);
        // A null list goes out as count 0 and comes back as an empty array. The element loop
        // requires every slot of a non-null array to be filled.
        int gangWarPlayerRankList_len = this.gangWarPlayerRankList == null ? 0 : this.gangWarPlayerRankList.Length;
        wnp.Write((Int16)gangWarPlayerRankList_len);
        for (int i = 0; i < gangWarPlayerRankList_len; i++)
        {
            this.gangWarPlayerRankList[i].Write(wnp);
        }
    }
}
