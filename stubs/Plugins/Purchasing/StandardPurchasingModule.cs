// Stand-in for Unity IAP's StandardPurchasingModule: the module of a build that targets Google Play.
// Its fake store UI mode is kept; no store UI is ever shown.
namespace UnityEngine.Purchasing
{
    public enum FakeStoreUIMode
    {
        Default,
        StandardUser
    }

    public enum AndroidStore
    {
        GooglePlay,
        XiaomiMiPay
    }

    public class StandardPurchasingModule
    {
        public FakeStoreUIMode useFakeStoreUIMode { get; set; }

        public AndroidStore androidStore
        {
            get { return AndroidStore.GooglePlay; }
        }

        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }
}
