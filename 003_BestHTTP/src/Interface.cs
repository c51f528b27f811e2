/*
 * Four small contracts: attribute lookup by a type string, the base class Type a component
 * registers under, a start and complete pair, and an internal singleton flag.
 */
using System;
using UnityEngine;

using AssetsCtrl;

public interface IAttribute
{
    AttributeValueVo GetAttrValue(string type);
}
/// <summary>
///   静态对象封装接口， 一般采用Component方式挂在场景中GameObject实例上。 
///   例如部队对象就只能采用组合设计才能附加 Animation 动画系统
///   并且还要附加自己的逻辑不能采用继承MonoBehaviour的方式。而采用组合设计即可。
/// </summary>
public interface IRegisteredComponent
{
    System.Type GetRegisteredComponentBaseClassType();
}



public interface IProcessBase
{
    void StartProcess();
    void CompleteProcess();
}

internal interface ISingletonMonoBehaviour
{
    bool isSingletonObject { get; }
}
