/*
 * Defines a single message with no paired request under group 2062, code 1038. Its body is a
 * status, two Int32s, two Int64 ids and two single-byte flags. Read and Write walk these fields in
 * the same fixed order after the two header shorts.
 */
using System;
using UnityEngine;
using Net.Package;
using Net;
#pragma warning disable 219,168
[CustomLuaClassAttribute]
/// <summary>
///2062_GC_GANG_WAR_PUSH_JOIN_POINT
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class C2062_GC_GANG_WAR_PUSH_JOIN_POINT : ProtocolBase
{
    public C2062_GC_GANG_WAR_PUSH_JOIN_POINT()
    {
    }

    public Int16 status { get; set; }
    //点数
    public Int32 point { get; set; }
    //移动点数
    public Int32 movePoint { get; set; }
    //玩家ID
    public Int64 playerId { get; set; }
    //帮ID
    public Int64 gangId { get; set; }
    //是否在据点上(0-不;1-是)
    public Byte isJoin { get; set; }
    //是否团长(0-不;1-是)
    public Byte isLeader { get; set; }
    /// <summary>
    /// 2062 * 10000 + 1038 = 20621038.
    /// </summary>
    public const int CmdKey = 20621038;

    [DoNotToLua()]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 protoType = rnp.ReadShort();
        Int16 nProtoCode = rnp.ReadShort();
        this.status = rnp.ReadShort();
        this.point = rnp.ReadInt();
        this.movePoint = rnp.ReadInt();
        // The two longs follow the two ints, and the two Byte flags come last. Because the
        // properties are Byte-typed, Write picks the Byte overload for each flag, which keeps them
        // at the width ReadByte expects.
        this.playerId = rnp.ReadLong();
        this.gangId = rnp.ReadLong();
        this.isJoin = rnp.ReadByte();
        this.isLeader = rnp.ReadByte();
    }

    [DoNotToLua()]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2062);
        wnp.Write((Int16)1038);
        wnp.Write(status);
        wnp.Write(point);
        wnp.Write(movePoint);
        wnp.Write(playerId);
        wnp.Write(gangId);
        wnp.Write(isJoin);
        wnp.Write(isLeader);
    }
}
