// The scenes the game loads by name, built the way the engine would load them: just the objects,
// parts, values and buttons the scripts use, named as the scripts name them.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects afresh; Engine.Frame has already removed the previous scene's unkept
/// objects before it calls Build.
/// </summary>
static class Scenes
{
	public static void Build (string scene)
	{
		// derby and playscreen share one layout; any other name throws before the scene line
		// prints.
		switch (scene) {
		case "menu": Menu (); break;
		case "modeselection": ModeSelection (); break;
		case "horseselection": HorseSelection (); break;
		case "levelselection": LevelSelection (); break;
		case "derby":
		case "playscreen": Race (); break;
		default: throw new ArgumentException ("no scene " + scene);
		}
		Console.WriteLine ("scene " + scene);
	}

	/// <summary>
	/// The parts are attached, and their Awake run, in the GameObject constructor, before tag,
	/// active state and parent are set, so every Awake sees an untagged, active root object.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float y = 0, bool active = true, string tag = "Untagged", params Type[] parts)
	{
		var go = new GameObject (name, parts);
		go.tag = tag;
		go.SetActive (active);
		if (parent != null) go.transform.parent = parent.transform;
		// x and z are always 0 relative to the parent; only y varies, for example 15 for the end
		// screens.
		go.transform.localPosition = new Vector3 (0, y, 0);
		return go;
	}

	/// <summary>
	/// Pressing it through the host's press command sends message with number to the target's
	/// scripts; number stays null where none is given.
	/// </summary>
	static GameObject Button (string name, GameObject target, string message, int? number = null, GameObject parent = null, float y = 0)
	{
		var go = Make (name, parent, y, true, "Untagged", typeof(tk2dButton), typeof(tk2dSprite));
		var button = go.GetComponent<tk2dButton> ();
		button.target = target;
		button.message = message;
		button.number = number;
		return go;
	}

	static tk2dTextMesh Text (string name, GameObject parent = null) { return Make (name, parent, 0, true, "Untagged", typeof(tk2dTextMesh)).GetComponent<tk2dTextMesh> (); }

	static void Menu ()
	{
		// The ad ids and settings below are assigned after AddComponent has already called any
		// Awake of TsAdsManager, so only its later calls, from Start on, see them.
		var ads = Make ("TsAdsManager", null, 0, true, "Untagged", typeof(TsAdsManager)).GetComponent<TsAdsManager> ();
		ads.PSBannerID = "banner-0001";
		ads.PSInterstitialID = "interstitial-0001";
		ads.PSUnityID = "unity-0001";
		ads.GooglePackage = "com.example.horsederby";
		ads.BannerPosition = AMPosition.Bottom;
		ads.GameAccount = AccountName.BrataLio;
		ads.GameGenre = GameType.Game2D;
		var menu = Make ("MainMenuEfftecs", null, 0, true, "Untagged", typeof(MainMenuEfftecs));
		Make ("BgSoundController", null, 0, true, "Untagged", typeof(BgSoundController), typeof(AudioSource));
		Button ("Play", menu, "btnPlay", null, null, -8);
		Button ("RateUs", menu, "btnRateUs", null, null, -9);
		Button ("Fun", menu, "btnFun");
		Button ("Exit", menu, "exit");
		// Yes and No sit under Dialog but send to the menu script.
		var dialog = Make ("Dialog", null, -15);
		Button ("Yes", menu, "btnYes", null, dialog);
		Button ("No", menu, "btnNo", null, dialog);
	}

	static void ModeSelection ()
	{
		var mode = Make ("ModeSelection", null, 0, true, "Untagged", typeof(ModeSelection));
		Button ("Derby", mode, "DerbySelection");
		Button ("Race", mode, "RaceSelection");
		Button ("Back", mode, "Back");
	}

	static void HorseSelection ()
	{
		var horses = Make ("HorseSelection", null, 0, true, "Untagged", typeof(HorseSelection));
		// Horse1 to Horse8 pass their number, 1 to 8, to btnHorse.
		for (int i = 1; i <= 8; i++) Button ("Horse" + i, horses, "btnHorse", i);
		Button ("Back", horses, "Back");
	}

	static void LevelSelection ()
	{
		var levels = Make ("LevelsScript2", null, 0, true, "Untagged", typeof(LevelsScript2));
		var script = levels.GetComponent<LevelsScript2> ();
		// The loading menu starts inactive, so its active filling child is inactive in hierarchy;
		// a clip width of 0 starts the bar empty.
		script.loadingMenu = Make ("loadingMenu", null, 0, false);
		script.filling = Make ("filling", script.loadingMenu, 0, true, "Untagged", typeof(tk2dClippedSprite));
		script.filling.GetComponent<tk2dClippedSprite> ().ClipRect = new Rect (0, 0, 0, 1);
		script.locks = Enumerable.Range (1, 10).Select (i => Make ("lock" + i)).ToArray ();
		// There are ten locks but eight pages, and each page starts inactive.
		script.Levels = Enumerable.Range (1, 8).Select (i => Make ("Page" + i, null, 0, false)).ToArray ();
		// btnLevel i sits on page i, so GameObject.Find can't see it while that page is inactive,
		// though the host's Find can.
		for (int i = 1; i <= 8; i++) Button ("btnLevel" + i, levels, "btnLevel", i, script.Levels [i - 1]);
		Button ("Left", levels, "leftBtnFunc");
		Button ("Right", levels, "rightBtnFunc");
	}

	/// <summary>The race, under both names: derby and playscreen.</summary>
	static void Race ()
	{
		var car = Make ("Model_Sedan", null, 0, true, "Player", typeof(CollisionScript), typeof(Rigidbody), typeof(RCCCarControllerV2), typeof(Collider));
		var models = Make ("Horses", car);
		// Eight horse models under the car, all inactive.
		for (int i = 1; i <= 8; i++) Make ("Horse" + i, models, 0, false, "Untagged", typeof(Animation));
		var camera = Make ("RaceCamera", null, 0, true, "Untagged", typeof(RCCCarCamera));
		camera.GetComponent<RCCCarCamera> ().playerCar = car.transform;
		// playDerby lives on timer, the target of every end-screen button below.
		var timer = Make ("timer", null, 2.1f, true, "Untagged", typeof(playDerby));
		var tk2dCamera = Make ("tk2dCamera", null, 0, true, "Untagged", typeof(tk2dcam));
		Text ("Timer", tk2dCamera);
		// Jump, Reset and pause send to the tk2dcam script on tk2dCamera.
		var jump = Button ("Jump", tk2dCamera, "Jump");
		Button ("Reset", tk2dCamera, "ResetCar");
		Button ("pause_button", tk2dCamera, "pause_game");
		// The name has a space, so host commands must quote it: show "Laps Back".
		Make ("Laps Back");
		// Listing RectTransform makes the constructor give these a RectTransform instead of a
		// plain Transform.
		Make ("Gas", null, 0, true, "Untagged", typeof(RectTransform));
		Make ("Brake", null, 0, true, "Untagged", typeof(RectTransform));
		var right = Make ("Right", null, 0, true, "Untagged", typeof(Image));
		var left = Make ("Left", null, 0, true, "Untagged", typeof(Image));

		// Replay and Menu appear under several screens; since names repeat, the host reaches each
		// as screen/button, for example game_over_screen_1/Replay.
		foreach (var over in new[] { Make ("game_over_screen", null, 15), Make ("game_over_screen_1", null, 15) }) {
			Button ("Replay", timer, "replay_game", null, over);
			Button ("Menu", timer, "goto_menu", null, over);
		}
		var pause = Make ("pause_screen", null, 15);
		Button ("Resume", timer, "resume_game", null, pause);
		Button ("Menu", timer, "goto_menu", null, pause);
		var complete = Make ("level_complete_screen", null, 15);
		var next = Button ("Next", timer, "next_level", null, complete);
		Button ("Replay", timer, "replay_game", null, complete);
		Button ("Menu", timer, "goto_menu", null, complete);
		Button ("Finished", timer, "game_finished", null, Make ("game_complete_screen", null, 15));
		var lessCoins = Make ("LessCoinScreen", null, 15);
		Button ("Replay", timer, "replay_game", null, lessCoins);
		var task = Make ("level_task_screen");
		Button ("Start", timer, "start_level", null, task);

		// These CollisionScript fields are filled after its Awake, as is every reference set in
		// this method.
		var collision = car.GetComponent<CollisionScript> ();
		collision.car = car;
		// EndPoint, tagged end, is also playDerby's finishPoint.
		collision.point = Make ("EndPoint", null, 0, true, "end", typeof(Collider));
		collision.finishParticles = Make ("FinishParticles", null, 0, false);
		collision.nextBt = next;
		collision.rotateCam = Make ("RotateCam");
		collision.filling = Make ("StaminaFill", null, 0, true, "Untagged", typeof(tk2dClippedSprite));
		collision.jumpButton = jump;
		collision.rampCameras = new[] { Make ("RampCam1", null, 0, false), Make ("RampCam2", null, 0, false) };
		collision.fadeImg = Make ("Fade", null, 0, false, "Untagged", typeof(Image));
		// Fade starts white and fully transparent.
		collision.fadeImg.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
		collision.m_camera = camera;
		// Jockey1 to Jockey8 land at indexes 0 to 7, all under the level complete screen.
		collision.jockeyPosition = Enumerable.Range (1, 8).Select (i => Text ("Jockey" + i, complete)).ToArray ();
		collision.horsePosition = Enumerable.Range (1, 8).Select (i => Text ("HorseRow" + i, complete)).ToArray ();
		collision.myPosition = Text ("MyPosition", complete);
		collision.distance = Text ("Distance");
		// Two objects are named EarnedCoins, one per screen; reach them as
		// level_complete_screen/EarnedCoins and LessCoinScreen/EarnedCoins.
		collision.earnedCoins1 = Text ("EarnedCoins", complete);
		collision.earnedCoins2 = Text ("EarnedCoins", lessCoins);
		collision.remainingCoins = Text ("RemainingCoins", lessCoins);
		collision.collectCoins = Text ("CollectCoins", task);

		var race = timer.GetComponent<playDerby> ();
		race.canvasRight = right;
		race.canvasLeft = left;
		race.m_camera = camera;
		race.car = car;
		race.finishPoint = collision.point;
		race.startingCam1 = Make ("StartCam1", null, 0, false);
		race.startingCam2 = Make ("StartCam2", null, 0, false);
		race.startingCam3 = Make ("StartCam3", null, 0, false);
		race.loading = Make ("Loading", null, 0, false);
		race.three = Make ("Three", null, 0, false);
		race.two = Make ("Two", null, 0, false);
		race.one = Make ("One", null, 0, false);
		race.go = Make ("Go", null, 0, false);
		race.alertMessage = Make ("Alert");
		race.alertMessage.transform.localScale = Vector3.zero;
		race.coins = Text ("Coins");
		// A plain Material named Ring; show prints it by name and colour.
		race.ringMat = new Material { name = "Ring" };
		race.runSound = Make ("RunSound", null, 0, true, "Untagged", typeof(AudioSource));
		race.walkSound = Make ("WalkSound", null, 0, true, "Untagged", typeof(AudioSource));
		race.levels_hurdles = Enumerable.Range (1, 10).Select (i => Make ("Hurdles" + i)).ToArray ();

		var clock = tk2dCamera.GetComponent<tk2dcam> ();
		clock.car = car;
		clock.jumpBtn = jump;

		var finish = Make ("finish", null, 0, true, "finish", typeof(OtherBoatsPosition), typeof(Collider));
		finish.GetComponent<OtherBoatsPosition> ().car = car;
		race.finish = finish;
		// Seven rivals: Rider i stands at x = 3i, so from 3 to 21, and carries OtherHorse i,
		// tagged horse1 to horse7, whose Model plays Horse_Run.
		for (int i = 1; i <= 7; i++) {
			var rider = Make ("Rider" + i, null, 0, true, "Untagged", typeof(SWS.splineMove));
			rider.transform.localPosition = new Vector3 (3 * i, 0, 0);
			var horse = Make ("OtherHorse" + i, rider, 0, true, "horse" + i, typeof(Collider));
			Make ("Model", horse, 0, true, "Untagged", typeof(Animation)).GetComponent<Animation> ().Play ("Horse_Run");
		}

		// Each level holds as many rings as its coins target, then the end ring.
		var targets = new[] { 8, 24, 42, 56, 70, 96, 122, 142, 160, 185 };
		// Level1 to Level10 hold that level's rings.
		for (int level = 1; level <= 10; level++) {
			var rings = Make ("Level" + level);
			// n runs to target + 1: for level 1, point (1) to point (8) are tagged point and point
			// (9) pointEnd; only each level's point (1) starts active.
			for (int n = 1; n <= targets [level - 1] + 1; n++)
				Make ("point (" + n + ")", rings, 0, n == 1, n > targets [level - 1] ? "pointEnd" : "point", typeof(rings_collect), typeof(Collider));
		}

		Make ("PositionChecking", null, 0, true, "Untagged", typeof(PositionChecking), typeof(Collider));
		// The obstacles after this text get one collider each, named by capitalising the tag: ramp
		// gives Ramp and gameover gives Gameover.
		Text ("PosTextMesh");
		foreach (var tag in new[] { "ramp", "hurdle", "rock", "gameover", "tunnel" })
			Make (char.ToUpper (tag [0]) + tag.Substring (1), null, 0, true, tag, typeof(Collider));
	}
}
