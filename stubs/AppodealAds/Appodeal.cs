// Stand-in for the Appodeal ads plug-in: no ad network is reached. Auto-cached types "load" on the
// next engine frame; show calls the registered listeners of loaded types, and show and hide write to
// standard output.
using System;
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Api
{
    public class Appodeal
    {
        public const int INTERSTITIAL = 1;
        public const int BANNER = 2;
        public const int BANNER_BOTTOM = 4;
        public const int NON_SKIPPABLE_VIDEO = 8;
        public const int REWARDED_VIDEO = 16;

        static int autoCache, cached;
        static bool bannerShown;
        static IBannerAdListener banner;
        static IInterstitialAdListener interstitial;
        static INonSkippableVideoAdListener nonSkippableVideo;
        static IRewardedVideoAdListener rewardedVideo;

        public static void setAutoCache(int adTypes, bool autoCache) => Appodeal.autoCache = autoCache ? Appodeal.autoCache | adTypes : Appodeal.autoCache & ~adTypes;
        /// <summary>
        /// Empty here; the plug-in's call stops the SDK asking for location permission.
        /// </summary>
        public static void disableLocationPermissionCheck() { }
        public static void setBannerCallbacks(IBannerAdListener listener) => banner = listener;
        public static void setInterstitialCallbacks(IInterstitialAdListener listener) => interstitial = listener;
        public static void setNonSkippableVideoCallbacks(INonSkippableVideoAdListener listener) => nonSkippableVideo = listener;
        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) => rewardedVideo = listener;

        public static void initialize(string appKey, int adTypes)
        {
            Engine.nextFrame.Add(() => {
                int loaded = adTypes & autoCache;
                cached |= loaded;
                Console.WriteLine("Appodeal: loaded types " + loaded);
                if ((loaded & INTERSTITIAL) != 0) interstitial?.onInterstitialLoaded();
                if ((loaded & (BANNER | BANNER_BOTTOM)) != 0) banner?.onBannerLoaded();
                if ((loaded & NON_SKIPPABLE_VIDEO) != 0) nonSkippableVideo?.onNonSkippableVideoLoaded();
                if ((loaded & REWARDED_VIDEO) != 0) rewardedVideo?.onRewardedVideoLoaded();
            });
        }

        /// <summary>
        /// Here show returns nothing and skips ad types not loaded; the plug-in's show returns
        /// whether an ad was shown.
        /// </summary>
        public static void show(int adTypes)
        {
            adTypes &= cached;
            Console.WriteLine("Appodeal: show " + adTypes);
            if ((adTypes & INTERSTITIAL) != 0 && interstitial != null) {
                interstitial.onInterstitialShown();
                interstitial.onInterstitialClosed();
            }
            if ((adTypes & (BANNER | BANNER_BOTTOM)) != 0) {
                bannerShown = true;
                banner?.onBannerShown();
            }
            if ((adTypes & NON_SKIPPABLE_VIDEO) != 0 && nonSkippableVideo != null) {
                nonSkippableVideo.onNonSkippableVideoShown();
                nonSkippableVideo.onNonSkippableVideoFinished();
                nonSkippableVideo.onNonSkippableVideoClosed();
            }
            if ((adTypes & REWARDED_VIDEO) != 0 && rewardedVideo != null) {
                rewardedVideo.onRewardedVideoShown();
                // The reward is fixed at 1 named "hint" here; the plug-in passes the amount and
                // name set up for the rewarded placement.
                rewardedVideo.onRewardedVideoFinished(1, "hint");
                rewardedVideo.onRewardedVideoClosed();
            }
        }

        // BANNER covers the bottom banner too.
        public static void hide(int adTypes)
        {
            if ((adTypes & (BANNER | BANNER_BOTTOM)) != 0 && bannerShown) {
                bannerShown = false;
                Console.WriteLine("Appodeal: banner hidden");
            }
        }
    }
}
