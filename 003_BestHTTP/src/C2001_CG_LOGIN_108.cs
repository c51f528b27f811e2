/*
 * Builds request 2001/108, which carries a user id, an access token and a platform number after
 * the two 16-bit header values 2001 and 108.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2001/108, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2001_CG_LOGIN_108 : ProtocolBase
{
    public C2001_CG_LOGIN_108()
    {
    }

    public string userId { get; set; }
    public string accessToken { get; set; }
    public Int32 platform { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        // The two header values are consumed first so that the string and int reads start on the
        // fields.
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        userId = rnp.ReadString();
        accessToken = rnp.ReadString();
        platform = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2001);
        wnp.Write((Int16)108);
        // Field order here must match Read: userId, accessToken, then platform.
        wnp.Write(userId);
        wnp.Write(accessToken);
        wnp.Write(platform);
    }
}
