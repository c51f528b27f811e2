/*
 * Forwards SDK calls to a static method, of the same name, on the Java class named by the
 * constant, passing args through AndroidJavaClass.CallStatic. OnStart, OnFocus and unlisted names
 * do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class SDKAndroidBridge
{
	private const string ANDROID_JAVA_CLASS = "com.syravio.sdk.bridge.NativeBridge";

	private static Dictionary<string, int> nm;

	public static void CallMethod (string methodName, params object[] args)
	{
		switch (methodName)
		{
		case "OnStart":
		case "OnFocus":
			return;
		case "OnUserInterface":
		case "OnCDN":
		case "OnLogin":
		case "OnLogout":
		case "OnPay":
		case "OnReport":
		case "OnExit":
		case "OnLogData":
		case "OnKeyDown":
		case "OnLocalNotification":
			AndroidJavaClass nativeJavaObject = new AndroidJavaClass(ANDROID_JAVA_CLASS);
			nativeJavaObject.CallStatic(methodName, args);
			break;
		}
	}
}
