/*
 * Defines a single message with no paired request under group 2062, code 1032. Its body is an
 * Int16 status followed by three Int32s: score, gangScore and state. Read drops the header and
 * reads the body in the order Write emits it.
 */
using System;
using UnityEngine;
using Net.Package;
using Net;
#pragma warning disable 219,168
[CustomLuaClassAttribute]
/// <summary>
///2062_GC_GANG_WAR_PUSH_PLAYER_SCORE
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE : ProtocolBase
{
    public C2062_GC_GANG_WAR_PUSH_PLAYER_SCORE()
    {
    }

    public Int16 status { get; set; }
    //玩家积分
    public Int32 score { get; set; }
    //玩家帮积分
    public Int32 gangScore { get; set; }
    //是否持续(0-否;1-是)
    public Int32 state { get; set; }
    /// <summary>
    /// 2062 * 10000 + 1032 = 20621032.
    /// </summary>
    public const int CmdKey = 20621032;

    [DoNotToLua()]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 protoType = rnp.ReadShort();
        Int16 nProtoCode = rnp.ReadShort();
        this.status = rnp.ReadShort();
        this.score = rnp.ReadInt();
        this.gangScore = rnp.ReadInt();
        // state is an Int32 even though its comment lists only 0 and 1. The width must stay Int32
        // on both sides to keep the layout.
        this.state = rnp.ReadInt();
    }

    [DoNotToLua()]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2062);
        wnp.Write((Int16)1032);
        wnp.Write(status);
        wnp.Write(score);
        wnp.Write(gangScore);
        wnp.Write(state);
    }
}
