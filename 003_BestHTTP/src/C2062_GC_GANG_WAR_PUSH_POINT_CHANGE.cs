/*
 * Defines a single message with no paired request under group 2062, code 1030. Its body is an
 * Int16 status, an Int32 point and an Int64 gangId, read after the two discarded header shorts and
 * in the same order that Write emits them.
 */
using System;
using UnityEngine;
using Net.Package;
using Net;
#pragma warning disable 219,168
[CustomLuaClassAttribute]
/// <summary>
///2062_GC_GANG_WAR_PUSH_POINT_CHANGE
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class C2062_GC_GANG_WAR_PUSH_POINT_CHANGE : ProtocolBase
{
    public C2062_GC_GANG_WAR_PUSH_POINT_CHANGE()
    {
    }

    public Int16 status { get; set; }
    //点数
    public Int32 point { get; set; }
    //据点帮
    public Int64 gangId { get; set; }
    /// <summary>
    /// 2062 * 10000 + 1030 = 20621030.
    /// </summary>
    public const int CmdKey = 20621030;

    [DoNotToLua()]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 protoType = rnp.ReadShort();
        Int16 nProtoCode = rnp.ReadShort();
        this.status = rnp.ReadShort();
        this.point = rnp.ReadInt();
        // gangId is a long here, read after the int point. Changing either type on one side would
        // misalign the reader.
        this.gangId = rnp.ReadLong();
    }

    [DoNotToLua()]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2062);
        wnp.Write((Int16)1030);
        wnp.Write(status);
        wnp.Write(point);
        wnp.Write(gangId);
    }
}
