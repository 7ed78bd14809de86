// Stand-in for the in-app billing SDK (not a rebuild): a purchase is refused as unpaid. Only a
// test's own call can set AnswerPaid, and then the listener hears of the purchase.
using System;

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string id);
}

public static class GSSInAppPurchases
{
    internal static bool AnswerPaid;

    public static void PurchaseItem(string id, IGSSInAppPurchases listener)
    {
        if (!AnswerPaid) { Console.WriteLine("[billing] purchase of " + id + " refused: unpaid"); return; }
        Console.WriteLine("[billing] purchase of " + id + " paid");
        listener.PurchaseSuccessful(id);
    }
}
