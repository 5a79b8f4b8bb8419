// Stands in for the app store's in-app purchase. A purchase is answered unpaid unless a test's own
// call approved it beforehand.
using System.Collections.Generic;

public static class StoreStandIn
{
    private static readonly List<string> approved = new List<string>();

    /// <summary>
    /// Test hook: the next purchase of productId is paid (once).
    /// </summary>
    public static void ApproveNext(string productId)
    {
        approved.Add(productId);
    }

    // true = 결제됨, false = 결제 안 됨
    public static bool Purchase(string productId)
    {
        return approved.Remove(productId);
    }
}
