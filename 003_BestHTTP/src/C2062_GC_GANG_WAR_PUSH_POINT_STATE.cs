/*
 * Defines a single message with no paired request under group 2062, code 1040. Its body is an
 * Int16 status, an Int32 point and a one-byte state. Both methods walk these fields in the same
 * order after the header shorts.
 */
using System;
using UnityEngine;
using Net.Package;
using Net;
#pragma warning disable 219,168
[CustomLuaClassAttribute]
/// <summary>
///2062_GC_GANG_WAR_PUSH_POINT_STATE
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class C2062_GC_GANG_WAR_PUSH_POINT_STATE : ProtocolBase
{
    public C2062_GC_GANG_WAR_PUSH_POINT_STATE()
    {
    }

    public Int16 status { get; set; }
    //点数
    public Int32 point { get; set; }
    //抢夺状态(0-争夺中;1-停止)
    public Byte state { get; set; }
    /// <summary>
    /// 2062 * 10000 + 1040 = 20621040.
    /// </summary>
    public const int CmdKey = 20621040;

    [DoNotToLua()]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 protoType = rnp.ReadShort();
        Int16 nProtoCode = rnp.ReadShort();
        this.status = rnp.ReadShort();
        this.point = rnp.ReadInt();
        // This state is a Byte, unlike the Int32 state in the player-score message, so code
        // handling the two must use different widths.
        this.state = rnp.ReadByte();
    }

    [DoNotToLua()]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2062);
        wnp.Write((Int16)1040);
        wnp.Write(status);
        wnp.Write(point);
        wnp.Write(state);
    }
}
