/*
 * Request 2057/1005 carries an index byte after the two header shorts; Read takes all three in the
 * order Write sends them.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2057/1005, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2057_CG_CONVERT_JEWEL_ONE_1005 : ProtocolBase
{
    public C2057_CG_CONVERT_JEWEL_ONE_1005()
    {
    }

    public Byte index { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // A single byte, so index ranges from 0 to 255.
        index = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2057);
        wnp.Write((Int16)1005);
        wnp.Write(index);
    }
}
