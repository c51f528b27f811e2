/*
 * Pairs a request that has no body with a reply that carries an Int16 status and an array of
 * listGangMercenary entries. Each Write emits the group 2035 and a message code as two shorts
 * before any body field. Each Read consumes those two shorts first and discards them. The two
 * methods must therefore keep the same field order.
 */
using System;
using UnityEngine;
using Net.Package;
using Net;
#pragma warning disable 219,168
[CustomLuaClassAttribute]
/// <summary>
///2035_CG_GET_GANG_MERCENARY
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class C2035_CG_GET_GANG_MERCENARY_1083 : ProtocolBase
{
    public C2035_CG_GET_GANG_MERCENARY_1083()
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
        wnp.Write((Int16)2035);
        wnp.Write((Int16)1083);
    }

}
[CustomLuaClassAttribute]
[System.Reflection.Obfuscation(Exclude = true)]
public class C2035_GC_GET_GANG_MERCENARY : ProtocolBase
{
    public C2035_GC_GET_GANG_MERCENARY()
    {
    }

    public Int16 status { get; set; }
    public listGangMercenary[] mercenaryList { get; set; }
    /// <summary>
    /// 2035 * 10000 + 1084 = 20351084, built from the same two values Write puts in the header.
    /// </summary>
    public const int CmdKey = 20351084;

    [DoNotToLua()]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 protoType = rnp.ReadShort();
        Int16 nProtoCode = rnp.ReadShort();
        this.status = rnp.ReadShort();
        // The count arrives as a signed short. A count of 0 yields an empty array rather than
        // null, and each slot gets a fresh element before that element reads its own fields from
        // the same packet.
        Int16 mercenaryListLen = rnp.ReadShort();
        this.mercenaryList = new listGangMercenary[mercenaryListLen];
        for (int i = 0; i < mercenaryListLen; i++)
        {
            this.mercenaryList[i] = new listGangMercenary();
            this.mercenaryList[i].Read(rnp);
        }
    }

    [DoNotToLua()]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2035);
        wnp.Write((Int16)1084);
        wnp.Write(status);
        // A null array is sent as count 0, so the receiving Read builds an empty array instead of
        // null. Every element of a non-null array is dereferenced, so none may be null.
        int mercenaryList_len = this.mercenaryList == null ? 0 : this.mercenaryList.Length;
        wnp.Write((Int16)mercenaryList_len);
        for (int i = 0; i < mercenaryList_len; i++)
        {
            this.mercenaryList[i].Write(wnp);
        }
    }
}
