// Stand-in for the Unity Channel store SDK (UnityEngine.Store): its initialization succeeds, but
// sign-in is always refused, so no channel purchase or receipt is ever made.
using System;

namespace UnityEngine.Store
{
    public class AppInfo
    {
        public string appId;
        public string appKey;
        public string clientId;
        public string clientKey;
        public bool debug;
    }

    public class UserInfo
    {
        public string channel;
        public string userId;
        public string userLoginToken;
    }

    public interface ILoginListener
    {
        void OnInitialized();
        void OnLoginFailed(string message);
    }

    public static class StoreService
    {
        /// <summary>
        /// Always reports success and reads appInfo only for the log line; the real SDK initializes
        /// the store with these credentials.
        /// </summary>
        public static void Initialize(AppInfo appInfo, ILoginListener listener)
        {
            StandIn.Log("channel store initialize " + appInfo.appId);
            listener.OnInitialized();
        }

        public static void Login(ILoginListener listener)
        {
            StandIn.Log("channel store login refused");
            listener.OnLoginFailed("Sign-in is not available in the stand-in store.");
        }
    }

    [Serializable]
    public class UnifiedReceipt
    {
        public string Payload;
    }

    [Serializable]
    public class UnityChannelPurchaseReceipt
    {
        public string productCode;
        public string gameOrderId;
        public string orderQueryToken;
    }
}
