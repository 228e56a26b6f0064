// Plays the game's part once: what a Unity game's scripts do with the bridge. Its output is the
// lines that the toolkit's stand-in prints.
UnityFacade facade = UnityFacade.instance();
facade.init();
facade.showBanner(UnityFacade.BannerPos.Middle_Bottom);
facade.showInterstitial();
facade.showInterstitial(0.5f);
facade.toast("Welcome back");
facade.doBilling(1);
facade.onPause();
facade.onResume();
facade.hideBanner();
facade.quit();
facade.onDestroy();
