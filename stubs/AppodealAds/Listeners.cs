// Stand-in for the Appodeal ads plug-in's listener interfaces that the game implements, and the
// client type that AppodealAdsClientFactory names; no platform client exists here.
namespace AppodealAds.Unity.Common
{
	public interface IInterstitialAdListener
	{
		void onInterstitialLoaded ();
		void onInterstitialFailedToLoad ();
		void onInterstitialShown ();
		void onInterstitialClosed ();
		void onInterstitialClicked ();
	}

	public interface INonSkippableVideoAdListener
	{
		void onNonSkippableVideoLoaded ();
		void onNonSkippableVideoFailedToLoad ();
		void onNonSkippableVideoShown ();
		void onNonSkippableVideoClosed ();
		void onNonSkippableVideoFinished ();
	}

	public interface IRewardedVideoAdListener
	{
		void onRewardedVideoLoaded ();
		void onRewardedVideoFailedToLoad ();
		void onRewardedVideoShown ();
		void onRewardedVideoClosed ();
		void onRewardedVideoFinished (int amount, string name);
	}

	public interface IAppodealAdsClient { }
}
