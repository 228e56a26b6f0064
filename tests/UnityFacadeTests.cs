using System;
using System.IO;
using System.Reflection;
using com.GameSDK;
using com.unity3d.player;
using Xunit;

// One class, so that the cases never run at once: each starts from a fresh bridge.
public class UnityFacadeTests {
	private readonly UnityFacade facade;

	public UnityFacadeTests(){
		// Nulling _instance makes instance() build a new bridge instead of returning one left by
		// an earlier case.
		typeof(UnityFacade).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		// hasInit is static, so without this reset a case would inherit an earlier case's started
		// state.
		typeof(UnityFacade).GetField("hasInit", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		GameFacade.Calls.Clear();
		facade = UnityFacade.instance();
	}

	private void expectAfterInit(Action calls, params string[] expected){
		facade.init();
		// Clearing here keeps init's eight startup lines out of every expected list.
		GameFacade.Calls.Clear();
		calls();
		// Assert.Equal on sequences compares element by element, so both the order and the count
		// of calls matter.
		Assert.Equal(expected, GameFacade.Calls);
	}

	[Fact]
	public void InitStartsTheToolkitWithKeysAndAdUnitsThenOnCreate(){
		facade.init();
		// The OnCreate line interpolates the same currentActivity object, so it matches whatever
		// that object's ToString gives.
		Assert.Equal(new[] {
			"SetRand2Rate(-1)",
			"SetUmengAppKey(YOUR_UMENG_APP_KEY)",
			"SetUmengRandAppKey(YOUR_UMENG_RAND_APP_KEY)",
			"SetAdInfo(YOUR_ADMOB_BANNER_ID, YOUR_ADMOB_INTERSTITIAL_ID)",
			"SetRandAdInfo(YOUR_RAND_ADMOB_BANNER_ID, YOUR_RAND_ADMOB_INTERSTITIAL_ID)",
			"SetRand2AdInfo(YOUR_RAND2_ADMOB_BANNER_ID, YOUR_RAND2_ADMOB_INTERSTITIAL_ID)",
			"SetNotUseChartboost()",
			$"OnCreate({UnityPlayer.currentActivity}, 0.35)" }, GameFacade.Calls);
	}

	[Fact]
	public void ShowBannerPassesTheGridValueAndHideBannerHides(){
		// The enum member reaches the toolkit as its integer, 7 for Middle_Bottom.
		expectAfterInit(() => { facade.showBanner(UnityFacade.BannerPos.Middle_Bottom); facade.hideBanner(); },
			"showBanner(7)", "hideBanner()");
	}

	[Fact]
	public void ShowInterstitialWithoutAndWithRate(){
		expectAfterInit(() => { facade.showInterstitial(); facade.showInterstitial(0.5f); },
			"showInterstitial()", "showInterstitial(0.5)");
	}

	[Fact]
	public void ToastPassesItsMessageAndBillingIsAnsweredUnpaid(){
		expectAfterInit(() => { facade.toast("hello"); facade.doBilling(3); },
			"toast(hello)", "testDoBilling(3): not paid");
	}

	[Fact]
	public void PauseResumeDestroyAndQuitReachTheToolkit(){
		// onDestroy arrives as destroyAds and quit as showQuitDialog.
		expectAfterInit(() => { facade.onPause(); facade.onResume(); facade.onDestroy(); facade.quit(); },
			"onPause()", "onResume()", "destroyAds()", "showQuitDialog()");
	}

	[Fact]
	public void SettersAfterInitReachTheToolkit(){
		expectAfterInit(() => {
				facade.setRand2Rate(0.2f);
				facade.setUmengAppKey("k");
				facade.setUmengRandAppKey("r");
				facade.setAdInfo("b", "i");
				facade.setRandAdInfo("rb", "ri");
				facade.setRand2AdInfo("r2b", "r2i");
				facade.setUseChartboost();
			},
			"SetRand2Rate(0.2)", "SetUmengAppKey(k)", "SetUmengRandAppKey(r)", "SetAdInfo(b, i)",
			"SetRandAdInfo(rb, ri)", "SetRand2AdInfo(r2b, r2i)", "SetUseChartboost()");
	}

	[Fact]
	public void NoCallBeforeInitAndASecondInitDoesNotStartAgain(){
		facade.toast("early");
		facade.showBanner(UnityFacade.BannerPos.Left_Top);
		Assert.Empty(GameFacade.Calls);
		facade.init();
		facade.init();
		// Exactly one OnCreate line across both init calls shows that the second init started
		// nothing.
		Assert.Single(GameFacade.Calls, call => call.StartsWith("OnCreate"));
	}

	[Fact]
	public void FailedInitLogsAndThenNoCallReachesTheToolkitNorRetries(){
		var activity = UnityPlayer.currentActivity;
		var stderr = Console.Error;
		var error = new StringWriter();
		UnityPlayer.currentActivity = null;
		Console.SetError(error);
		try {
			facade.init();
		} finally {
			UnityPlayer.currentActivity = activity;
			Console.SetError(stderr);
		}
		Assert.Contains("GameFacade.init FAILED", error.ToString());
		// Clearing removes the setter lines recorded before OnCreate threw.
		GameFacade.Calls.Clear();
		facade.init();
		facade.toast("after");
		Assert.Empty(GameFacade.Calls);
	}
}
