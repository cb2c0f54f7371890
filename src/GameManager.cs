/*
 * Runs one level scene. Start loads saved progress and stats from PlayerPrefs and enters the Play
 * state. Win and Lose freeze time and swap the game screen for a result screen. The navigation
 * methods save data, set Time.timeScale back to 1 and load the "game" or "menu" scene. Progress
 * that Win changes stays in playerInfo until a navigation method saves it. The menu scene reads
 * the PlayerPrefs keys written here: LevelCurrent, LevelEnded, Score, the per-level "lvl" star
 * keys and "param_level".
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {


    public GameObject screenGame;
	public GameObject screenPause;
	public GameObject screenWin;
	public GameObject screenLose;

    public enum GameState { Play, Pause, Win, Lose };
	/// <summary>
	/// Set by ChangeState, Win and Lose; every state other than Play comes with Time.timeScale 0.
	/// </summary>
	public GameState gameState = GameState.Play;

    public GameObject PL;

	public string gameURL;

	//Player info struct
	[System.Serializable]
	public struct PlayerData{
		public int LevelCurrent;
		public int LevelEnded;
		public int LevelMax;
		public int Score;
		public int Star;
		public int XP;
		public int PLEVEL;
		public int PHEALTH;
		public int PENERGY;
		public int PFOOD;
		public int GAMEMODE;
	}

    public Vector2 JoyPos;

	public PlayerData playerInfo;

	/// <summary>
	/// Win indexes this with the star count, so it needs entries for 0 through 3.
	/// </summary>
	public Sprite[] star;




	// Use this for initialization
	void Start () {
		
		//-------------->> PLAYER INFO LOAD
		LoadPlayerData ();
		
		
		// Reset after loading so each level starts with no stars; Win sets the count later.
		playerInfo.Star = 0;
		

		// Also sets Time.timeScale to 1, in case an earlier scene left it at 0.
		ChangeState ("Play");
    }


    public void SetJoy(Vector2 v)
    {
        JoyPos = v;
    }
	
	// Update is called once per frame
	void Update () {


		switch (gameState) {

		case GameState.Play:
			break;

		}
		
	}


	/// <summary>
	/// Matches the string exactly, case included. An unknown name only logs a warning and leaves
	/// gameState and Time.timeScale unchanged. Unlike Win and Lose, it never switches screens.
	/// </summary>
	public void ChangeState (string state)
	{
		
		Debug.Log ("Switch game state to " + state);
		
		switch(state) {

		case "Play":
			gameState = GameState.Play;
			Time.timeScale = 1;
			break;
		case "Pause":
			gameState = GameState.Pause;
			Time.timeScale = 0;
			break;
		case "Win":
			gameState = GameState.Win;
			Time.timeScale = 0;
			break;
		case "Lose":
			gameState = GameState.Lose;
			Time.timeScale = 0;
			break;
		default:
			Debug.LogWarning ("STATE NOT FOUND!");
			break;
		}
		
	}
	
	//Common Methods
	public void LevelRestart()
	{
		
		// Saves before the reload so the stat floors and any LevelEnded raised by Win persist. The
		// timeScale reset matters because the value is global across scene loads and would
		// otherwise keep the new scene frozen.
		SavePlayerData ();
		Time.timeScale = 1;
		Application.LoadLevel("game");
	}

    public void LevelNext()
    {

        SavePlayerData();
        // Saved again after the increment so the reloaded scene, whose Start reads LevelCurrent,
        // opens the next level: a stored 3 becomes 4.
        playerInfo.LevelCurrent++;
        SavePlayerData();
        Time.timeScale = 1;
        Application.LoadLevel("game");
    }


    public void LoadMenu()
	{
		// With param_level at 0, the menu's Start keeps its main panel. LoadMenulLevel writes 1 so
		// the menu opens its level panel instead, and the menu then resets the key to 0.
		PlayerPrefs.SetInt( "param_level", 0);
		SavePlayerData ();
		Time.timeScale = 1;
		Application.LoadLevel("menu");
	}

    public void LoadMenulLevel()
    {
        PlayerPrefs.SetInt("param_level", 1);
        SavePlayerData();
        Time.timeScale = 1;
        Application.LoadLevel("menu");
    }
    /// <summary>
    /// Unlike ChangeState("Lose"), this also swaps the game screen for the lose screen; nothing is
    /// saved here.
    /// </summary>
    public void Lose()
	{
        
		gameState = GameState.Lose;
		Time.timeScale = 0;
		Debug.Log ("Lose");
		screenGame.SetActive (false);
		screenLose.SetActive (true);

	}
	
	public void Win()
	{
		// Every win awards three stars. The clamp below bounds the count to 0 to 3, the range used
		// to index star and to store per level.
		playerInfo.Star = 3;

		gameState = GameState.Win;

		//Pause the Game Time that coin are counted at the same speed in every device
		Time.timeScale = 0;
		Debug.Log ("Win " + playerInfo.Star.ToString () + " stars");
		screenGame.SetActive (false);
		screenWin.SetActive (true);

		playerInfo.Star = Mathf.Clamp(playerInfo.Star, 0, 3);
		SetLevelStar (playerInfo.Star);

		//unlock next level or not
		if (playerInfo.LevelCurrent > playerInfo.LevelEnded) {
			playerInfo.LevelEnded = playerInfo.LevelCurrent;
		}

		// Needs a child named "Image" under the win screen; a normal win shows star[3].
		screenWin.transform.Find ("Image").GetComponent<Image> ().sprite = star[playerInfo.Star];
	
	}


	//Player Data
	public void LoadPlayerData()
	{
		// A missing LevelCurrent, LevelEnded or Score key leaves the inspector value. Missing stat
		// keys fall back to XP 0, PLEVEL 1, PHEALTH 40, PENERGY 80 and PFOOD 40. LevelMax and
		// GAMEMODE are never read here.
		if(PlayerPrefs.HasKey("LevelCurrent"))
			playerInfo.LevelCurrent 	= PlayerPrefs.GetInt("LevelCurrent");
		if(PlayerPrefs.HasKey("LevelEnded"))
			playerInfo.LevelEnded 	= PlayerPrefs.GetInt("LevelEnded");
		
		if(PlayerPrefs.HasKey("Score"))
			playerInfo.Score 			= PlayerPrefs.GetInt("Score");

		if (PlayerPrefs.HasKey ("XP")) {
			playerInfo.XP = PlayerPrefs.GetInt ("XP");
		} else {
			playerInfo.XP = 0;
		}

		if (PlayerPrefs.HasKey ("PLEVEL")) {
			playerInfo.PLEVEL = PlayerPrefs.GetInt ("PLEVEL");
		} else {
			playerInfo.PLEVEL = 1;
		}

		if (PlayerPrefs.HasKey ("PHEALTH")) {
			playerInfo.PHEALTH = PlayerPrefs.GetInt ("PHEALTH");
		} else {
			playerInfo.PHEALTH = 40;
		}

		if (PlayerPrefs.HasKey ("PENERGY")) {
			playerInfo.PENERGY = PlayerPrefs.GetInt ("PENERGY");
		} else {
			playerInfo.PENERGY = 80;
		}

		if (PlayerPrefs.HasKey ("PFOOD")) {
			playerInfo.PFOOD = PlayerPrefs.GetInt ("PFOOD");
		} else {
			playerInfo.PFOOD = 40;
		}
	}
	
	//----------->> SAVE CURRENT PLAYER DATAS
	private void SavePlayerData()
	{
		//Save player game infos
		PlayerPrefs.SetInt("LevelCurrent", playerInfo.LevelCurrent);
		PlayerPrefs.SetInt("LevelEnded", playerInfo.LevelEnded);
		PlayerPrefs.SetInt("Score", playerInfo.Score);

		// Each stat is raised to a floor before saving, and the raised value also stays in
		// playerInfo: PHEALTH 30 becomes 50, PENERGY 60 becomes 75, PFOOD 20 becomes 50. The load
		// defaults of 40 for health and food are therefore lifted to 50 on the first save.
		if (playerInfo.PHEALTH < 50) {
			playerInfo.PHEALTH = 50;
		}

		PlayerPrefs.SetInt("PHEALTH", playerInfo.PHEALTH);

		if (playerInfo.PENERGY < 75) {
			playerInfo.PENERGY = 75;
		}


		PlayerPrefs.SetInt("PENERGY", playerInfo.PENERGY);

		if (playerInfo.PFOOD < 50) {
			playerInfo.PFOOD = 50;
		}

		PlayerPrefs.SetInt("PFOOD", playerInfo.PFOOD);

		PlayerPrefs.SetInt("XP", playerInfo.XP);
		PlayerPrefs.SetInt("PLEVEL", playerInfo.PLEVEL);

		Debug.Log ("L" + playerInfo.PLEVEL + " XP" + playerInfo.XP + "  H" + playerInfo.PHEALTH + " E" + playerInfo.PENERGY + " F" + playerInfo.PFOOD);
	}
	
	
	/// <summary>
	/// Returns the stored star count for the level in LevelCurrent, or 0 when its "lvl" key is
	/// absent.
	/// </summary>
	private int GetLevelStar ()
	{

		int lvlStar = 0;
		string dataKey = "lvl" + playerInfo.LevelCurrent.ToString();
		
		if (PlayerPrefs.HasKey (dataKey))
			lvlStar = PlayerPrefs.GetInt (dataKey);
		
		return lvlStar;
		
	}
	
	/// <summary>
	/// Only ever raises the stored best: with 2 stored, a call with 3 writes 3, while a call with 1
	/// leaves 2. The key "lvl"+LevelCurrent matches the "lvl"+(i+1) key that MenuManager reads for
	/// button i.
	/// </summary>
	private void SetLevelStar (int stars)
	{

		int lvlStar = 0;
		string dataKey = "lvl" + playerInfo.LevelCurrent.ToString();
		
		if (PlayerPrefs.HasKey (dataKey))
		{
			
			lvlStar = PlayerPrefs.GetInt(dataKey);
			
			if (lvlStar < stars)
			{
				PlayerPrefs.SetInt(dataKey, stars);
				Debug.Log("saved stars: ");
				Debug.Log(stars);
			}
			
		}
		else
		{
			PlayerPrefs.SetInt(dataKey, stars);
			Debug.Log("saved stars: ");
			Debug.Log(stars);
		}
		
	}

	public void OpenGameURL(string sURL)
	{
		Application.OpenURL (sURL);
	}
	
}
