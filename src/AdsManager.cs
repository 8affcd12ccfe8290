using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class AdsManager : MonoBehaviour {

	public static AdsManager Instance;
	public BannerView banner;
	public InterstitialAd interstitial;
	public AdSize bannerSize = AdSize.Banner;
	private static string APP_ID = string.Empty, BANNER_ID = string.Empty, INTERSTITIAL_ID = string.Empty;
	private int frameCheckInterval = 5;

	void Awake () {
    	APP_ID = "YOUR_ADMOB_APP_ID";
    	BANNER_ID = "YOUR_ADMOB_BANNER_ID";
    	INTERSTITIAL_ID = "YOUR_ADMOB_INTERSTITIAL_ID"; 

        // Only the first instance survives scene loads. Later copies destroy themselves, so the
        // ads are loaded once.
        if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}

	}

	void Start () {
		// Initialize the Google Mobile Ads SDK at startup.
		MobileAds.Initialize (APP_ID);

		// Get right "AdSize" according to device
        SetBannerSize();

		// Load Banner and Interstitial Ad
		InitializeAds ();
	}

	void SetBannerSize () {
		float pixelsPerInch = 0f;
		// Create an AndroidJavaClass object to access the UnityPlayer class
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

		// Get the current activity
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

		// Calling android DisplayMetrics to get densisities and resolutions
		AndroidJavaObject displayMetrics = new AndroidJavaObject("android.util.DisplayMetrics");
		// getMetrics fills the DisplayMetrics object in place.
		activity.Call<AndroidJavaObject>("getWindowManager").Call<AndroidJavaObject>("getDefaultDisplay").Call("getMetrics", displayMetrics);

		// The average of the x and y dpi is used as pixels per inch.
		pixelsPerInch = (displayMetrics.Get<float> ("xdpi") + displayMetrics.Get<float> ("ydpi")) * 0.5f;

		// Get the diagonal size of screen in inches
		float inchesDiagonal = Mathf.Sqrt ((Screen.width / pixelsPerInch) * (Screen.width / pixelsPerInch) + (Screen.height / pixelsPerInch) * (Screen.height / pixelsPerInch));

		bannerSize = (inchesDiagonal > 6.5f) ? AdSize.Leaderboard : AdSize.Banner;
	}

	void Update () {
		// The scene check runs only every fifth frame, to limit the per-frame work.
		if (Time.frameCount % frameCheckInterval == 0) {
			string currentLevel = SceneManager.GetActiveScene().name;
			switch (currentLevel) {
			case "Start" :
				HideBanner ();
				break;
			case "Play" :
				ShowBanner ();
				break;
			default :
				break;
		    }
		}
	}


	// Initialize Banner and Interstitial Ad together
	public void InitializeAds () {
		LoadBanner ();
		LoadInterstitialAd ();
	}

	// Load Default Banner
	public void LoadBanner () {
		// The banner size must be set before this runs, which is why Start calls SetBannerSize
		// first.
		banner = new BannerView (BANNER_ID, bannerSize, AdPosition.Top);
		AdRequest request = new AdRequest.Builder ().Build ();
		banner.OnAdLoaded += this.OnBannerLoaded;
		banner.LoadAd (request);
	}

	// Show Banner
	public void ShowBanner () {
		if (banner != null) {
			banner.Show ();
		}
	}

	// Hide Banner
	public void HideBanner () {
		if (banner != null) {
			banner.Hide ();
		}
	}

	// Event called when Banner is loaded
	void OnBannerLoaded (object sender, EventArgs args) {
		GlobalUtility.isBannerLoaded = true;
	}

	// Load Interstitial Ad
	public void LoadInterstitialAd () {
		interstitial = new InterstitialAd (INTERSTITIAL_ID);
		interstitial.OnAdOpening += this.OnInterstitialIsOpened;
		interstitial.OnAdClosed += this.OnInterstitialIsClosed;
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);
	}

	// Show Interstitial Ad
	public void ShowInterstitialAd (float delay) {
		// Delay is in seconds.
		Invoke ("ShowInterstitialNow", delay);
	}

	// Called to show Interstitial Ad
	void ShowInterstitialNow () {
		// Nothing is shown if the ad has not finished loading.
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
	}

	// Event called when Interstitial Ad is opened
	void OnInterstitialIsOpened (object sender, EventArgs args) {
		// Mutes every AudioSource while the ad covers the game.
		AudioSource[] musics = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		for (int i = 0; i < musics.Length; i++) {
			musics[i].volume = 0;
		}
	}

	// Event called when Interstitial Ad is closed
	void OnInterstitialIsClosed (object sender, EventArgs args) {
		AudioSource[] musics = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		for (int i = 0; i < musics.Length; i++) {
			// Volumes are restored through GlobalUtility rather than set to a fixed value.
			GlobalUtility.ChangeVolumeOfAudioSource (musics [i]);
		}
		// An interstitial is shown only once, so a new one is requested after each close.
		LoadInterstitialAd ();
	}

	void FifthQuestionAdCompleted () {
		Camera.main.gameObject.GetComponent<PlayMainCamera> ().ShowQuestion (GlobalUtility.currentQuestionNumber);
	}

}
