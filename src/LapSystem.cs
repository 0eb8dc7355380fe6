/*
 * Runs the finish gate of a race. In quick race it hides the gate meshes, and in tournament mode
 * its trigger decides the round by whether the player or an AI rider crosses first. A win raises
 * the saved round counter, kept under a key built from the tournament index, pays coins once that
 * counter reaches 3, and stops the player and the AI tilt animations; a loss resets the counter.
 * The elimination helpers remove the rider who is behind and end the race when the player, or
 * every AI, is out. RoundWin and Gamelose fill the result panels from AI passedTime sorted in
 * descending order, and outside quick race Update times the race.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LapSystem : MonoBehaviour
{

	//Var
	public GameObject StartGate;
	public int Lap = 1;
	public GameObject eliminationPopup;
	public Text eliminationText;
	public GameObject tournamentWinPanel;

	public Text[] playernames, gameoverplayernames, raceoverTime;
	public GameObject raceOverPanel;
	public AIAnimator[] aiPlayers;
	public int rand;
	/// <summary>
	/// Static lap number, reset to 0 in Start and shown with rand as "Lnum/rand" each time
	/// something enters the gate.
	/// </summary>
	public static int Lnum = 0;
	//Text for the Lap display
	public Text Lapcounter;
	public TiltAnimationScript[] aiAnimator;

	public float timeLeft = 30.0f;

	public Text startText;

	public bool gameStarted;
	private PlayerAnimator player;

	public Text elimminate_text;
	public GameObject eliminate_panel_parent;

	public Vector3 tempPos;
	/// <summary>
	/// Race clock in seconds. It grows in Update while the player component is enabled, and
	/// RoundWin bumps it by random seconds for each place.
	/// </summary>
	public float timersForTournament;

	void Start()
	{
		SoundManager.SetVolumeMusic(PlayerPrefs.GetFloat("musicvolume", SoundManager.GetVolumeMusic()));
		SoundManager.SetVolumeSFX(PlayerPrefs.GetFloat("sfxvolume", SoundManager.GetVolumeSFX()));

		// Cached for Update, so the tournament timer stops once OnTriggerEnter disables this
		// component.
		player = GameObject.FindObjectOfType<PlayerAnimator>();

		timeLeft = 30.0f;

		Lnum = 0;

		// Quick race hides the MeshRenderer on this gate, its direct children, the StartGate and
		// the StartGate's direct children; deeper descendants keep theirs.
		if (PlayerPrefs.GetString("mode").Equals ("QuickRace"))
		{
			quickRace = true;
			if (this.transform.GetComponent<MeshRenderer>())
			{
				this.transform.GetComponent<MeshRenderer>().enabled = false;
			}

			for(int i=0;i<this.transform.childCount;i++)
			{
				if(this.transform.GetChild(i).GetComponent<MeshRenderer>())
				{
					this.transform.GetChild(i).GetComponent<MeshRenderer>().enabled=false;
				}
			}

			StartGate.transform.GetComponent<MeshRenderer> ().enabled = false;

			for(int i=0;i<StartGate.transform.childCount;i++)
			{
				if(StartGate.transform.GetChild(i).GetComponent<MeshRenderer>())
				{
					StartGate.transform.GetChild(i).GetComponent<MeshRenderer>().enabled=false;
				}
			}
		}
		else if (PlayerPrefs.GetString("mode").Equals ("Tournament"))
		{
			
		}
	}

	/// <summary>
	/// quickRace makes Update skip the timer. lose records that an AI reached the gate first, so a
	/// later entry by the player counts as a loss.
	/// </summary>
	private bool quickRace, lose;


	void OnTriggerEnter(Collider col)
	{

		// After game over, later entries change nothing, not even the lap text.
		if(GuiController.gameOver)
		{
			return;
		}
		Lapcounter.text = Lnum + "/" + rand + "";
		if (PlayerPrefs.GetString ("mode").Equals ("Tournament"))
		{
			// Any collider whose object name lacks "Player" marks the round lost, so the player
			// wins only if no such object entered earlier.
			if (col.gameObject.name.Contains("Player") == false)
			{
				lose = true;

				Debug.Log("round is ======" + PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament")) + "  and the counter is ====" + Knockout_Cycle.Counter);

			}else if(lose == false)
			{
				
				Debug.Log("round number before game finish increament    " + (PlayerPrefs.GetInt("round"+PlayerPrefs.GetInt("tournament"))));
				audiomanager.ad.winSOund();
				audiomanager.ad.appllauseSound();
				// Rounds are counted per tournament index under "round" plus the index. Stored
				// values 0, 1 and 2 advance the round; 3 or more wins the tournament.
				if (PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament")) < 3)
				{
					RoundWin();

					PlayerPrefs.SetInt("round" + PlayerPrefs.GetInt("tournament"), PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament")) + 1);
					Debug.Log("round number in game finish increament    " + (PlayerPrefs.GetInt("round"+PlayerPrefs.GetInt("tournament"))));

					GuiController.missionComplete = true;
				}
				else
				{
					tournamentWin();
					if(PlayerPrefs.GetInt("tournament",0)==1)
					{
						// Finishing tournament index 1 sets the flag that LevelSelection_Script
						// reads to unlock elimination mode.
						PlayerPrefs.SetInt("elimination", 1);
					}

					PlayerPrefs.SetInt("round" + PlayerPrefs.GetInt("tournament"), 0); 
					tournamentWinPanel.SetActive(true);
					// The prize scales with the index: tournament 2 adds (2 + 1) * 1000 = 3000
					// coins.
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + (PlayerPrefs.GetInt ("tournament") + 1) * 1000);

				}

				// Keeps the highest round reached. After a tournament win the round was just reset
				// to 0, so this record is not raised.
				if (PlayerPrefs.GetInt ("completedround" + PlayerPrefs.GetInt ("tournament"), 0) < PlayerPrefs.GetInt ("round" + PlayerPrefs.GetInt ("tournament")))
				{
					PlayerPrefs.SetInt ("completedround" + PlayerPrefs.GetInt ("tournament"), PlayerPrefs.GetInt ("round" + PlayerPrefs.GetInt ("tournament")));
				}

				FindObjectOfType<Example>().gameLose();
				foreach (TiltAnimationScript a in aiAnimator)
				{
					a.gameover();
				}

				PlayerAnimator player;
				player = FindObjectOfType<PlayerAnimator>();

				// Disabling the component also freezes timersForTournament in Update.
				player.SpeedBool = false;
				player.counter = 0.0f;

				player.enabled = false;
			}
			else
			{
				audiomanager.ad.booSound();
				// A loss resets progress in this tournament to round 0.
				PlayerPrefs.SetInt("round"+PlayerPrefs.GetInt("tournament"), 0);
				GuiController.gameOver = true;
				GuiController.tournamnetLose();
				FindObjectOfType<Example>().gameLose();
				FindObjectOfType<PlayerAnimator>().counter = 0.0f;
			}
		}

	}

	void Update()
	{
		if(quickRace)
		{
			return;
		}

		// Counts only while the player is enabled, so the time RoundWin shows stops at the finish.
		if(player.enabled)
		{
			timersForTournament+=Time.deltaTime;
		}
	}

	public void eliminatePlayers()
	{
		int countEliminated = 0;
		// Sorted by passedTime in descending order, so the rider with the largest passedTime comes
		// first; the loops below visit riders in this order.
		Array.Sort(aiPlayers, delegate (AIAnimator i1, AIAnimator i2) {
			return i2.passedTime.CompareTo(i1.passedTime);
		});
		PlayerAnimator player = FindObjectOfType<PlayerAnimator>();

		GameObject eliminatedObj=null;
		AIAnimator minAi = null;
		// Every ordered pair of active AIs, including an AI paired with itself, updates the
		// choice, and the last pair visited decides. In a pair, if a has more passedTime than the
		// player, the player is picked; otherwise the pair member with less passedTime is picked.
		foreach(AIAnimator a in aiPlayers)
		{
			foreach(AIAnimator b in aiPlayers)
			{
				if(a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
				{
					if(a.passedTime>player.passedTime)
					{
						eliminatedObj = player.transform.gameObject;
					}else
					{
						if(minAi==null)
						{
							minAi = b;
						}else if(a.passedTime>b.passedTime)
						{
							minAi = b;
						}
						else
						{
							minAi = a;
						}

						eliminatedObj = minAi.transform.gameObject;
					}
				}
			}
		}


		if (eliminatedObj)
		{
			Debug.Log("player : " + eliminatedObj.name + " is eliminated from race");
			// If the player is picked, the race ends and all AI components stop; if an AI is
			// picked, it is hidden instead.
			if(eliminatedObj.name.Contains("Player"))
			{
				Debug.Log("ai player is ahead.");
				GuiController.gameOver = true;

				FindObjectOfType<Example>().gameLose();
				FindObjectOfType<PlayerAnimator>().counter = 0.0f;

				audiomanager.ad.booSound();
				elimminate_text.text = "You'are eliminated try your luck next time!";
				GuiController.eliminationLose();
				foreach(AIAnimator c in aiPlayers)
				{
					c.enabled=false;
				}
			}
			else
			{
				eliminatedObj.GetComponent<AIAnimator>().eliminated();
				eliminatedObj.SetActive(false);
				// Counts every inactive AI, including ones removed earlier, so the win fires only
				// when no AI remains active.
				foreach (AIAnimator a in aiPlayers)
				{
					if(a.gameObject.activeInHierarchy==false)
					{
						countEliminated++;
					}


				}

				if(countEliminated==aiPlayers.Length)
				{
					GuiController.missionComplete = true;
					GuiController.eliminationWin();
					audiomanager.ad.winSOund();
					audiomanager.ad.appllauseSound();
					FindObjectOfType<Example>().gameLose();
					foreach (TiltAnimationScript a in aiAnimator)
					{
						a.gameover();
					}
					FindObjectOfType<PlayerAnimator>().counter = 0.0f;
				}else
				{
					StartCoroutine(eliminationPop(eliminatedObj));
				}
			}

		}
	}

	/// <summary>
	/// Same ending as the player branch of eliminatePlayers, for callers that already know the
	/// player is out.
	/// </summary>
	public void eliminatePlayer()
	{
		Debug.Log("ai player is ahead.");
		GuiController.gameOver = true;

		FindObjectOfType<Example>().gameLose();
		FindObjectOfType<PlayerAnimator>().counter = 0.0f;

		audiomanager.ad.booSound();
		elimminate_text.text = "You'are eliminated try your luck next time!";
		GuiController.eliminationLose();
		foreach(AIAnimator c in aiPlayers)
		{
			c.enabled=false;
		}
	}

	/// <summary>
	/// Same as the AI branch of eliminatePlayers for a given rider, which must carry an AIAnimator.
	/// </summary>
	public void eliminateAi(GameObject eliminatedObj)
	{

		int countEliminated = 0;

			eliminatedObj.GetComponent<AIAnimator>().eliminated();
			eliminatedObj.SetActive(false);
			foreach (AIAnimator a in aiPlayers)
			{
				if(a.gameObject.activeInHierarchy==false)
				{
					countEliminated++;
				}
			}

			if(countEliminated==aiPlayers.Length)
			{
				GuiController.missionComplete = true;
				GuiController.eliminationWin();
				audiomanager.ad.winSOund();
				audiomanager.ad.appllauseSound();
				FindObjectOfType<Example>().gameLose();
				foreach (TiltAnimationScript a in aiAnimator)
				{
					a.gameover();
				}
				FindObjectOfType<PlayerAnimator>().counter = 0.0f;
			}else
			{
				StartCoroutine(eliminationPop(eliminatedObj));
			}
		

	}

	/// <summary>
	/// Tweens the popup to scale 1.2 and back to 1 twice with DOTween, 0.5 s per step, then hides
	/// it after 2 s.
	/// </summary>
	IEnumerator eliminationPop(GameObject g)//for showing an popup after eliminating of player
	{
		eliminationText.text = g.name + " is Eliminated";
		eliminationPopup.SetActive(true);
		eliminationPopup.transform.DOScale(1.2f, 0.5f);
		yield return new WaitForSeconds(0.5f);
		eliminationPopup.transform.DOScale(1f, 0.5f);
		yield return new WaitForSeconds(0.5f);
		eliminationPopup.transform.DOScale(1.2f, 0.5f);
		yield return new WaitForSeconds(0.5f);
		eliminationPopup.transform.DOScale(1f, 0.5f);
		yield return new WaitForSeconds(0.5f);
		eliminationPopup.SetActive(false);
	}

	/// <summary>
	/// Fills the round result panel. Slot 0 is always "You" with the current timer, then each
	/// active AI, in sorted order, takes the next slot. Times read as minutes and zero-padded
	/// seconds: 125.7 s gives "2 : 05".
	/// </summary>
	public void RoundWin()
	{
		bool isPlayerExisting = false;
		bool isPlayerExited = false;
		int countFinished = 0;
		Array.Sort(aiPlayers, delegate (AIAnimator i1, AIAnimator i2) {
			return i2.passedTime.CompareTo(i1.passedTime);
		});
		PlayerAnimator player = FindObjectOfType<PlayerAnimator>();
		foreach (AIAnimator b in aiPlayers)//loop checking the remaining player in track
		{
			if(countFinished==0)
			{
				isPlayerExisting = true;
				playernames[countFinished].gameObject.SetActive(true);
				playernames[countFinished].text = "You";
				if(((int)timersForTournament%60)<10)
				{
					raceoverTime[countFinished].text = ((int)timersForTournament/60) + " : "+"0"+((int)timersForTournament%60);
				}else
				{
					raceoverTime[countFinished].text = ((int)timersForTournament/60) + " : "+((int)timersForTournament%60);
				}

				countFinished+=1;
			}
			if(countFinished>0)
			{
				// Each pass adds Random.Range(countFinished + 2, 6) whole seconds to the field
				// itself, so times grow down the list; with countFinished at 1 that is 3, 4 or 5.
				// It runs for inactive AIs too.
				timersForTournament = timersForTournament + UnityEngine.Random.Range(countFinished + 2, 6);
			}
			if (b.gameObject.activeInHierarchy)//checking the player reached finish gate only finished players
			{
				playernames[countFinished].gameObject.SetActive(true);
				raceoverTime[countFinished].gameObject.SetActive(true);
				playernames[countFinished].text = b.transform.name;
				if(((int)timersForTournament%60)<10)
				{
					raceoverTime[countFinished].text = ((int)timersForTournament/60) + " : "+"0"+((int)timersForTournament%60);
				}else
				{
					raceoverTime[countFinished].text = ((int)timersForTournament/60) + " : "+((int)timersForTournament%60);
				}
				countFinished = countFinished + 1;
				Debug.Log("player :" + b.transform.name + " comes " + countFinished);
			}
			else //disable the unfinished players
			{
				// An inactive AI hides the current slot but does not advance countFinished, so the
				// next active AI reuses that slot.
				playernames[countFinished].gameObject.SetActive(false);
				raceoverTime[countFinished].gameObject.SetActive(false);
				Debug.Log("disabled text number "+ countFinished);
			}

		}

		// Assumes playernames and raceoverTime each hold at least five entries.
		for(int i=countFinished;i<5;i++)
		{
			playernames[i].gameObject.SetActive(false);
			raceoverTime[i].gameObject.SetActive(false);
		}

		GuiController.RoundWin();
	}

	void tournamentWin()
	{
		GuiController.tournamentwin();
	}

	/// <summary>
	/// Stops the AI animations and the player first, then shows the ranking through Gamelose.
	/// </summary>
	public void raceLose()
	{
		foreach (TiltAnimationScript a in aiAnimator)
		{
			a.gameover();
		}
		GuiController.gameOver = true;

		FindObjectOfType<Example>().gameLose();
		FindObjectOfType<PlayerAnimator>().counter = 0.0f;

		Debug.Log("GameOver");
		Gamelose();
	}

	///<summary>
	///to check game over ranking and displaying
	/// </summary>
	public void Gamelose()
	{
		// The player's name goes into the slot just before the first active AI whose passedTime is
		// not greater than the player's. For example, active AIs at 50 and 40 with the player at
		// 45 give AI(50), player, AI(40).
		bool isPlayerExisting = false;
		int countFinished = 0;
		Array.Sort(aiPlayers, delegate (AIAnimator i1, AIAnimator i2) {

			return i2.passedTime.CompareTo(i1.passedTime);
		});
		PlayerAnimator player = FindObjectOfType<PlayerAnimator>();
		foreach (AIAnimator b in aiPlayers)//loop checking for all ai players
		{

			if (b.gameObject.activeInHierarchy)//For aplhabatical sorting for finished players
			{
				if(b.passedTime>player.passedTime || isPlayerExisting)//checking all ai whether ai is ahead of player
				{
					gameoverplayernames[countFinished].gameObject.SetActive(true);
					gameoverplayernames[countFinished].text = b.transform.name;
					countFinished = countFinished + 1;
					Debug.Log("player :" + b.transform.name + " comes " + countFinished);
				}else
				{
					gameoverplayernames[countFinished].gameObject.SetActive(true);
					gameoverplayernames[countFinished].text = player.transform.name;
					isPlayerExisting = true;
					countFinished = countFinished + 1;
					gameoverplayernames[countFinished].gameObject.SetActive(true);
					gameoverplayernames[countFinished].text = b.transform.name;
					countFinished = countFinished + 1;
				}

			}
			else
			{
				// An inactive AI takes a hidden slot and still advances countFinished.
				gameoverplayernames[countFinished].gameObject.SetActive(false);
				gameoverplayernames[countFinished].text = b.transform.name;
				countFinished = countFinished + 1;
				Debug.Log("disabled text number "+ countFinished);
			}

		}
		// If every active AI is ahead, the player is placed last.
		if(isPlayerExisting==false)
		{
			gameoverplayernames[countFinished].gameObject.SetActive(true);
			gameoverplayernames[countFinished].text = player.transform.name;
			countFinished = countFinished + 1;
		}
		// gameoverplayernames needs one slot per AI plus one for the player.
		for(int i=countFinished;i<gameoverplayernames.Length;i++)
		{
			gameoverplayernames[i].gameObject.SetActive(false);
		}
	}
}
