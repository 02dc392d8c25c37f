/*
 * Sets up Google Mobile Ads banner and interstitial, Unity Ads and Chartboost, and offers static
 * calls to show or hide ads and open store pages. Start copies the inspector settings into static
 * fields once per run, then creates the banner and interstitial and initializes the other
 * networks. The static methods read those fields and the shared banner and interstitial, so Start
 * must run first.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class TsAdsManager : MonoBehaviour {

	[Header("Google Ad Id's")]
    public string PSBannerID = string.Empty;
    [Space(8)]
    public string PSInterstitialID = string.Empty;
    [Space(8)]
    public string PSUnityID = string.Empty;
    [Space(20)]
    public string GooglePackage = string.Empty;

    [Header("Apple Ad Id's")]
    [Space(8)]
    public string APBannerID = string.Empty;
    [Space(8)]
    public string APInterstitialID = string.Empty;
    [Space(8)]
    public string APUnityID = string.Empty;
    [Space(8)]
    public string AppleURL = string.Empty;

	public bool IOSBannerTest;

	[Space(20)]
	public AMPosition BannerPosition;
	[Space(20)]
	public AccountName GameAccount;
	[Space(20)]
	public GameType GameGenre;

	private static string AMInterstitialLoc;
	private static string AMBannerLoc=null;
	private static string AndroidUnityIDLoc;
	private static string IOSUnityIDLoc;
	private static string AppleUrlLoc;
	private static string BannerPosLoc;
	private static string GooglePackageLoc;
	private static string AccountNameLoc;
	private static string GameGenreLoc;
    private static bool BannerTestLoc;

	public static bool FirstTimeFlag;
	public static BannerView banner;
    public static InterstitialAd interstitial;

    // Use this for initialization
    void Start () {
        // FirstTimeFlag is static, so a TsAdsManager in a later scene skips setup and the ads made
        // by the first one stay in use.
        if (FirstTimeFlag == false) {
			FirstTimeFlag=true;
			// Enum values are kept as their names, which InitializeAdmobBanner, createAdRequest
			// and LoadMoreFun compare as strings.
			BannerPosLoc=BannerPosition.ToString();
			AccountNameLoc=GameAccount.ToString();
			GameGenreLoc=GameGenre.ToString();
		
		    AMBannerLoc = PSBannerID;
            AMInterstitialLoc = PSInterstitialID;
			AndroidUnityIDLoc = PSUnityID;
			GooglePackageLoc=GooglePackage;
		
			InitializeAdmobBanner ();
			InitializeAdmobInterstitial ();

		    InitializeUnityAds ();
			InitializeChartboost();
		}
	}

    private static void InitializeAdmobBanner() {
        // Any position other than Top puts the banner at the bottom.
        if (BannerPosLoc.Equals ("Top")) {
			banner = new BannerView (AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
		} else {
			banner = new BannerView (AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);
		}
		banner.LoadAd(createAdRequest ());
		banner.Show();
	}

    public static void InitializeAdmobInterstitial() {
        // Each call builds and loads a new interstitial, replacing the one held in the static
        // field.
        interstitial = new InterstitialAd (AMInterstitialLoc);
		interstitial.LoadAd(createAdRequest ());
	}

    public static void ShowAdmobInterstitial() {
        interstitial.Show();
	}
	
    private static AdRequest createAdRequest() {
		// Game2D requests are tagged for child-directed treatment; Game3D and any other value get
		// a plain request.
		if (GameGenreLoc.Equals ("Game2D")) {
			return new AdRequest.Builder ().TagForChildDirectedTreatment (true).Build ();
		} else if (GameGenreLoc.Equals ("Game3D")) {
			return new AdRequest.Builder ().Build ();
		}

		return new AdRequest.Builder ().Build ();
	}

    public static void VisibleAdmob() {
		banner.Show();
	}

    public static void HideAdmob() {
        banner.Hide ();
	}
	
	// For Unity Ads
    public void InitializeUnityAds() {
		// Unity Ads is initialized with the Android ID, and only where the platform supports it.
		if (Advertisement.isSupported) {
			Advertisement.Initialize (AndroidUnityIDLoc);
		}
	}

    public static void ShowUnityAd() {
		// Falls back to the Google interstitial when no Unity ad is ready.
		if (Advertisement.IsReady()) {
			Advertisement.Show();
		} else {
            ShowAdmobInterstitial();
		}
	}

	// For chartboost ads
    private void InitializeChartboost() {
        // Caches an interstitial at the default location so ShowChartboost has one to show.
        Chartboost.cacheInterstitial(CBLocation.Default);
    }

    public static void ShowChartboost() {
        Chartboost.showInterstitial (CBLocation.Default);
	}

    public static void RateUs() {
		// Does nothing while GameManager reports the exit dialog as open.
		if (!GameManager.Instance.b_ExitDialogEnable) {
			Application.OpenURL ("market://details?id=" + GooglePackageLoc);
		}
	}

    public static void LoadMoreFun() {
		if (!GameManager.Instance.b_ExitDialogEnable) {
			// Each account name maps to a store search for a publisher.
			if (AccountNameLoc.Equals ("JalvaNex")) {
				Application.OpenURL ("market://search?q=pub:JalvaNex");
			} else if (AccountNameLoc.Equals ("GarleTec")) {
				Application.OpenURL ("market://search?q=pub:GarleTec");
			} else if (AccountNameLoc.Equals ("BrameFen")) {
				Application.OpenURL ("market://search?q=pub:BrameFen");
			} else if (AccountNameLoc.Equals ("TalriZa")) {
				Application.OpenURL ("market://search?q=pub:TalriZa");
			} else if (AccountNameLoc.Equals ("BrataLio")) {
				Application.OpenURL ("market://search?q=pub:Top 3D Gamers");
			} else if (AccountNameLoc.Equals("SelvaLin")) {
				Application.OpenURL ("market://search?q=pub:SelvaLin");
			} else if (AccountNameLoc.Equals("RenbeBex")) {
				Application.OpenURL ("market://search?q=pub:RenbeBex");
			}
		}
	}

}

/// <summary>
/// Inspector choices; Start turns each into its name string.
/// </summary>
public enum AMPosition { Top, Bottom }
public enum AccountName { JalvaNex, GarleTec, BrameFen, TalriZa, BrataLio, SelvaLin, RenbeBex }
public enum GameType { Game2D, Game3D }
