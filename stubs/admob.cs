// Stand-in for the AdMob plug-in (admob), not the ad network: each call prints a line, and the
// banners that show are kept. No interstitial is ready unless a test's own call sets interstitialReady.
using System;
using System.Collections.Generic;

namespace admob
{
    public class AdSize
    {
        public int width, height;
        public AdSize(int width, int height) => (this.width, this.height) = (width, height);
        public static AdSize Banner = new(320, 50);
    }

    public static class AdPosition
    {
        public const int TOP_LEFT = 0, TOP_CENTER = 1, TOP_RIGHT = 2;
    }

    public class Admob
    {
        static readonly Admob instance = new();
        public readonly HashSet<string> banners = new();
        public bool interstitialReady;

        public static Admob Instance() => instance;

        public void showNativeBannerRelative(AdSize size, int position, int marginY, string unitId, string name) => Show(name);
        public void showBannerRelative(AdSize size, int position, int marginY, string name) => Show(name);
        public void removeBanner(string name) => Remove(name);
        public void removeNativeBanner(string name) => Remove(name);
        public bool isInterstitialReady() => interstitialReady;
        public void loadInterstitial() => Console.WriteLine("AdMob: load interstitial");
        public void showInterstitial() => Console.WriteLine("AdMob: show interstitial");

        void Show(string name)
        {
            banners.Add(name);
            Console.WriteLine("AdMob: show banner " + name);
        }

        void Remove(string name)
        {
            banners.Remove(name);
            Console.WriteLine("AdMob: remove banner " + name);
        }
    }
}
