/*
 * Checks effect and helper scripts by creating blank objects with the host's new, add and set
 * commands, letting frames pass with wait and reading the object states that show prints. Host.Run
 * turns each "; " into a line for a fresh host process and returns everything it printed, so every
 * assertion is a substring or a count in that text. Frames samples a value once per short step.
 * The last test instead plays Derby twice from the menu to check that ring progress starts over.
 */
using System.Linq;
using Xunit;

/// <summary>The effects and helpers no scene holds, each on a blank object, and the shared game state.</summary>
public class EffectTests
{
	/// <summary>
	/// Repeats "wait 0.034; command; " count times, so Frames ("show Arrow", 2) waits 0.034 s,
	/// shows Arrow, then does both again; 40 repeats span about 1.36 s.
	/// </summary>
	static string Frames (string command, int count) { return string.Concat (Enumerable.Repeat ("wait 0.034; " + command + "; ", count)); }

	[Fact]
	public void EffectsPulseSwingSpinTurnAndBlink ()
	{
		// The three shows run in every sampled frame, so the scale, angle and alpha assertions
		// below pass if any frame hits those values, not at one fixed moment.
		var output = Host.Run ("new Arrow; add Arrow ArrowEffect; new Button; add Button ButtonEffect; new Ring; add Ring RingMove; new Stage; add Stage StageRotate; new Blink; add Blink tk2dSprite; add Blink BlinkEffect; "
			+ Frames ("show Arrow; show Button; show Blink", 40) + "wait 1; show Stage; wait 8; show Ring; send Ring AgainMove; wait 2; show Ring");
		Assert.Contains ("scale (0.98, 1, 1)", output);
		Assert.Contains ("Arrow: active True, position (0, 0, 0), euler (0, 0, 0), scale (1, 1, 1)", output);
		Assert.Contains ("euler (0, 0, 5)", output);
		Assert.Contains ("euler (0, 0, 355.5)", output);
		// Together with the 355.5 check this bounds the swing: no sampled angle may fall into the
		// 354 range.
		Assert.DoesNotContain ("euler (0, 0, 354", output);
		Assert.Contains ("tk2dSprite.color = RGBA(1, 1, 1, 0)", output);
		Assert.Contains ("tk2dSprite.color = RGBA(1, 1, 1, 1)", output);
		Assert.Contains ("Stage: active True, position (0, 0, 0), euler (0, 58.33, 0)", output);
		// Ring is read at about 10.4 s (1.36 + 1 + 8), then AgainMove is sent and it is read again
		// 2 s later, at a different angle.
		Assert.Contains ("Ring: active True, position (0, 0, 0), euler (0, 0, 92.7)", output);
		Assert.Contains ("Ring: active True, position (0, 0, 0), euler (0, 0, 74.7)", output);
	}

	[Fact]
	public void LookAtScriptsMoveWhileFacingTheTarget ()
	{
		var output = Host.Run ("new F; add F Look_AtForward; set F Look_AtForward.mainTarget Dialog; new L; add L Look_AtLeft; set L Look_AtLeft.mainTarget Dialog; new R; add R Look_AtRight; set R Look_AtRight.mainTarget Dialog; "
			+ "wait 0.034; show F; show L; show R; wait 1; show F");
		Assert.Contains ("F: active True, position (0, 0, 0.17), euler (89.36, 180, 0)", output);
		Assert.Contains ("L: active True, position (-0.17, 0, 0), euler (89.36, 90, 0)", output);
		Assert.Contains ("R: active True, position (0.17, 0, 0), euler (89.36, 270, 0)", output);
		Assert.Contains ("F: active True, position (0, -5, 0.11)", output);
	}

	[Fact]
	public void CraneTurnsUntilStopped ()
	{
		var output = Host.Run ("new Crane; new Body; new Arm; new Arm2; add Crane ManualCraneController; set Crane ManualCraneController.body Body; set Crane ManualCraneController.arm Arm; set Crane ManualCraneController.secondArm Arm2; "
			+ "send Crane MoveBodyRight; send Crane MoveArmUp; send Crane MoveSecondArmDown; wait 5; send Crane StopRotatingBody; wait 1; show Body; show Arm; show Arm2; "
			+ "send Crane MoveBodyLeft; send Crane MoveArmDown; send Crane MoveSecondArmUp; wait 1; send Crane StopRotatingSecondArm; wait 1; show Body; show Arm; show Arm2");
		Assert.Contains ("Body: active True, position (0, 0, 0), euler (0, 0, 90)", output);
		Assert.Contains ("Arm: active True, position (0, 0, 0), euler (343, 0, 0)", output);
		Assert.Contains ("Arm2: active True, position (0, 0, 0), euler (6, 0, 0)", output);
		Assert.Contains ("Body: active True, position (0, 0, 0), euler (0, 0, 54", output);
		Assert.Contains ("Arm: active True, position (0, 0, 0), euler (346, 0, 0)", output);
		Assert.Contains ("Arm2: active True, position (0, 0, 0), euler (352, 0, 0)", output);
	}

	[Fact]
	public void SetRotationTurnsEachPart ()
	{
		var output = Host.Run ("new S; new B1; new B2; add S setRotation; set S setRotation.b1 B1; set S setRotation.b2 B2; send S setB1; show B1; show B2; send S setB2; show B2");
		Assert.Contains ("B1: active True, position (0, 0, 0), euler (0, 270, 90)", output);
		Assert.Contains ("B2: active True, position (0, 0, 0), euler (0, 0, 0)", output);
		Assert.Contains ("B2: active True, position (0, 0, 0), euler (0, 90, 270)", output);
	}

	[Fact]
	public void GameManagerSharesTheRingCountUntilTheNextRace ()
	{
		// In the first run ring 3 is active after rings 1 and 2 are touched. In the second run
		// only ring 1 is touched, ring 2 is active and ring 3 is not, so the first race's progress
		// is not carried over.
		var output = Host.Run (MenuTests.Play + "press Derby; wait 0.1; press Horse3; wait 5.3; touch Model_Sedan \"Level1/point (1)\"; touch Model_Sedan \"Level1/point (2)\"; show \"Level1/point (3)\"; "
			+ "press pause_button; wait 1; press pause_screen/Menu; wait 0.1; press Play; wait 0.1; press Derby; wait 0.1; press Horse3; wait 5.3; touch Model_Sedan \"Level1/point (1)\"; show \"Level1/point (2)\"; show \"Level1/point (3)\"");
		Assert.Equal (1, Host.Count (output, "point (3): active True"));
		Assert.Contains ("point (2): active True", output);
		Assert.Contains ("point (3): active False", output);
	}
}
