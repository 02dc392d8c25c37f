/*
 * Drives the menu, mode, horse and level selection scenes and the ads manager the way a player
 * does, through presses, keys, waits and sent messages. It checks the scene loads, ad lines, urls,
 * object states and stored values the host prints. Play and Race are shared prefixes that
 * RaceTests and EffectTests build on. Many checks match several lines at once, so they fix the
 * order of events as well as their presence.
 */
using Xunit;

/// <summary>The menu, the selection screens and the ads manager, reached as a player reaches them.</summary>
public class MenuTests
{
	/// <summary>
	/// Waits for the menu, presses Play and waits 0.1 s for mode selection; the trailing "; " lets
	/// more commands be appended.
	/// </summary>
	public const string Play = "wait 0.1; press Play; wait 0.1; ";
	/// <summary>
	/// From mode selection, picks Race, waits 0.3 s for horse selection and picks horse 5, ending
	/// in level selection.
	/// </summary>
	public const string Race = Play + "press Race; wait 0.3; press Horse5; wait 0.1; ";

	[Fact]
	public void MenuOpens ()
	{
		var output = Host.Run ("wait 2; show Play; show RateUs; status");
		Assert.Contains ("ads: banner banner-0001 shown", output);
		Assert.Contains ("Play: active True, position (0, -1.16, 0)", output);
		Assert.Contains ("RateUs: active True, position (0, -1.74, 0)", output);
		Assert.Contains ("scene menu, timeScale 1, sound paused False", output);
	}

	[Fact]
	public void MenuButtons ()
	{
		var output = Host.Run ("wait 0.1; press Fun; press RateUs; press Play; wait 0.1");
		// Fun and RateUs each print one url before Play loads mode selection, in that order.
		Assert.Contains ("url https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en\nurl market://details?id=com.example.horsederby\nscene modeselection", output);
	}

	[Fact]
	public void ExitDialogBlocksTheMenuUntilNo ()
	{
		// While the dialog is up at y 0.1, Play, Fun and RateUs do nothing. After No it slides to
		// y -15 and the menu answers again, so the single https url comes from the later Fun. Exit
		// then Yes ends the output with quit.
		var output = Host.Run ("key Escape; wait 1; show Dialog; press Play; press Fun; press RateUs; wait 0.1; press No; wait 1.2; show Dialog; press Fun; press Exit; wait 1; press Yes; press Play; wait 0.1");
		Assert.Contains ("Dialog: active True, position (0, 0.1, 0)", output);
		Assert.Contains ("Dialog: active True, position (0, -15, 0)", output);
		Assert.DoesNotContain ("scene modeselection", output);
		Assert.Equal (1, Host.Count (output, "url https"));
		Assert.EndsWith ("quit\n", output);
	}

	[Fact]
	public void BackgroundMusicStaysOneAcrossLoads ()
	{
		var output = Host.Run (Play + "status; press Back; wait 0.1; status");
		// Each status lists the kept objects. Two matches over two status lines, one in mode
		// selection and one back in the menu, mean one music object survived both loads without a
		// copy.
		Assert.Equal (2, Host.Count (output, "kept: BgSoundController\n"));
	}

	[Fact]
	public void AdsManagerSetsUpOnceAndShowsAds ()
	{
		var output = Host.Run ("set TsAdsManager TsAdsManager.BannerPosition Top; wait 0.1; press Play; wait 0.1; press Back; wait 0.1; "
			+ "send TsAdsManager HideAdmob; send TsAdsManager ShowUnityAd; send TsAdsManager ShowChartboost; send TsAdsManager LoadMoreFun");
		// The whole setup run must appear exactly once although the menu loads twice, and the
		// banner uses the Top position set before the first frame.
		Assert.Equal (1, Host.Count (output, "loaded at Top (child-directed)\nads: banner banner-0001 shown\nads: interstitial interstitial-0001 loaded (child-directed)\nads: unity ads initialised with unity-0001\nads: chartboost interstitial cached at Default"));
		Assert.Contains ("ads: banner banner-0001 hidden\nads: unity ad shown\nads: chartboost interstitial shown at Default\nurl market://search?q=pub:Top 3D Gamers", output);
	}

	[Fact]
	public void AdsManagerSettingsPickTheirBranches ()
	{
		// Each setting changes one branch. Game3D drops the child-directed flag from the Bottom
		// banner, and a none id skips Unity Ads setup, so no Unity ad shows. LoadMoreFun shows an
		// interstitial before opening the store search for the set account.
		var output = Host.Run ("set TsAdsManager TsAdsManager.GameGenre Game3D; set TsAdsManager TsAdsManager.PSUnityID none; set TsAdsManager TsAdsManager.GameAccount TalriZa; wait 0.1; send TsAdsManager ShowUnityAd; send TsAdsManager LoadMoreFun");
		Assert.Contains ("ads: banner banner-0001 loaded at Bottom\n", output);
		Assert.Contains ("ads: unity ads not initialised: no game id", output);
		Assert.Contains ("ads: interstitial interstitial-0001 shown\nurl market://search?q=pub:TalriZa", output);
		Assert.DoesNotContain ("unity ad shown", output);
	}

	[Fact]
	public void ModeSelectionStoresTheMode ()
	{
		// Escape from mode selection returns to the menu. Race stores Mode 2 at once, but horse
		// selection loads only after the 0.1 s status. Back and then Derby store Mode 1 and load
		// horse selection within 0.1 s, with CurrentLevel 1.
		var output = Host.Run (Play + "status; key Escape; wait 0.1; " + Play + "press Race; wait 0.1; status; wait 0.2; status; press Back; wait 0.1; press Derby; wait 0.1; status");
		Assert.Contains ("scene modeselection, timeScale 1, sound paused False\nkept: BgSoundController\n  Mode = 1\nscene menu", output);
		Assert.Contains ("scene modeselection, timeScale 1, sound paused False\nkept: BgSoundController\n  Mode = 2\nscene horseselection", output);
		Assert.EndsWith ("scene horseselection\nscene horseselection, timeScale 1, sound paused False\nkept: BgSoundController\n  CurrentLevel = 1\n  Mode = 1\n", output);
		// Three Escapes 0.04 s apart must load the menu only once more (two loads counting
		// startup), and the dialog stays at y -15 rather than at the open y 0.1.
		var held = Host.Run (Play + "key Escape; wait 0.04; key Escape; wait 0.04; key Escape; wait 1; show Dialog");
		Assert.Equal (2, Host.Count (held, "scene menu"));
		Assert.Contains ("Dialog: active True, position (0, -15, 0)", held);
	}

	[Fact]
	public void HorseSelectionStoresTheHorseAndLoadsTheMode ()
	{
		var derby = Host.Run (Play + "press Derby; wait 0.1; press Horse3; wait 5.2; show Horse3; show Model_Sedan");
		Assert.Contains ("scene derby", derby);
		Assert.Contains ("Horse3: active True", derby);
		Assert.Contains ("RCCCarControllerV2.maxspeed = 170", derby);
		var race = Host.Run (Play + "press Race; wait 0.3; key Escape; wait 0.1; press Race; wait 0.3; press Back; wait 0.1; press Race; wait 0.3; press Horse5; wait 0.1; status");
		Assert.Contains ("scene horseselection\nscene modeselection\nads: banner banner-0001 shown\nscene horseselection\nscene modeselection\nads: banner banner-0001 shown\nscene horseselection\nscene levelselection", race);
		Assert.Contains ("CurrentLevel = 1\n  HorseNumber = 5", race);
	}

	[Fact]
	public void LevelPagesStepBetweenTheEnds ()
	{
		// Left starts disabled and reports so when pressed. Right moves to page 2 and enables
		// Left, and Left returns to page 1. Seven Rights then reach page 8, where Right is
		// disabled and the last press reports it.
		var output = Host.Run (Race + "show Left; show lock1; show lock2; press Left; press Right; wait 0.1; show Page1; show Page2; show Left; press Left; wait 0.1; "
			+ "press Right; press Right; press Right; press Right; press Right; press Right; press Right; wait 0.1; show Page7; show Page8; show Right; press Right");
		Assert.Contains ("Left: active True, position (0, 0, 0), euler (0, 0, 0), scale (1, 1, 1)\n  tk2dButton.target = LevelsScript2\n  tk2dButton.message = leftBtnFunc\n  tk2dButton.number = none\n  tk2dButton.enabled = False", output);
		Assert.Contains ("lock1: active False", output);
		Assert.Contains ("lock2: active True", output);
		Assert.Contains ("Left is disabled", output);
		Assert.Contains ("Page1: active False", output);
		Assert.Contains ("Page2: active True", output);
		Assert.Contains ("tk2dButton.message = leftBtnFunc\n  tk2dButton.number = none\n  tk2dButton.enabled = True", output);
		Assert.Contains ("Page7: active False", output);
		Assert.Contains ("Page8: active True", output);
		Assert.EndsWith ("tk2dButton.enabled = False\n  tk2dSprite.color = RGBA(1, 1, 1, 1)\nRight is disabled\n", output);
		const string Win = "wait 5.5; touch Model_Sedan finish; wait 2.5; press level_complete_screen/Next; wait 0.1; ";
		// After winning levels 1 to 3, with Right pressed before each next level button, level
		// selection reopens on page 3 with neither arrow disabled.
		var third = Host.Run (Race + "press btnLevel1; " + Win + "press Right; press btnLevel2; " + Win + "press Right; press btnLevel3; " + Win + "show Page1; show Page2; show Page3; show Left; show Right");
		Assert.Contains ("Page1: active False", third);
		Assert.Contains ("Page2: active False", third);
		Assert.Contains ("Page3: active True", third);
		Assert.Contains ("Right: active True", third);
		Assert.DoesNotContain ("tk2dButton.enabled = False", third);
	}

	[Fact]
	public void LevelChoiceLoadsTheRaceWhileTheBarFills ()
	{
		// The fill is sampled 0.07 s after each press, at width 0.3 and then 0.9, and the second
		// press must add no second interstitial.
		var output = Host.Run (Race + "press btnLevel1; wait 0.07; show loadingMenu; show filling; press btnLevel1; wait 0.07; show filling; wait 0.1; status");
		Assert.Contains ("ads: interstitial interstitial-0001 shown\nloadingMenu: active True", output);
		Assert.Contains ("tk2dClippedSprite.ClipRect = (x:0, y:0, width:0.3, height:1)", output);
		Assert.Contains ("tk2dClippedSprite.ClipRect = (x:0, y:0, width:0.9, height:1)", output);
		Assert.Equal (1, Host.Count (output, "interstitial-0001 shown"));
		Assert.Contains ("scene playscreen", output);
		Assert.Contains ("levelConditions = 1", output);
	}

	[Fact]
	public void LockedLevelDoesNothing ()
	{
		var output = Host.Run (Race + "press btnLevel2; wait 0.5; status");
		Assert.Contains ("scene levelselection, timeScale 1", output);
		Assert.DoesNotContain ("interstitial-0001 shown", output);
	}

	[Fact]
	public void LevelButtonsFlyInAndLoadUnlockedLevels ()
	{
		var setup = "new L1; new L2; new L3; new L4; new L5; new L6; new L7; new L8; new l1; new l2; new Loading; new Levels; add Levels LevelsScript; set Levels LevelsScript.loadingMenu Loading; ";
		// After 1.1 s the buttons have reached their places. With l2 active, btnLevel 2 loads
		// nothing, while btnLevel 1 shows Loading and loads playscreen once.
		var output = Host.Run (setup + "wait 1.1; show L1; show L6; show l1; show l2; send Levels btnLevel 2; wait 0.1; send Levels btnLevel 1; show Loading; wait 0.1");
		Assert.Contains ("L1: active True, position (-2.84, 0, 0)", output);
		Assert.Contains ("L6: active True, position (0, -1.2, 0)", output);
		Assert.Contains ("l1: active False", output);
		Assert.Contains ("l2: active True", output);
		Assert.Contains ("Loading: active True", output);
		Assert.Equal (1, Host.Count (output, "scene playscreen"));
		Assert.Equal (2, Host.Count (Host.Run (setup + "wait 0.1; key Escape; wait 0.1"), "scene menu"));
	}
}
