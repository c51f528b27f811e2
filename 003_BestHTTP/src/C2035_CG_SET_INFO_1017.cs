/*
 * Builds request 2035/1017 holding an int iconId and a string gangNotice. Write sends header
 * shorts 2035 and 1017, then the int, then the string, and Read skips the header and reads them
 * back in that order.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2035/1017, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2035_CG_SET_INFO_1017 : ProtocolBase
{
    public C2035_CG_SET_INFO_1017()
    {
    }

    public Int32 iconId { get; set; }
    public string gangNotice { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The fixed-width int comes before the string, so the string's own encoding decides where
        // the message ends.
        iconId = rnp.ReadInt();
        gangNotice = rnp.ReadString();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2035);
        wnp.Write((Int16)1017);
        wnp.Write(iconId);
        wnp.Write(gangNotice);
    }
}
