/*
 * Runs the bike selection menu: browsing bikes, showing their stats, and routing the Play, Buy and
 * Back buttons. The static BIKEIndex is the shared selection; showBIKEINFO and PlayButton save it
 * to the selectedcycle preference, and PlayerCycleActive reads it. Bike n counts as owned when the
 * preference isBIKEnPurchased, e.g. isBIKE2Purchased, equals 1, and bike 0 needs no purchase.
 * Update re-shows the mesh for indices 0 to 3 every frame and re-derives Play or Buy from
 * ownership, while purchaseBIKEs only checks coins and opens a confirmation or failure popup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerSelection_Script : MonoBehaviour
{
    public GameObject buyButton;
    public GameObject playButton;
    /// <summary>
    /// OnEnable reassigns this to the menu's own GameObject, so the popups hide and restore the
    /// menu itself.
    /// </summary>
    public GameObject dogSelection;
    public GameObject buyPopUpSuccess;
    public GameObject buyPopUpFailed;
    public GameObject levelSelection;
    public GameObject MyCamera;
    public string animation_name;
    public GameObject[] BIKEMeshObjs;
    public GameObject selectionbikes;
    public GameObject Menu;

    public Text BIKEPriceDisplayText;
    public Text headingText;
    public Text totalScore;
    public Text infoText;
    public Slider MaxSpeedOfBike;
    public Slider accelerationOfBike;
    public Slider boostSpeedofBike;
    /// <summary>
    /// maxSpeed, acceleration and boostSpeed are indexed by BIKEIndex, so each needs an entry per
    /// bike.
    /// </summary>
    public float[] maxSpeed;
    public float[] acceleration;
    public float[] boostSpeed;

    /// <summary>
    /// Static, so the choice outlives this object and other scripts can read it without a
    /// reference.
    /// </summary>
    public static int BIKEIndex = 0;
    public Text coinText;
    public Text purchaseConfirmationText;
    void Awake()
    {
        // Restores normal time: the WaitForSeconds slider steps and the one-second Invoke for Play
        // run on scaled time and would stall at a time scale of 0.
        Time.timeScale = 1f;
    }
    void OnEnable()
    {
        
        // GO1 to GO5 are reset to 0 each time the menu opens.
        PlayerPrefs.SetInt("GO1", 0);
        PlayerPrefs.SetInt("GO2", 0);
        PlayerPrefs.SetInt("GO3", 0);
        PlayerPrefs.SetInt("GO4", 0);
        PlayerPrefs.SetInt("GO5", 0);
        dogSelection = this.gameObject;
        // This check uses BIKEIndex from before the saved selection is loaded below; showBIKEINFO
        // then sets the buttons again for the loaded index.
        if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased", 0) == 1)
        {
            playButton.SetActive(true);
            buyButton.SetActive(false);
        }
        else
        {
            buyButton.SetActive(true);
            playButton.SetActive(false);

        }
      


        // Loads the last saved bike, defaulting to 0.
        BIKEIndex = PlayerPrefs.GetInt("selectedcycle", 0);
        showBIKEINFO();
        coinText.text = PlayerPrefs.GetInt("TotalCoins") + "";
       
       
    }

	void Update () {
        totalScore.text = PlayerPrefs.GetInt("TotalCoins") + "";
        // Escape closes the menu and returns to Menu, the same as the Back button.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            this.gameObject.SetActive(false);
            selectionbikes.SetActive(false);
            Menu.SetActive(true);
            
        }



        // Needs at least four meshes; an index above 3 leaves the meshes as they are here.
        if (BIKEIndex == 0)
        {
            BIKEMeshObjs[0].SetActive(true);
            BIKEMeshObjs[1].SetActive(false);
            BIKEMeshObjs[2].SetActive(false);
            BIKEMeshObjs[3].SetActive(false);

          
        }


        else if (BIKEIndex == 1)
        {
            BIKEMeshObjs[1].SetActive(true);
            BIKEMeshObjs[2].SetActive(false);
            BIKEMeshObjs[3].SetActive(false);
            BIKEMeshObjs[0].SetActive(false);
        }

        else if (BIKEIndex == 2)
        {
            BIKEMeshObjs[2].SetActive(true);
            BIKEMeshObjs[3].SetActive(false);
            BIKEMeshObjs[1].SetActive(false);
            BIKEMeshObjs[0].SetActive(false);
        }
        else if(BIKEIndex==3)
        {
            BIKEMeshObjs[3].SetActive(true);
            BIKEMeshObjs[2].SetActive(false);
            BIKEMeshObjs[1].SetActive(false);
            BIKEMeshObjs[0].SetActive(false);
        }

        // Bike 0 is skipped because showBIKEINFO always offers Play for it.
        if (BIKEIndex > 0)
        {
            if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased") == 1)
            {
                playButton.SetActive(true);
                buyButton.SetActive(false);
            }
            else
            {
                buyButton.SetActive(true);
                playButton.SetActive(false);
                
            }



        }
        
    }



    /// <summary>
    /// Dispatches UI buttons by name; names that match no case do nothing.
    /// </summary>
    public void BtnController(string btnName)
    {
        switch (btnName)
        {

            case "Next":
                showNextBIKE();
                break;
            case "Previous":
                showPreviousBIKE();
                break;
            case "Play":
                // Play runs after a one-second delay.
                Invoke(nameof(PlayButton), 1f);
                break;
            case "Buy":
                // Opens a popup and hides the bike display; buyBack brings both back after a
                // failed purchase.
                purchaseBIKEs();
                selectionbikes.SetActive(false);
                break;

            case "buyBack":
                buyPopUpFailed.SetActive(false);
                dogSelection.SetActive(true);
                selectionbikes.SetActive(true);
                break;

            case "Back":
                this.gameObject.SetActive(false); selectionbikes.SetActive(false); Menu.SetActive(true);

                break;

        }
    }

    /// <summary>
    /// Saves the selection, switches to level selection and shows an interstitial through
    /// AdsController.
    /// </summary>
    void PlayButton()
    {
        levelSelection.SetActive(true);
        selectionbikes.SetActive(false);
        this.gameObject.SetActive(false);

        PlayerPrefs.SetInt("selectedcycle", BIKEIndex);

        AdsController.instance.ShowInterstitial();


    }

    void showNextBIKE()
    {

        // Wraps to 0 past the last mesh, e.g. 3 goes to 0 with four meshes; only the new mesh is
        // activated here, and Update hides the others.
        BIKEIndex++;


        if (BIKEIndex > BIKEMeshObjs.Length - 1)
        {
            BIKEIndex = 0;
        }

        BIKEMeshObjs[BIKEIndex].SetActive(true);
        showBIKEINFO();


    }

    void showPreviousBIKE()
    {
        // Wraps to the last mesh below 0, e.g. 0 goes to 3 with four meshes.
        BIKEIndex--;

        if (BIKEIndex < 0)
        {
            BIKEIndex = BIKEMeshObjs.Length - 1;
        }

        BIKEMeshObjs[BIKEIndex].SetActive(true);
        showBIKEINFO();
    }

    void showBIKEINFO()
    {


        // The selection is saved on every browse step, not only on Play.
        PlayerPrefs.SetInt("selectedcycle", BIKEIndex);

        StartCoroutine(interpolateSliderValue(MaxSpeedOfBike, maxSpeed[BIKEIndex]));
        StartCoroutine(interpolateSliderValue(accelerationOfBike, acceleration[BIKEIndex]));
        StartCoroutine(interpolateSliderValue(boostSpeedofBike, boostSpeed[BIKEIndex]));

        // Each bike sets an animation name, a speed label and a heading; bikes 1 to 3 show their
        // price and Buy until they are owned.
        switch(BIKEIndex)
        {

            case 0:
                animation_name = "dog1";
                infoText.text = "Slow";
                headingText.text = "Knight";

                // Bike 0 has no price and is always playable.
                BIKEPriceDisplayText.gameObject.SetActive(false);
                playButton.SetActive(true);
                buyButton.SetActive(false);
                break;

            case 1:

                animation_name = "dog2";
                infoText.text = "Moderate";
                headingText.text = "Hercules";


                if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased", 0) == 1)
                {
                    BIKEPriceDisplayText.gameObject.SetActive(false);
                    playButton.SetActive(true);
                    buyButton.SetActive(false);

                }
                else
                {
                    BIKEPriceDisplayText.gameObject.SetActive(true);
                    BIKEPriceDisplayText.text = "1000";
                    buyButton.SetActive(true);
                    playButton.SetActive(false);

                }
                break;

            case 2:

                animation_name = "dog3";
                infoText.text = "Fast";
                headingText.text = "Sonic";

                if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased", 0) == 1)
                {
                    BIKEPriceDisplayText.gameObject.SetActive(false);
                    playButton.SetActive(true);
                    buyButton.SetActive(false);

                }
                else
                {
                    BIKEPriceDisplayText.gameObject.SetActive(true);
                    BIKEPriceDisplayText.text = "3000";
                    buyButton.SetActive(true);
                    playButton.SetActive(false);

                }
                break;

            case 3:

                animation_name = "dog4";
                infoText.text = "Faster";
                headingText.text = "Fire Storm";

                if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased", 0) == 1)
                {
                    BIKEPriceDisplayText.gameObject.SetActive(false);
                    playButton.SetActive(true);
                    buyButton.SetActive(false);

                }
                else
                {
                    BIKEPriceDisplayText.gameObject.SetActive(true);
                    BIKEPriceDisplayText.text = "5000";
                    buyButton.SetActive(true);
                    playButton.SetActive(false);

                }
                break;
        }
    }
    /// <summary>
    /// Eases the slider towards target with a growing Lerp factor, 0.08 more every 20 ms, so it
    /// reaches target within about 13 steps.
    /// </summary>
    public IEnumerator interpolateSliderValue(Slider slider, float target)
    {
        float t = 0f;
      
        while (t < 1.0f)
        {

            slider.value = Mathf.Lerp(slider.value, target, t);
            t += 0.08f	;


            yield return new WaitForSeconds(0.020f);


        }

    }

    void purchaseBIKEs()
    {
        Debug.Log("purchaseDog Index:" + BIKEIndex);
        // Only checks the coin total and records the cost on buyPopUP; coins are not spent and
        // ownership is not saved here, and index 0 matches no case.
        switch (BIKEIndex)
        {
            case 1:
                // Enough coins, e.g. 1200 against 1000, open the confirmation popup, otherwise the
                // failure popup opens; either way this menu is hidden.
                if (PlayerPrefs.GetInt("TotalCoins") >= 1000)
                {
                    buyPopUP.BIKECost = 1000;
                    purchaseConfirmationText.text = "Do You Want to Purchase Hercules Cycle?";
                    buyPopUpSuccess.SetActive(true);
                    dogSelection.SetActive(false);


                }

                else
                {
                    buyPopUpFailed.SetActive(true);
                    dogSelection.SetActive(false);

                }




                break;
            case 2:
                if (PlayerPrefs.GetInt("TotalCoins") >= 3000)
                {
                    buyPopUP.BIKECost = 3000;
                    purchaseConfirmationText.text = "Do You Want to Purchase Sonic Cycle?";

                    buyPopUpSuccess.SetActive(true);
                    dogSelection.SetActive(false);


                }

                else
                {
                    buyPopUpFailed.SetActive(true);
                    dogSelection.SetActive(false);

                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("TotalCoins") >= 5000)
                {
                    buyPopUP.BIKECost = 5000;
                    purchaseConfirmationText.text = "Do You Want to Purchase Fire Storm Cycle?";
                    buyPopUpSuccess.SetActive(true);
                    dogSelection.SetActive(false);


                }

                else
                {
                    buyPopUpFailed.SetActive(true);
                    dogSelection.SetActive(false);

                }

                break;
            // Index 4 costs 10000 and sets no confirmation text.
            case 4:
                if (PlayerPrefs.GetInt("TotalCoins") >= 10000)
                {
                    buyPopUP.BIKECost = 10000;
                    buyPopUpSuccess.SetActive(true);
                    dogSelection.SetActive(false);


                }

                else
                {
                    buyPopUpFailed.SetActive(true);
                    dogSelection.SetActive(false);

                }
                break;

        }
    }






}
