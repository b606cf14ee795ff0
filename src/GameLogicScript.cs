/*
 * Runs one level of a vehicle driving game from setup to win or loss. Start reads
 * GameManager.Instance.currentLevel, picks the tractor or the truck, places it, sets the time
 * limit and shows that level's objects, then plays a 20-second flyover. Update checks shared flags
 * every frame: three dropped snow pieces end the game, a reward flag adds time, port contact in
 * mode 2 moves through sub-levels, and the countdown ends the fuel or starts a warning sound.
 * Reaching the last target starts winWait, which sets youWinGame; Update then animates the
 * progress bar, and its iTween completion callback calls gameWin, which advances currentLevel and
 * saves progress in PlayerPrefs. The gameStatus string and the Time.timeScale and
 * AudioListener.pause settings tie the pause, game-over and win dialogs to the button methods.
 */
using UnityEngine;
using System.Collections;
public class GameLogicScript : MonoBehaviour {

	/// <summary>
	/// While true, Update calls ApplyBrake every frame. It is set when fuel runs out or the level
	/// is won, and cleared by spotOk and ExtendTime.
	/// </summary>
	bool speedZero;
	GameObject dialogBox, gameOverText, winText, pauseText, nextLevelBtn, resumeBtnObj, gameStop;
	GameObject frontWheel, rareWheel, helpScreen;

	/// <summary>
	/// Remaining level time. Update counts it down and copies it into
	/// GameManager.Instance.timerTime, ExtendTime adds 100 to it, and GameWinStars reads it to pick
	/// the star count.
	/// </summary>
	float lapTime;
	/// <summary>
	/// Latch that makes the low-fuel sound start only once per level, the first frame time is below
	/// 30. Only Start resets it.
	/// </summary>
	bool isFuelReserve;
	public GameObject levelCompleteBarObj;
	/// <summary>
	/// Static one-shot signal. winWait or LevelBar_IEnumerator sets it, and Update consumes it on
	/// the next frame and sets it back to false. Being static it outlives a scene reload, so Start
	/// clears it.
	/// </summary>
	public static bool youWinGame;
	/// <summary>
	/// Holds "pause", "gameover" or "win". showDialog, RemoveCameraBlur_CoRoutine and replayBtn
	/// branch on it.
	/// </summary>
	string gameStatus;
	/// <summary>
	/// Lets activeLevel act once per port contact. Update clears it just before calling
	/// activeLevel.
	/// </summary>
	bool checkDryPort;
    public GameObject[] gameLevelsArray;

	public GameObject controlsObj;
	/// <summary>
	/// countIndex indexes allLevelArray for the active sub-level, countLevels counts ports reached,
	/// and numberOfLevels is the sub-level total, which is set only for levels 2, 4 and 6.
	/// </summary>
	int countIndex;
	int countLevels;
	int numberOfLevels;
	public GameObject mainCamera;
    public GameObject animationCamera;


	GameObject ResettingObj;
    public GameObject[] starObjArry;
    public GameObject tractorPlayer;

    public GameObject[] cameraArray1;
    public GameObject[] cameraArray2;
	public GameObject[] carPassngerWayPoints;
	public GameObject AnimationBus;
	public GameObject busBody;
	public GameObject levelInfoDialog;
	public GameObject skipeTrackVideoBtn;
	public GameObject[] snowPiece;
	/// <summary>
	/// Index into snowPiece of the piece shown on port contact. Only the level settings set it.
	/// </summary>
	int snowPieceCount;
	GameObject snowStone;
	public GameObject[] allLevelArray;
	public GameObject truckPlayer;
     GameObject fuelRunOut;
	public GameObject tutorialsLabel;
	GameObject gamePlayCanvasItem;
	GameObject miniMapCircle;

	/// <summary>
	/// Once set on a win, the countdown in Update stops lowering lapTime.
	/// </summary>
	private bool stopTime = false;


	/// <summary>
	/// Index of the visible camera in cameraArray1 or cameraArray2, cycling 0 to 3. Both arrays
	/// share it.
	/// </summary>
	int cameraCount;
	/// <summary>
	/// Handle for the flyover coroutine, so Skipe_Track_Video_Method can stop it early.
	/// </summary>
	Coroutine trackView;

	private float initialTime;

	#region Awake Methode
	/// <summary>
	/// Turns off the first MonoBehaviour on each passenger waypoint so none acts before
	/// WayPointManager_Method or PassengerWait turns it on. Awake runs before Start, so they are
	/// off before level setup.
	/// </summary>
	void Awake(){
		foreach (GameObject foundObj in carPassngerWayPoints)
		{
			foundObj.GetComponent<MonoBehaviour>().enabled = false;
		}	

	}


	#endregion
	#region track view Methode
	/// <summary>
	/// Moves the minimap and gameplay canvas aside, shows the animation camera for 20 scaled
	/// seconds, then restores the main camera and UI. It ends with the level info dialog. Skipping
	/// stops this coroutine, so the dialog is then not shown.
	/// </summary>
	IEnumerator Track_View_Method(){
		miniMapCircle.transform.localPosition = new Vector3(-1100, 0, 0);
		gamePlayCanvasItem.transform.localPosition = new Vector3(1200, 0, 0);
		animationCamera.SetActive (true);
		mainCamera.SetActive (false);
		yield return new WaitForSeconds (20);	
		mainCamera.SetActive (true);
		animationCamera.SetActive (false);
		animationCamera.GetComponent<MonoBehaviour> ().enabled = false;
		gamePlayCanvasItem.transform.localPosition = new Vector3(0, 0, 0);
		GameManager.Instance.trackViewStatus = false;
		skipeTrackVideoBtn.SetActive (false);	
		miniMapCircle.transform.localPosition = new Vector3(0, 0, 0);
		StartCoroutine (LevelInfoDialog_Method ());	
	}
	/// <summary>
	/// Marks the flyover as running before the branch. While trackViewStatus is true, Update does
	/// not lower lapTime.
	/// </summary>
	void Track_View_Method_Enable(){
		GameManager.Instance.trackViewStatus = true;


		if (GameManager.Instance.trackViewStatus) {			
			skipeTrackVideoBtn.SetActive (true);
			trackView = StartCoroutine (Track_View_Method ());
		} else {						
			StartCoroutine (LevelInfoDialog_Method ());
			animationCamera.SetActive (false);
			skipeTrackVideoBtn.SetActive (false);			
		}


	}


	/// <summary>
	/// Levels above 1 show the info dialog for 4 scaled seconds. Level 1 skips it.
	/// </summary>
	IEnumerator LevelInfoDialog_Method(){
		if (GameManager.Instance.currentLevel > 1) {
			levelInfoDialog.SetActive (true);
			yield return new WaitForSeconds (4);
			levelInfoDialog.SetActive (false);		
		}
	}
	#endregion
	#region Start Methode

	/// <summary>
	/// Order matters. GameObject.Find returns only active objects, so each UI object is found and
	/// cached before anything deactivates it, and later code reactivates it through the cached
	/// field.
	/// </summary>
	void Start(){
		gamePlayCanvasItem = GameObject.Find ("GamePLayCanvasItem");
		miniMapCircle = GameObject.Find ("MiniMapCircle");
        fuelRunOut = GameObject.Find("FuelRunout");
        fuelRunOut.SetActive(false);

        GameObject.Find ("BackGround").GetComponent<AudioSource> ().volume = 0.5f;
		stopTime = false;
		levelInfoDialog.SetActive (false);
		// The flyover coroutine runs up to its first yield right away, using miniMapCircle and
		// gamePlayCanvasItem, which is why they are found above.
		Track_View_Method_Enable ();			

		initialTime = Time.timeSinceLevelLoad;
		cameraCount = 0;
		// Hides indices 1 to 3 of both arrays and leaves index 0 showing, matching cameraCount 0.
		// Each array needs at least four entries.
		for (int i = 1; i <= 3; i++) {
			cameraArray1[i].SetActive (false);
			cameraArray2[i].SetActive (false);
		}
		ResettingObj = GameObject.Find ("ResettingObject");

		// Everything is hidden first, and the level settings call below then reactivates only the
		// current level's objects. Reversing the order would hide them again.
		all_Hide_On_Start_Method (starObjArry);
		all_Hide_On_Start_Method (gameLevelsArray);
		all_Hide_On_Start_Method (snowPiece);
		all_Hide_On_Start_Method (allLevelArray);

		levelCompleteBarObj.SetActive (false);

		LevelManageing_And_Player__StartPosition_Method ();


		youWinGame = false;
		checkDryPort = false;
		isFuelReserve = false;

		GameManager.Instance.FuelEmpty = false;
		GameManager.Instance.pauseG = false;
		GameManager.Instance.winG = false;
		GameManager.Instance.overG = false;
		speedZero = false;
		GameManager.Instance.activeLevels = false;

		Time.timeScale = 1f;
		AudioListener.pause = false;

		helpScreen = GameObject.Find ("HelpScreen");
		dialogBox = GameObject.Find ("DialogBox");
		gameOverText = GameObject.Find ("GameOverText");
		resumeBtnObj = GameObject.Find ("ResumeBtn");
		winText = GameObject.Find ("WinText");
		pauseText = GameObject.Find ("PauseText");
		frontWheel = GameObject.Find ("FL");
		rareWheel = GameObject.Find ("RR");
		nextLevelBtn = GameObject.Find ("NextButton");

		isFuelReserve = false;

		helpScreen.SetActive (false);
		if (GameManager.Instance.currentLevel == 2) {
			helpScreen.SetActive (true);
		}


		// Parks the dialog at x -900, the same spot resumeBtn returns it to. showDialog moves it
		// to x 0.
		dialogBox.transform.localPosition = new Vector3 (-900, 0, 6f);
		GameManager.Instance.pauseStatus = false;
		GameManager.Instance.gameoverStatus = false;
		GameManager.Instance.startTimer = true;

		if (GameManager.Instance.gameFreeMode) {
		}




		// Levels other than 3 use the tractor with camera height 5. Level 3 uses the truck with
		// height 4. Both use distance 12.
		if (GameManager.Instance.currentLevel != 3) {
			CameraSetting_Method (tractorPlayer, 12f, 5f);
			tractorPlayer.SetActive (true);
			truckPlayer.SetActive (false);

		}

		if (GameManager.Instance.currentLevel == 3) {
			CameraSetting_Method (truckPlayer, 12f, 4f);
			tractorPlayer.SetActive (false);
			truckPlayer.SetActive (true);
		}
	}

	#endregion
	#region Update Methode

	void Update () {
        // CollideWithGround.countDropedSnow is a shared static, so it is reset to stop a repeat
        // each frame. timeScale is set to 0 after gameOver because gameOver's dialog sets it to 1.
        if (CollideWithGround.countDropedSnow >= 3)
        {
            gameOver();
            CollideWithGround.countDropedSnow = 0;
            Time.timeScale = 0f;
        }

		// Update turns a set Rewardvideo flag into one ExtendTime call and clears it, so the time
		// is added once.
		if(GameManager.Instance.Rewardvideo)
		{
            Time.timeScale = 1f;
            fuelRunOut.SetActive(false);
            ExtendTime ();
			GameManager.Instance.Rewardvideo = false;
		}



		// Scales LevelProBar to local x 1.9 over 5 seconds. When the tween ends, iTween calls
		// gameWin on this object. youWinGame is cleared in the same frame, so only one tween
		// starts.
		if (youWinGame) {
			
			stopTime = true;
			speedZero = true;
			levelCompleteBarObj.SetActive (true);
			iTween.ScaleTo (GameObject.Find ("LevelProBar"), iTween.Hash ("x", 1.9, "easeType", iTween.EaseType.linear, "islocal", true, "time", 5f, "onComplete", "gameWin", "oncompletetarget", gameObject));
			youWinGame = false;
			GameObject.Find ("FuelSound").GetComponent<AudioSource> ().Stop ();
		}
			
		// ApplyBrake runs every frame here and keeps 90% of the velocity each time. After 10
		// frames about 0.9^10 ≈ 0.35 of the starting speed remains.
		if(speedZero){
			ApplyBrake();
		}

		// Mode 2 only. Clearing checkDryPort first lets activeLevel act on this contact, and
		// collideWithPort is then cleared so the next contact must set it again.
		if(GameManager.Instance.selectedMode==2&& GameManager.Instance.collideWithPort){
			checkDryPort = false;
			activeLevel ();
		GameManager.Instance.collideWithPort = false;			
		}

		//end of the fuel time.
		if (GameManager.Instance.timerTime <= 0 && !GameManager.Instance.FuelEmpty) {
			
			// FuelEmpty keeps this branch to one run until ExtendTime clears it. The controls are
			// moved to x 900 and pauseStatus is set, which also stops the countdown branch below.
			speedZero = true;
            GameManager.Instance.FuelEmpty = true;

			GameObject.Find ("FuelSound").GetComponent<AudioSource> ().Stop ();
            fuelRunOut.SetActive (true);
            GameManager.Instance.pauseStatus = true;
            Time.timeScale = 1f;
            controlsObj.transform.position = new Vector3(900, 20, 0);
			
			if (GameManager.Instance.currentLevel == 1) {			
				tutorialsLabel.SetActive (false);
			} 



		} else if (GameManager.Instance.startTimer && !GameManager.Instance.pauseStatus && !GameManager.Instance.winG) {
			
		// The countdown runs only in mode 2, and only while the timer is started, not paused and
		// not won.
		if (GameManager.Instance.selectedMode == 2) {
					
				if (!GameManager.Instance.gameFreeMode&&!GameManager.Instance.trackViewStatus  && !stopTime) {
					// Lowers the time by 0.05 per frame, not per second. At 60 frames a second
					// that is 3 a second, so a 90-second limit lasts about 30 real seconds.
					lapTime = lapTime - 0.05f;
				}
					
				// Copied even when lapTime did not change. After ExtendTime writes 100 here, the
				// next frame overwrites it with lapTime, for example -0.05 + 100 - 0.05 = 99.9.
				GameManager.Instance.timerTime = lapTime;

				// Below 30 the looping fuel sound starts. Fuel-out, win and the reward branch stop
				// or leave it.
				if (GameManager.Instance.timerTime < 30f && !isFuelReserve) {
					isFuelReserve = true;
					GameObject.Find ("FuelSound").GetComponent<AudioSource> ().Play ();
				}
		

			}	
		}
	}
    #endregion


    #region Active level, snow fall Methode

    /// <summary>
    /// Shows the snow piece at snowPieceCount. Level 3 then clears the target and wins after 1
    /// second, and other levels go through the sub-level count.
    /// </summary>
    void activeLevel(){
		if (!checkDryPort && GameManager.Instance.collideWithPort) {
			checkDryPort = true;
			AudioListener.pause = false;
			snowPiece [snowPieceCount].SetActive (true);

			if (GameManager.Instance.currentLevel != 3) {
				EnableSubLevel_Method ();	
			} else {
				DisableObjectsReach_To_OnePoint ();
				StartCoroutine (winWait (1));
			}
		}
	}
	/// <summary>
	/// Finds each object by name, so each must still be active when this runs. The minimap item is
	/// hidden before its object is deactivated.
	/// </summary>
	void DisableObjectsReach_To_OnePoint(){
		GameObject.Find ("LevelTriggerCheck").GetComponent<bl_MiniMapItem> ().HideItem ();
		GameObject.Find ("LevelTriggerCheck").SetActive (false);
		GameObject.Find ("EnterInField").SetActive (false);
		GameObject.Find ("SnowStone").SetActive (false);
	}
	/// <summary>
	/// Level 2 trace: numberOfLevels 2, countIndex 0. First port: counts become 1 and 1,
	/// allLevelArray[1] is shown. Second port: counts become 2 and 2, nothing new is shown, and the
	/// final branch runs. Level 6 ends on its first port. Where numberOfLevels stays 0, neither
	/// branch fires.
	/// </summary>
	void EnableSubLevel_Method(){
		countLevels++;
		countIndex++;

		if (numberOfLevels >= countLevels) {
			DisableObjectsReach_To_OnePoint ();

			if (numberOfLevels > countLevels) {				
				allLevelArray [countIndex].SetActive (true);			
			}
		}
		Debug.Log ("Count of Level is " + countLevels);

		// On the last sub-level, levels 2 and 6 switch to the animation camera at a fixed pose
		// before the waypoint step.
		if (numberOfLevels == countLevels) {			
			if (GameManager.Instance.currentLevel == 2 || GameManager.Instance.currentLevel == 6) {
				
				animationCamera.SetActive (true);
				mainCamera.SetActive (false);
				if (GameManager.Instance.currentLevel == 2) {			
					GameObjectPostion_Rotation_Method (animationCamera, 1115.7f, -1080.9f, 1245.1f, 41f, -21.1f, -4.4f);
				}
				if (GameManager.Instance.currentLevel == 6) {			
					GameObjectPostion_Rotation_Method (animationCamera, 728.9f, -1103f, 2117f, 28f, 105f, 0);
				}				
				WayPointManager_Method ();
			} 
		}
		// Level 4 finishes without the animation camera.
		if (numberOfLevels == countLevels && GameManager.Instance.currentLevel == 4) {					
			WayPointManager_Method ();
		}	
	}
		
	/// <summary>
	/// Level 2 starts waypoint 0 and wins after 3 seconds, level 4 after 1 second, and level 6
	/// through PassengerWait.
	/// </summary>
	void WayPointManager_Method(){
		if (GameManager.Instance.currentLevel == 2) {
			carPassngerWayPoints [0].GetComponent<MonoBehaviour> ().enabled = true;
			StartCoroutine (winWait (3));	
		}
		if (GameManager.Instance.currentLevel == 4) {			
			StartCoroutine (winWait (1));	
		}
		if (GameManager.Instance.currentLevel == 6) {
			StartCoroutine (PassengerWait ());	
		}
	}

	IEnumerator PassengerWait(){
		// Timing: 2 seconds, then 1 second per passenger for four passengers, then winWait's 1
		// second, so youWinGame is set about 7 scaled seconds after the start.
		yield return new WaitForSeconds (2);
		// Uses indices 1..4, so carPassngerWayPoints needs at least 5 entries; the win is flagged
		// once, after the last passenger.
		for (int i = 1; i <= 4; i++) {
			carPassngerWayPoints [i].GetComponent<MonoBehaviour> ().enabled = true;
			yield return new WaitForSeconds (0.5f);
			carPassngerWayPoints [i].GetComponent<MonoBehaviour> ().enabled = true;
			yield return new WaitForSeconds (0.5f);
			carPassngerWayPoints [i].GetComponent<MonoBehaviour> ().enabled = true;
		}
		StartCoroutine (winWait (1));	
			
	}
	/// <summary>
	/// Brakes once, a single 10% cut, then after sec scaled seconds sets youWinGame for Update to
	/// pick up.
	/// </summary>
	IEnumerator winWait(int sec){
		ApplyBrake ();
		yield return new WaitForSeconds (sec);
		youWinGame = true;
	}
	#endregion
    #region Resume Button Methode
    /// <summary>
    /// Undoes the stop state: restarts the timer, unpauses, ends braking and resumes audio.
    /// </summary>
    void spotOk(){
		GameManager.Instance.startTimer = true;
		GameManager.Instance.pauseStatus = false;
		speedZero = false;
		AudioListener.pause = false;
	}
    #endregion
    #region Level Settings Methode


    /// <summary>
    /// Per-level table: 1 gives 60s; 2 gives 90s with two sub-levels from index 0; 3 gives 90s on
    /// the truck; 4 gives 90s with two sub-levels from index 2; 5 gives 120s; 6 gives 60s with one
    /// sub-level from index 4. Levels 1, 3 and 5 keep countIndex 0.
    /// </summary>
    void LevelManageing_And_Player__StartPosition_Method(){
		
		countLevels = 0;
		snowPieceCount = 0;


		if (GameManager.Instance.currentLevel == 1) {			
			lapTime = 60f;
			GameManager.Instance.timerTime = 60;			
		}
			
		if (GameManager.Instance.currentLevel == 2) {			
			numberOfLevels = 2;
			countIndex = 0;
			snowPieceCount = 0;
			lapTime = 90f;
			GameManager.Instance.timerTime = 90;	
			GameObjectPostion_Rotation_Method (tractorPlayer, 1507f, 241f, 1888f, 0, 90, 0);
		}

        else if (GameManager.Instance.currentLevel == 3) {					
			lapTime = 90f;
			GameManager.Instance.timerTime = 90;		
			GameObjectPostion_Rotation_Method (truckPlayer, 1174, 241f, 2357, 0, 356f, 0);
		}


        else if (GameManager.Instance.currentLevel == 4) {			
			numberOfLevels = 2;	
			countIndex = 2;
			snowPieceCount = 2;
			lapTime = 90f;
			GameManager.Instance.timerTime = 90f;
			GameObjectPostion_Rotation_Method (tractorPlayer, 1177f, 241f, 1946f, 0f, 356f, 0f);	
		}
		else if (GameManager.Instance.currentLevel == 5) {					
			lapTime =120;
			GameManager.Instance.timerTime = 120;
			GameObjectPostion_Rotation_Method (tractorPlayer, 1475, 241f, 1907, 0f, 356f, 0f);
		} 

        else if (GameManager.Instance.currentLevel == 6) {			
			numberOfLevels = 1;
			countIndex = 4;
			snowPieceCount = 2;
			lapTime = 60f;
			GameManager.Instance.timerTime = 60;	
			GameObjectPostion_Rotation_Method (tractorPlayer, 1172.2f, 241f, 2471f, 0f, 356f, 0f);	
		} 
	
			
	// currentLevel must be at least 1 and within gameLevelsArray's length.
	gameLevelsArray[GameManager.Instance.currentLevel-1].SetActive (true);
	allLevelArray [countIndex].SetActive (true);	


        // Found after the level objects are activated, since Find skips inactive objects.
        snowStone = GameObject.Find ("SnowStone");
		
	}
    #endregion

    #region CameraChange Methode
    /// <summary>
    /// Trace for one array: cameraCount 1 hides index 0 and shows 1, 2 shows 2, 3 shows 3, and 4
    /// hides 3, shows 0 and wraps to 0. The array needs four entries.
    /// </summary>
    void CameraChange_General_Method(GameObject[] cameObj){

		cameraCount++;

		if (cameraCount < 4) {
			cameObj[cameraCount-1].SetActive (false);
			cameObj[cameraCount].SetActive (true);		
		}

		if (cameraCount == 4) {						

			cameObj[3].SetActive (false);
			cameObj[0].SetActive (true);
			cameraCount = 0;
		}	
	}
	/// <summary>
	/// Hides every camera in both arrays, including index 0, and turns on the main camera's
	/// MotionBlur. It also hides the minimap, shifts the gameplay canvas to x 1100 and hides the
	/// tutorial label.
	/// </summary>
	void CameraBlur_Method(){
		all_Hide_On_Start_Method (cameraArray1);
		all_Hide_On_Start_Method (cameraArray2);
		animationCamera.SetActive (false);
		mainCamera.SetActive (true);
		mainCamera.GetComponent<MotionBlur> ().enabled = true;
		miniMapCircle.SetActive(false);
		gamePlayCanvasItem.transform.localPosition = new Vector3(1100, 20, 0);	
		tutorialsLabel.SetActive (false);
	}

	void RemoveCameraBlurEffect_Method(){
		StartCoroutine (RemoveCameraBlur_CoRoutine ());

	}

	/// <summary>
	/// After a pause the UI returns at once. Otherwise it waits 2 scaled seconds, so timeScale must
	/// be above 0 for it to finish.
	/// </summary>
	IEnumerator RemoveCameraBlur_CoRoutine(){
		if (gameStatus != "pause") {
			yield return new WaitForSeconds (2f);
		}
		miniMapCircle.SetActive(true);
		gamePlayCanvasItem.transform.localPosition = new Vector3(0, 20, 0);	
		mainCamera.GetComponent<MotionBlur> ().enabled = false;
		if (GameManager.Instance.currentLevel == 1) {			
			tutorialsLabel.SetActive (true);
		} 

	}

	/// <summary>
	/// The active vehicle decides which array cycles. Both use the shared cameraCount.
	/// </summary>
	public void CameraChange_Method(){
		if (tractorPlayer.activeSelf) {
			CameraChange_General_Method (cameraArray1);	
		}
		if (truckPlayer.activeSelf) {
			CameraChange_General_Method (cameraArray2);	
		}
			
	}
	#endregion
    #region CamContoller Methode
    /// <summary>
    /// Points the main camera's RCCCarCamera at the vehicle with the given distance and height.
    /// </summary>
    void CameraSetting_Method(GameObject playerObj, float localDistance, float localHeight){
		mainCamera.GetComponent<RCCCarCamera> ().height = localHeight;
		mainCamera.GetComponent<RCCCarCamera> ().distance = localDistance;
		mainCamera.GetComponent<RCCCarCamera> ().playerCar = playerObj.transform;	
	}
    #endregion
    #region SmallFunctionCalls Methode
    /// <summary>
    /// Deactivates each element. A null entry would throw.
    /// </summary>
    void all_Hide_On_Start_Method(GameObject[] hideGameobject){
		
		foreach (GameObject foundObj in hideGameobject)
		{
			foundObj.SetActive(false);
		}	
	}

	void GameObjectPostion_Rotation_Method(GameObject placedObject, float pX, float pY, float pZ, float rX, float rY, float rZ){
		placedObject.transform.localPosition = new Vector3(pX,pY,pZ);
		placedObject.transform.localRotation = Quaternion.Euler (rX, rY, rZ);
	}

    #endregion
    #region ProgressBar Methode
    /// <summary>
    /// Collapses LevelProBar to zero width and hides the bar. LevelBar_IEnumerator uses it as the
    /// tween's completion callback.
    /// </summary>
    void HidetheLevelBar(){
		GameObject.Find("LevelProBar").transform.localScale = new Vector3(0, 0.5f, 0);
		levelCompleteBarObj.SetActive (false);
	}

	/// <summary>
	/// Starts the 5-second bar tween but signals youWinGame after 4 seconds, so Update's own bar
	/// tween starts before this one ends.
	/// </summary>
	IEnumerator LevelBar_IEnumerator(){
		levelCompleteBarObj.SetActive (true);
		iTween.ScaleTo (GameObject.Find ("LevelProBar"), iTween.Hash ("x", 1.9, "easeType", iTween.EaseType.linear, "islocal", true, "time", 5f, "onComplete", "HidetheLevelBar", "oncompletetarget", gameObject));
		yield return new WaitForSeconds (4);
		youWinGame = true;
	}

    #endregion
    #region pauseButton methode
    /// <summary>
    /// Acts only when neither paused nor game over. Since pauseStatus is false here, the toggle
    /// sets it to true, as pauseGame does too.
    /// </summary>
    public void pauseButton(){

        if (!isGamePaused())
        {
            GameManager.Instance.pauseStatus = !GameManager.Instance.pauseStatus;

            pauseGame();
        }
	}
    #endregion

    #region Brake methode

    /// <summary>
    /// Keeps 90% of the Rigidbody velocity of whichever vehicle is active. Each vehicle needs a
    /// Rigidbody.
    /// </summary>
    void ApplyBrake ()
    {
        if(tractorPlayer.activeSelf == true)
        {
            Debug.Log("Apply Snow Plow Break");
            tractorPlayer.GetComponent<Rigidbody>().velocity = tractorPlayer.GetComponent<Rigidbody>().velocity * 0.9f;
        }
        if (truckPlayer.activeSelf == true)
        {
            Debug.Log("Apply Truck Break");
            truckPlayer.GetComponent<Rigidbody>().velocity = truckPlayer.GetComponent<Rigidbody>().velocity * 0.9f;
        }

    }
	#endregion
    #region pause methode

    bool isGamePaused() {
        // Game over counts as paused, so pauseButton does nothing after a loss.
        if (GameManager.Instance.pauseStatus || GameManager.Instance.gameoverStatus) {
            return true;
        } else {
            return false;
        }
    }

	/// <summary>
	/// showDialog runs before timeScale becomes 0, and its pause branch leaves the time scale to
	/// this method.
	/// </summary>
	void pauseGame() {
		GameManager.Instance.pauseG = true;	
		GameManager.Instance.pauseStatus = true;
		gameStatus = "pause";			
		AudioListener.pause = true;
		showDialog();	
		Time.timeScale = 0f;


			
	}
    #endregion
    #region gameOver and gamewin Methode

    /// <summary>
    /// Stops the timer and shows the loss dialog. That dialog sets timeScale to 1, so callers that
    /// must freeze play set 0 afterwards.
    /// </summary>
    void gameOver()	{
		GameManager.Instance.overG = true;	
		GameManager.Instance.startTimer = false;
		GameManager.Instance.gameoverStatus = true;		
		gameStatus = "gameover";	
		Debug.Log ("Enter in GameOveScript");
		GameObject.Find ("BackGround").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("GameOverSound").GetComponent<AudioSource> ().Play ();
		showDialog();	
	}

	/// <summary>
	/// Called by iTween when the win bar tween completes. pauseStatus stops the countdown, and
	/// showDialog still sees the unincremented level, so the next button is hidden when finishing
	/// level 6.
	/// </summary>
	void gameWin() {
		GameManager.Instance.winG = true;
		levelCompleteBarObj.SetActive (false);
		GameManager.Instance.pauseStatus = true;
		gameStatus = "win";
		GameObject.Find ("BackGround").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("WinSound").GetComponent<AudioSource> ().Play ();
		showDialog();
        if (GameManager.Instance.currentLevel ==2)
        {
            PlayerPrefs.SetInt("truckcounter", 1);
        }

        if (GameManager.Instance.currentLevel == 4)
        {
            PlayerPrefs.SetInt("truckcounter", 2);
        }

        if (GameManager.Instance.currentLevel == 7)
        {
            PlayerPrefs.SetInt("truckcounter", 3);
        }


        GameManager.Instance.currentLevel++;
        // "trackcounter" rises by at most one per win, only while it is below 10 and below the new
        // level. Finishing level 2 with 2 stored makes it 3, while replaying level 2 with 5 stored
        // leaves it unchanged.
        int count = PlayerPrefs.GetInt("trackcounter", 0);
        if (count < 10)
        {
            if (GameManager.Instance.currentLevel > count)
            {
                count++;
                PlayerPrefs.SetInt("trackcounter", count);
            }
        }
    }

	#endregion
    #region FuelFunctionality OncklickOfRewardVideo
    /// <summary>
    /// Starts ad sequence 5 through ConsoliAds. Added time comes only through the Rewardvideo flag
    /// that Update checks.
    /// </summary>
    public void WatchVideo_To_GetTime()
	{
		Debug.Log ("Enter in Fuel Run Out");
		ConsoliAds.Instance.ShowSequence (5);
	}

	/// <summary>
	/// Adds 100 to lapTime, clears the fuel-out state and puts back what the fuel-out branch moved:
	/// the controls return from x 900 to 0 and the fuel dialog moves to x 900.
	/// </summary>
	void ExtendTime(){					

		GameManager.Instance.timerTime = 100f;
		GameManager.Instance.FuelEmpty = false;
		fuelRunOut.SetActive (false);
		GameObject.Find ("BuyFuelDiaLog").transform.localPosition = new Vector3 (900, 0, 6.9f);	
		lapTime = lapTime +100f;
		GameManager.Instance.pauseStatus = false;
		speedZero = false;	
		Time.timeScale = 1f;
        controlsObj.transform.localPosition = new Vector3(0, 20, 0);

        if (GameManager.Instance.currentLevel == 1) {			
			tutorialsLabel.SetActive (true);
		} 	
	}
	/// <summary>
	/// timeScale is set to 0 after gameOver because gameOver's dialog sets it to 1.
	/// </summary>
	public void Skip_RewardVideo_MEthod(){
		fuelRunOut.SetActive (false);
		gameOver ();
		Time.timeScale = 0f;

	}
    #endregion
    #region ShowDialog Methode
    /// <summary>
    /// Each status sets its own text and buttons. Game over leaves time running, win freezes it,
    /// and pause leaves timeScale to its caller. All three then move the dialog to x 0.
    /// </summary>
    void showDialog(){
		if (gameStatus == "gameover") {
			winText.SetActive (false);
			gameOverText.SetActive (true);
			pauseText.SetActive (false);			
			resumeBtnObj.SetActive (false);
			nextLevelBtn.SetActive (false);
			ConsoliAds.Instance.ShowSequence (3);
			Time.timeScale = 1f;
			CameraBlur_Method ();
		}

		if (gameStatus == "win") {
			GameManager.Instance.steeringStatus = false;
			winText.SetActive (true);
			gameOverText.SetActive (false);
			pauseText.SetActive (false);
			resumeBtnObj.SetActive (false);
			nextLevelBtn.SetActive (true);
			ConsoliAds.Instance.ShowSequence (4);
			if (GameManager.Instance.currentLevel == 6) {
				nextLevelBtn.SetActive (false);
			}
			CameraBlur_Method ();
			Time.timeScale = 0f;
		}
		if (gameStatus == "pause") {
			winText.SetActive (false);
			gameOverText.SetActive (false);

			nextLevelBtn.SetActive (false);
			ConsoliAds.Instance.ShowSequence (2);
			CameraBlur_Method ();
		}
		dialogBox.transform.localPosition = new Vector3 (0, 0, 6f);
	}
	/// <summary>
	/// Star count from remaining time: above 60 gives three, above 40 two, above 10 one, and none
	/// otherwise. With lapTime 50, stars 0 and 1 appear one second apart. The waits use scaled
	/// time, so this needs timeScale above 0.
	/// </summary>
	IEnumerator GameWinStars() {

		if (lapTime > 60f) {
			Debug.Log ("Enter in Sixty");
			yield return new WaitForSeconds (0.5f);
			starObjArry[0].SetActive (true);
			iTween.PunchPosition (starObjArry [0], iTween.Hash("y", 50, "time", 2));
			yield return new WaitForSeconds (0.5f);
			starObjArry[1].SetActive (true);
			iTween.PunchPosition (starObjArry [1], iTween.Hash("y", 50, "time", 2));
			yield return new WaitForSeconds (0.5f);
			starObjArry[2].SetActive (true);
			iTween.PunchPosition (starObjArry [2], iTween.Hash("y", 50, "time", 2));
		} else  if (lapTime > 40f) {
			yield return new WaitForSeconds (1f);
			starObjArry[0].SetActive (true);
			iTween.PunchPosition (starObjArry [0], iTween.Hash("y", 1, "time", 1));
			yield return new WaitForSeconds (1f);
			starObjArry[1].SetActive (true);
			iTween.PunchPosition (starObjArry [1], iTween.Hash("y", 1, "time", 1));
			starObjArry[2].SetActive (false);
		} else  if (lapTime > 10f) {
			yield return new WaitForSeconds (1f);
			starObjArry[0].SetActive (true);
			iTween.PunchPosition (starObjArry [0], iTween.Hash("y", 1, "time", 1));
			starObjArry[1].SetActive (false);
			starObjArry[2].SetActive (false);
		}
		yield return new WaitForSeconds (1f);
		Time.timeScale = 0f;
	}
    #endregion
    #region Pause Menu Functionality OnclickOf Buttons
    /// <summary>
    /// Starts the blur removal while gameStatus is still "pause", so the UI comes back without the
    /// 2-second wait.
    /// </summary>
    public void resumeBtn(){

		RemoveCameraBlurEffect_Method ();
	Debug.Log ("Resume button clicked !");
		GameManager.Instance.pauseStatus = false;
		
        	Time.timeScale = 1f;
		AudioListener.pause = false;
		dialogBox.transform.localPosition = new Vector3 (-900, 0, 6f);

}
	public void mainMenuBtn(){

		Time.timeScale = 1f;
		AudioListener.pause = false;
		Application.LoadLevel (0);	

	}


	/// <summary>
	/// gameWin has already incremented currentLevel, so a replay after a win steps it back before
	/// reloading the same scene. Start then sets up that level again.
	/// </summary>
	public void replayBtn(){
		
		if (gameStatus == "win") {			
				GameManager.Instance.currentLevel = GameManager.Instance.currentLevel - 1;			
		}
		Time.timeScale = 1f;


        Application.LoadLevel (Application.loadedLevel);

	}
		
	/// <summary>
	/// The scene reloads after 4 seconds. Start reads the currentLevel that gameWin already
	/// advanced, so the reload begins the next level.
	/// </summary>
	public void NextBtn(){

		
		Time.timeScale = 1f;
		Debug.Log ("Enter in NExt Button Wait_____"); 		
		GameManager.Instance.nextlevel = true;		
		GameObject.Find ("RestartBtn").transform.localPosition = new Vector3 (7f, GameObject.Find ("RestartBtn").transform.position.y, GameObject.Find ("RestartBtn").transform.position.z);
		GameObject.Find ("MainMenuBtn").transform.localPosition = new Vector3 (-7f, GameObject.Find ("MainMenuBtn").transform.position.y, GameObject.Find ("MainMenuBtn").transform.position.z);	
		GameObject.Find ("NextButton").transform.localPosition = new Vector3 (-7f, GameObject.Find ("MainMenuBtn").transform.position.y, GameObject.Find ("MainMenuBtn").transform.position.z);
		StartCoroutine (LoadNextLvl());

		} 
	/// <summary>
	/// NextBtn sets timeScale to 1 first, because this scaled wait would never end at the 0 the win
	/// dialog leaves.
	/// </summary>
	IEnumerator LoadNextLvl(){
		yield return new WaitForSeconds (4);
		Application.LoadLevel (Application.loadedLevel);		
	}

    #endregion
    #region HelpDialog Methode
    /// <summary>
    /// Opens only while not paused. Setting pauseStatus also stops the countdown until
    /// hideHelpScreen clears it.
    /// </summary>
    public void showHelpScreen() {
		if (!GameManager.Instance.pauseStatus) {
			
			GameManager.Instance.helpEnable = false;
			GameManager.Instance.pauseStatus = true;
			helpScreen.SetActive (true);
			animateDialog(helpScreen, new Vector3(0, 0, 6f));
			helpScreen.transform.localPosition = new Vector3 (0, 0, 6f);
		}

	}

	/// <summary>
	/// Also clears gameoverStatus, which re-enables pauseButton.
	/// </summary>
	public void hideHelpScreen() {
		helpScreen.transform.localPosition = new Vector3(-900, 0, 6f);
		animateDialog(helpScreen, new Vector3(-900, 0, 6f));
		GameManager.Instance.pauseStatus = false;
		GameManager.Instance.gameoverStatus = false;
	}


	/// <summary>
	/// stopEnvironment and resumeEnvironment are a matched pair over time scale and global audio
	/// pause.
	/// </summary>
	void stopEnvironment(){
		
		AudioListener.pause = true;
		Time.timeScale = 0f;
		
	}

	void resumeEnvironment(){
		Time.timeScale = 1f;
		AudioListener.pause = false;
		
	}
	#endregion
	#region TrackViwe Methode
	/// <summary>
	/// Stops the flyover coroutine and does the same camera and UI restoration. It does not start
	/// the level info dialog.
	/// </summary>
	public void Skipe_Track_Video_Method(){
		StopCoroutine (trackView);
		animationCamera.SetActive (false);
		skipeTrackVideoBtn.SetActive (false);
		mainCamera.SetActive (true);
		miniMapCircle.transform.localPosition = new Vector3(0, 0, 0);
		animationCamera.GetComponent<MonoBehaviour> ().enabled = false;
		GameManager.Instance.trackViewStatus = false;
		gamePlayCanvasItem.transform.localPosition = new Vector3(0, 0, 0);	
	}
    #endregion
    #region DialogAnimation Methode
    void animateDialog(GameObject gameObj, Vector3 points){
	}
    #endregion
    #region end of script
    #endregion
}
