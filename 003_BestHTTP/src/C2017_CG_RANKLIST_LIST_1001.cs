/*
 * Builds a request carrying a category and a page after its header. Unlike the reply classes, it
 * defines no CmdKey.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2017/1001, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2017_CG_RANKLIST_LIST_1001 : ProtocolBase
{
    public C2017_CG_RANKLIST_LIST_1001()
    {
    }

    public Int32 category { get; set; }
    public Int16 page { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Order and widths are fixed: a 4-byte-typed category comes first, then a short page. The
        // 2017/1002 reply holds category as a Byte.
        category = rnp.ReadInt();
        page = rnp.ReadShort();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2017);
        wnp.Write((Int16)1001);
        // Properties default to 0 when they are not set before Write, so an unfilled request still
        // sends both fields.
        wnp.Write(category);
        wnp.Write(page);
    }
}
