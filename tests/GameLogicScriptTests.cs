/*
 * Tests each drive a fresh session through Program.Start and Program.Command, then assert on the
 * scene objects, on statics and on the Status line. Play resets only GameManager.Instance, so
 * PlayerPrefs, Time, CollideWithGround's count and Program's drop counter carry over between plays
 * and tests. Times are in seconds: a wait of S runs Math.Round (S * 60) frames of 1/60 s, each
 * scaled by Time.timeScale.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
/// <summary>
/// One short test a job of the play session, through the example's scene and commands and the
/// real GameLogicScript.
/// </summary>
public class GameLogicScriptTests {

	static GameLogicScript Play (int level, int mode, params string[] commands) {
		// GameManager is a static plain object that outlives scene loads, so without this reset
		// the previous run's level, timer and flags would leak into the new one.
		GameManager.Instance = new GameManager ();
		Program.Start (level, mode);
		foreach (string command in commands) {
			Program.Command (command);
		}
		return Scene.logic;
	}

	static bool Shows (string what) {
		// This is a substring test on the whole status line. Patterns such as "view 1 |" or "level
		// 5 |" include the field separator so that they match the whole field.
		return Program.Status ().Contains (what);
	}

	[Fact]
	public void LevelStartPlacesTheLevelAndVehicleThenRunsTheTrackViewAndLevelInfo () {
		GameLogicScript logic = Play (3, 2);
		Assert.True (logic.truckPlayer.activeSelf && !logic.tractorPlayer.activeSelf);
		Assert.Equal (1174f, logic.truckPlayer.transform.localPosition.x);
		Assert.True (logic.gameLevelsArray [2].activeSelf && logic.allLevelArray [0].activeSelf && !logic.gameLevelsArray [0].activeSelf);
		Assert.Equal (4f, logic.mainCamera.GetComponent<RCCCarCamera> ().height);
		Assert.Equal (90f, GameManager.Instance.timerTime);
		Assert.True (Shows ("shows: nothing | track view on") && logic.skipeTrackVideoBtn.activeSelf);

		// The wait of 19.9 is 1194 frames; the extra 0.2 (12 frames) then crosses the point the
		// test expects the track view to end, at about 20 seconds.
		logic = Play (2, 2, "wait 19.9");
		Assert.True (logic.tractorPlayer.activeSelf && Shows ("camera animation view 0 | shows: help | track view on"));
		Program.Command ("wait 0.2");
		Assert.True (Shows ("camera main view 0 | shows: help, level info | track view off") && !logic.skipeTrackVideoBtn.activeSelf);
		Program.Command ("wait 4");
		Assert.False (logic.levelInfoDialog.activeSelf);
	}

	[Fact]
	public void FuelTimerDrainsOutsideTrackViewAndPauseThenRunsOut () {
		GameLogicScript logic = Play (1, 2, "wait 20");
		Assert.Equal (60f, GameManager.Instance.timerTime);
		Program.Command ("wait 1");
		// Starting from 60, the range expects the timer to lose roughly 3 per second once the
		// track view is over. The pause that follows must leave it unchanged for the next second.
		Assert.InRange (GameManager.Instance.timerTime, 56.9f, 57.1f);
		Program.Command ("press pauseButton");
		Program.Command ("wait 1");
		Assert.InRange (GameManager.Instance.timerTime, 56.9f, 57.1f);
		Program.Command ("press resumeBtn");
		Program.Command ("wait 9.5");
		Assert.True (GameObject.Find ("FuelSound").GetComponent<AudioSource> ().isPlaying);
		Assert.False (Shows ("fuel-out"));
		Program.Command ("wait 10");
		Assert.True (Shows ("fuel-out"));
		Assert.Equal (900f, logic.controlsObj.transform.position.x);
	}

	[Fact]
	public void RewardVideoRefillsTheFuel () {
		GameLogicScript logic = Play (1, 2, "wait 20", "wait 21");
		// Debug.Log in the stub writes to Console, so swapping Console.Out captures the ad
		// request. It is restored before Shows, because Command also prints the status there.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		Program.Command ("press WatchVideo_To_GetTime");
		Console.SetOut (console);
		Assert.Contains ("Ad sequence 5", output.ToString ());
		Assert.True (Shows ("fuel-out"));
		Program.Command ("reward");
		Program.Command ("wait 1");
		Assert.False (Shows ("fuel-out"));
		Assert.InRange (GameManager.Instance.timerTime, 96.5f, 97.5f);
		Assert.Equal (0f, logic.controlsObj.transform.position.x);
	}

	[Fact]
	public void SkippingTheRewardVideoEndsTheGame () {
		Play (1, 2, "wait 20", "wait 21", "press Skip_RewardVideo_MEthod");
		Assert.True (Shows ("shows: game over dialog | track view off | timeScale 0"));
	}

	[Fact]
	public void DropPointsLeadToEachLevelsEnding () {
		GameLogicScript logic = Play (4, 1, "port", "wait 0.1");
		Assert.False (logic.snowPiece [2].activeSelf || logic.allLevelArray [3].activeSelf);

		logic = Play (4, 2, "port", "wait 0.1");
		Assert.True (logic.snowPiece [2].activeSelf && logic.allLevelArray [3].activeSelf);
		// Find returns the first LevelTriggerCheck whose parents are all active. Getting the
		// fourth drop point's child therefore means the first three drop points are inactive.
		Assert.Same (logic.allLevelArray [3].transform, GameObject.Find ("LevelTriggerCheck").transform.parent);
		Program.Command ("port");
		Program.Command ("wait 6.2");
		Assert.True (Shows ("level 5 |") && Shows ("win dialog with Next"));
		Assert.Equal (2, PlayerPrefs.GetInt ("truckcounter", 0));

		logic = Play (2, 2, "port", "wait 0.1", "port", "wait 0.1");
		Assert.True (Shows ("camera animation") && logic.carPassngerWayPoints [0].GetComponent<MonoBehaviour> ().enabled);
		Program.Command ("wait 3");
		Assert.True (Shows ("level bar"));

		Play (3, 2, "port", "wait 1.1");
		Assert.True (Shows ("level bar"));
	}

	[Fact]
	public void LevelSixWinsOnceAfterTheLastPassenger () {
		GameLogicScript logic = Play (6, 2, "port", "wait 5");
		Assert.True (Shows ("camera animation") && !logic.levelCompleteBarObj.activeSelf);
		Program.Command ("wait 2.1");
		Assert.True (logic.carPassngerWayPoints [4].GetComponent<MonoBehaviour> ().enabled && Shows ("level 6 |") && Shows ("level bar"));
		Program.Command ("wait 5");
		Assert.True (Shows ("level 7 |") && Shows ("win dialog |"));
	}

	[Fact]
	public void WinFillsTheLevelBarThenShowsTheDialogAndAdvances () {
		PlayerPrefs.SetInt ("trackcounter", 0);
		Play (1, 2, "finish", "wait 4.9");
		Assert.True (Shows ("level 1 |") && Shows ("shows: level bar"));
		Program.Command ("wait 0.2");
		Assert.True (Shows ("level 2 |") && Shows ("shows: win dialog with Next | track view on | timeScale 0"));
		Assert.Equal (1, PlayerPrefs.GetInt ("trackcounter", 0));
	}

	[Fact]
	public void ThirdDroppedSnowPieceEndsTheGameAndPauseIsThenIgnored () {
		// Program's counter cycles LooseSnow1 to 3 by taking it modulo 3. Any three consecutive
		// drops therefore hit three different pieces, whatever count earlier tests left behind.
		Play (1, 2, "drop", "drop", "wait 0.1");
		Assert.True (Shows ("shows: nothing"));
		Program.Command ("drop");
		Program.Command ("wait 0.1");
		// The count returns to 0 after the third piece lands, so a later run again needs three
		// drops to end.
		Assert.Equal (0, CollideWithGround.countDropedSnow);
		Program.Command ("press pauseButton");
		Assert.True (Shows ("shows: game over dialog"));
	}

	[Fact]
	public void PauseStopsTimeAndAudioAndResumeUndoesIt () {
		GameLogicScript logic = Play (1, 2, "press pauseButton");
		Assert.True (Shows ("shows: pause dialog") && Time.timeScale == 0 && AudioListener.pause);
		Assert.True (logic.mainCamera.GetComponent<MotionBlur> ().enabled);
		Program.Command ("press resumeBtn");
		Assert.True (Shows ("shows: nothing") && Time.timeScale == 1 && !AudioListener.pause);
		Assert.False (logic.mainCamera.GetComponent<MotionBlur> ().enabled);
	}

	[Fact]
	public void CameraChangeCyclesTheActiveVehiclesFourViews () {
		Play (1, 2);
		// Starting at view 0, four presses step through 1, 2 and 3 and wrap back to 0.
		foreach (int view in new int[] { 1, 2, 3, 0 }) {
			Program.Command ("press CameraChange_Method");
			Assert.True (Shows ("view " + view + " |"));
		}
		GameLogicScript logic = Play (3, 2, "press CameraChange_Method");
		// Only the truck's view array advances; the tractor's keeps view 0 active.
		Assert.True (logic.cameraArray2 [1].activeSelf && logic.cameraArray1 [0].activeSelf);
	}

	[Fact]
	public void HelpScreenHoldsTheTimerWhileShown () {
		Play (2, 2, "press Skipe_Track_Video_Method");
		Assert.True (Shows ("shows: help"));
		Program.Command ("press hideHelpScreen");
		Program.Command ("wait 1");
		// With the help screen hidden, one second takes the timer from 90 to 87; while it is shown
		// again, the timer holds at 87.
		Assert.True (Shows ("timer 87.00") && Shows ("shows: nothing"));
		Program.Command ("press showHelpScreen");
		Program.Command ("wait 1");
		Assert.True (Shows ("timer 87.00") && Shows ("shows: help"));
		Program.Command ("press hideHelpScreen");
		Program.Command ("press pauseButton");
		Program.Command ("press showHelpScreen");
		Assert.True (Shows ("shows: pause dialog |"));
		Play (1, 2, "press Skipe_Track_Video_Method", "press showHelpScreen", "wait 1");
		Assert.True (Shows ("timer 60.00") && Shows ("shows: help"));
	}

	[Fact]
	public void SkippingTheTrackViewEndsItForGood () {
		GameLogicScript logic = Play (2, 2, "wait 1", "press Skipe_Track_Video_Method");
		Assert.True (Shows ("camera main view 0 | shows: help | track view off") && !logic.skipeTrackVideoBtn.activeSelf);
		Program.Command ("wait 20");
		Assert.False (logic.levelInfoDialog.activeSelf);
	}

	[Fact]
	public void DialogButtonsReplayLoadTheNextLevelOrTheMainMenu () {
		Play (1, 2, "finish", "wait 5.1", "press replayBtn");
		Assert.True (Shows ("level 1 |") && Shows ("shows: nothing | track view on | timeScale 1"));
		// A wait of 3.9 is 234 frames. The same script is still loaded after it, but a new one
		// appears within the next 12 frames, after the scene has reloaded for level 2.
		GameLogicScript logic = Play (1, 2, "finish", "wait 5.1", "press NextBtn", "wait 3.9");
		Assert.Same (logic, Scene.logic);
		Program.Command ("wait 0.2");
		Assert.NotSame (logic, Scene.logic);
		Assert.True (Shows ("level 2 |") && Shows ("shows: help | track view on"));
		Program.Command ("press mainMenuBtn");
		// Scene 0 is built empty, so Command prints the run-end line instead of calling Status,
		// which needs the scene-1 objects.
		Assert.Equal (0, Application.loadedLevel);
	}
}
