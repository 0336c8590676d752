/*
 * Sets up and shows ads from the AdMob, Unity Ads and Chartboost SDKs, and opens store pages. Only
 * the first Start of any instance does this, because the guard is a static flag. That Start copies
 * the Inspector values into static fields and then creates the banner, loads an interstitial,
 * initialises Unity Ads and caches a Chartboost interstitial. The static Show, Hide, RateUs and
 * LoadMoreFun methods read those statics and the static banner and interstitial, so they depend on
 * that first Start having run.
 */
using UnityEngine;

public class TsAdsManager : MonoBehaviour {

	
	[Space(20)]
	public AMPosition BannerPosition = new AMPosition();

	[Space(20)]
	public AccountName GameAccount = new AccountName();
	
	[Space(20)]
	public GameType GameGenre = new GameType();

	public bool IOSBannerTest = false;
	//================== Admob IDs =========================
	[Header("Google Ad Id's")]
	public string PSBannerID = string.Empty;
	[Space(8)]
	public string PSInterstitialID = string.Empty;
	[Space(8)]
	public string PSUnityID = string.Empty;
	[Space(20)]
	public string GooglePackage = string.Empty;
	
	//================== IOS IDs ============================
	[Header("Apple Ad Id's")]

	[Space(8)]
	public string APBannerID = string.Empty;
	[Space(8)]
	public string APInterstitialID = string.Empty;
	[Space(8)]
	public string APUnityID = string.Empty;
	[Space(8)]
	public string AppleURL = string.Empty;
	
	
	
	static string AMBannerLoc = null;
	static string AMInterstitialLoc=null;
	static string AndroidUnityIDLoc=null;
	static string IOSUnityIDLoc =null;
	static string AppleUrlLoc =null;
	public static bool FirstTimeFlag=false;

	static string BannerPosLoc = null;
	static string GooglePackageLoc = null;
	static string AccountNameLoc = null;
	static string GameGenreLoc = null;
	static bool BannerTestLoc = false;
	public static GoogleMobileAds.Api.BannerView banner;

	public static GoogleMobileAds.Api.InterstitialAd interstitial;

	// Use this for initialization
	void Start () {

				// Keeps a second instance, or a reloaded scene, from building another banner and
				// interstitial. The later instance's Inspector values are ignored.
				if (!FirstTimeFlag) 
					{
						FirstTimeFlag=true;
												// These selector values are stored as their ToString
												// text, which later code compares with literals such
												// as "Top" and "Game2D".
												BannerPosLoc = BannerPosition.ToString ();
												AccountNameLoc = GameAccount.ToString ();
												GameGenreLoc = GameGenre.ToString ();
											

												
												AMBannerLoc = PSBannerID;
												AMInterstitialLoc = PSInterstitialID;
												AndroidUnityIDLoc = PSUnityID;
												GooglePackageLoc = GooglePackage;
												
											
								
												// The statics must already be assigned at this
												// point, because each Initialize call reads them.
												InitializeAdmobBanner();
												InitializeAdmobInterstitial();
												InitializeUnityAds ();
												InitializeChartboost ();
			
											
											
					}
				}

	static void InitializeAdmobBanner()
	{
	
		// A SmartBanner is placed at the top when the position text is exactly "Top". Any other
		// value puts it at the bottom.
		if (BannerPosLoc.Equals ("Top")) {
				banner = new GoogleMobileAds.Api.BannerView (AMBannerLoc, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Top);
		} else {
				banner = new GoogleMobileAds.Api.BannerView (AMBannerLoc, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Bottom);
		}

		// The request type depends on GameGenreLoc, so that field must already be set.
		banner.LoadAd (createAdRequest ());
			
		banner.Show ();
	}



	//====================Admob Interstial Ads =================//


	public static void InitializeAdmobInterstitial()
	{
		// A new interstitial is created and loaded here. ShowAdmobInterstitial shows whichever one
		// was loaded last.
		interstitial = new GoogleMobileAds.Api.InterstitialAd( AMInterstitialLoc);

		

		interstitial.LoadAd(createAdRequest());
	}
	
	
	public static void ShowAdmobInterstitial()
	{
		interstitial.Show();
	}

	static  GoogleMobileAds.Api.AdRequest createAdRequest()
	{
		// "Game2D" adds the child-directed tag to the request. "Game3D" and every other value
		// build a plain request.
		if(GameGenreLoc.Equals("Game2D"))
		{
			return new GoogleMobileAds.Api.AdRequest.Builder()
				.TagForChildDirectedTreatment(true).Build();
		}
		

		else if(GameGenreLoc.Equals("Game3D"))
		{
			return new GoogleMobileAds.Api.AdRequest.Builder()
				.Build();
		}
		else
		{
			return new GoogleMobileAds.Api.AdRequest.Builder()
				.Build();
		}
	}

	public static void VisibleAdmob()

	{
			banner.Show ();
	}
	public static void HideAdmob()

	{
			banner.Hide ();
	}  

	   //===================================================   Unity ADs Are Here ===============================
	
	public void InitializeUnityAds()
	{
		if(UnityEngine.Advertisements.Advertisement.isSupported)
		{
			// Initialisation uses the Android Unity ID, and only runs on platforms where Unity Ads
			// reports it is supported.
			UnityEngine.Advertisements.Advertisement.Initialize(AndroidUnityIDLoc);
		}
	}
	public static void ShowUnityAd()

	{	
		// When no Unity ad is ready, this falls back to the AdMob interstitial that Start loaded.
		if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
						UnityEngine.Advertisements.Advertisement.Show ();

				} 

				else {
						ShowAdmobInterstitial();
				}
	}
	 //=================================================== END ===============================



	 //=================================================== Chart Boost ADs Are Here ===============================


	
	void InitializeChartboost()
	{
		// The interstitial is only cached here, so a later ShowChartboost call has content ready
		// for the default location.
		ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
	}
	
	
	public static void ShowChartboost()
	{
		ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
	}




	public static void RateUs ()
	{
		// Nothing opens while the exit dialog is enabled, so the store page cannot appear on top
		// of that dialog.
		if(!GameManager.Instance.b_ExitDialogEnable)
			{
				Application. OpenURL("market://details?id=" + GooglePackageLoc);

			}
	}


	public static void LoadMoreFun ()
	{
		if(!GameManager.Instance.b_ExitDialogEnable)
			{
					// The account text picks a publisher search page. An account that matches none
					// of the listed values opens nothing.
					if(AccountNameLoc.Equals("JalvaNex"))
						{
				
							Application.OpenURL ("market://search?q=pub:Example Publisher A");
						}
					
				
					else if(AccountNameLoc.Equals("DorralorStudio"))
						{
							Application.OpenURL ("market://search?q=pub:Example Publisher B");
						}
					
				
					else if(AccountNameLoc.Equals("BrameFen"))
						{
				
							Application.OpenURL ("market://search?q=pub:Example Publisher C");
					}
					else if(AccountNameLoc.Equals("TalriZa"))
						{
				
							Application.OpenURL ("market://search?q=pub:Example Publisher D");
						}
					else if(AccountNameLoc.Equals("BrataLio"))
						{
				
							Application.OpenURL ("market://search?q=pub:Example Publisher E");
						}
					else if(AccountNameLoc.Equals("SelvaLin"))
						{
				
							Application.OpenURL ("market://search?q=pub:Example Publisher F");
						}

					else if(AccountNameLoc.Equals("RenbeBex"))
						{
				
							Application.OpenURL ("market://search?q=pub:Example Publisher G");
						}
				
			}


	}




}
