/*
 * Pairs a request with no body (group 2062, code 1009) with a reply (code 1010) whose body is an
 * Int16 status followed by an Int32 point. Both classes read the two header shorts and discard
 * them before reading any field.
 */
using System;
using UnityEngine;
using Net.Package;
using Net;
#pragma warning disable 219,168
[CustomLuaClassAttribute]
/// <summary>
///2062_CG_GANG_WAR_END_MOVE
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class C2062_CG_GANG_WAR_END_MOVE_1009 : ProtocolBase
{
    public C2062_CG_GANG_WAR_END_MOVE_1009()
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
        wnp.Write((Int16)1009);
    }

}

/// <summary>
///2062_GC_GANG_WAR_END_MOVE
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
[CustomLuaClassAttribute]
public class C2062_GC_GANG_WAR_END_MOVE : ProtocolBase
{
    public C2062_GC_GANG_WAR_END_MOVE()
    {
    }

    public Int16 status { get; set; }
    //点数
    public Int32 point { get; set; }
    /// <summary>
    /// 2062 * 10000 + 1010 = 20621010.
    /// </summary>
    public const int CmdKey = 20621010;

    [DoNotToLua()]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 protoType = rnp.ReadShort();
        Int16 nProtoCode = rnp.ReadShort();
        this.status = rnp.ReadShort();
        // point follows status on the wire, and Write emits them in this same order. Swapping them
        // on either side would shift every later read.
        this.point = rnp.ReadInt();
    }

    [DoNotToLua()]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2062);
        wnp.Write((Int16)1010);
        wnp.Write(status);
        wnp.Write(point);
    }
}
