/*
 * Drives the car and menu scripts through the example's scenes with Program.Command, the same
 * commands the example reads, and checks torques, wheel angles, sound, rigidbody, prefs and what
 * the GUI recorded. Engine state is static and shared, so the constructor resets part of it and
 * the assembly attribute stops tests running in parallel. Each command runs its frames at once:
 * one for any command but run, n for run n.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs the scripts in the example's scenes, with input given as the example's commands.
public class JobTests {
	/// <summary>
	/// Prefs, touches and held keys outlive a test, so each starts from none; Setup refills the
	/// build list.
	/// </summary>
	public JobTests() {
		PlayerPrefs.DeleteAll();
		Input.touches = new Touch[0];
		Input.keysHeld.Clear();
		Program.Setup();
	}

	static CarMovementScript Car => Program.Car;
	static Graphics Menus => Car.GetComponent<Graphics>();
	static float[] Brakes => new[] { Car.WheelColFL.brakeTorque, Car.WheelColFR.brakeTorque, Car.WheelColRL.brakeTorque, Car.WheelColRR.brakeTorque };

	static void Do(params string[] commands) {
		foreach (string command in commands)
			Program.Command(command);
	}

	/// <summary>
	/// Substring match over the last frame's record only, since Frame clears it before OnGUI.
	/// </summary>
	static bool Drew(string what) {
		return GUI.drawn.Exists(d => d.Contains(what));
	}

	[Fact]
	public void TouchOnForwardAreaDrivesAndLiftingCutsTorque() {
		Do("load 2", "touch 700 420", "run 1");
		Assert.Equal(80, Car.WheelColRL.motorTorque);
		Assert.Equal(80, Car.WheelColRR.motorTorque);
		Do("touch", "run 1");
		Assert.Equal(0, Car.WheelColRR.motorTorque);
	}

	[Fact]
	public void WithWheelHeldOneTouchDoesNotDriveTwoDoAndLiftingThePedalCutsTorqueAndBrake() {
		Do("load 2");
		PlayerPrefs.SetInt("wheelHeld", 1);
		Do("touch 700 420", "run 1");
		Assert.Equal(0, Car.WheelColRL.motorTorque);
		// Each touch command runs its own frame; the second moves one finger to 600, 420.
		Do("touch 100 300 700 420", "touch 100 300 600 420", "run 1");
		Assert.Equal(80, Car.WheelColRL.motorTorque);
		Assert.Equal(100, Car.WheelColRL.brakeTorque);
		Do("touch 100 300", "run 1");
		Assert.Equal(0, Car.WheelColRL.motorTorque);
		Assert.Equal(0, Car.WheelColRL.brakeTorque);
	}

	[Fact]
	public void EachTapOnTheGearButtonFlipsTheGearOnce() {
		Do("load 2", "click 740 250", "touch 700 420", "run 1");
		Assert.Equal(-80, Car.WheelColRR.motorTorque);
		Assert.True(Drew("button reverse") && !Drew("button forward"));
		// The click lives one frame, so three frames still flip the gear once.
		Do("click 740 250", "run 2");
		Assert.Equal(80, Car.WheelColRR.motorTorque);
	}

	[Fact]
	public void SpaceBrakesAllFourWith40AndTheBrakeAreaWith100() {
		Do("load 2", "key space");
		Assert.All(Brakes, b => Assert.Equal(40, b));
		Do("key");
		Assert.All(Brakes, b => Assert.Equal(0, b));
		Do("touch 600 420", "run 1");
		Assert.All(Brakes, b => Assert.Equal(100, b));
	}

	[Fact]
	public void WheelsSpinAndSteerPitchFollowsRpmAndDragFollowsSpeed() {
		// One frame per command, two in all: 150 rpm is 15 degrees per 1/60 s frame, giving 30.
		Do("load 2", "wheels 150 20", "speed 10");
		Assert.Equal(30, Car.WheelTransRL.localEulerAngles.x, 3);
		Assert.Equal(20, Car.WheelTransFR.localEulerAngles.y, 3);
		Assert.Equal(0, Car.WheelTransRR.localEulerAngles.y);
		Assert.Equal(1.5f, Car.audio.pitch);
		Assert.Equal(0.5f, Car.rigidbody.drag);
		Assert.Equal(-1, Car.rigidbody.centerOfMass.y);
	}

	[Fact]
	public void AntiRollBarPushesTheLowerSideUpOnlyOnADifferenceInRearTravel() {
		Do("load 2", "ground 0.45 0.45");
		Assert.Equal(0, Car.rigidbody.angularVelocity.z);
		Do("ground 0.45 0.55");
		Assert.True(Car.rigidbody.angularVelocity.z < 0);
		// The load builds a fresh car; with the right rear off the ground, one frame of force 0.5
		// * AntiRoll on mass 1 adds 50 / 60 to velocity.y.
		Do("load 2", "ground 0.5 1");
		Assert.Equal(0.5f * Car.AntiRoll / 60, Car.rigidbody.velocity.y, 3);
	}

	[Fact]
	public void FailedMenuOpensWhenTheShownSecondsReachZeroAndTimeThenStands() {
		// 3200 frames are 53.3 s at 1/60 s; then frame by frame until the shown seconds reach 0.
		Do("load 2", "run 3200");
		Assert.True(Drew("Time: 1"));
		while (!Drew("Time: 0")) {
			Assert.False(Menus.failedmenu);
			Do("run 1");
		}
		Assert.True(Menus.failedmenu);
		Assert.False(Drew("button race"));
		Assert.Equal(0, Time.timeScale);
		Do("run 120");
		Assert.True(Drew("Time: 0"));
	}

	[Fact]
	public void FinishedOpensTheCompleteMenuFailedTheFailedMenuAndOtherTagsNothing() {
		// Untagged hits the front-left wheel collider, the first untagged one.
		Do("load 2", "hit Untagged");
		Assert.False(Menus.completemenu || Menus.failedmenu);
		Assert.True(Drew("button race"));
		Do("hit Finished");
		Assert.True(Drew("texture completemenu"));
		Assert.False(Drew("button race"));
		Assert.All(Brakes, b => Assert.Equal(40, b));
		Do("load 2", "hit Failed");
		Assert.True(Drew("texture failmenu"));
		Assert.False(Drew("button race"));
		Assert.All(Brakes, b => Assert.Equal(40, b));
	}

	[Fact]
	public void PauseMutesAndStopsTimeAndResumeRestoresBoth() {
		Do("load 2", "click 750 25");
		Assert.True(Drew("texture pausemenu"));
		Assert.Equal(0, Car.audio.volume);
		Assert.Equal(0, Time.timeScale);
		Do("click 540 260");
		Assert.False(Menus.pausemenu);
		Assert.Equal(1, Car.audio.volume);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EndMenusRetryQuitAndNextWhichSavesTheFinishedScenesKey() {
		Do("load 3", "hit Failed");
		CarMovementScript failed = Car;
		Do("click 320 260");
		Assert.Equal(3, Application.loadedLevel);
		Assert.NotSame(failed, Car);
		Do("hit Finished", "click 270 260");
		Assert.Equal(0, Application.loadedLevel);
		// Scene 2's name is level1, so next from it saves the key level1 and opens scene 3.
		Do("load 2", "hit Finished", "click 540 260");
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(PlayerPrefs.HasKey("level1"));
		Assert.False(PlayerPrefs.HasKey("level2"));
		Do("load 1", "click 240 180");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void StageOneIsOpenAndAStageUnlocksOnItsKeyWhateverItsValue() {
		// Without a level1 key stage 2 is drawn locked and the click stays on the picker.
		Do("load 1", "click 240 180");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Drew("button locked (184, 144"));
		Do("click 80 180");
		Assert.Equal(2, Application.loadedLevel);
		PlayerPrefs.SetInt("level1", 0);
		Do("load 1", "click 240 180");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void PublicCallsOpenTheFailedMenuAndLogTheirLine() {
		// Console.Out is swapped to capture the log and put back before the asserts.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Do("load 2", "send Prnt", "send callfunction");
		Console.SetOut(console);
		Assert.Contains("ITsoky", log.ToString());
		Assert.True(Menus.failedmenu);
	}
}
