// Stand-in for the Heyzap ad SDK (Heyzap), not the ad network: each call prints a line. No interstitial
// is available unless a test's own call sets available.
using System;

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        public static bool available;
        public static bool IsAvailable() => available;
        public static void fetch() => Console.WriteLine("Heyzap: fetch");
        public static void show() => Console.WriteLine("Heyzap: show");
    }
}
