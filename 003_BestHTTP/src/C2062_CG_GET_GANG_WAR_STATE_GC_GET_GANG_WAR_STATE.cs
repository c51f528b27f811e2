/*
 * Pairs a request with no body (group 2062, code 1035) with a reply (code 1036) that carries an
 * Int16 status, a single-byte isApply flag and an Int32 state. Each Read drops the two header
 * shorts, then reads the body in the order Write emits it.
 */
using System;
using UnityEngine;
using Net.Package;
using Net;
#pragma warning disable 219,168
[CustomLuaClassAttribute]
/// <summary>
///2062_CG_GET_GANG_WAR_STATE
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class C2062_CG_GET_GANG_WAR_STATE_1035 : ProtocolBase
{
    public C2062_CG_GET_GANG_WAR_STATE_1035()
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
        wnp.Write((Int16)1035);
    }

}

/// <summary>
///2062_GC_GET_GANG_WAR_STATE
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
[CustomLuaClassAttribute]
public class C2062_GC_GET_GANG_WAR_STATE : ProtocolBase
{
    public C2062_GC_GET_GANG_WAR_STATE()
    {
    }

    public Int16 status { get; set; }
    //是否已报名(0-否;1-是)
    public Byte isApply { get; set; }
    //帮派战状态(0-未开启;1-报名期;2-准备期;3-开战期;4-结算期)
    public Int32 state { get; set; }
    /// <summary>
    /// 2062 * 10000 + 1036 = 20621036.
    /// </summary>
    public const int CmdKey = 20621036;

    [DoNotToLua()]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 protoType = rnp.ReadShort();
        Int16 nProtoCode = rnp.ReadShort();
        this.status = rnp.ReadShort();
        // isApply is read as a single Byte and state as an Int32. On the Write side, the property
        // types select the matching Byte and Int32 overloads, which keeps the widths in step.
        this.isApply = rnp.ReadByte();
        this.state = rnp.ReadInt();
    }

    [DoNotToLua()]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2062);
        wnp.Write((Int16)1036);
        wnp.Write(status);
        wnp.Write(isApply);
        wnp.Write(state);
    }
}
