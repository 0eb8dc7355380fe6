/*
 * Drives the round-selection panel for the current tournament. Awake disables every round button
 * and its Animator. OnEnable reads the round stored for the tournament index, unlocks only the
 * button at that index, ticks the earlier buttons and locks the later ones. Round stores the
 * chosen round, sets the level name to "GamePlay" and shows the loading object. Escape hides the
 * panel.
 */
using UnityEngine;

public class Tournament_Rounds : MonoBehaviour {

    public GameObject loading;
    public GameObject[] tournamentRoundButton;
    public GameObject[] locks,tickmarks;
    void Awake()
    {
        foreach(GameObject go in tournamentRoundButton)
        {
            go.GetComponent<UnityEngine.UI.Button>().interactable = false;
            go.GetComponent<Animator>().enabled = false;
        }
    }
    void OnEnable()
    {
        // With a stored value of 2, buttons 0 and 1 get ticks, button 2 is playable and the rest
        // are locked. A missing key gives 0, so only the first button is playable. The locks and
        // tickmarks arrays must be at least as long as the button array.
        int noOfRoundsCompleted = PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament", 0));

        for (int i = 0; i < tournamentRoundButton.Length; i++)
        {
            if(i< noOfRoundsCompleted)
            {
                tournamentRoundButton[i].GetComponent<UnityEngine.UI.Button>().interactable = false;
                tournamentRoundButton[i].GetComponent<Animator>().enabled = false;
                locks[i].SetActive(false);
                tickmarks[i].SetActive(true);
            }
            else if(i== noOfRoundsCompleted)
            {
                tournamentRoundButton[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
                tournamentRoundButton[i].GetComponent<Animator>().enabled = true;
                locks[i].SetActive(false);
                tickmarks[i].SetActive(false);
            }
            else
            {
                // The Animator is not changed here, so it keeps whatever state it already had.
                tournamentRoundButton[i].GetComponent<UnityEngine.UI.Button>().interactable = false;
                locks[i].SetActive(true);
                tickmarks[i].SetActive(false);

            }
        }
    }
    public void Round(int i)
    {
        // This overwrites the same "round" key that Start_timer and TrackLoader read when the
        // gameplay scene starts.
        PlayerPrefs.SetInt("round"+PlayerPrefs.GetInt("tournament", 0), i);
        LevelSelection_Script.loadedLevelName = "GamePlay";
        loading.SetActive(true);
    }
    // Update is called once per frame
    void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
        {
            this.gameObject.SetActive(false);
        }
	}
}
