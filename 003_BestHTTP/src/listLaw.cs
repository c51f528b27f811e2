using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listLaw
{
    public listRune[] runeList { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        int runeList_length = rnp.ReadShort();
        runeList = new listRune[runeList_length];
        for (int i = 0; i < runeList_length; i++)
        {
            runeList[i] = new listRune();
            runeList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        int runeList_length = runeList == null ? 0 : runeList.Length;
        wnp.Write((Int16)runeList_length);
        for (int i = 0; i < runeList_length; i++)
        {
            runeList[i].Write(wnp);
        }
    }
}
