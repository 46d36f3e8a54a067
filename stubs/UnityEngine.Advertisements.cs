// Stand-in for Unity Ads (UnityEngine.Advertisements), not the ad network: Show prints a line. No ad is
// ready unless a test's own call sets ready.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool ready;
        public static bool IsReady() => ready;
        public static void Show() => Console.WriteLine("Unity Ads: show");
    }
}
