// Stand-in for the app store's billing service, which iap asks for a subscription. There is no
// store here: it answers unpaid.
namespace Stores
{
    public static class BillingStore
    {
        public static bool HasValidSubscription(string sProductId)
        {
            return false;
        }
    }
}
