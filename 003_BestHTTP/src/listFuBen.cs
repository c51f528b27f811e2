using Net.Package;
using System;

/// <summary>
/// A record of the dungeon collection's answer: an entry's state: which entry, the tries left and allowed, and the
/// wait before the next (ms). Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listFuBen
{
    public Int32 fuBenId { get; set; }
    public Int32 leftCount { get; set; }
    public Int32 maxCount { get; set; }
    public Int32 cdTime { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        fuBenId = rnp.ReadInt();
        leftCount = rnp.ReadInt();
        maxCount = rnp.ReadInt();
        cdTime = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(fuBenId);
        wnp.Write(leftCount);
        wnp.Write(maxCount);
        wnp.Write(cdTime);
    }
}
