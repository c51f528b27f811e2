/*
 * Pairs a request with no body (group 2062, code 1011) with a reply (code 1012) that carries only
 * an Int16 status. Both Read methods drop the two header shorts first, which keeps them aligned
 * with Write.
 */
using System;
using UnityEngine;
using Net.Package;
using Net;
#pragma warning disable 219,168
[CustomLuaClassAttribute]
/// <summary>
///2062_CG_GANG_WAR_START_FIGHT
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class C2062_CG_GANG_WAR_START_FIGHT_1011 : ProtocolBase
{
    public C2062_CG_GANG_WAR_START_FIGHT_1011()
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
        wnp.Write((Int16)1011);
    }

}

/// <summary>
///2062_GC_GANG_WAR_START_FIGHT
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
[CustomLuaClassAttribute]
public class C2062_GC_GANG_WAR_START_FIGHT : ProtocolBase
{
    public C2062_GC_GANG_WAR_START_FIGHT()
    {
    }

    public Int16 status { get; set; }
    /// <summary>
    /// 2062 * 10000 + 1012 = 20621012.
    /// </summary>
    public const int CmdKey = 20621012;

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
        wnp.Write((Int16)1012);
        wnp.Write(status);
    }
}
