/// <summary>
/// Shared state of the game. A plain class, so Instance is kept across scene loads; the main menu
/// sets currentLevel and selectedMode, GameLogicScript and the level's triggers the rest.
/// </summary>
public class GameManager {

	public static GameManager Instance = new GameManager ();

	public bool trackViewStatus, FuelEmpty, pauseG, winG, overG, activeLevels, pauseStatus, gameoverStatus;
	public bool startTimer, gameFreeMode, Rewardvideo, collideWithPort, steeringStatus, nextlevel, helpEnable;
	public int currentLevel = 1;
	public int selectedMode;
	public float timerTime;
}
