/*
 * Builds scene 1 as a flat set of named GameObjects. Build is installed as Engine.loader, so
 * Application.LoadLevel calls it after the old scene is cleared and before Awake and Start run.
 * That way every object GameLogicScript finds by name, or holds in a field, already exists when
 * its lifecycle calls begin. logic is replaced on each load of scene 1 and keeps the last scene-1
 * script after any other load.
 */
using UnityEngine;
/// <summary>
/// Builds the gameplay scene (scene 1) in code: the objects that GameLogicScript finds by name or
/// holds in its public fields, with the real script on an object of its own. Scene 0, the main
/// menu, is no part of this project and loads empty.
/// </summary>
public static class Scene {

	public static GameLogicScript logic;

	public static void Build (int index) {
		Debug.Log ("Scene " + index + " loads");
		// Any other index leaves the scene empty, and Program's loop and Command stop working with
		// the scene once loadedLevel is no longer 1.
		if (index != 1) {
			return;
		}
		// These objects carry no components and exist only so that GameObject.Find by name returns
		// them, which it does only while they are active in the hierarchy.
		foreach (string name in new string[] { "GamePLayCanvasItem", "MiniMapCircle", "FuelRunout", "ResettingObject", "HelpScreen", "DialogBox",
			"GameOverText", "WinText", "PauseText", "ResumeBtn", "NextButton", "RestartBtn", "MainMenuBtn", "FL", "RR", "BuyFuelDiaLog" }) {
			new GameObject (name);
		}
		foreach (string name in new string[] { "BackGround", "FuelSound", "GameOverSound", "WinSound" }) {
			new GameObject (name).AddComponent<AudioSource> ();
		}
		// CollideWithGround counts a hit only from an object tagged Ground, and the drop command
		// passes this one as the collision.
		new GameObject ("Ground").tag = "Ground";

		logic = new GameObject ("GameLogic").AddComponent<GameLogicScript> ();
		logic.gameLevelsArray = Objects ("Level", 6);
		logic.allLevelArray = Objects ("DropPoint", 5);
		foreach (GameObject dropPoint in logic.allLevelArray) {
			// Every drop point gets children with the same three names, so a Find for one of them
			// returns the first match, in creation order, whose parents are all active.
			Child (dropPoint, "LevelTriggerCheck").AddComponent<bl_MiniMapItem> ();
			Child (dropPoint, "EnterInField");
			Child (dropPoint, "SnowStone");
		}
		logic.snowPiece = Objects ("SnowPiece", 3);
		logic.starObjArry = Objects ("Star", 3);
		logic.cameraArray1 = Objects ("TractorView", 4);
		logic.cameraArray2 = Objects ("TruckView", 4);
		logic.carPassngerWayPoints = Objects ("PassengerWayPoints", 5);
		foreach (GameObject wayPoints in logic.carPassngerWayPoints) {
			wayPoints.AddComponent<MonoBehaviour> ();
		}
		logic.mainCamera = new GameObject ("MainCamera");
		logic.mainCamera.AddComponent<RCCCarCamera> ();
		logic.mainCamera.AddComponent<MotionBlur> ();
		logic.animationCamera = new GameObject ("AnimationCamera");
		logic.animationCamera.AddComponent<MonoBehaviour> ();
		logic.tractorPlayer = Vehicle ("Tractor");
		logic.truckPlayer = Vehicle ("Truck");
		logic.levelCompleteBarObj = new GameObject ("LevelCompleteBar");
		// The bar fill starts with an x scale of 0.
		Child (logic.levelCompleteBarObj, "LevelProBar").transform.localScale = new Vector3 (0, 0.5f, 0);
		logic.controlsObj = new GameObject ("Controls");
		logic.levelInfoDialog = new GameObject ("LevelInfoDialog");
		logic.skipeTrackVideoBtn = new GameObject ("SkipTrackViewBtn");
		logic.tutorialsLabel = new GameObject ("TutorialsLabel");
		logic.AnimationBus = new GameObject ("AnimationBus");
		logic.busBody = new GameObject ("BusBody");
	}

	static GameObject[] Objects (string name, int count) {
		GameObject[] objects = new GameObject[count];
		// Names are numbered from 1, so Objects ("Level", 6) gives Level1 to Level6 and
		// gameLevelsArray [2] is Level3.
		for (int i = 0; i < count; i++) {
			objects [i] = new GameObject (name + (i + 1));
		}
		return objects;
	}

	static GameObject Child (GameObject parent, string name) {
		GameObject child = new GameObject (name);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>A vehicle with its rigidbody and three loose snow pieces, LooseSnow1 to 3.</summary>
	static GameObject Vehicle (string name) {
		GameObject vehicle = new GameObject (name);
		vehicle.AddComponent<Rigidbody> ();
		// Both vehicles carry LooseSnow1 to 3. Because Find skips objects under an inactive
		// parent, the drop command reaches the pieces of whichever vehicle is active.
		for (int i = 1; i <= 3; i++) {
			Child (vehicle, "LooseSnow" + i).AddComponent<CollideWithGround> ();
		}
		return vehicle;
	}
}
