// A plain stand-in for the ad plugin, with the members that AdManager calls. It reaches no network:
// a load makes one interstitial ready, as a finished load would, and what would be shown is printed.
using System;

namespace admob
{
	public enum AdSize
	{
		Banner
	}

	public enum AdPosition
	{
		BOTTOM_CENTER
	}

	public class Admob
	{
		internal static Admob instance;

		private string bannerId;

		private string interstitialId;

		private bool ready;

		public static Admob Instance() => instance ??= new Admob();

		public void initAdmob(string bannerId, string interstitialId)
		{
			this.bannerId = bannerId;
			this.interstitialId = interstitialId;
		}

		public void loadInterstitial()
		{
			this.ready = this.interstitialId != null;
		}

		public bool isInterstitialReady() => this.ready;

		public void showInterstitial()
		{
			if (this.ready)
			{
				Console.WriteLine("[ad] interstitial " + this.interstitialId);
				this.ready = false;
			}
		}

		public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName)
		{
			Console.WriteLine("[ad] banner " + this.bannerId + " " + size + " " + position);
		}
	}
}
