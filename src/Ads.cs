/*
 * Shows Appodeal ads based on a counter of how often this component starts, and grants a hint for
 * each finished rewarded video. Start loads the saved "Transitions" count, adds one, and sets Try
 * once the count reaches RequiredTransiftion. The interstitial and non-skippable video load
 * callbacks show their ad only while Try holds. Their shown callbacks clear Try and save a count
 * of zero, so the next ad waits for another full run of starts. Awake must run with Initialize set
 * to turn on auto-caching, and Start then registers this object for all four callback sets.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine.UI;

public class Ads : MonoBehaviour, IInterstitialAdListener, INonSkippableVideoAdListener, IBannerAdListener, IRewardedVideoAdListener {

    /// <summary>
    /// Number of starts since the last shown ad, read from and saved back to the "Transitions" key.
    /// </summary>
    public int CurrentTransition;

    /// <summary>
    /// Threshold for CurrentTransition: with the default 4 and a count of 0 after an ad, the fourth
    /// start sets Try.
    /// </summary>
    public int RequiredTransiftion = 4;

    public bool Allowed;

    /// <summary>
    /// Gates the automatic showing in the load callbacks. Only the interstitial and non-skippable
    /// shown callbacks clear it.
    /// </summary>
    public bool Try;

    public bool InterestialLoaded;
    public bool VideoLoaded;

    /// <summary>
    /// When false, neither auto-caching nor initialization runs, but the counting in Start still
    /// does.
    /// </summary>
    public bool Initialize;

    public Text Status;

    public Guider myGuider;

    public GameObject GetMoreHintsB;

    void Awake() {
        //Preload ads
        if (Initialize) {
            //Choose what types of ads should be precached
            Appodeal.setAutoCache(Appodeal.INTERSTITIAL | Appodeal.BANNER_BOTTOM | Appodeal.NON_SKIPPABLE_VIDEO | Appodeal.REWARDED_VIDEO, true);
        }
    }

    void Start () {
        // Destroy takes effect later in the frame, so the rest of Start still runs and still saves
        // the counter.
        if (PlayerPrefs.HasKey("Donated")) {
            Destroy (this.gameObject);
        }

        if (Initialize) {
            //Your app key
            string appKey = "YOUR_APPODEAL_APP_KEY";         
            
            Appodeal.disableLocationPermissionCheck();
            
            Appodeal.initialize(appKey, Appodeal.INTERSTITIAL | Appodeal.BANNER_BOTTOM | Appodeal.NON_SKIPPABLE_VIDEO | Appodeal.REWARDED_VIDEO);

            //Your callback handler
            Appodeal.setBannerCallbacks(this);
            Appodeal.setInterstitialCallbacks(this);
            Appodeal.setNonSkippableVideoCallbacks(this);
            Appodeal.setRewardedVideoCallbacks(this);
            
            Debug.Log ("Initialization Completed");
        }


        // Without a saved key, the counter keeps its serialized value before the increment.
        if (PlayerPrefs.HasKey ("Transitions")) {
            CurrentTransition = PlayerPrefs.GetInt ("Transitions");
        }

        CurrentTransition++;

        // Once set, Try stays true until an ad is actually shown, even across later starts.
        if (CurrentTransition >= RequiredTransiftion) {
            Debug.Log ("Trying...");
            Try = true;
        }


        if (Status) {
            Status.text = "Status of ads: " + Try;
        }

        // Saving on every start lets the count build up across sessions until an ad resets it.
        PlayerPrefs.SetInt ("Transitions", CurrentTransition);

        if (PlayerPrefs.HasKey ("AdsArePaid")) {
            Destroy (this.gameObject);
        }
	}

	/// <summary>
	/// Showing waits until content is cached, and happens only if the threshold was met.
	/// </summary>
	public void onInterstitialLoaded() {
        if (Try == true) {
            Appodeal.show (Appodeal.INTERSTITIAL);
        }
    }
    
    public void onInterstitialFailedToLoad() {
        Debug.Log ("Interstitial failed");
    }
    
    /// <summary>
    /// The reset happens on show rather than on load, so an ad that loads but is never shown leaves
    /// Try and the counter for the next load.
    /// </summary>
    public void onInterstitialShown() {       
        Debug.Log ("Interstitial opened");

        Try = false;
        CurrentTransition = 0;
        PlayerPrefs.SetInt ("Transitions", CurrentTransition);

        if (Status) {
            Status.text = "Status of ads: " + Try;
        }
    }

    public void onInterstitialClosed() {
        Debug.Log ("Interstitial closed");
    }
    
    public void onInterstitialClicked() {
        Debug.Log ("Interstitial clicked");
    }


    public void onNonSkippableVideoLoaded(){
        if (Try == true) {
            Appodeal.show (Appodeal.NON_SKIPPABLE_VIDEO);
        }
        Debug.Log ("NonSkippable Video loaded");
    }

    public void onNonSkippableVideoFailedToLoad(){
        Debug.Log ("NonSkippable Video failed");
    }

    /// <summary>
    /// Same reset as onInterstitialShown, so either ad type satisfies the threshold.
    /// </summary>
    public void onNonSkippableVideoShown(){
        Try = false;
        CurrentTransition = 0;
        PlayerPrefs.SetInt ("Transitions", CurrentTransition);
        Debug.Log ("NonSkippable Video opened");
        if (Status) {
            Status.text = "Status of ads: " + Try;
        }
    }

    public void onNonSkippableVideoClosed(){
        Debug.Log ("NonSkippable Video closed");
    }

    public void onNonSkippableVideoFinished(){
        Debug.Log ("NonSkippable Video finished");
    }

    public void onBannerLoaded() {
        Debug.Log ("Banner loaded");
    }
    
    public void onBannerFailedToLoad() {
        Debug.Log ("Banner failed");
    }
    
    public void onBannerShown() {
        Debug.Log ("Banner opened");
    }

    public void onBannerClicked() {
        Debug.Log ("banner clicked");
    }

    public void onRewardedVideoLoaded()  {
        Debug.Log ("Rewarded Video loaded");
    }
    
    public void onRewardedVideoFailedToLoad()  {
        Debug.Log ("Rewarded Video failed");
    }
    
    public void onRewardedVideoShown()   {
        Debug.Log ("Rewarded Video opened");
    }
    
    public void onRewardedVideoClosed() {
        Debug.Log ("Rewarded Video closed");
    }

    /// <summary>
    /// The network's amount is only logged. Each finished video grants one hint, through Guider
    /// when one is linked so its count and the stored value stay in step, otherwise written
    /// straight into the "Hints" key.
    /// </summary>
    public void onRewardedVideoFinished(int amount, string name) {
        Debug.Log ("Rewarded Video Reward: " + amount + " " + name);

        if (myGuider) {
            myGuider.AddHints (1);
        } else {
            int Hints = PlayerPrefs.GetInt("Hints");
            Hints++;
            PlayerPrefs.SetInt("Hints", Hints);
        }
    }

    public void ShowBanner(){
        Appodeal.show (Appodeal.BANNER_BOTTOM);
    }

    /// <summary>
    /// The hint reward comes from this call through onRewardedVideoFinished.
    /// </summary>
    public void ShowRewardedVideo(){
        Appodeal.show (Appodeal.REWARDED_VIDEO);
    }

    public void HideBanner(){
        Appodeal.hide (Appodeal.BANNER);
    }

}
