// Stand-in for SLua's export attributes, in the forms the game writes them: [CustomLuaClass], [DoNotToLua] and CustomLua.*; they only mark code.
using System;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
public class CustomLuaClassAttribute : Attribute { }

[AttributeUsage(AttributeTargets.All)]
public class DoNotToLuaAttribute : Attribute { }

namespace CustomLua
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
    public class CustomLuaClassAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public class DoNotToLuaAttribute : Attribute { }
}
