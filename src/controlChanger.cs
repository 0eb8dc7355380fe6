/*
 * Switches speed input between a pedal rotation script and a tap button, saving the choice in
 * PlayerPrefs. Start restores the saved mode, and in tap mode keeps the button disabled until
 * getPlayer finds the PlayerAnimator 3.5 seconds later. Each tap then raises that animator's
 * counter.
 */
using UnityEngine;
using UnityEngine.UI;

public class controlChanger : MonoBehaviour
{
    public PlayerAnimator player;
    public RotatePedal pedleScript;
    public bool pedleControl;
    public GameObject tapButton;
    public GameObject pedleSelected;
    public GameObject tapSelected;
    public GameObject pedleInstruction;
    // Start is called before the first frame update
    void Start()
    {
       pedleControl =  PlayerPrefs.GetInt("pedlecontrol", 0) == 1;
       if(pedleControl)
       {
           pedleScript.enabled = true;
           tapButton.SetActive(false);
           pedleSelected.SetActive(true);
           tapSelected.SetActive(false);
       }else
       {
           pedleScript.enabled = false;
           tapButton.SetActive(true);
           tapButton.GetComponent<Button>().interactable = false;
           pedleSelected.SetActive(false);
           tapSelected.SetActive(true);

       }

       // Invoke finds getPlayer by its name string, so renaming the method silently stops this
       // delayed call.
       Invoke("getPlayer", 3.5f);


    }

    void getPlayer()
    {
         player = FindObjectOfType<PlayerAnimator>();
       if(!pedleControl)
       { 
        tapButton.GetComponent<Button>().interactable = true;
       }
       
    }

    public void pedleSetting()
    {
        pedleScript.enabled = true;
        tapButton.SetActive(false);
        pedleSelected.SetActive(true);
        tapSelected.SetActive(false);
        PlayerPrefs.SetInt("pedlecontrol", 1);
         // Shows the instruction panel only the first time pedal mode is chosen.
         if(PlayerPrefs.GetInt("padleinstruction", 0) == 0)
         {
             pedleInstruction.SetActive(true);
             PlayerPrefs.SetInt("padleinstruction", 1);
         }
    
    }
    public void tapSetting()
    {
        tapButton.GetComponent<Button>().interactable = true;
        pedleScript.enabled = false;
        tapButton.SetActive(true);
        PlayerPrefs.SetInt("pedlecontrol", 0);
         pedleSelected.SetActive(false);
        tapSelected.SetActive(true);
        
    }

    public void TapToIncreaceSpeed()
    {
        // Player stays null until getPlayer runs. The limit is checked before adding, so counter
        // can pass 13: 12.9 becomes 13.2.
        if(player != null && player.counter < 13)
        {
            player.counter += 0.3f;
        }
    }
}
