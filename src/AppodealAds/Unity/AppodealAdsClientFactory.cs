using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity
{
    class AppodealAdsClientFactory
    {
        internal static IAppodealAdsClient GetAppodealAdsClient()
        {
#if UNITY_EDITOR
#elif UNITY_ANDROID || UNITY_2017_2_OR_NEWER
            return new Android.AndroidAppodealClient();
#endif
            return null;
        }
    }
}
