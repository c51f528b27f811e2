/*
 * Unlike the requests with no body elsewhere, this request carries an Int32 point after group 2062
 * and code 1007. The reply (code 1008) returns an Int16 status followed by an Int32 point.
 */
using System;
using UnityEngine;
using Net.Package;
using Net;
#pragma warning disable 219,168
[CustomLuaClassAttribute]
/// <summary>
///2062_CG_GANG_WAR_START_MOVE
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class C2062_CG_GANG_WAR_START_MOVE_1007 : ProtocolBase
{
    public C2062_CG_GANG_WAR_START_MOVE_1007()
    {
    }

    //点数
    public Int32 point { get; set; }

    [DoNotToLua()]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 protoType = rnp.ReadShort();
        Int16 nProtoCode = rnp.ReadShort();
        // The request's Read also reads point, so it mirrors Write exactly and the request can be
        // decoded as well as encoded.
        this.point = rnp.ReadInt();
    }

    [DoNotToLua()]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2062);
        wnp.Write((Int16)1007);
        wnp.Write(point);
    }

}

/// <summary>
///2062_GC_GANG_WAR_START_MOVE
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
[CustomLuaClassAttribute]
public class C2062_GC_GANG_WAR_START_MOVE : ProtocolBase
{
    public C2062_GC_GANG_WAR_START_MOVE()
    {
    }

    public Int16 status { get; set; }
    //点数
    public Int32 point { get; set; }
    /// <summary>
    /// 2062 * 10000 + 1008 = 20621008.
    /// </summary>
    public const int CmdKey = 20621008;

    [DoNotToLua()]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 protoType = rnp.ReadShort();
        Int16 nProtoCode = rnp.ReadShort();
        this.status = rnp.ReadShort();
        this.point = rnp.ReadInt();
    }

    [DoNotToLua()]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2062);
        wnp.Write((Int16)1008);
        wnp.Write(status);
        wnp.Write(point);
    }
}
