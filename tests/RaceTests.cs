/*
 * Plays the Derby and Race scenes from the menu and checks what happens during a run: countdown,
 * HUD, timer, pause, jump, reset, stamina, ramps, rings, finish places and unlocking. The
 * constants chain onto the MenuTests prefixes so every test starts at a known moment, before or
 * just after the countdown. Commands then touch, hit or leave trigger objects, set car controller
 * fields as the physics would, press buttons and wait. Assertions read printed object states,
 * stored values, ad lines and the status line of scene, time scale and sound pause.
 */
using Xunit;

/// <summary>The race scenes, reached from the menu: Derby with horse 3, Race with horse 5 on level 1.</summary>
public class RaceTests
{
	/// <summary>
	/// Enters Derby with horse 3. The closing 0.1 s wait leaves the countdown still running, which
	/// the countdown, reset and fade tests rely on.
	/// </summary>
	const string Derby = MenuTests.Play + "press Derby; wait 0.1; press Horse3; wait 0.1; ";
	/// <summary>
	/// Measured from pressing Horse3, the first test sees Three at 0.2 s, Two at 1.7, One at 3.2,
	/// Go at 4.2 and the race camera at 5.2; this wait ends at 5.3, just after the start.
	/// </summary>
	const string DerbyStarted = Derby + "wait 5.2; ";
	/// <summary>
	/// Waits 0.3 s for the level to load after its button, then the same 5.2 s start wait.
	/// </summary>
	const string RaceStarted = MenuTests.Race + "press btnLevel1; wait 0.3; wait 5.2; ";
	/// <summary>
	/// Touches Level1 rings 1 to 5 in order; the names are quoted because they contain spaces.
	/// </summary>
	const string Rings = "touch Model_Sedan \"Level1/point (1)\"; touch Model_Sedan \"Level1/point (2)\"; touch Model_Sedan \"Level1/point (3)\"; touch Model_Sedan \"Level1/point (4)\"; touch Model_Sedan \"Level1/point (5)\"; ";

	[Fact]
	public void RaceStartsAfterTheCountdown ()
	{
		// During the countdown each number shows with its start camera and the horse's rigidbody
		// is kinematic. A second after Go, the race camera, timer 01:39, CollectCoins 8 and time
		// scale 1.3 are in place. Alert has scale 1 at 0.7 s later and 0 after 5 s more.
		var output = Host.Run (Derby + "wait 0.1; show Three; show StartCam1; show Model_Sedan; wait 1.5; show Two; show StartCam2; wait 1.5; show One; show StartCam3; wait 1; show Go; "
			+ "wait 1; show RaceCamera; show Hurdles1; show Hurdles2; show Timer; show CollectCoins; show Model_Sedan; show EndPoint; status; wait 0.7; show Alert; wait 5; show Alert");
		Assert.Contains ("ads: interstitial interstitial-0001 loaded (child-directed)\nads: banner banner-0001 hidden\nThree: active True", output);
		Assert.Contains ("StartCam1: active True", output);
		Assert.Contains ("Rigidbody.isKinematic = True", output);
		Assert.Contains ("Two: active True", output);
		Assert.Contains ("StartCam2: active True", output);
		Assert.Contains ("One: active True", output);
		Assert.Contains ("StartCam3: active True", output);
		Assert.Contains ("Go: active True", output);
		Assert.Contains ("RaceCamera: active True", output);
		Assert.Contains ("Hurdles1: active True", output);
		Assert.Contains ("Hurdles2: active False", output);
		Assert.Contains ("tk2dTextMesh.text = 01:39", output);
		Assert.Contains ("tk2dTextMesh.text = 8\n", output);
		Assert.Contains ("CollisionScript.you = Jack\n  CollisionScript.yourHorse = Russel", output);
		Assert.Contains ("Rigidbody.isKinematic = False", output);
		Assert.Contains ("EndPoint: active False, position (-15.7, 5.4, -141.16), euler (0, 96.8, 0)", output);
		Assert.Contains ("scene derby, timeScale 1.3, sound paused False", output);
		Assert.Contains ("Alert: active True, position (0, 0, 0), euler (0, 0, 0), scale (1, 1, 1)", output);
		Assert.Contains ("Alert: active True, position (0, 0, 0), euler (0, 0, 0), scale (0, 0, 0)", output);
	}

	[Fact]
	public void HorseAnimationAndHudFollowTheSpeed ()
	{
		// Speed 0.5 keeps Idle, speed 10 in reverse gives Walk at animation speed -1, and speed
		// 57.9 gives Run at speed 1. Distance then reads 57, with the fraction dropped, and Coins
		// reads 2 after two rings.
		var output = Host.Run (DerbyStarted + "set Model_Sedan RCCCarControllerV2.speed 0.5; wait 0.1; show Horse3; set Model_Sedan RCCCarControllerV2.speed 10; set Model_Sedan RCCCarControllerV2.reverseGear true; wait 0.1; show Horse3; "
			+ "set Model_Sedan RCCCarControllerV2.reverseGear false; set Model_Sedan RCCCarControllerV2.speed 57.9; touch Model_Sedan \"Level1/point (1)\"; touch Model_Sedan \"Level1/point (2)\"; wait 0.1; show Horse3; show Distance; show Coins");
		Assert.Contains ("Animation.playing = Horse_Idle", output);
		Assert.Contains ("Animation.playing = Horse_Walk\n  Animation.speed = -1", output);
		Assert.Contains ("Animation.playing = Horse_Run\n  Animation.speed = 1", output);
		Assert.Contains ("Distance: active True, position (0, 0, 0), euler (0, 0, 0), scale (1, 1, 1)\n  tk2dTextMesh.text = 57\n", output);
		Assert.Contains ("Coins: active True, position (0, 0, 0), euler (0, 0, 0), scale (1, 1, 1)\n  tk2dTextMesh.text = 2\n", output);
	}

	[Fact]
	public void TimerEndsTheRaceOnceAtZero ()
	{
		// The timer runs on scaled time. It reads 01:39 at the start, and 20 s at time scale 1.3
		// is 26 game seconds, so 99 - 26 = 73, shown as 01:13. The next 60 s, or 78 game seconds,
		// pass zero, ending the race with time scale 0 and exactly one Unity ad.
		var output = Host.Run (DerbyStarted + "wait 20; show Timer; wait 60; show Timer; show game_over_screen; show Model_Sedan; status");
		Assert.Contains ("tk2dTextMesh.text = 01:13", output);
		Assert.Contains ("game_over_screen: active True, position (0, 0, 0)", output);
		Assert.Contains ("Rigidbody.isKinematic = True", output);
		Assert.Contains ("scene derby, timeScale 0, sound paused True", output);
		Assert.Equal (1, Host.Count (output, "ads: unity ad shown"));
	}

	[Fact]
	public void PauseAndResume ()
	{
		// Pausing makes the rigidbody kinematic, stops time and sound and shrinks Gas to scale 0.
		// Resume moves the pause screen to y 15 and brings back the timer, Gas, physics and time
		// scale 1.3.
		var output = Host.Run (DerbyStarted + "press pause_button; wait 1; show pause_screen; show Model_Sedan; show Gas; status; press pause_screen/Resume; wait 1; show pause_screen; show timer; show Gas; show Model_Sedan; status");
		Assert.Contains ("pause_screen: active True, position (0, 0, 0)", output);
		Assert.Contains ("Rigidbody.isKinematic = True", output);
		Assert.Contains ("Gas: active True, position (0, 0, 0), euler (0, 0, 0), scale (0, 0, 0)", output);
		Assert.Contains ("scene derby, timeScale 0, sound paused True", output);
		Assert.Contains ("pause_screen: active True, position (0, 15, 0)", output);
		Assert.Contains ("timer: active True, position (0, 2.1, 3.5)", output);
		Assert.Contains ("Gas: active True, position (0, 0, 0), euler (0, 0, 0), scale (1, 1, 1)", output);
		Assert.Contains ("Rigidbody.isKinematic = False", output);
		Assert.Contains ("scene derby, timeScale 1.3, sound paused False", output);
	}

	[Fact]
	public void PauseIsRefusedAfterGameOverOrFinish ()
	{
		// A Rock touch ends the run, and 2 s later pause_button must leave the pause screen at its
		// hidden y 15. The same holds right after crossing the finish in Race.
		var over = Host.Run (DerbyStarted + "touch Model_Sedan Rock; wait 2; press pause_button; wait 1; show pause_screen");
		Assert.Contains ("pause_screen: active True, position (0, 15, 0)", over);
		var finished = Host.Run (RaceStarted + "touch Model_Sedan finish; press pause_button; wait 1; show pause_screen");
		Assert.Contains ("pause_screen: active True, position (0, 15, 0)", finished);
	}

	[Fact]
	public void JumpLiftsTheHorseAndSlowsTime ()
	{
		// Jump puts the horse at y 2.17, turns off gravity and the button, and sets time scale
		// 0.7. 0.7 s later gravity and 1.3 are back, and by 1.5 s the button is enabled again.
		var output = Host.Run (DerbyStarted + "press Jump; show Model_Sedan; show Jump; status; wait 0.7; show Model_Sedan; status; wait 0.8; show Jump");
		Assert.Contains ("Model_Sedan: active True, position (170.56, 2.17, 190.45)", output);
		Assert.Contains ("Rigidbody.useGravity = False", output);
		Assert.Contains ("tk2dButton.enabled = False", output);
		Assert.Contains ("scene derby, timeScale 0.7", output);
		Assert.Contains ("Rigidbody.useGravity = True", output);
		Assert.Contains ("scene derby, timeScale 1.3", output);
		Assert.Contains ("tk2dButton.enabled = True", output);
	}

	[Fact]
	public void ResetLiftsTheFollowedHorseOnlyWhileRacing ()
	{
		// Reset during the countdown leaves the horse at (170.56, 0.27, 190.45). After the start
		// it moves it by (1, 3, 1) to (171.56, 3.27, 191.45), and RefreshCar on a bare Box at the
		// origin gives the same offset.
		var output = Host.Run (Derby + "wait 0.1; press Reset; show Model_Sedan; wait 5.2; press Reset; show Model_Sedan; new Box; add Box RefreshCar; send Box ResetCar; show Box");
		Assert.Contains ("Model_Sedan: active True, position (170.56, 0.27, 190.45)", output);
		Assert.Contains ("Model_Sedan: active True, position (171.56, 3.27, 191.45)", output);
		Assert.Contains ("Box: active True, position (1, 3, 1)", output);
	}

	[Fact]
	public void ObstaclesEndTheRunAndHitsCostStamina ()
	{
		// A Hurdle, a hit from OtherHorse1 and a Gameover hit leave the stamina bar at width 0.5.
		// Touching Tunnel then ends the run, with game_over_screen_1, a Unity ad and time stopped
		// after 1.5 s.
		var output = Host.Run (DerbyStarted + "hit Model_Sedan Hurdle; hit Model_Sedan OtherHorse1; hit Model_Sedan Gameover; show StaminaFill; touch Model_Sedan Tunnel; wait 1.5; show game_over_screen_1; status");
		Assert.Contains ("tk2dClippedSprite.ClipRect = (x:0, y:0, width:0.5, height:1)", output);
		Assert.Contains ("game_over_screen_1: active True, position (0, 0, 0)", output);
		Assert.Contains ("ads: unity ad shown", output);
		Assert.Contains ("scene derby, timeScale 0, sound paused True", output);
		// After a Race finish, a Hurdle ends nothing: the screen stays at y 15, and Level 2 has
		// been stored.
		var finished = Host.Run (RaceStarted + "touch Model_Sedan finish; wait 0.5; touch Model_Sedan Hurdle; wait 3; show game_over_screen_1; status");
		Assert.Contains ("game_over_screen_1: active True, position (0, 15, 0)", finished);
		Assert.Contains ("  Level = 2\n", finished);
	}

	[Fact]
	public void StaminaRunsOutAtTheFourthGameoverHit ()
	{
		// Three Gameover hits leave width 0.1 and no game over yet; the fourth prints gameover and
		// brings the screen in. After a finish, a Gameover hit leaves the bar full at width 1.
		var output = Host.Run (DerbyStarted + "hit Model_Sedan Gameover; hit Model_Sedan Gameover; hit Model_Sedan Gameover; show StaminaFill; wait 1.5; show game_over_screen_1; hit Model_Sedan Gameover; wait 1.5; show game_over_screen_1");
		Assert.Contains ("width:0.1, height:1)", output);
		Assert.Contains ("game_over_screen_1: active True, position (0, 15, 0)", output);
		Assert.Contains ("gameover\n", output);
		Assert.Contains ("game_over_screen_1: active True, position (0, 0, 0)", output);
		var finished = Host.Run (RaceStarted + "touch Model_Sedan finish; hit Model_Sedan Gameover; show StaminaFill");
		Assert.Contains ("width:1, height:1)", finished);
	}

	[Fact]
	public void RampSlowsTimeForOneShot ()
	{
		// The first ramp touch sets time scale 0.3 and turns the race camera off. After a second
		// touch 2 s later, waiting 1.5 s finds the scale at 1.3 and the race camera on again.
		var output = Host.Run (DerbyStarted + "touch Model_Sedan Ramp; status; show RaceCamera; show RampCam1; show RampCam2; wait 2; touch Model_Sedan Ramp; wait 1.5; status; show RaceCamera; show RampCam1; show RampCam2");
		Assert.Contains ("scene derby, timeScale 0.3", output);
		Assert.Contains ("RaceCamera: active False", output);
		// The first count matches an active object printed with no extra lines just before a
		// RampCam line, and the second an active RampCam2; across both samples the total must be
		// exactly one.
		Assert.Equal (1, Host.Count (output, "active True, position (0, 0, 0), euler (0, 0, 0), scale (1, 1, 1)\nRampCam") + Host.Count (output, "RampCam2: active True"));
		Assert.Contains ("scene derby, timeScale 1.3", output);
		Assert.Contains ("RaceCamera: active True", output);
		// Tests a bare SlowMoCamera: touching it with Jump, created with the extra word ramp,
		// prints "ramp Trigg", sets time scale 0.3 and turns Cam off. 3.4 s later the scale is 1
		// and Cam is on.
		var slowMo = Host.Run ("new Slomo slomo; new Cam; new R1; new R2; new Jump ramp; add Slomo SlowMoCamera; set Slomo SlowMoCamera.rampCameras R1,R2; set Slomo SlowMoCamera.m_camera Cam; "
			+ "wait 0.1; touch Slomo Jump; status; show Cam; wait 3.4; status; show Cam");
		Assert.Contains ("ramp Trigg\nscene menu, timeScale 0.3", slowMo);
		Assert.Contains ("Cam: active False", slowMo);
		Assert.Contains ("scene menu, timeScale 1,", slowMo);
		Assert.Contains ("Cam: active True", slowMo);
	}

	[Fact]
	public void RaceFinishPlacesEveryRider ()
	{
		// OtherHorse2 and OtherHorse4 leave the finish before the player touches it, so the player
		// places third. Rider2 is then shown with its spline mover disabled. With rank 3 the Next
		// button is dimmed and disabled, and Level stays 1.
		var output = Host.Run (RaceStarted + "leave finish OtherHorse2; leave finish OtherHorse4; show Rider2; show OtherHorse2/Model; touch Model_Sedan finish; wait 2.5; "
			+ "show Jockey1; show Jockey3; show HorseRow3; show Jockey8; show Next; show level_complete_screen; status");
		Assert.Contains ("Rider2: active True, position (6, 0, 3), euler (0, 0, 0), scale (1, 1, 1)\n  splineMove.enabled = False", output);
		Assert.Contains ("Animation.playing = none", output);
		Assert.Contains ("My Rank 3\nads: chartboost interstitial shown at Default", output);
		Assert.Contains ("text = Elbert\n  tk2dTextMesh.color = RGBA(1, 1, 1, 1)", output);
		Assert.Contains ("text = Addison\n  tk2dTextMesh.color = RGBA(0.62, 0.867, 0.051, 1)", output);
		Assert.Contains ("text = Trapper\n  tk2dTextMesh.color = RGBA(0.62, 0.867, 0.051, 1)", output);
		Assert.Contains ("text = Bently", output);
		Assert.Contains ("tk2dButton.enabled = False\n  tk2dSprite.color = RGBA(1, 1, 1, 0.392)", output);
		Assert.Contains ("level_complete_screen: active True, position (0, 0, 0)", output);
		Assert.Contains ("scene playscreen, timeScale 0, sound paused True", output);
		Assert.Contains ("  Level = 1\n", output);
	}

	[Fact]
	public void OnlyAWinOnTheHighestLevelUnlocksTheNext ()
	{
		// The second finish touch in the same race adds no result, so "My Rank 1" appears once per
		// race, twice in all. Replaying level 1 after level 2 is unlocked must not unlock level 3.
		var output = Host.Run (RaceStarted + "touch Model_Sedan finish; wait 0.5; touch Model_Sedan finish; wait 2; show level_complete_screen; press level_complete_screen/Next; wait 0.1; status; "
			+ "press btnLevel1; wait 5.5; touch Model_Sedan finish; wait 2.5; status");
		Assert.Equal (2, Host.Count (output, "My Rank 1"));
		Assert.Equal (1, Host.Count (output, "level updated to 2"));
		Assert.Contains ("level_complete_screen: active True, position (0, 0, 0)", output);
		Assert.Contains ("You was playing level1\nscene levelselection", output);
		Assert.Contains ("  CurrentLevel = 2\n  HorseNumber = 5\n  Level = 2\n  levelConditions = 1", output);
		Assert.DoesNotContain ("level updated to 3", output);
	}

	[Fact]
	public void WinningLevelTenCompletesTheGame ()
	{
		// Wins levels 1 to 9 in turn by sending btnLevel to the level script and returning with
		// Next each time, so level 10 is unlocked when it is played.
		var races = MenuTests.Race;
		for (int level = 1; level <= 9; level++)
			races += "send LevelsScript2 btnLevel " + level + "; wait 5.5; touch Model_Sedan finish; wait 2.5; press level_complete_screen/Next; wait 0.1; ";
		// Winning level 10 shows the game complete screen instead of the level complete one, which
		// stays at y 15.
		var output = Host.Run (races + "send LevelsScript2 btnLevel 10; wait 5.5; touch Model_Sedan finish; wait 2.5; show game_complete_screen; show level_complete_screen; status");
		Assert.Contains ("level updated to 10", output);
		Assert.Contains ("game_complete_screen: active True, position (0, 0, 0)", output);
		Assert.Contains ("level_complete_screen: active True, position (0, 15, 0)", output);
		Assert.Contains ("  Level = 10\n  levelConditions = 10", output);
	}

	[Fact]
	public void DerbyFinishComparesTheCoinsWithTheTarget ()
	{
		// Five rings give Coins 5, and the EndPoint is active after rings 6 to 9. Finishing with
		// Coins1 at 8 meets the target and shows the level complete screen and a Chartboost ad.
		var enough = Host.Run (DerbyStarted + Rings + "wait 0.1; show Coins; touch Model_Sedan \"Level1/point (6)\"; touch Model_Sedan \"Level1/point (7)\"; touch Model_Sedan \"Level1/point (8)\"; touch Model_Sedan \"Level1/point (9)\"; show EndPoint; "
			+ "touch Model_Sedan EndPoint; wait 2.5; show level_complete_screen; show level_complete_screen/EarnedCoins; status");
		Assert.Contains ("tk2dTextMesh.text = 5\n", enough);
		Assert.Contains ("EndPoint: active True", enough);
		Assert.Contains ("level_complete_screen: active True, position (0, 0, 0)", enough);
		Assert.Contains ("tk2dTextMesh.text = 8\n", enough);
		Assert.Contains ("ads: chartboost interstitial shown at Default", enough);
		Assert.Contains ("  Coins1 = 8\n", enough);
		// With only the five rings, the finish shows the fewer-coins screen with 5 earned and 3
		// remaining. 5 + 3 is the target 8 read at the start, and time stops.
		var few = Host.Run (DerbyStarted + Rings + "touch Model_Sedan EndPoint; wait 2.5; show LessCoinScreen; show LessCoinScreen/EarnedCoins; show RemainingCoins; show level_complete_screen; status");
		Assert.Contains ("LessCoinScreen: active True, position (0, 0, 0)", few);
		Assert.Contains ("tk2dTextMesh.text = 5\n", few);
		Assert.Contains ("tk2dTextMesh.text = 3\n", few);
		Assert.Contains ("level_complete_screen: active True, position (0, 15, 0)", few);
		Assert.Contains ("scene derby, timeScale 0, sound paused True", few);
	}

	[Fact]
	public void RingsShowTheNextAndFade ()
	{
		// Ring 1 hides itself and only ring 2 appears, with Coins1 at 1. FadeColor lightens the
		// ring material from 0.078 to 0.667 over 1 s. FalseIt hides ring 2 while its rings_collect
		// stays enabled.
		var output = Host.Run (DerbyStarted + "touch Model_Sedan \"Level1/point (1)\"; show \"Level1/point (1)\"; show \"Level1/point (2)\"; show \"Level1/point (3)\"; status; "
			+ "send \"Level1/point (2)\" FadeColor; show timer; wait 1; show timer; send \"Level1/point (2)\" FalseIt; show \"Level1/point (2)\"");
		Assert.Contains ("point (1): active False", output);
		Assert.Contains ("point (2): active True", output);
		Assert.Contains ("point (3): active False", output);
		Assert.Contains ("  Coins1 = 1\n", output);
		Assert.Contains ("playDerby.ringMat = Ring RGBA(0.078, 0.078, 0.078, 1)", output);
		Assert.Contains ("playDerby.ringMat = Ring RGBA(0.667, 0.667, 0.667, 1)", output);
		Assert.EndsWith ("point (2): active False, position (0, 0, 0), euler (0, 0, 0), scale (1, 1, 1)\n  rings_collect.enabled = True\n", output);
	}

	[Fact]
	public void RingsInRaceModeCountNoCoins ()
	{
		// In Race mode the next ring still appears, but Coins1 stays 0.
		var output = Host.Run (RaceStarted + "touch Model_Sedan \"Level1/point (1)\"; show \"Level1/point (2)\"; status");
		Assert.Contains ("point (2): active True", output);
		Assert.Contains ("  Coins1 = 0\n", output);
	}

	[Fact]
	public void PositionCheckpointShowsThePlace ()
	{
		// Two other horses through before the player gives place 3. With seven others through and
		// no player, the text already reads 8. The checkpoint turns itself off in both runs.
		var output = Host.Run (DerbyStarted + "touch PositionChecking OtherHorse1; touch PositionChecking OtherHorse2; touch PositionChecking Model_Sedan; show PosTextMesh; show PositionChecking");
		Assert.Contains ("tk2dTextMesh.text = 3\n", output);
		Assert.Contains ("PositionChecking: active False", output);
		var seven = Host.Run (DerbyStarted + "touch PositionChecking OtherHorse1; touch PositionChecking OtherHorse2; touch PositionChecking OtherHorse3; touch PositionChecking OtherHorse4; touch PositionChecking OtherHorse5; touch PositionChecking OtherHorse6; touch PositionChecking OtherHorse7; show PosTextMesh; show PositionChecking");
		Assert.Contains ("tk2dTextMesh.text = 8\n", seven);
		Assert.Contains ("PositionChecking: active False", seven);
	}

	[Fact]
	public void RaceButtons ()
	{
		// Start moves the task screen to y 15 and begins the countdown. Replay shows Loading and
		// loads derby again, two loads in all. Menu from pause shows the banner and an
		// interstitial, loads the menu and resets time scale to 1.
		var output = Host.Run (DerbyStarted + "press level_task_screen/Start; wait 1; show level_task_screen; show Three; press game_over_screen/Replay; show Loading; wait 0.1; "
			+ "wait 0.1; press pause_button; wait 1; press pause_screen/Menu; wait 0.1; status");
		Assert.Contains ("level_task_screen: active True, position (0, 15, 0)", output);
		Assert.Contains ("Three: active True", output);
		Assert.Contains ("Loading: active True", output);
		Assert.Equal (2, Host.Count (output, "scene derby\n"));
		Assert.Contains ("ads: banner banner-0001 shown\nads: interstitial interstitial-0001 shown\nscene menu\n", output);
		Assert.Contains ("scene menu, timeScale 1,", output);
		// Next reaches level selection with time scale still 0 and CurrentLevel 2. The level
		// button loads playscreen, and Finished on the game complete screen loads the menu.
		var next = Host.Run (RaceStarted + "touch Model_Sedan finish; wait 2.5; press level_complete_screen/Next; wait 0.1; status; send LevelsScript2 btnLevel 1; wait 5.5; press game_complete_screen/Finished; wait 0.1");
		Assert.Contains ("scene levelselection, timeScale 0", next);
		Assert.Contains ("  CurrentLevel = 2\n", next);
		Assert.Contains ("scene playscreen\n", next);
		Assert.Contains ("scene menu\n", next);
	}

	[Fact]
	public void FadeRisesHoldsAndFalls ()
	{
		// Half a second after start_fading, the image is active at alpha 0.4; 3 s later it is
		// inactive at alpha 0.
		var output = Host.Run (Derby + "wait 0.1; send Model_Sedan start_fading; wait 0.5; show Fade; wait 3; show Fade");
		Assert.Contains ("Fade: active True, position (0, 0, 0), euler (0, 0, 0), scale (1, 1, 1)\n  Image.color = RGBA(1, 1, 1, 0.4)", output);
		Assert.Contains ("Fade: active False, position (0, 0, 0), euler (0, 0, 0), scale (1, 1, 1)\n  Image.color = RGBA(1, 1, 1, 0)", output);
	}

	[Fact]
	public void ParkingSpotFillsAndCompletesTheLevel ()
	{
		// Spot is made a child of the horse, so it sits on it, while Away stays at the origin.
		// After a second-place finish only Spot's bar is active, L1 is printed, Next is disabled
		// and Level 2 is stored. Two showChart messages give one Chartboost ad.
		var output = Host.Run (RaceStarted + "new Model_Sedan/Spot; add Spot checkDistance; new Bar; new Fill; add Fill tk2dClippedSprite; new Away; add Away checkDistance; new Bar2; "
			+ "set Spot checkDistance.player Model_Sedan; set Spot checkDistance.bar Bar; set Spot checkDistance.filling Fill; set Away checkDistance.player Model_Sedan; set Away checkDistance.bar Bar2; set Away checkDistance.filling Fill; "
			+ "wait 0.1; set Spot checkDistance.hitAllPoints true; set Away checkDistance.hitAllPoints true; leave finish OtherHorse1; touch Model_Sedan finish; wait 2.5; show Bar; show Bar2; show Next; status; send Spot showChart; send Spot showChart");
		Assert.Contains ("L1\n", output);
		Assert.Contains ("Bar: active True", output);
		Assert.Contains ("Bar2: active False", output);
		Assert.Contains ("tk2dButton.enabled = False", output);
		Assert.Contains ("  Level = 2\n", output);
		Assert.Equal (1, Host.Count (output, "ads: chartboost interstitial shown"));
	}
}
