using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection_Script : MonoBehaviour
{


	public GameObject elimination;  //image of the elimination button
	public GameObject playeTournamentToUnlockPanel;

	public GameObject loading;

	public GameObject menuObj;//main menu panel
	public GameObject Tourni;//tournamnt panel
	public GameObject DogSelection;//bike selection panel
	public GameObject SelectMode;//current panel (which is mode selection panel)
	public static string loadedLevelName;
	public static string modeSelection;
	public GameObject selectionbikes; //bike selection panel

	public GameObject eliminationUnlockedPanel; //panel for notification of elimination mode unlock
	public GameObject tournamentPanel;
	void Start()
	{

	}

	/// <summary>
	/// Runs every time the panel opens, so the lock overlay and the unlock notice follow the saved
	/// state.
	/// </summary>
	void OnEnable()
	{
		if (elimination != null)
		{
			if (PlayerPrefs.GetInt("elimination", 0) == 1)
			{
				// elimination is the lock image, so it is hidden once elimination mode is
				// unlocked.
				elimination.SetActive(false);
			}
			else
			{
				elimination.SetActive(true);
			}
		}

		// showedpop makes the unlock notice appear only once.
		if (PlayerPrefs.GetInt ("elimination", 0) == 1 && PlayerPrefs.GetInt ("showedpop", 0) == 0)
		{
			eliminationUnlockedPanel.SetActive (true);
			PlayerPrefs.SetInt ("showedpop", 1);
		}
	}
	//--------------------------------------------

	//back slect the bikes when pressing escape key
	void Update()
	{
		// Each frame marks the current bike index as used with a GO1 to GO5 flag. Indexes outside
		// 0 to 4 set nothing.
		if (PlayerSelection_Script.BIKEIndex == 0) { PlayerPrefs.SetInt("GO1", 1);} else
		if (PlayerSelection_Script.BIKEIndex == 1) { PlayerPrefs.SetInt("GO2", 1);} else
		if (PlayerSelection_Script.BIKEIndex == 2) {Debug.Log("eade"); PlayerPrefs.SetInt("GO3", 1);} else
		if (PlayerSelection_Script.BIKEIndex == 3) { PlayerPrefs.SetInt("GO4", 1);} else
		if (PlayerSelection_Script.BIKEIndex == 4) { PlayerPrefs.SetInt("GO5", 1);}

		// Escape is ignored while the tournament panel is open, so it doesn't navigate behind it.
		if (Input.GetKeyUp(KeyCode.Escape) && tournamentPanel.activeInHierarchy == false)
		{
			Back ();
			playeTournamentToUnlockPanel.SetActive (false);
		}
	}
	//function for slecting the bikes
	public void Back()
	{
		playeTournamentToUnlockPanel.SetActive (false);

		DogSelection.SetActive(true);

		gameObject.SetActive(false);

		selectionbikes.SetActive(true);
	}
	//-----------------------------------

	//function for slecting the quick race
	public void QuickRace()
	{
		// Quick race stays locked until elimination has been unlocked by winning tournament 1.
		if (PlayerPrefs.GetInt ("elimination", 0) == 0)
		{
			playeTournamentToUnlockPanel.SetActive (true);
		}
		else   
		{
			PlayerPrefs.SetString("mode", "QuickRace");

			modeSelection = "QuickRace";

			loadedLevelName = "GamePlay";

			// The loading panel's Loading script reads loadedLevelName, so it must be set before
			// the panel activates.
			loading.SetActive(true);

			SelectMode.SetActive(false);
		}

	}
	//-------------------------------

	//function for slecting the Tournament
	public void Tournament()
	{
		PlayerPrefs.SetString("mode", "Tournament");

		modeSelection = "Tournament";

		loadedLevelName = "GamePlay";

		// The tournament panel is opened here instead of loading, so the round is chosen before
		// the scene loads.
		Tourni.SetActive(true);

		SelectMode.SetActive(false);
	}
	//--------------------------------
}
