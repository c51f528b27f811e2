/*
 * Defines a single message with no paired request under group 2062, code 1034. Its whole body is
 * one Int16 status, read after the two discarded header shorts.
 */
using System;
using UnityEngine;
using Net.Package;
using Net;
#pragma warning disable 219,168
[CustomLuaClassAttribute]
/// <summary>
///2062_GC_GANG_WAR_PUSH_REQUEST_FAIL
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class C2062_GC_GANG_WAR_PUSH_REQUEST_FAIL : ProtocolBase
{
    public C2062_GC_GANG_WAR_PUSH_REQUEST_FAIL()
    {
    }

    //2新请求1已请求
    public Int16 status { get; set; }
    /// <summary>
    /// 2062 * 10000 + 1034 = 20621034, built from the group and code that Write emits.
    /// </summary>
    public const int CmdKey = 20621034;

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
        wnp.Write((Int16)1034);
        wnp.Write(status);
    }
}
