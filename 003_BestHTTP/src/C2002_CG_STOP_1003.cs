/*
 * Carries request 2002/1003 as an Int32 objectId followed by two Single values. Unlike the reply
 * classes, it defines no CmdKey constant, and Write emits the header and then the fields in the
 * order Read expects them.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2002/1003 (a unit of the battle stopped where it stands), then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2002_CG_STOP_1003 : ProtocolBase
{
    public C2002_CG_STOP_1003()
    {
    }

    public Int32 objectId { get; set; }
    public Single dX { get; set; }
    public Single dY { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        objectId = rnp.ReadInt();
        // dX and dY are Single values read with ReadFloat, not Int32 like the x and y of the 2002
        // move and stop messages.
        dX = rnp.ReadFloat();
        dY = rnp.ReadFloat();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2002);
        wnp.Write((Int16)1003);
        wnp.Write(objectId);
        wnp.Write(dX);
        wnp.Write(dY);
    }
}
