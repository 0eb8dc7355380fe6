/*
 * Drives the selected bike's Animator from trigger hits and game calls, and keeps the coin total
 * in PlayerPrefs. Every animation call targets firstChild[PlayerSelection_Script.BIKEIndex], so
 * the array needs an entry with an Animator at that index. A trick or bend sets its bool and
 * clears RideLoop_Medium_01. DisableAnim, often run after a delay through Invoke, clears the trick
 * bools and turns the ride loop back on, while gameLose clears them all and sets gameover.
 */
using UnityEngine;
using UnityEngine.UI;



public class Example : MonoBehaviour
{
    public Transform[] firstChild;
	public Text coinText;
	public PlayerAnimator player;

	private float previousValue = 0;
	private bool stand;
	private bool run;
	float lastSpeed = 0;
	public static float speedSwap;

	void Start ()
	{

		// Overwrites any PlayerAnimator assigned in the Inspector with the one on this same
		// object.
		player = transform.GetComponent<PlayerAnimator> ();


	}


	void Update ()
	{

	}

	/// <summary>
	/// Called by name through Invoke, so its name must match the strings passed there.
	/// </summary>
	void DisableAnim ()
	{
		firstChild [PlayerSelection_Script.BIKEIndex].GetComponent<Animator> ().SetBool ("Acrobat_02", false);
		firstChild [PlayerSelection_Script.BIKEIndex].GetComponent<Animator> ().SetBool ("Acrobat_03", false);
		firstChild [PlayerSelection_Script.BIKEIndex].GetComponent<Animator> ().SetBool ("Disappointment_01", false);
		firstChild [PlayerSelection_Script.BIKEIndex].GetComponent<Animator> ().SetBool ("LeftBend_02", false);
		firstChild [PlayerSelection_Script.BIKEIndex].GetComponent<Animator> ().SetBool ("RightBend_02", false);
		firstChild [PlayerSelection_Script.BIKEIndex].GetComponent<Animator> ().SetBool ("RideLoop_Medium_01", true);

	}



	public void gameLose(){
	
		firstChild [PlayerSelection_Script.BIKEIndex].GetComponent<Animator> ().SetBool ("Acrobat_02", false);
		firstChild [PlayerSelection_Script.BIKEIndex].GetComponent<Animator> ().SetBool ("Acrobat_03", false);
		firstChild [PlayerSelection_Script.BIKEIndex].GetComponent<Animator> ().SetBool ("Disappointment_01", false);
		firstChild [PlayerSelection_Script.BIKEIndex].GetComponent<Animator> ().SetBool ("LeftBend_02", false);
		firstChild [PlayerSelection_Script.BIKEIndex].GetComponent<Animator> ().SetBool ("RightBend_02", false);
		firstChild [PlayerSelection_Script.BIKEIndex].GetComponent<Animator> ().SetBool ("RideLoop_Medium_01", false);
		firstChild [PlayerSelection_Script.BIKEIndex].GetComponent<Animator> ().SetBool ("gameover", true);

	}

    void OnEnable()
    {
        // speedSwap is static, so enabling any Example resets it for all of them.
        speedSwap = 0;
    }

    void OnDisable()
    {
    }
    void OnTap(int tapCount)
    {
        
    }

	void AdPoints ()
	{
		// Adds 5 to the stored total and shows it. A missing key reads as 0, so the first call
		// stores 5.
		PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + 5);
		coinText.text = "" + PlayerPrefs.GetInt ("TotalCoins");
	}

   

    void OnTriggerEnter(Collider other)
    {
        int randomnumber = Random.Range(0, 4);

        if (firstChild != null)
        {

    
            // Trigger names are matched by substring, and the three checks are independent, so a
            // name containing both Left and Right runs both blocks in order.
            if (other.GetComponent<Collider>().name.Contains("Left"))
            {
                // Only the right bend schedules DisableAnim; a left bend stays set until another
                // trigger or call resets the flags.
                if (other.GetComponent<Collider>().name.Contains("on"))
                {

                    firstChild[PlayerSelection_Script.BIKEIndex].GetComponent<Animator>().SetBool("RideLoop_Medium_01", false);
                    firstChild[PlayerSelection_Script.BIKEIndex].GetComponent<Animator>().SetBool("LeftBend_02", true);



                }
                else
                {
                    DisableAnim();
                }
            }
            if (other.GetComponent<Collider>().name.Contains("Right"))
            {



                if (other.GetComponent<Collider>().name.Contains("on"))
                {
                    firstChild[PlayerSelection_Script.BIKEIndex].GetComponent<Animator>().SetBool("RideLoop_Medium_01", false);
                    firstChild[PlayerSelection_Script.BIKEIndex].GetComponent<Animator>().SetBool("RightBend_02", true);
                    Invoke("DisableAnim", 1.2f);
               
                }
                else
                {

                    DisableAnim();
                }

            }
            if (other.GetComponent<Collider>().name.Contains("Acrobe"))
            {

                {
                    firstChild[PlayerSelection_Script.BIKEIndex].GetComponent<Animator>().SetBool("RideLoop_Medium_01", false);
                    firstChild[PlayerSelection_Script.BIKEIndex].GetComponent<Animator>().SetBool("Acrobat_02", true);
                    Invoke("DisableAnim", 1.5f);
                }
            }
        }
       


    }

    /// <summary>
    /// Plays the same trick as an Acrobe trigger and returns to the ride loop after 1.5 s.
    /// </summary>
    public void boost()
    {
        firstChild[PlayerSelection_Script.BIKEIndex].GetComponent<Animator>().SetBool("RideLoop_Medium_01", false);
        firstChild[PlayerSelection_Script.BIKEIndex].GetComponent<Animator>().SetBool("Acrobat_02", true);
        Invoke("DisableAnim", 1.5f);
    }
}
