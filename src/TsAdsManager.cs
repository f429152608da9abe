/*
 * Sets up the AdMob banner and interstitial, Unity Ads and Chartboost once per app run, then
 * exposes static calls to show or hide ads and open store pages. Start copies the inspector
 * settings into static fields so those static calls work from any scene, and the static
 * FirstTimeFlag makes later instances skip setup. Only the Google-side IDs are copied. Every
 * static show or hide call needs Start to have run first, since banner and interstitial stay null
 * until then.
 */
using UnityEngine;

using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using System;

/// <summary>
/// Converted to a string in Start; only "Top" gives a top banner.
/// </summary>
public enum AMPosition
{
    Top,
    Bottom
}

/// <summary>
/// Each value maps to its own publisher search in LoadMoreFun, matched by name.
/// </summary>
public enum AccountName
{
    JalvaNex,
    GarleTec,
    BrameFen,
    TalriZa,
    BrataLio,
    SelvaLin,
    RenbeBex
}

/// <summary>
/// Game2D tags every ad request for child-directed treatment.
/// </summary>
public enum GameType
{
    Game2D,
    Game3D
}
public class TsAdsManager : MonoBehaviour
{

    [Header("Google Ad Id's")]
    public string PSBannerID = "";
    [Space(8)]
    public string PSInterstitialID = "";
    [Space(8)]
    public string PSUnityID = "";
    [Space(20)]
    public string GooglePackage = "";

    [Header("Apple Ad Id's")]
    [Space(8)]
    public string APBannerID = "";
    [Space(8)]
    public string APInterstitialID = "";
    [Space(8)]
    public string APUnityID = "";
    [Space(8)]
    public string AppleURL = "";

    [Space(20)]
    public AMPosition BannerPosition;
    [Space(20)]
    public AccountName GameAccount = AccountName.JalvaNex;
    [Space(20)]
    public GameType GameGenre = GameType.Game2D;
    public bool IOSBannerTest = false;

    private static string AMBannerLoc = null;
    private static string AMInterstitialLoc = null;
    private static string AndroidUnityIDLoc = null;
    private static string IOSUnityIDLoc = null;
    private static string AppleUrlLoc = null;

    private static string BannerPosLoc = null;
    private static string GooglePackageLoc = null;
    private static string AccountNameLoc = null;
    private static string GameGenreLoc = null;

    private static bool BannerTestLoc;

    /// <summary>
    /// Static, so it stays true across scene loads and stops a second manager from initializing
    /// again.
    /// </summary>
    public static bool FirstTimeFlag = false;

    public static BannerView banner;
    public static InterstitialAd interstitial;


    void Start()
    {
        if (FirstTimeFlag == false)
        {
            FirstTimeFlag = true;

            // Enums are stored as their names and compared as strings in the static methods.
            BannerPosLoc = BannerPosition.ToString();
            AccountNameLoc = GameAccount.ToString();
            GameGenreLoc = GameGenre.ToString();

            AMBannerLoc = PSBannerID;
            AMInterstitialLoc = PSInterstitialID;
            AndroidUnityIDLoc = PSUnityID;
            GooglePackageLoc = GooglePackage;

            InitializeAdmobBanner();
            InitializeAdmobInterstitial();

            InitializeUnityAds();
            InitializeChartboost();
        }
    }

    private static void InitializeAdmobBanner()
    {
        if (BannerPosLoc.Equals("Top"))
        {
            banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
        }

        else
        {
            banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);
        }

        AdRequest request = createAdRequest();
        banner.LoadAd(request);
        // The banner is shown right after the load request, without waiting for it to finish.
        banner.Show();

    }

    /// <summary>
    /// Public so a caller can request a fresh interstitial after one has been shown.
    /// </summary>
    public static void InitializeAdmobInterstitial()
    {
        interstitial = new InterstitialAd(AMInterstitialLoc);
        AdRequest request = createAdRequest();
        interstitial.LoadAd(request);
    }

    public static void ShowAdmobInterstitial()
    {
        interstitial.Show();
    }

    private static AdRequest createAdRequest()
    {
        // Game3D and any other value both get a plain request without the child-directed tag.
        if (GameGenreLoc.Equals("Game2D"))
        {
            return new AdRequest.Builder()
                .TagForChildDirectedTreatment(true)
                .Build();
        }
        else if (GameGenreLoc.Equals("Game3D"))
        {
            return new AdRequest.Builder()
                       .Build();
        }
        else
        {
            return new AdRequest.Builder()
                       .Build();
        }
    }

    public static void VisibleAdmob()
    {
        banner.Show();
    }

    public static void HideAdmob()
    {
        banner.Hide();
    }

    public void InitializeUnityAds()
    {
        // Initializes only on platforms Unity Ads supports, using the Android ID copied in Start.
        if (Advertisement.isSupported == true)
        {
            Advertisement.Initialize(AndroidUnityIDLoc);
        }

    }

    public static void ShowUnityAd()
    {
        // Falls back to the AdMob interstitial when the "video" placement is not ready.
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }

        else
        {
            ShowAdmobInterstitial();
        }
    }

    void InitializeChartboost()
    {
        // Caches an interstitial at the default location so ShowChartboost has one ready.
        Chartboost.cacheInterstitial(CBLocation.Default);
    }

    public static void ShowChartboost()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }

    public static void RateUs()
    {
        // Does nothing while the exit dialog is open.
        if (GameManager.Instance.b_ExitDialogEnable == false)
        {
            Application.OpenURL("market://details?id=" + GooglePackageLoc);
        }
    }

    public static void LoadMoreFun()
    {
        if (GameManager.Instance.b_ExitDialogEnable == false)
        {
            // A name that matches no branch opens nothing.
            if (AccountNameLoc.Equals("JalvaNex"))
            {
                Application.OpenURL("market://search?q=pub:Example Publisher One");
            }

            else if (AccountNameLoc.Equals("GarleTec"))
            {
                Application.OpenURL("market://search?q=pub:Example Publisher Two");
            }

            else if (AccountNameLoc.Equals("BrameFen"))
            {
                Application.OpenURL("market://search?q=pub:Example Publisher Three");
            }

            else if (AccountNameLoc.Equals("TalriZa"))
            {
                Application.OpenURL("market://search?q=pub:Example Publisher Four");
            }

            else if (AccountNameLoc.Equals("BrataLio"))
            {
                Application.OpenURL("market://search?q=pub:Example Publisher Five");
            }

            else if (AccountNameLoc.Equals("SelvaLin"))
            {
                Application.OpenURL("market://search?q=pub:Example Publisher Six");
            }

            else if (AccountNameLoc.Equals("RenbeBex"))
            {
                Application.OpenURL("market://search?q=pub:Example Publisher Seven");
            }
        }
    }
}
