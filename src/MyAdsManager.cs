/*
 * Holds the Google Mobile Ads banner and interstitial as static state shared by every scene. The
 * first Awake creates a top smart banner and an interstitial and starts loading both; later
 * instances skip this because bannerView is already set. Callers use the static ShowBanner,
 * HideBanner and ShowInterStitial, which do nothing in the editor. levelToLoad carries the target
 * scene into the Loading scene. After each closed interstitial a new one is created and loaded.
 */
using UnityEngine;
using System;

public class MyAdsManager : MonoBehaviour {
		
		private static GoogleMobileAds.Api.BannerView bannerView;
		private static GoogleMobileAds.Api.AdRequest request;
		public static GoogleMobileAds.Api.InterstitialAd interstitial;
		/*
		*
		* Publisher Id
		*/
		
		private static string BANNERID = "YOUR_BANNER_AD_UNIT_ID";
	
	
		private static string INTERSTITITALID ="YOUR_INTERSTITIAL_AD_UNIT_ID";
	
	public static string myURL = "market://search?q=pub:veltenor+Studio";
	/// <summary>
	/// Counts interstitials actually shown in this run; nothing here saves it, so it starts again
	/// at 0 when the app restarts.
	/// </summary>
	private static int numAdsShow;
	
	public static bool firstPlay;
	public static string levelToLoad;
	
	private static bool created = false;
	
	public static int GetNumAdsShow(){
		return numAdsShow;
	}
	
	public static void ShowMoreGame(){
	
		Application.OpenURL(myURL);
	
	}
		
		void Awake(){
			
			if(bannerView == null){
				
			bannerView = new GoogleMobileAds.Api.BannerView (BANNERID, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Top);
			request = new GoogleMobileAds.Api.AdRequest.Builder ().Build ();
			bannerView.LoadAd (request);
			
			interstitial = new GoogleMobileAds.Api.InterstitialAd(INTERSTITITALID);
			
			// Subscribing here starts the close-and-reload cycle run by HandleInterstitialClosed.
			interstitial.OnAdClosed += HandleInterstitialClosed;
			
			GoogleMobileAds.Api.AdRequest requestclose = new  GoogleMobileAds.Api.AdRequest.Builder().Build();
			interstitial.LoadAd(requestclose);
				
			}
			
		}
		// Use this for initialization
		void Start () {
			
			// The banner was requested in Awake and stays hidden until ShowBanner is called.
			HideBanner ();
			
		}
		
		void NextScreen(){
			Application.LoadLevel("Home");
		}
		
		// Update is called once per screen
		void Update () {
			
			
		
			
		}
		
		public static void ShowBanner(){
			
				if(Application.isEditor)
				return;
				
				
				bannerView.Show ();
		}
		public static void HideBanner(){
			
				if(Application.isEditor)
				return;
				
				bannerView.Hide ();
		}
	
		public static void ShowInterStitial(){
			
				if(Application.isEditor)
				return;
			
			// At most four interstitials are shown; numAdsShow counts each one shown.
			if (numAdsShow >= 4)
				return;
			
			if( interstitial.IsLoaded()){
				
			

				// The count rises only when a loaded ad is shown, so an ad that is not ready does
				// not use up one of the four.
				numAdsShow++;
				interstitial.Show ();		
			}
			
			
			
		}

	public void HandleInterstitialClosed(object sender, EventArgs args){
		
		// Replaces the static interstitial and reattaches this handler to the new one, so every
		// close leads to another load.
		interstitial = new GoogleMobileAds.Api.InterstitialAd(INTERSTITITALID);
		
		interstitial.OnAdClosed += HandleInterstitialClosed;
		
		GoogleMobileAds.Api.AdRequest requestclose = new  GoogleMobileAds.Api.AdRequest.Builder().Build();
		interstitial.LoadAd(requestclose);
		Debug.Log("close called");
	}
		void OnDestroy(){
			
			if(Application.isEditor)
			return;	
			
		}
		
	
	}
