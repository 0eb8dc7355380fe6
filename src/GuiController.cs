/*
 * Drives the race scene's on-screen UI: mode and round titles read from PlayerPrefs, first-run
 * tutorials that freeze time, the booster gauge, gesture hints, and the pause, result and
 * navigation buttons. Start stores this instance in the static guicontroller field, and the static
 * result methods go through that field, so they need Start to have run in the scene. Volume
 * travels through PlayerPrefs: the result screens and Pause save the current music and SFX volume
 * under "musicvolume" and "sfxvolume" before lowering it, and Resume, Restart, Menu and Next read
 * those keys back and reapply them. Start resets the static flags such as pause and gameOver for
 * each race.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GuiController : MonoBehaviour
{
	public GameObject tapButton;
	public GameObject fad;
	public GameObject boostTutorial;
	public GameObject playermapTutorial;
	public GameObject pedalTutorial;
	public GameObject tournamentInstruction;
	public GameObject eliminationInstruction;
	/// <summary>
	/// Shared static flag: set true by the Pause button, and false by Resume and by Start.
	/// </summary>
	public static bool pause = false;
	public GameObject tournamnetRound;
	public Text gameMode;
	public Text roundWinTitle;
	public GameObject particle, rawimageForParrticles;
	public static bool gameOver, missionComplete,roundlose;
	public GameObject loadingPanel;
	public GameObject ObjectivePanel;
	public GameObject GamePlayPanel, PausePanel;
	public GameObject tournamentLosePanel;
	public GameObject eliminationLosePanel;
	public GameObject TournamentWinPanel;
	public GameObject eliminationWInPanel;
	public GameObject roundWin;
	public string[] message;
	public Text missionBonusText, timeBonusText, totalScoreText, gameOverReasonText;
	public static string strGameOverReason;
	private bool isMissionCompleteApear;
	public static bool isPauseOpen, isPauseClose;
	public AudioClip[] typingSound;
	public static bool gestureLeft, gestureRight, gestureUp;
	public GameObject[] GO_Gesture;
	public Image boosterImage;
    public Button boosterButton;
    private bool canboost;
    /// <summary>
    /// Assigned in Start; the static result methods below dereference it, so they throw a
    /// NullReferenceException if called before any Start has run.
    /// </summary>
    public static GuiController guicontroller;
    public Text priceText;
	/// <summary>
	/// Grows by one letter per TypeText step and is compared with the full message length.
	/// </summary>
	private string currentWord = string.Empty;
	/// <summary>
	/// Seconds between letters in TypeText, counted in scaled time.
	/// </summary>
	public float letterPause = 0.2f;
	public string gameId = "YOUR_GAME_ID";
	/// <summary>
	/// Last volumes read from SoundManager or PlayerPrefs; also passed as the fallback when a
	/// PlayerPrefs volume key is missing.
	/// </summary>
	static float musicVolume, sfxVolume;
    /// <summary>
    /// Saves the current volumes to PlayerPrefs, mutes music, and shows the tournament win panel
    /// with the prize text and the particle effect.
    /// </summary>
    public static void tournamentwin()
    {
            musicVolume = SoundManager.GetVolumeMusic();
		sfxVolume = SoundManager.GetVolumeSFX();
		SoundManager.SetVolumeMusic(0);
		PlayerPrefs.SetFloat("musicvolume", musicVolume);
		PlayerPrefs.SetFloat("sfxvolume", sfxVolume);
        // Shows the prize without adding coins. For example, saved tournament index 2 gives (2 +
        // 1) * 1000 = 3000.
        guicontroller.priceText.text = ((PlayerPrefs.GetInt("tournament") + 1) * 1000).ToString();
		guicontroller.TournamentWinPanel.SetActive(true);
            guicontroller.particle.SetActive(true);
            guicontroller.rawimageForParrticles.SetActive(true);
    }
    /// <summary>
    /// Same volume saving and muting as the other result screens, but it shows the round-win panel
    /// and changes no saved values.
    /// </summary>
    public static void RoundWin()
    {
        musicVolume = SoundManager.GetVolumeMusic();
        sfxVolume = SoundManager.GetVolumeSFX();
        SoundManager.SetVolumeMusic(0);
        PlayerPrefs.SetFloat("musicvolume", musicVolume);
        PlayerPrefs.SetFloat("sfxvolume", sfxVolume);
        guicontroller.roundWin.SetActive(true);
        guicontroller.particle.SetActive(true);
        guicontroller.rawimageForParrticles.SetActive(true);
    }
    /// <summary>
    /// Saves volumes and mutes music like the win screens, but turns on no particle effect.
    /// </summary>
    public static void tournamnetLose(){
        musicVolume = SoundManager.GetVolumeMusic();
        sfxVolume = SoundManager.GetVolumeSFX();
        SoundManager.SetVolumeMusic(0);
        PlayerPrefs.SetFloat("musicvolume", musicVolume);
        PlayerPrefs.SetFloat("sfxvolume", sfxVolume);
    guicontroller.tournamentLosePanel.SetActive(true);
}

    /// <summary>
    /// Saves volumes, mutes music, shows the elimination win panel and credits the reward.
    /// </summary>
    public static void eliminationWin()
    {
        musicVolume = SoundManager.GetVolumeMusic();
        sfxVolume = SoundManager.GetVolumeSFX();
        SoundManager.SetVolumeMusic(0);
        PlayerPrefs.SetFloat("musicvolume", musicVolume);
        PlayerPrefs.SetFloat("sfxvolume", sfxVolume);
        guicontroller.eliminationWInPanel.SetActive(true);
        // Adds 1000 per call, so 2500 saved coins become 3500. A second call adds another 1000.
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 1000);
            guicontroller.particle.SetActive(true);
            guicontroller.rawimageForParrticles.SetActive(true);
    }
    public static void eliminationLose()
    {
        musicVolume = SoundManager.GetVolumeMusic();
        sfxVolume = SoundManager.GetVolumeSFX();
        SoundManager.SetVolumeMusic(0);
        PlayerPrefs.SetFloat("musicvolume", musicVolume);
        PlayerPrefs.SetFloat("sfxvolume", sfxVolume);
        guicontroller.eliminationLosePanel.SetActive(true);
    }
    /// <summary>
    /// Delays the boost gauge and the tap button, and shows the mode's instruction once per device.
    /// </summary>
    IEnumerator canboostnow(){
        // WaitForSeconds counts scaled time, so a pause during the countdown delays everything
        // after it.
        yield return new WaitForSeconds(4.5f);
        if (PlayerPrefs.GetString("mode").Equals("QuickRace")){
            // A missing key reads as 0, meaning "not yet shown". Storing 1 keeps the instruction
            // from showing again.
            if (PlayerPrefs.GetInt("eliminationtutorail",0)==0 )
            {
                eliminationInstruction.SetActive(true);
                PlayerPrefs.SetInt("eliminationtutorail", 1);
                // Freezes the race behind the instruction. Only afterInstructionUiTutorials or
                // finishtutorial set timeScale back to 1.
                Time.timeScale = 0;

            }
        }
        else if (PlayerPrefs.GetString("mode").Equals("Tournament")){
            if (PlayerPrefs.GetInt("tournamenttutorail", 0) == 0)
            {
                tournamentInstruction.SetActive(true);
                PlayerPrefs.SetInt("tournamenttutorail", 1);
                Time.timeScale = 0;
            }
        }
        // From here Update starts filling the booster gauge.
        canboost = true;
        // While an instruction holds timeScale at 0, this wait does not advance, so the tap button
        // stays locked until play resumes.
        yield return new WaitForSeconds(2f);
        tapButton.GetComponent<Button>().interactable = true;
    }
    // Use this for initialization
    void Awake()
    {
        // Picks the mode and round labels before any Start runs.
        if (PlayerPrefs.GetString("mode").Equals("Tournament"))
        {
            tournamnetRound.SetActive(true);
           
            // Saved indexes 0 to 4 pick a title. Any other value leaves the text set in the
            // editor.
            if (PlayerPrefs.GetInt("tournament") == 0)
            {
                gameMode.text = "India Cup";
            }
            else if (PlayerPrefs.GetInt("tournament") == 1)
            {
                gameMode.text = "Britoon Tournamet";
            }
            else if (PlayerPrefs.GetInt("tournament") == 2)
            {
                gameMode.text = "Asia Cup";
            }
            else if (PlayerPrefs.GetInt("tournament") == 3)
            {
                gameMode.text = "German League";
            }
            else if (PlayerPrefs.GetInt("tournament") == 4)
            {
                gameMode.text = "WORLD LEAGUE";
            }

            // The round is stored per tournament. For example, tournament 3 reads key "round3",
            // and a missing key counts as round 0.
            if (PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament"), 0) == 0)
            {
                tournamnetRound.GetComponentInChildren<Text>().text = "First Round";
            }
            else if (PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament"), 0) == 1)
            {
                tournamnetRound.GetComponentInChildren<Text>().text = "Quarter Final";
            }
            else if (PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament"), 0) == 2)
            {
                tournamnetRound.GetComponentInChildren<Text>().text = "Semi Final";
            }
            else if (PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament"), 0) == 3)
            {
                tournamnetRound.GetComponentInChildren<Text>().text = "Final";
            }
        }
        else
        {
            // Any mode other than "Tournament" hides the round banner and is labelled Elimination.
            tournamnetRound.SetActive(false);
            gameMode.text = "Elimination";
        }
    }
    /// <summary>
    /// Called after an instruction panel closes. It shows the boost tutorial the first time, and
    /// otherwise unfreezes the game.
    /// </summary>
    public void afterInstructionUiTutorials(){
       
       
            if (PlayerPrefs.GetInt("uitutorial") == 0)
            {
            // timeScale is left at 0 here, so the race stays frozen until finishtutorial runs.
            boostTutorial.SetActive(true);
                PlayerPrefs.SetInt("uitutorial", 1);
            }
            else{
            Time.timeScale = 1;
            }

      
    }
    public void finishtutorial(){
        Time.timeScale = 1;
    }
    // Use this for initialization
    void Start()
    {

        // Reads the same per-tournament round key as Awake, even outside Tournament mode. Values
        // other than 0 to 3 keep the editor title.
        if (PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament"), 0) == 0)
        {
            roundWinTitle.text = "First Round Win";
        }
        else if (PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament"), 0) == 1)
        {
            roundWinTitle.text = "Quarter Final Win";
        }
        else if (PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament"), 0) == 2)
        {
            roundWinTitle.text = "Semi Final Win";
        }
        else if (PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament"), 0)== 3)
        {
            roundWinTitle.text = "Final Win";
        }

        // The coroutine's first step is a 4.5 second wait, so it reaches tapButton and the
        // tutorials only after Start has finished.
        StartCoroutine(canboostnow());
        guicontroller = this;
        gestureRight = false;
        gestureUp = false;

        strGameOverReason = "You must pedal  'Fast'  to win the Race !!!";

        // Caps the saved level at 7, so 9 becomes 7. TypeText indexes message with this value, so
        // message needs an entry for every index up to 7.
        if (PlayerPrefs.GetInt("SelectLevel") >= 7)
        {
            PlayerPrefs.SetInt("SelectLevel", 7);
        }
        PlayerPrefs.SetInt("SelectDog", PlayerSelection_Script.BIKEIndex);
        // Time.timeScale carries across scene loads, so this clears a freeze left by the previous
        // scene.
        Time.timeScale = 1;
        pause = false;
        gameOver = false;
        missionComplete = false;
        isMissionCompleteApear = false;
        // Clears the saved completion flag so a new race starts incomplete.
        PlayerPrefs.SetInt("missionComplete", 0);

    }
    void startGesture()
    {
        gestureLeft = true;
    }
    /// <summary>
    /// The checks run in order and each one overwrites the earlier ones. If left and up are both
    /// set, only the third hint stays visible.
    /// </summary>
    void GestureRecognation()
    {
        Debug.Log("gestureLeft:" + gestureLeft+"gestureRight : " + gestureRight+"gestureUp :" +gestureUp);
        if (gestureLeft)
        {
            GO_Gesture[0].SetActive(true);
            GO_Gesture[1].SetActive(false);
            GO_Gesture[2].SetActive(false);
        }
        if (gestureRight)
        {
            GO_Gesture[0].SetActive(false);
            GO_Gesture[1].SetActive(true);
            GO_Gesture[2].SetActive(false);
        }
        if (gestureUp)
        {
            GO_Gesture[0].SetActive(false);
            GO_Gesture[1].SetActive(false);
            GO_Gesture[2].SetActive(true);
            // Invoke uses scaled time, and each call made while gestureUp is set queues another
            // DisableUp.
            Invoke("DisableUp", 5f);
        }
    }
    /// <summary>
    /// Hides all three hints but clears only gestureUp, so left or right hints come back on the
    /// next GestureRecognation.
    /// </summary>
    void DisableUp()
    {
        GO_Gesture[0].SetActive(false);
        GO_Gesture[1].SetActive(false);
        GO_Gesture[2].SetActive(false);
        gestureUp = false;
    }
    void MissionCompleteDialogueApear()
    {
    }
    /// <summary>
    /// Reveals the level's message one letter at a time, reading the level from PlayerPrefs.
    /// </summary>
    IEnumerator TypeText()
    {
        foreach (char letter in message[PlayerPrefs.GetInt("SelectLevel")].ToCharArray())
        {
            currentWord += letter;
            // While ActiveObjects.activewait is set, time is left as it is.
            if (!ActiveObjects.activewait)
            {
                // On the last letter the lengths match, so timeScale is not forced back to 1.
                if (currentWord.Length != message[PlayerPrefs.GetInt("SelectLevel")].Length)
				    Time.timeScale = 1;
            }
			// Waits one frame, then letterPause seconds, before the next letter.
			yield return 0;
			yield return new WaitForSeconds(letterPause);
		}
	}
	void Update()
	{
        // Refreshed every frame from PlayerPrefs, so coin changes show at once.
        timeBonusText.text = PlayerPrefs.GetInt("TotalCoins") + string.Empty;
        missionBonusText.text = MissionComplete.missionCompleteBonus + string.Empty;
        totalScoreText.text = PlayerPrefs.GetInt("TotalCoins") + string.Empty;
        gameOverReasonText.text = strGameOverReason;
        // The gauge fills only after canboostnow sets canboost, and stops at 1.
        if (canboost && boosterImage.fillAmount <1)
        {
            // At 0.05 per second, an empty gauge takes 20 seconds of unpaused time to fill.
            boosterImage.fillAmount += Time.deltaTime * 0.05f;
            if (boosterImage.fillAmount >= 1)
            {
                boosterButton.interactable = true;
            }
        }
    }
    /// <summary>
    /// Starts the boost on the player, then empties the gauge and locks the button until Update
    /// refills it.
    /// </summary>
    public void speedBoost()
    {
        FindObjectOfType<PlayerAnimator>().speedBoost = true;
        audiomanager.ad.boostSound();
        FindObjectOfType<Example>().boost();
        boosterImage.fillAmount = 0;
        boosterButton.interactable = false;
        StartCoroutine(speedBoostTimer());

    }
    /// <summary>
    /// Plays the boost particles for 3 seconds of scaled time, then ends the player's boost.
    /// </summary>
    IEnumerator speedBoostTimer() {
       
        FindObjectOfType<PlayerAnimator>().boostParticle.Play();
            yield return new WaitForSeconds(3f);
            FindObjectOfType<PlayerAnimator>().boostParticle.Stop();
        FindObjectOfType<PlayerAnimator>().speedBoost = false;
    }
    /// <summary>
    /// Restart and Menu run once a press, in the block of the panel that is showing.
    /// </summary>
    public void BtnController(string btnName)
    {
        audiomanager.ad.clickSound();
        // GameObject.Find returns only active objects, so Pause works only while the gameplay
        // panel is visible.
        if (GameObject.Find("GamePlayPanel"))
        {
            if (btnName == "Pause")
            {
                musicVolume = SoundManager.GetVolumeMusic();
                sfxVolume = SoundManager.GetVolumeSFX();
                // Lowers music and SFX to 0.15 while paused. The volumes they had are kept in
                // PlayerPrefs so Resume can restore them.
                SoundManager.SetVolumeMusic(0.15f);
                SoundManager.SetVolumeSFX(0.15f);
                audiomanager.ad.musicSlider.value = 0.15f;
                audiomanager.ad.sfxSlider.value = 0.15f;
                PlayerPrefs.SetFloat("musicvolume", musicVolume);
                PlayerPrefs.SetFloat("sfxvolume", sfxVolume);
                isPauseOpen = true;
                // After this swap the pause panel is active, so the PausePanel block further down
                // also runs in this call, but with "Pause" it only sets isPauseOpen again.
                GamePlayPanel.SetActive(false);
                PausePanel.SetActive(true);
                pause = true;
                // Freezes the game, along with the booster fill and scaled-time coroutines.
                Time.timeScale = 0;
            }
        }
        // The panels' own Restart and Menu steps below take a press made on them, so these run
        // only while neither panel is showing.
        if (btnName == "Restart" && !GameObject.Find("GameOverPanel") && !GameObject.Find("PausePanel"))
        {
            // Uses the saved volume, falling back to the static field when the key is missing.
            musicVolume = PlayerPrefs.GetFloat("musicvolume", musicVolume);
            sfxVolume = PlayerPrefs.GetFloat("sfxvolume", sfxVolume);
            SoundManager.SetVolumeMusic(musicVolume);
            SoundManager.SetVolumeSFX(sfxVolume);
            guicontroller.particle.SetActive(false);
            guicontroller.rawimageForParrticles.SetActive(false);
            Time.timeScale = 1;
            // Sets the scene name that will be loaded, then shows the loading panel.
            LevelSelection_Script.loadedLevelName = "GamePlay";
            AdsController.instance.ShowInterstitial();
            loadingPanel.SetActive(true);
        }
        // The pause panel is drawn over the game-over panel, so a press while it shows is its own.
        if (GameObject.Find("GameOverPanel") && !GameObject.Find("PausePanel"))
        {
            if (btnName == "Restart")
            {
                musicVolume = PlayerPrefs.GetFloat("musicvolume", musicVolume);
                sfxVolume = PlayerPrefs.GetFloat("sfxvolume", sfxVolume);
                PlayerPrefs.SetFloat("musicvolume", musicVolume);
                PlayerPrefs.SetFloat("sfxvolume", sfxVolume);
                SoundManager.SetVolumeMusic(musicVolume);
                SoundManager.SetVolumeSFX(sfxVolume);
                guicontroller.particle.SetActive(false);
                guicontroller.rawimageForParrticles.SetActive(false);
                Time.timeScale = 1;
                LevelSelection_Script.loadedLevelName = "GamePlay";
                AdsController.instance.ShowInterstitial();
                loadingPanel.SetActive(true);
            }
            else if (btnName == "Menu")
            {
                musicVolume = PlayerPrefs.GetFloat("musicvolume", musicVolume);
                sfxVolume = PlayerPrefs.GetFloat("sfxvolume", sfxVolume);
                PlayerPrefs.SetFloat("musicvolume", musicVolume);
                PlayerPrefs.SetFloat("sfxvolume", sfxVolume);
                SoundManager.SetVolumeMusic(musicVolume);
                SoundManager.SetVolumeSFX(sfxVolume);
                guicontroller.particle.SetActive(false);
                guicontroller.rawimageForParrticles.SetActive(false);
                LevelSelection_Script.loadedLevelName = "Menu";
                AdsController.instance.ShowInterstitial();


                loadingPanel.SetActive(true);
               
            }
        }
        // Takes the pause panel's own Resume, Restart and Menu presses.
        if (GameObject.Find("PausePanel"))
        {
            isPauseOpen = true;
            if (btnName == "Resume")
            {
                musicVolume = PlayerPrefs.GetFloat("musicvolume", musicVolume);
                sfxVolume = PlayerPrefs.GetFloat("sfxvolume", sfxVolume);
                PlayerPrefs.SetFloat("musicvolume", musicVolume);
                PlayerPrefs.SetFloat("sfxvolume", sfxVolume);
                SoundManager.SetVolumeMusic(musicVolume);
                SoundManager.SetVolumeSFX(sfxVolume);

                // Hides fad before gameplay comes back.
                fad.SetActive(false);
                pause = false;
                GamePlayPanel.SetActive(true);
                PausePanel.SetActive(false);
                Time.timeScale = 1;

            }
            else if (btnName == "Restart")
            {
                musicVolume = PlayerPrefs.GetFloat("musicvolume", musicVolume);
                sfxVolume = PlayerPrefs.GetFloat("sfxvolume", sfxVolume);
                PlayerPrefs.SetFloat("musicvolume", musicVolume);
                PlayerPrefs.SetFloat("sfxvolume", sfxVolume);
                guicontroller.particle.SetActive(false);
                guicontroller.rawimageForParrticles.SetActive(false);
                SoundManager.SetVolumeMusic(musicVolume);
                SoundManager.SetVolumeSFX(sfxVolume);
                Time.timeScale = 1;
                LevelSelection_Script.loadedLevelName = "GamePlay";
                AdsController.instance.ShowInterstitial();
                loadingPanel.SetActive(true);

            }
            else if (btnName == "Menu")
            {
                musicVolume = PlayerPrefs.GetFloat("musicvolume", musicVolume);
                sfxVolume = PlayerPrefs.GetFloat("sfxvolume", sfxVolume);
                PlayerPrefs.SetFloat("musicvolume", musicVolume);
                PlayerPrefs.SetFloat("sfxvolume", sfxVolume);
                guicontroller.particle.SetActive(false);
                guicontroller.rawimageForParrticles.SetActive(false);
                SoundManager.SetVolumeMusic(musicVolume);
                SoundManager.SetVolumeSFX(sfxVolume);
                Time.timeScale = 1;
                LevelSelection_Script.loadedLevelName = "Menu";
                AdsController.instance.ShowInterstitial();
                loadingPanel.SetActive(true);

            }
        }
        // Runs whichever panel is showing. It restores volumes, unfreezes time and sets GamePlay
        // as the scene to load.
        if (btnName == "Next")
        {
            musicVolume = PlayerPrefs.GetFloat("musicvolume", musicVolume);
            sfxVolume = PlayerPrefs.GetFloat("sfxvolume", sfxVolume);
            PlayerPrefs.SetFloat("musicvolume", musicVolume);
            PlayerPrefs.SetFloat("sfxvolume", sfxVolume);
            guicontroller.particle.SetActive(false);
            guicontroller.rawimageForParrticles.SetActive(false);
            SoundManager.SetVolumeMusic(musicVolume);
            SoundManager.SetVolumeSFX(sfxVolume);
            Time.timeScale = 1;
            LevelSelection_Script.loadedLevelName = "GamePlay";
            AdsController.instance.ShowInterstitial();
            loadingPanel.SetActive(true);
        }
        // Menu pressed while neither the game-over panel nor the pause panel is active.
        if (btnName == "Menu" && !GameObject.Find("GameOverPanel") && !GameObject.Find("PausePanel"))
        {
            musicVolume = PlayerPrefs.GetFloat("musicvolume", musicVolume);
            sfxVolume = PlayerPrefs.GetFloat("sfxvolume", sfxVolume);
            PlayerPrefs.SetFloat("musicvolume", musicVolume);
            PlayerPrefs.SetFloat("sfxvolume", sfxVolume);
            guicontroller.particle.SetActive(false);
            guicontroller.rawimageForParrticles.SetActive(false);
            SoundManager.SetVolumeMusic(musicVolume);
            SoundManager.SetVolumeSFX(sfxVolume);
            LevelSelection_Script.loadedLevelName = "Menu";
            AdsController.instance.ShowInterstitial();
            loadingPanel.SetActive(true);

        }
    }
}
