using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class MainMenu_Script : MonoBehaviour 
{
    //Variables
    public GameObject Bi_CycleSelection;
    public GameObject Menu;
    public GameObject selectionbikes; //bike selection panel
    public Text CoinsText;
    public GameObject settingPanel;
    public GameObject ratepanel;
    public GameObject pedle;
    public GameObject taptap;
	public GameObject exitPanel;

    /// <summary>
    /// Start is called on the frame when a script is enabled just before
    /// any of the Update methods is called the first time.
    /// </summary>
    void Start()
	{
        // -1 keeps the screen awake.
        Screen.sleepTimeout = -1;
        //Method For displaying the coins status on Bike Selection
        CoinsText.text = PlayerPrefs.GetInt("TotalCoins") + "";

        if(PlayerPrefs.GetInt("pedlecontrol", 0) == 1)
        {
            pedle.SetActive(true);
            taptap.SetActive(false);
        }
        else
        {
            pedle.SetActive(false);
            taptap.SetActive(true);
        }
    }
    private void Update()
    {

        // P clears all saved progress, coins and settings.
        if (Input.GetKeyDown(KeyCode.P))
        {
            PlayerPrefs.DeleteAll(); Debug.Log(" deleted ==========");
        }
        //Method For displaying the coins status on Bike Selection
        CoinsText.text = PlayerPrefs.GetInt("TotalCoins") + "";

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape closes the topmost open panel first. Panels count as hidden at y = 500 and as
            // shown at y = 0; the exit panel toggles last.
            if (settingPanel.transform.localPosition.y != 500)
            {
                settingPanel.transform.DOLocalMoveY(500,0.3f);
            }
            else if (ratepanel.gameObject.activeInHierarchy)
            {
                ratepanel.SetActive(false);
            }
			else if (exitPanel.transform.localPosition.y != 0)//confirmation to exit
			{
				exitPanel.transform.DOLocalMoveY(0,0.3f);
			}else
			{
				exitPanel.transform.DOLocalMoveY(500,0.3f);
			}
        }
    }
	//button func for exit
	public void cancelExit()
	{
		exitPanel.transform.DOLocalMoveY(500,0.3f);
	}

	public void exit()
	{
		Application.Quit();
	}
    ///<summary>
    ///Method for buttons onclick.
    /// </summary>
    /// <param name="btnName">Name of button</param>
    public void BtnController(string btnName)
    {
        switch(btnName)
        {
            case "Play": /* Method For Playbutton */
                // Delayed by one second before the menu swaps to bike selection.
                Invoke("PlayButton", 1.0f);
                break;
            case "Rate": /* Method For Rate fb,More  link */
                Application.OpenURL("https://store.example/apps/details?id=com.example.racegame");
                break;
            case "More": /* Method For more */
			    Application.OpenURL("https://store.example/apps/developer?id=Example+Studio");
                break;
        }

    }
    /// <summary>
    ///method when play the button pressed
    /// </summary>
    void PlayButton()
    {
        Bi_CycleSelection.SetActive(true);

        Menu.SetActive(false);

        gameObject.SetActive(false);

        selectionbikes.SetActive(true);
    }
    //method for setting
    public void Setting()
    {
        settingPanel.transform.DOLocalMoveY(0,0.3f);
    }
    public void cancelSetting()
    {
        settingPanel.transform.DOLocalMoveY(500, 0.3f);
    }
  
    /// <summary>
    /// Saves the control scheme: 1 means pedal, 0 means tap; Start restores it.
    /// </summary>
    public void peddleControl()
    {
        pedle.SetActive(true);
        taptap.SetActive(false);
        PlayerPrefs.SetInt("pedlecontrol", 1);
    }
    //method for using tap control
    public void tapControl()
    {
        pedle.SetActive(false);
        taptap.SetActive(true);
        PlayerPrefs.SetInt("pedlecontrol", 0);
    }
}
