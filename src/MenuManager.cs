/*
 * Drives the menu scene. Start hides the level panel and reopens it when the game scene left
 * param_level at 1. It then loads progress from PlayerPrefs and paints each level button as
 * locked, next to play, or showing its saved stars. Panels are shown and hidden by moving their
 * anchored position, not by deactivating them. LoadLevel and LoadSurvival write LevelCurrent and
 * GAMEMODE to PlayerPrefs before loading the "game" scene, whose GameManager reads LevelCurrent
 * back.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{



	//Player info struct
	[System.Serializable]
	public struct PlayerData
	{
		public int LevelCurrent;
		public int LevelEnded;
		/// <summary>
		/// Never loaded or saved in this class, so the inspector value alone caps LoadLevel and
		/// UpdateStars.
		/// </summary>
		public int LevelMax;
		public int Score;
		public int GAMEMODE;
	}

	public RectTransform MainMenu;
	public RectTransform LevelMenu;

	public Sprite blocked;

	/// <summary>
	/// UpdateStars uses indexes 0 to 3 for star counts and 4 for locked buttons, so five sprites
	/// are needed.
	/// </summary>
	public Sprite[] star;
	/// <summary>
	/// Button i stands for level i+1.
	/// </summary>
	public GameObject[] lvlButton;
	public GameObject textLoading;

	public PlayerData playerInfo;

	// Use this for initialization
	void Start ()
	{
	
		// Hidden first so the main menu is the default view.
		HidePanel (LevelMenu);

		//open the specific level menu on returning from a Game
		if (PlayerPrefs.HasKey ("param_level") && PlayerPrefs.GetInt ("param_level") == 1) {
			ShowPanel (LevelMenu);
			HidePanel (MainMenu);
			// Cleared so a later plain start shows the main menu again.
			PlayerPrefs.SetInt ("param_level", 0);
		}

		//load the current player data
		LoadPlayerData ();
		
		// Must run after LoadPlayerData, because button states depend on LevelEnded.
		UpdateStars (lvlButton.Length);

	}

	private void LoadPlayerData ()
	{
		if (PlayerPrefs.HasKey ("LevelCurrent"))
			playerInfo.LevelCurrent = PlayerPrefs.GetInt ("LevelCurrent");
		
		if (PlayerPrefs.HasKey ("LevelEnded"))
			playerInfo.LevelEnded = PlayerPrefs.GetInt ("LevelEnded");
		
		if (PlayerPrefs.HasKey ("Score"))
			playerInfo.Score = PlayerPrefs.GetInt ("Score");

		if (PlayerPrefs.HasKey ("GAMEMODE"))
			playerInfo.GAMEMODE = PlayerPrefs.GetInt ("GAMEMODE");
	}

	/// <summary>
	/// Kept only in memory until LoadLevel or LoadSurvival saves it.
	/// </summary>
	public void SetGameMode(int a)
	{
		playerInfo.GAMEMODE = a;
	}
	
	private void SavePlayerData ()
	{
		PlayerPrefs.SetInt ("LevelCurrent", playerInfo.LevelCurrent);
		PlayerPrefs.SetInt ("LevelEnded", playerInfo.LevelEnded);
		PlayerPrefs.SetInt ("Score", playerInfo.Score);

		PlayerPrefs.SetInt ("GAMEMODE", playerInfo.GAMEMODE);
	}

	public void ShowPanel (RectTransform panelRect)
	{
		panelRect.anchoredPosition = Vector2.zero;
	}

	public void HidePanel (RectTransform panelRect)
	{
		// Moves the panel 10000 units to the right, off screen, while it stays active.
		panelRect.anchoredPosition = new Vector2 (10000, 0);
	}

	public void LoadLevel (int levelID)
	{
		// A level loads only if it is at most one past the last finished level and not above
		// LevelMax; otherwise the call does nothing. With LevelEnded 2 and LevelMax 10, IDs up to
		// 3 load and 4 is ignored.
		if (levelID <= (playerInfo.LevelEnded + 1) && levelID <= (playerInfo.LevelMax)) {
			playerInfo.LevelCurrent = levelID;
			SavePlayerData ();
			textLoading.GetComponent<Text>().enabled = true;
			Debug.Log("Level " + levelID + " loaded");
			Application.LoadLevel ("game");
		} 

	}

	public void LoadSurvival ()
	{
			Debug.Log("SURVIVAL MODE ACTIVATED");
			// Sets LevelCurrent to 8 without the unlock checks that LoadLevel applies.
			playerInfo.LevelCurrent = 8;
			SavePlayerData ();
		
			textLoading.GetComponent<Text>().enabled = true;
			Application.LoadLevel ("game");
	}

	private void UpdateStars (int n)
	{
		for (int i = 0; i < n; i++) {

			// Button i is locked when its level is past the next playable one or above LevelMax.
			// With LevelEnded 2 and LevelMax 10, buttons 0 and 1 show saved stars, button 2 shows
			// star[0], and buttons 3 and up are locked.
			if (i > playerInfo.LevelEnded || playerInfo.LevelMax <= i) {

				lvlButton [i].transform.FindChild ("Image").GetComponent<Image> ().sprite = star [4];
				lvlButton [i].transform.FindChild ("Text").GetComponent<Text> ().enabled = false;

				lvlButton [i].GetComponent<Image> ().sprite = blocked;
			} else {
				if (i == playerInfo.LevelEnded) {
					lvlButton [i].transform.FindChild ("Image").GetComponent<Image> ().sprite = star [0];
				} else {
					int lvlStar = 0;
					string dataKey = "lvl" + (i + 1).ToString ();
					
					if (PlayerPrefs.HasKey (dataKey))
						lvlStar = PlayerPrefs.GetInt (dataKey);
					
					// A stored count outside 0 to 3 leaves the button's sprite unchanged.
					if (lvlStar >= 0 && lvlStar < 4)
						lvlButton [i].transform.FindChild ("Image").GetComponent<Image> ().sprite = star [lvlStar];
				}
			}
		}
	}

	public void OpenGameURL(string sURL)
	{
		Application.OpenURL (sURL);
	}

}
