/*
 * Defines a single message with no paired request: group 2062, code 1042, and a body of an Int16
 * status followed by two Int32s, attackPoint and count. Read skips the two header shorts and fills
 * the three properties in the order Write emits them.
 */
using System;
using UnityEngine;
using Net.Package;
using Net;
#pragma warning disable 219,168
[CustomLuaClassAttribute]
/// <summary>
///2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT : ProtocolBase
{
    public C2062_GC_GANG_WAR_PUSH_JOIN_ATTACK_POINT()
    {
    }

    public Int16 status { get; set; }
    //舵点
    public Int32 attackPoint { get; set; }
    //类型数(0点继续争夺;1点停止争夺)
    public Int32 count { get; set; }
    /// <summary>
    /// 2062 * 10000 + 1042 = 20621042.
    /// </summary>
    public const int CmdKey = 20621042;

    [DoNotToLua()]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 protoType = rnp.ReadShort();
        Int16 nProtoCode = rnp.ReadShort();
        this.status = rnp.ReadShort();
        this.attackPoint = rnp.ReadInt();
        this.count = rnp.ReadInt();
    }

    [DoNotToLua()]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2062);
        wnp.Write((Int16)1042);
        wnp.Write(status);
        wnp.Write(attackPoint);
        wnp.Write(count);
    }
}
