// Stand-in for the three ad SDKs (GoogleMobileAds.Api, UnityEngine.Advertisements, ChartboostSDK):
// no ads are served; each call prints one `ads: ...` line saying what it did.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize { public static readonly AdSize SmartBanner = new AdSize (); }

	public class AdRequest
	{
		internal bool childDirected;
		public class Builder
		{
			bool childDirected;
			public Builder TagForChildDirectedTreatment (bool value) { childDirected = value; return this; }
			public AdRequest Build () { return new AdRequest { childDirected = childDirected }; }
		}
		public override string ToString () { return childDirected ? " (child-directed)" : ""; }
	}

	public class BannerView
	{
		readonly string id;
		readonly AdPosition position;
		public BannerView (string id, AdSize size, AdPosition position) { this.id = id; this.position = position; }
		public void LoadAd (AdRequest request) { Console.WriteLine ("ads: banner " + id + " loaded at " + position + request); }
		public void Show () { Console.WriteLine ("ads: banner " + id + " shown"); }
		public void Hide () { Console.WriteLine ("ads: banner " + id + " hidden"); }
	}

	public class InterstitialAd
	{
		readonly string id;
		public InterstitialAd (string id) { this.id = id; }
		public void LoadAd (AdRequest request) { Console.WriteLine ("ads: interstitial " + id + " loaded" + request); }
		public void Show () { Console.WriteLine ("ads: interstitial " + id + " shown"); }
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialised;
		/// <summary>
		/// Always true here; Unity Ads reports false on platforms it doesn't support.
		/// </summary>
		public static bool isSupported { get { return true; } }
		/// <summary>Ready once initialised with a game id.</summary>
		public static void Initialize (string gameId)
		{
			initialised = !string.IsNullOrEmpty (gameId);
			Console.WriteLine (initialised ? "ads: unity ads initialised with " + gameId : "ads: unity ads not initialised: no game id");
		}
		/// <summary>
		/// Ready as soon as a non-empty game id was given; Unity Ads is ready only once an ad has
		/// loaded.
		/// </summary>
		public static bool IsReady () { return initialised; }
		public static void Show () { Console.WriteLine ("ads: unity ad shown"); }
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ();
		public override string ToString () { return "Default"; }
	}

	public static class Chartboost
	{
		public static void cacheInterstitial (CBLocation location) { Console.WriteLine ("ads: chartboost interstitial cached at " + location); }
		public static void showInterstitial (CBLocation location) { Console.WriteLine ("ads: chartboost interstitial shown at " + location); }
	}
}
