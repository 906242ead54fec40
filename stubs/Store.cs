// Stand-ins for the ad network and the app store: an ad is printed and reported finished; a purchase is never paid.
using System;

public static class Advertisement
{
    public static void Show(string placement, Action<bool> finished)
    {
        Console.WriteLine("ad: " + placement);
        finished?.Invoke(true);
    }
}

public static class Billing
{
    // Only a test sets this; the store answers unpaid otherwise.
    public static bool testPaid;

    public static void Buy(string productId, Action<bool> paid)
    {
        Console.WriteLine("store: buy " + productId);
        paid(testPaid);
    }
}
