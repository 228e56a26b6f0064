/*
 * Wraps a static Java class reached through Unity's Android bridge, giving the game one object
 * through which it configures and drives ads, analytics keys, billing, toasts and lifecycle calls.
 * init must run first: it looks up the Java class, pushes each key and ad id to it, then calls
 * OnCreate with the current activity. Every other method forwards to one static Java method and
 * does nothing while the Java class is unset, as when init was never called or failed.
 */
using UnityEngine;

public class UnityFacade {

	private UnityFacade(){
	}

	private static UnityFacade _instance=null;
	
	/// <summary>
	/// Creates the single instance lazily on first call; the private constructor leaves this as the
	/// only way to get one.
	/// </summary>
	public static UnityFacade instance(){
		if (_instance == null) {
			_instance = new UnityFacade();
		}
		return _instance;
	}

	public void init(){
		// hasInit is set before the try, so a failed init is not retried by a later call and the
		// facade stays inert.
		if (hasInit) {
			return;		
		}
		hasInit = true;
		try{
			sdkClass = new AndroidJavaClass("com.GameSDK.GameFacade");
			if(sdkClass!=null){
				using(AndroidJavaClass  unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
					using(AndroidJavaObject activity    = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")){

						// These setters work only because sdkClass is already assigned, since each
						// checks it first; all configuration reaches the Java side before
						// OnCreate.
						setRand2Rate(-1f);

						setUmengAppKey(appKey);
						setUmengRandAppKey(randAppKey);
						setAdInfo(bannerId, interstitialId);
						setRandAdInfo(randBannerId, randInterstitialId);

						setRand2AdInfo(rand2BannerId, rand2InterstitialId);

						setNotUseChartboost();
						sdkClass.CallStatic("OnCreate", activity, 0.35f);
					}
				}
			}
		}catch(System.Exception e){
			// Clearing sdkClass turns every forwarding method into a no-op after a failure, even
			// one thrown partway through the setup calls.
			sdkClass=null;
			Debug.LogError("GameFacade.init FAILED, msg as follow:");
			Debug.LogError(e.StackTrace);
		}
	}

	public void quit(){
		if(sdkClass!=null)
			sdkClass.CallStatic("showQuitDialog");
	}

	public void onPause(){
		if(sdkClass!=null)
			sdkClass.CallStatic("onPause");
	}

	public void onResume(){
		if(sdkClass!=null)
			sdkClass.CallStatic("onResume");
	}

	public void onDestroy(){
		if(sdkClass!=null)
			sdkClass.CallStatic("destroyAds");
	}

	public void toast(string msg){
		if(sdkClass!=null)
			sdkClass.CallStatic("toast", msg);
	}

	public void doBilling(int billingId){
		if(sdkClass!=null)
			sdkClass.CallStatic("testDoBilling",billingId);
	}

	/// <summary>
	/// The enum's integer value is sent, so the Java side receives 0 to 8.
	/// </summary>
	public void showBanner(BannerPos pos){
		if(sdkClass!=null)
			sdkClass.CallStatic("showBanner", (int)pos);
	}

	public void showInterstitial(){
		if(sdkClass!=null)
			sdkClass.CallStatic("showInterstitial");
	}

	public void showInterstitial(float rate){
		if (sdkClass != null) {
			sdkClass.CallStatic("showInterstitial", rate);		
		}
	}

	public void hideBanner(){
		if(sdkClass!=null)
			sdkClass.CallStatic("hideBanner");
	}

	public void setRand2Rate(float rate){
		if(sdkClass!=null) {
			sdkClass.CallStatic("SetRand2Rate", rate);		
		}
	}

	public void setUmengAppKey(string key){
		if(sdkClass!=null) {
			sdkClass.CallStatic("SetUmengAppKey", key);		
		}
	}
	public void setUmengRandAppKey(string key){
		if(sdkClass!=null) {
			sdkClass.CallStatic("SetUmengRandAppKey", key);		
		}
	}
	public void setAdInfo(string bannerId, string interstitialId){
		if(sdkClass!=null) {
			sdkClass.CallStatic("SetAdInfo", bannerId, interstitialId);		
		}
	}
	public void setRandAdInfo(string bannerId, string interstitialId){
		if(sdkClass!=null) {
			sdkClass.CallStatic("SetRandAdInfo", bannerId, interstitialId);		
		}
	}
	public void setRand2AdInfo(string bannerId, string interstitialId){
		if (sdkClass != null) {
			sdkClass.CallStatic("SetRand2AdInfo", bannerId, interstitialId);		
		}
	}

	public void setUseChartboost(){
		if(sdkClass!=null)
			sdkClass.CallStatic("SetUseChartboost");
	}

	public void setNotUseChartboost(){
		if(sdkClass!=null)
			sdkClass.CallStatic("SetNotUseChartboost");
	}

	/// <summary>
	/// Positions form a 3x3 grid numbered row by row: value is row times 3 plus column, so
	/// Middle_Bottom is 2*3+1 = 7.
	/// </summary>
	public enum BannerPos{
		Left_Top=0,Middle_Top=1,Right_Top=2,
		Left_Middle=3,Middle_Middle=4,Right_Middle=5,
		Left_Bottom=6,Middle_Bottom=7,Right_Bottom=8
	}

	private static readonly string appKey="YOUR_UMENG_APP_KEY";
	private static readonly string randAppKey="YOUR_UMENG_RAND_APP_KEY";
	private static readonly string bannerId="YOUR_ADMOB_BANNER_ID";
	private static readonly string interstitialId="YOUR_ADMOB_INTERSTITIAL_ID";
	private static readonly string randBannerId="YOUR_RAND_ADMOB_BANNER_ID";
	private static readonly string randInterstitialId="YOUR_RAND_ADMOB_INTERSTITIAL_ID";
	private static readonly string rand2BannerId="YOUR_RAND2_ADMOB_BANNER_ID";
	private static readonly string rand2InterstitialId="YOUR_RAND2_ADMOB_INTERSTITIAL_ID";
	
	private static bool hasInit=false;
	private AndroidJavaClass sdkClass;
}
