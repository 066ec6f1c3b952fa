using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity
{
    class AppodealAdsClientFactory
    {
        internal static IAppodealAdsClient GetAppodealAdsClient()
        {
#if UNITY_EDITOR
#elif UNITY_ANDROID
            return new Android.AndroidAppodealClient();
#endif
            return null;
        }
    }
}
