/*
 * Runs the pre-race countdown and holds the racers still until it ends. Start reads the "mode"
 * preference. In QuickRace it disables the AI and player animators. In Tournament it chooses which
 * cycles are active from the round stored for the current tournament index. FixedUpdate counts
 * timeRemaining down from 5. On its first call, OnGUI shows the Text tagged "time" and starts a
 * coroutine that plays the countdown sound a second later. It then shows the whole seconds left,
 * and once the count reaches 1 or less it shows "GO!!", sets padle_anim and re-enables the
 * animators. Half a second later off_time hides the text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Start_timer : MonoBehaviour
{
    public static bool start;
    public Text startTimer;
    public Vector3 scale;

    private int timeint;
    public GUIStyle font;
    public static bool off;
    

    public bool hidetimer;
    public GameObject Cam;
    public GameObject PlayerCycle;
    public static bool padle_anim;
    public GameObject[] cycles;
    public GameObject[] playerPreviews;
    bool countdown;
    public float originalWidth = 1024f;

    public float originalHeight = 768f;


    /// <summary>
    /// Seconds left in the countdown, decremented by the physics step in FixedUpdate.
    /// </summary>
    float timeRemaining = 5;
    // Use this for initialization
    void Start()
    {
        startTimer = GameObject.FindGameObjectWithTag("time").GetComponent<Text>();
        startTimer.gameObject.SetActive(false);
        padle_anim = false;
        hidetimer = false;
        timeint = 0;
        off = false;
        PlayerCycle = GameObject.FindGameObjectWithTag("Player");
        if (PlayerPrefs.GetString("mode").Equals("QuickRace"))
        {
            for (int i = 0; i < cycles.Length; i++)
            {
                cycles[i].GetComponent<AIAnimator>().enabled = false;
            }
            PlayerCycle.GetComponent<PlayerAnimator>().enabled = false;
        }
        
        // The round key is "round" plus the tournament index, so tournament 2 reads "round2"; a
        // missing key reads as 0. Round 0 shows every cycle, round 1 shows indices 0, 2 and 3,
        // round 2 shows 2 and 3, round 3 shows only 3, and any other round leaves all of them
        // hidden.
        if (PlayerPrefs.GetString("mode").Equals("Tournament"))
        {
            for (int i = 0; i < cycles.Length; i++)
            {
                cycles[i].SetActive(false);
            }
            if (PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament", 0)) == 0)
            {
                for (int i = 0; i < cycles.Length; i++)
                {
                    cycles[i].SetActive(true);
                }
            }
            if (PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament", 0)) == 1)
            {
                cycles[0].SetActive(true);
                cycles[2].SetActive(true);
                cycles[3].SetActive(true);
                Debug.Log("round number is "+ PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament", 0)) + " 1 block");

            }
            if (PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament", 0)) == 2)
            {
                cycles[2].SetActive(true);
                cycles[3].SetActive(true);
                Debug.Log("round number is " + PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament", 0)) + " 2 block");
            }
            if (PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament", 0)) == 3)
            {
                cycles[3].SetActive(true);
                Debug.Log("round number is " + PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament", 0)) + " 3 block");
            }
        }
        else
        {
            // In any mode other than Tournament, including an unset one, every cycle ends up
            // active.
            for (int i = 0; i < cycles.Length; i++)
            {
                cycles[i].SetActive(false);
            }
            for (int i = 0; i < cycles.Length; i++)
            {
                cycles[i].SetActive(true);
            }
        }
    }

    void FixedUpdate()
    {

        timeRemaining -= Time.deltaTime;
        // The cast truncates, so 3.7 seconds left displays as 3.
        timeint = (int)timeRemaining;
    }

    void off_time()
    {
        hidetimer = true;
    }
    IEnumerator starttimer()
    {
        yield return new WaitForSeconds(1);
        audiomanager.ad.countdown();
        
    }
    void OnGUI()
    {
        // Scales GUI drawing from the 1024x768 design size to the screen; a 2048x1536 screen gives
        // a scale of 2 on both axes.
        scale.x = Screen.width / originalWidth; // calculate hor scale
        scale.y = Screen.height / originalHeight; // calculate vert scale
        scale.z = 1;
        var svMat = GUI.matrix; // save current matrix
                                // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale); 

        // The countdown flag makes sure the text is shown and the sound coroutine is started only
        // on the first OnGUI call.
        if (!countdown)
        {
            countdown = true;
            startTimer.gameObject.SetActive(true);
            StartCoroutine(starttimer());
        }
        if (!hidetimer)
        {
            if (timeRemaining > 1)
            {
                start = false;

                // Between 4 and 1 seconds left the text shows 3, 2 and then 1. Above 4 the text is
                // left unchanged, and while GuiController.pause is set it freezes, although
                // FixedUpdate keeps counting down.
                if (timeRemaining <= 4)
                {
                    padle_anim = false;
                    if (!GuiController.pause)
                    {
                        startTimer.text = "" + timeint;
                    }

                }
            }
            else
            {
                // This branch repeats on every OnGUI call until off_time sets hidetimer. Each pass
                // schedules another Invoke and enables the animators again.
                padle_anim = true;
                startTimer.text = " GO!! ";
                Invoke("off_time", 0.5f);
                if (PlayerPrefs.GetString("mode").Equals("QuickRace"))
                {
                    for (int i = 0; i < cycles.Length; i++)
                    {
                        cycles[i].GetComponent<AIAnimator>().enabled = true;
                    }
                    PlayerCycle.GetComponent<PlayerAnimator>().enabled = true;
                }
                if (PlayerPrefs.GetString("mode").Equals("Tournament"))
                {
                    for (int i = 0; i < cycles.Length; i++)
                    {
                        // Only the cycles that Start left active for this round get their AI
                        // animators enabled.
                        if(cycles[i].activeInHierarchy)
                        {
                            cycles[i].GetComponent<AIAnimator>().enabled = true;
                        }
                    }
                    PlayerCycle.GetComponent<PlayerAnimator>().enabled = true;
                    // Round 4 also enables the animator on cycles[4], so the array needs at least
                    // five entries.
                    if (PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament")) == 4)
                    {
                        cycles[4].GetComponent<AIAnimator>().enabled = true;
                        PlayerCycle.GetComponent<PlayerAnimator>().enabled = true;

                    }
                }
            }
        }
        else
        {
            // Once off_time has run, the countdown text stays hidden for the rest of the scene.
            startTimer.gameObject.SetActive(false);
        }

        GUI.matrix = svMat;
    }
}
