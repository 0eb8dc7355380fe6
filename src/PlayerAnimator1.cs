/*
 * Moves a rider along a spline at a rate of speed plus Example.speedSwap, adding speedAdded on
 * physics steps that consume a pedal turn. FixedUpdate sets SpeedBool from the rotating flag and
 * ramps timeGame, which picks speedAdded; Update then reads SpeedBool to raise or drain counter
 * and clears it. While Start_timer.padle_anim is set, counter selects exactly one of five
 * indicators. From 6 seconds on, every 10 seconds rand is redrawn as 0 or 1, and 0 mutes the
 * AudioCheer sources for 8 seconds.
 */
using UnityEngine;
using System.Collections;
public class PlayerAnimator1 : MonoBehaviour
{

    [SerializeField]
    public float speed = 1f;

    public float speedAdded = 1f;

    public WrapMode wrapMode = WrapMode.Once;

    public Animation playerAnim;
    public Spline spline;
    public float passedTime;
    public float rotationOffset;

    public bool isCollide;
    /// <summary>
    /// Update indexes entries 0 to 4, so this must hold at least five objects.
    /// </summary>
    public GameObject[] buttonArray;
    private GameObject[] audio1Resources;
    private GameObject[] audio2Resources;

    public float timeGame;
    public bool speedbool;

    /// <summary>
    /// 0 or 1, drawn by AudioSwitching; 0 means the cheer sources are muted for the next 8 seconds.
    /// </summary>
    int rand;

    /// <summary>
    /// Picks one indicator per whole step, e.g. 2.5 lights index 2, with everything above 4
    /// lighting index 4.
    /// </summary>
    public float counter;
    public bool SpeedBool;
    public bool rotating;

    // Use this for initialization
    void Start()
    {
        audio2Resources = GameObject.FindGameObjectsWithTag("AudioFootball");
        audio1Resources = GameObject.FindGameObjectsWithTag("AudioCheer");
        // The 10-second repeat is longer than the 8-second mute, so each coroutine finishes before
        // rand is redrawn.
        InvokeRepeating("AudioSwitching", 6, 10f);
        counter = 0;
    }
    void AudioSwitching()
    {
        rand = Random.Range(0, 2);
        StartCoroutine("AudioOneToAudioTwo");
    }


    /// <summary>
    /// Disables the AudioSource on each AudioCheer object when rand is 0 and re-enables them after
    /// 8 seconds.
    /// </summary>
    IEnumerator AudioOneToAudioTwo()
    {
        if (rand == 0)
        {
            for (int i = 0; i <= audio1Resources.Length - 1; i++)
            {

                audio1Resources[i].GetComponent<AudioSource>().enabled = false;
            }
            
        }

        yield return new WaitForSeconds(8f);

        if (rand == 0)
        {
            for (int i = 0; i <= audio1Resources.Length - 1; i++)
            {

                audio1Resources[i].GetComponent<AudioSource>().enabled = true;
            }
        }

    }
    void FixedUpdate()
    {
        // normalizedValue is taken before passedTime advances, so position uses the previous
        // step's progress while orientation uses the new one.
        float normalizedValue = SplineUtilities.SplineUtils.WrapValue(passedTime, 0.0f, 1.0f, wrapMode);
        if (rotating == true)
        {
            SpeedBool = true;
            // While pedalling, progress also adds speedAdded; Example.speedSwap is part of the
            // rate in both branches.
            passedTime += Time.deltaTime * ((speed + speedAdded) + Example.speedSwap);
            rotating = false;
        }
        else
        {
            SpeedBool = false;
            passedTime += Time.deltaTime * (speed + Example.speedSwap);
        }
        // timeGame climbs at twice the step time while pedalling and falls the same way when
        // idle, and speedAdded steps from 0.002 up to 0.0042 across its 0 to 1 range.
        if (SpeedBool)
        {
            // Ramping stops once timeGame exceeds 5; above 1 no band matches and speedAdded keeps
            // its last value.
            if (timeGame <= 5)
            {
                timeGame += Time.deltaTime * 2f;

                if (timeGame <= 0.1f)
                {
                    speedAdded = 0.002f;
                }
                else if (timeGame <= 0.2f)
                {
                    speedAdded = 0.003f;
                }
                else if (timeGame <= 0.6f)
                {
                    speedAdded = 0.0035f;
                }
                else if (timeGame <= 0.8)
                {
                    speedAdded = 0.004f;
                }
                else if (timeGame <= 1f)
                {
                    speedAdded = 0.0042f;
                }
            }
        }
        else if (!SpeedBool)
        {
            // Draining stops once timeGame is negative, so it can settle slightly below 0, which
            // still maps to 0.002.
            if (timeGame >= 0)
            {
                timeGame -= Time.deltaTime * 2;

            }

            if (timeGame <= 0.1f)
            {
                speedAdded = 0.002f;
            }
            else if (timeGame <= 0.2f)
            {
                speedAdded = 0.003f;
            }
            else if (timeGame <= 0.6f)
            {
                speedAdded = 0.0035f;
            }
            else if (timeGame <= 0.8f)
            {
                speedAdded = 0.004f;
            }
            else if (timeGame <= 1f)
            {
                speedAdded = 0.0042f;
            }
        }

        // Rotation comes first because the sideways offset uses the new transform.right; half the
        // spline's custom value is subtracted along it.
        transform.rotation = spline.GetOrientationOnSpline(SplineUtilities.SplineUtils.WrapValue(passedTime + rotationOffset, 0.0f, 1.0f, wrapMode));
        transform.position = spline.GetPositionOnSpline(normalizedValue) - (transform.right * spline.GetCustomValueOnSpline(normalizedValue) * 0.5f);
    }
    // Update is called once per frame
    void Update()
    {
        if (SpeedBool)
        {
            // The counter rises at 13 per second of frame time after each physics step that
            // pedalled, stops adding past 5, and drains at 1 per second when idle.
            if (counter <= 5f)
            {
                counter += 13f * Time.deltaTime;
            }
            // Clearing here means a pedalled physics step adds to counter for one frame only.
            SpeedBool = false;
        }
        else
        {
            if (counter > 0)
            {
                counter -= Time.deltaTime;
            }
        }

        // With padle_anim false the indicators keep their last state.
        if (Start_timer.padle_anim)
        {
            if (counter <= 1)
            {
                buttonArray[0].SetActive(true);
                buttonArray[1].SetActive(false);
                buttonArray[2].SetActive(false);
                buttonArray[3].SetActive(false);
                buttonArray[4].SetActive(false);
            }
            else if (counter <= 2f)
            {
                buttonArray[1].SetActive(true);

                buttonArray[0].SetActive(false);
                buttonArray[2].SetActive(false);
                buttonArray[3].SetActive(false);
                buttonArray[4].SetActive(false);
            }
            else if (counter <= 3f)
            {
                buttonArray[2].SetActive(true);

                buttonArray[1].SetActive(false);
                buttonArray[0].SetActive(false);
                buttonArray[3].SetActive(false);
                buttonArray[4].SetActive(false);
            }
            else if (counter <= 4f)
            {
                buttonArray[3].SetActive(true);

                buttonArray[1].SetActive(false);
                buttonArray[2].SetActive(false);
                buttonArray[0].SetActive(false);
                buttonArray[4].SetActive(false);
            }
            else if (counter > 4f)
            {
                buttonArray[4].SetActive(true);

                buttonArray[1].SetActive(false);
                buttonArray[2].SetActive(false);
                buttonArray[3].SetActive(false);
                buttonArray[0].SetActive(false);
            }
        }
    }
}
