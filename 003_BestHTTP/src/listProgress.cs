using Net.Package;
using System;

/// <summary>
/// One gang's progress on a point, a record of C2062_GC_GANG_WAR_GET_POINT_PROGRESS: read and written in the
/// same order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listProgress
{
    public string gangName { get; set; }
    public Int32 progress { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        gangName = rnp.ReadString();
        progress = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(gangName);
        wnp.Write(progress);
    }
}
