/*
 * Pairs a request with no body, written as just the group 2062 and code 1001, with a reply that
 * adds one Int16 status after the group 2062 and code 1002. Each Read skips both header shorts
 * before any body field, in the order Write emits them.
 */
using System;
using UnityEngine;
using Net.Package;
using Net;
#pragma warning disable 219,168
[CustomLuaClassAttribute]
/// <summary>
///2062_CG_APPLY_GANG_WAR
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class C2062_CG_APPLY_GANG_WAR_1001 : ProtocolBase
{
    public C2062_CG_APPLY_GANG_WAR_1001()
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
        wnp.Write((Int16)1001);
    }

}

/// <summary>
///2062_GC_APPLY_GANG_WAR
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
[CustomLuaClassAttribute]
public class C2062_GC_APPLY_GANG_WAR : ProtocolBase
{
    public C2062_GC_APPLY_GANG_WAR()
    {
    }

    public Int16 status { get; set; }
    /// <summary>
    /// 2062 * 10000 + 1002 = 20621002, built from the group and code this class writes.
    /// </summary>
    public const int CmdKey = 20621002;

    [DoNotToLua()]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 protoType = rnp.ReadShort();
        Int16 nProtoCode = rnp.ReadShort();
        this.status = rnp.ReadShort();
    }

    [DoNotToLua()]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2062);
        wnp.Write((Int16)1002);
        wnp.Write(status);
    }
}
