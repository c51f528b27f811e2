/*
 * Pairs a request with no body, written as group 2062 and code 1017, with a reply that carries
 * only an Int16 status under group 2062 and code 1018. In both classes, Read consumes and drops
 * the two header shorts so the position sits on the first body field.
 */
using System;
using UnityEngine;
using Net.Package;
using Net;
#pragma warning disable 219,168
[CustomLuaClassAttribute]
/// <summary>
///2062_CG_EXIT_GANG_WAR_SECEN
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class C2062_CG_EXIT_GANG_WAR_SECEN_1017 : ProtocolBase
{
    public C2062_CG_EXIT_GANG_WAR_SECEN_1017()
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
        wnp.Write((Int16)1017);
    }

}

/// <summary>
///2062_GC_EXIT_GANG_WAR_SECEN
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
[CustomLuaClassAttribute]
public class C2062_GC_EXIT_GANG_WAR_SECEN : ProtocolBase
{
    public C2062_GC_EXIT_GANG_WAR_SECEN()
    {
    }

    public Int16 status { get; set; }
    /// <summary>
    /// 2062 * 10000 + 1018 = 20621018, matching the reply header that Write emits.
    /// </summary>
    public const int CmdKey = 20621018;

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
        wnp.Write((Int16)1018);
        wnp.Write(status);
    }
}
