using UnityEngine;
using Stores;

// In-app purchases: asks the store whether the user has a valid subscription.
public class iap : MonoBehaviour
{
    const string sSubscriptionId = "breakpro_subscription";

    public void IapInit()
    {
        globals.bValidSubscription = BillingStore.HasValidSubscription(sSubscriptionId);
    }
}
