using Net.Package;
using System;

/// <summary>
/// A record of the messages: a skill slot of a strategos: the skill and its level. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listStrategosSkill
{
    public Int32 skillId { get; set; }
    public Int32 level { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        skillId = rnp.ReadInt();
        level = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(skillId);
        wnp.Write(level);
    }
}
