// Stand-in for the device's native platform SDK (the sign-in and store side that the game's SDK bridge calls):
// sign-in always signs in the one local test account, a purchase is never paid, and the launch request's URL is
// the setting GAME_LAUNCH_DATA_URL's (none: no answer).
using System;
using UnityEngine;

namespace NativeSdk
{
    public static class NativeBridge
    {
        /// <summary>The native class the game's Android bridge calls.</summary>
        public const string ClassName = "com.syravio.sdk.bridge.NativeBridge";
        /// <summary>The object the answers go to (the game's SDK object).</summary>
        public const string SdkObject = "Sdk";

        /// <summary>The local test account: the setting GAME_TEST_ACCOUNT, else "tester".</summary>
        public static string Account = Environment.GetEnvironmentVariable("GAME_TEST_ACCOUNT") ?? "tester";

        /// <summary>Where the launch data lies (the setting GAME_LAUNCH_DATA_URL, a file:// URL): the answer to OnCDN; none, no answer.</summary>
        public static string LaunchDataUrl = Environment.GetEnvironmentVariable("GAME_LAUNCH_DATA_URL");

        /// <summary>The purchases asked for, none of them paid.</summary>
        public static int UnpaidPurchases { get; private set; }

        public static void Install()
        {
            AndroidJavaObject.Natives[ClassName] = Call;
        }

        static void Call(string method, object[] args)
        {
            switch (method)
            {
                case "OnLogin":
                    Answer("OnLogin", "{\"channel\":0,\"userid\":\"" + Account + "\",\"access_token\":\"" + Account + "\"}");
                    break;
                case "OnCDN":
                    if (!string.IsNullOrEmpty(LaunchDataUrl))
                        Answer("OnCDN", LaunchDataUrl);
                    break;
                case "OnPay":
                    UnpaidPurchases++;
                    Debug.Log("native sdk: purchase not paid");
                    break;
            }
        }

        static void Answer(string method, string content)
        {
            GameObject sdk = GameObject.Find(SdkObject);
            if (sdk != null)
                sdk.SendMessage(method, content, SendMessageOptions.DontRequireReceiver);
        }
    }
}
