/*
 * Holds one arbitrary object on a GameObject, read and written through UserInfo without any
 * checks.
 */
using UnityEngine;

/// <summary>
/// 挂在对象上保存用户信息的组件
/// </summary>
[CustomLuaClass]
public class UserInfoComponent : MonoBehaviour {

    private object mUserInfo;

    public object UserInfo
    {
        get
        {
            return mUserInfo;
        }
        set
        {
            mUserInfo = value;
        }
    }
}
