// Stand-in for Unity IAP's StandardPurchasingModule: as Unity IAP does, it reads the Android store the build
// targets from the BillingMode resource ({"androidStore":"..."}), Google Play without one. Its fake store UI mode
// is kept; no store UI is ever shown.
namespace UnityEngine.Purchasing
{
    public enum FakeStoreUIMode
    {
        StandardUser
    }

    public enum AndroidStore
    {
        GooglePlay,
        XiaomiMiPay
    }

    public class StandardPurchasingModule
    {
        class BillingMode
        {
            public string androidStore;
        }

        public FakeStoreUIMode useFakeStoreUIMode { get; set; }

        public AndroidStore androidStore { get; private set; }

        public static StandardPurchasingModule Instance()
        {
            TextAsset mode = Resources.Load<TextAsset>("BillingMode");
            var module = new StandardPurchasingModule();
            if (mode != null) module.androidStore = System.Enum.Parse<AndroidStore>(JsonUtility.FromJson<BillingMode>(mode.text).androidStore);
            return module;
        }
    }
}
