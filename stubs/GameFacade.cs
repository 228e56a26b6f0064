// Stand-ins for the native toolkit com.GameSDK.GameFacade and Unity's player class: each call
// prints one line naming itself and its values, and keeps it in Calls. Billing answers unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player {

	public static class UnityPlayer {
		public static AndroidJavaObject currentActivity = new AndroidJavaObject();
	}
}

namespace com.GameSDK {

	public static class GameFacade {
		public static readonly List<string> Calls = new List<string>();

		private static void received(FormattableString call){
			string line = FormattableString.Invariant(call);
			Console.WriteLine(line);
			Calls.Add(line);
		}

		public static void SetRand2Rate(float rate){ received($"SetRand2Rate({rate})"); }
		public static void SetUmengAppKey(string key){ received($"SetUmengAppKey({key})"); }
		public static void SetUmengRandAppKey(string key){ received($"SetUmengRandAppKey({key})"); }
		public static void SetAdInfo(string bannerId, string interstitialId){ received($"SetAdInfo({bannerId}, {interstitialId})"); }
		public static void SetRandAdInfo(string bannerId, string interstitialId){ received($"SetRandAdInfo({bannerId}, {interstitialId})"); }
		public static void SetRand2AdInfo(string bannerId, string interstitialId){ received($"SetRand2AdInfo({bannerId}, {interstitialId})"); }
		public static void SetUseChartboost(){ received($"SetUseChartboost()"); }
		public static void SetNotUseChartboost(){ received($"SetNotUseChartboost()"); }

		public static void OnCreate(AndroidJavaObject activity, float rate){
			if (activity == null) {
				throw new ArgumentNullException(nameof(activity));
			}
			received($"OnCreate({activity}, {rate})");
		}

		public static void showQuitDialog(){ received($"showQuitDialog()"); }
		public static void onPause(){ received($"onPause()"); }
		public static void onResume(){ received($"onResume()"); }
		public static void destroyAds(){ received($"destroyAds()"); }
		public static void toast(string msg){ received($"toast({msg})"); }
		public static void testDoBilling(int billingId){ received($"testDoBilling({billingId}): not paid"); }
		public static void showBanner(int pos){ received($"showBanner({pos})"); }
		public static void showInterstitial(){ received($"showInterstitial()"); }
		public static void showInterstitial(float rate){ received($"showInterstitial({rate})"); }
		public static void hideBanner(){ received($"hideBanner()"); }
	}
}
