using System;
using System.Reflection;
using UnityEngine;
/// <summary>
/// The start: does the engine's part for one play session. Takes LEVEL [MODE], sets them on
/// GameManager as the main menu would, loads the gameplay scene and runs the commands read from
/// standard input, one a line, printing a status line after each.
/// </summary>
public static class Program {

	static int drops;

	static void Main (string[] args) {
		Start (int.Parse (args [0]), args.Length > 1 ? int.Parse (args [1]) : 2);
		string line;
		while (Application.loadedLevel == 1 && (line = Console.ReadLine ()) != null) {
			Command (line);
		}
	}

	public static void Start (int level, int mode) {
		Engine.loader = Scene.Build;
		GameManager.Instance.currentLevel = level;
		GameManager.Instance.selectedMode = mode;
		Application.LoadLevel (1);
		Console.WriteLine (Status ());
	}

	/// <summary>wait SECONDS, press METHOD, port, drop, finish or reward.</summary>
	public static void Command (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words [0] : "";
		string argument = words.Length > 1 ? words [1] : "";
		MethodInfo method = typeof (GameLogicScript).GetMethod (argument, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
		if (command == "wait") {
			for (int frames = (int)Math.Round (float.Parse (argument) * 60); frames > 0 && Application.loadedLevel == 1; frames--) {
				Engine.RunFrame (1 / 60f);
			}
		} else if (command == "press" && method != null) {
			// A click on the button wired to that public method.
			try {
				method.Invoke (Scene.logic, null);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
		} else if (command == "port") {
			// The vehicle enters the drop point's trigger.
			GameManager.Instance.collideWithPort = true;
		} else if (command == "drop") {
			// The next loose snow piece of the active vehicle lands on the ground.
			GameObject.Find ("LooseSnow" + (drops++ % 3 + 1)).SendMessage ("OnCollisionEnter", new Collision { gameObject = GameObject.Find ("Ground") });
		} else if (command == "finish") {
			GameLogicScript.youWinGame = true;
		} else if (command == "reward") {
			// The ad network reports the reward video watched.
			GameManager.Instance.Rewardvideo = true;
		} else {
			Console.WriteLine ("Unknown command or method: " + line);
		}
		Console.WriteLine (Application.loadedLevel == 1 ? Status () : "The main menu loads: the run ends");
	}

	public static string Status () {
		GameLogicScript logic = Scene.logic;
		bool truck = logic.truckPlayer.activeSelf;
		int view = Array.FindIndex (truck ? logic.cameraArray2 : logic.cameraArray1, o => o.activeSelf);
		string shows = "";
		if (GameObject.Find ("DialogBox").transform.localPosition.x == 0) {
			shows += GameObject.Find ("WinText") != null ? (GameObject.Find ("NextButton") != null ? " win dialog with Next," : " win dialog,")
				: GameObject.Find ("GameOverText") != null ? " game over dialog," : " pause dialog,";
		}
		if (GameObject.Find ("FuelRunout") != null) {
			shows += " fuel-out,";
		}
		if (GameObject.Find ("HelpScreen") != null && GameObject.Find ("HelpScreen").transform.localPosition.x == 0) {
			shows += " help,";
		}
		if (logic.levelInfoDialog.activeSelf) {
			shows += " level info,";
		}
		if (logic.levelCompleteBarObj.activeSelf) {
			shows += " level bar,";
		}
		return string.Format ("level {0} | timer {1:F2} | {2} | camera {3} view {4} | shows:{5} | track view {6} | timeScale {7}",
			GameManager.Instance.currentLevel, GameManager.Instance.timerTime, truck ? "truck" : "tractor",
			logic.animationCamera.activeSelf ? "animation" : "main", view < 0 ? "none" : view.ToString (),
			shows == "" ? " nothing" : shows.TrimEnd (','), GameManager.Instance.trackViewStatus ? "on" : "off", Time.timeScale);
	}
}
