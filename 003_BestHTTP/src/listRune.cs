using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listRune
{
    public Int32 runeType { get; set; }
    public listEquip[] equipList { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        runeType = rnp.ReadInt();
        int equipList_length = rnp.ReadShort();
        equipList = new listEquip[equipList_length];
        for (int i = 0; i < equipList_length; i++)
        {
            equipList[i] = new listEquip();
            equipList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(runeType);
        int equipList_length = equipList == null ? 0 : equipList.Length;
        wnp.Write((Int16)equipList_length);
        for (int i = 0; i < equipList_length; i++)
        {
            equipList[i].Write(wnp);
        }
    }
}
