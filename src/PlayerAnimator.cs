/*
 * Moves the rider along a spline and drives its pedalling feedback. Start stores the tuned speed
 * as initial_speed, drops speed close to zero and, in Tournament mode, shows the minimap and
 * disables the component. FixedUpdate consumes the rotating flag set from outside, advances
 * passedTime by speed, places the rider from it and fires up to three audience sounds at fixed
 * progress points. Update turns counter into a lit-button bar, derives speed from counter or from
 * the boost, and raises counter while the shared increaseCycleSpeed flag is set or lets it drain
 * otherwise, so pedal turns push speed up between physics steps.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerAnimator : MonoBehaviour
{

    /// <summary>
    /// Becomes the minimap slider's maximum in Tournament mode, where the slider shows raw
    /// passedTime against it.
    /// </summary>
    [SerializeField]
    public float maxValueForMinimap;
    public WrapMode wrapMode = WrapMode.Once;
    public Image playerImage;
    /// <summary>
    /// Start turns the inspector value plus 0.005 into initial_speed, and from then on Update
    /// recomputes speed every frame.
    /// </summary>
    [SerializeField]
    public float speed = 1f;

    public float speedAdded = 1f;


    public Animator playerAnim;

    public ParticleSystem boostParticle;
    public Spline spline;
    public float cycleSpeed;
    /// <summary>
    /// Progress along the spline, wrapped into 0 to 1 by wrapMode before use, growing by deltaTime
    /// times 0.8 times speed each physics step.
    /// </summary>
    public float passedTime;
    /// <summary>
    /// Added to passedTime only for the orientation lookup, so the rider takes the orientation of a
    /// shifted point on the spline.
    /// </summary>
    public float rotationOffset;

    public bool isCollide;
    /// <summary>
    /// Update indexes entries 0 to 10 directly, so this must hold at least eleven objects.
    /// </summary>
    public GameObject[] buttonArray;
    private GameObject[] audio1Resources;
    private GameObject[] audio2Resources;

    public float timeGame;
    public bool SpeedBool;
    /// <summary>
    /// Static, so it is shared by every PlayerAnimator: FixedUpdate sets it when a pedal turn
    /// arrives, and the first Update that reads it while not boosting clears it.
    /// </summary>
    public static bool increaseCycleSpeed = false;
    int rand;
    int round;

    /// <summary>
    /// Pedalling level that drives both the button bar and speed; it climbs 30 per second while
    /// turns arrive, drains 0.5 per second otherwise, and is pinned at 11 while boosting or while
    /// speed is above initial_speed.
    /// </summary>
    public float counter;
    public bool rotating;
    /// <summary>
    /// Cruising speed captured in Start; speed maps onto 0 to initial_speed as counter goes from 0
    /// to 11.
    /// </summary>
    public float initial_speed;
    /// <summary>
    /// Fraction added during a boost, e.g. 0.3 gives 1.3 times initial_speed; PlayerCycleActive
    /// overwrites it per bike.
    /// </summary>
    public float boostSpeed = 0.3f;
    public bool speedBoost;

    public bool isTournament;

    /// <summary>
    /// In Tournament mode, false runs the rider from the spline's end towards its start.
    /// </summary>
    public bool rightside;
    public Slider minimap;
    public bool enabledAudioSource;

    //audio
    public bool audio1;
    /// <summary>
    /// audio1 to audio3 record which of the three audience sounds have played; FixedUpdate sets
    /// them in that order.
    /// </summary>
    public bool audio2;
    public bool audio3;



    private void Awake()
    {
        // Outside Tournament mode the player's image is shown with its child Text labelled You.
        if(PlayerPrefs.GetString("mode") != "Tournament")
        {
            playerImage.gameObject.SetActive(true);
            playerImage.transform.GetComponentInChildren<Text>().text = "You";
        }


    }



    // Use this for initialization
    void Start()
    {
        
        // The 0.005 is added before initial_speed is captured, so it becomes part of the cruising
        // speed.
        speed += 0.005f;
        boostParticle.Stop();
        playerAnim = transform.GetChild(0).GetComponent<Animator>();
        audio2Resources = GameObject.FindGameObjectsWithTag("AudioFootball");
        audio1Resources = GameObject.FindGameObjectsWithTag("AudioCheer");
        // AudioSwitching first runs after 6 seconds, then every 10, and only picks a new rand.
        InvokeRepeating("AudioSwitching", 6, 10f);
        counter = 0f;
        initial_speed = speed;
        
        // Speed starts almost at rest; because 0.000012 is below initial_speed, the first Update
        // rebuilds it from counter.
        speed = 0.0000120f;

        if (PlayerPrefs.GetString("mode") == "Tournament")
        {
            
            minimap.gameObject.SetActive(true);
            minimap.maxValue = maxValueForMinimap;
            minimap.value = 0;
            isTournament = true;
            // The key is built from the tournament number, e.g. tournament 2 reads round2, and one
            // is added to it.
            round = PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament")) + 1;
            // Disabling the component stops Update and FixedUpdate until something enables it
            // again, so the rider stays where it is.
            enabled = false;

        }

    }
    private void OnEnable()
    {
    }
    void AudioSwitching()
    {
        rand = Random.Range(0, 2);
    }


    /// <summary>
    /// When rand is 0, disables the AudioSource on every AudioCheer object, waits 8 seconds, then
    /// re-enables them if rand is still 0.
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
        // A pedal turn is consumed once per physics step: it marks SpeedBool for this step and
        // raises the shared flag that Update turns into counter gain.
        if (rotating == true)
        {
            SpeedBool = true;
            rotating = false;
            increaseCycleSpeed = true;
        }
        else
        {
            SpeedBool = false;
        }

        // Example: speed 1.005 with a 0.02 s step adds about 0.016, so progress from 0 to 1 takes
        // about 62 seconds.
        passedTime += Time.deltaTime * (speed * 0.8f);

        // Each pass sets only the first unset flag, so a jump past several marks plays one sound
        // per physics step until the passed marks are used up; at most three sounds ever play.
        if((passedTime > 0.21f && !audio1) || (passedTime > 0.381f && !audio2) || (passedTime > 0.621f && !audio3))
        {
            audiomanager.ad.audienceSound();
            if(!audio1)
            {
                audio1 = true;
            }else if(!audio2)
            {
                audio2 = true;
            }else if(!audio3)
            {
                audio3 = true;
            }
        }

        if (isTournament)
        {
            // The minimap gets raw passedTime, not the wrapped value.
            minimap.value = passedTime;

        }

        if (isTournament)
        {
            if (rightside)
            {

                // Rotation is set before position because the sideways offset uses transform.right
                // from the new rotation; half the spline's custom value is subtracted along it.
                float normalizedValue = SplineUtilities.SplineUtils.WrapValue(passedTime, 0.0f, 1.0f, wrapMode);
                transform.rotation = spline.GetOrientationOnSpline(SplineUtilities.SplineUtils.WrapValue(passedTime + rotationOffset, 0.0f, 1.0f, wrapMode));
                transform.position = spline.GetPositionOnSpline(normalizedValue) - (transform.right * spline.GetCustomValueOnSpline(normalizedValue) * 0.5f);
            }
            else
            {
                // Mirrored run: position uses 1 minus the wrapped progress, e.g. passedTime 0.25
                // places the rider at 0.75, and orientation is sampled at the negated progress and
                // offset.
                float normalizedValue = 1 - SplineUtilities.SplineUtils.WrapValue(passedTime, 0.0f, 1.0f, wrapMode);
                transform.rotation = spline.GetOrientationOnSpline(SplineUtilities.SplineUtils.WrapValue(-(passedTime) + -(rotationOffset), 0.0f, 1.0f, wrapMode));
                transform.position = spline.GetPositionOnSpline(normalizedValue) - (transform.right * spline.GetCustomValueOnSpline(normalizedValue) * 0.5f);


            }

        }
        else
        {
            // Outside tournaments placement is the same as in the rightside branch.
            float normalizedValue = SplineUtilities.SplineUtils.WrapValue(passedTime, 0.0f, 1.0f, wrapMode);
            transform.rotation = spline.GetOrientationOnSpline(SplineUtilities.SplineUtils.WrapValue(passedTime + rotationOffset, 0.0f, 1.0f, wrapMode));
            transform.position = spline.GetPositionOnSpline(normalizedValue) - (transform.right * spline.GetCustomValueOnSpline(normalizedValue) * 0.5f);

        }
    }
        
    /// <summary>
    /// Sets the same shared flag that FixedUpdate raises on a pedal turn.
    /// </summary>
    private void IncreaseCycleSpeed()
    {
        increaseCycleSpeed = true;
    }
    // Update is called once per frame
    void Update()
    {
        // Lights indicators 0 up to the ceiling of counter minus 1 and hides the rest, e.g.
        // counter 3.5 lights 0 to 3; counter at or below 1, including 0, still lights index 0, and
        // above 10 all eleven are lit.
        if (counter <= 1f)
        {
            buttonArray[0].SetActive(true);
            buttonArray[1].SetActive(false);
            buttonArray[2].SetActive(false);
            buttonArray[3].SetActive(false);
            buttonArray[4].SetActive(false);
            buttonArray[5].SetActive(false);
            buttonArray[6].SetActive(false);
            buttonArray[7].SetActive(false);
            buttonArray[8].SetActive(false);
            buttonArray[9].SetActive(false);
            buttonArray[10].SetActive(false);
        }
        else if (counter <= 2f) {
            buttonArray[1].SetActive(true);
            buttonArray[0].SetActive(true);
            buttonArray[2].SetActive(false);
            buttonArray[3].SetActive(false);
            buttonArray[4].SetActive(false);
            buttonArray[5].SetActive(false);
            buttonArray[6].SetActive(false);
            buttonArray[7].SetActive(false);
            buttonArray[8].SetActive(false);
            buttonArray[9].SetActive(false);
            buttonArray[10].SetActive(false);
        }
        else if (counter <= 3f) {
            buttonArray[2].SetActive(true);
            buttonArray[1].SetActive(true);
            buttonArray[0].SetActive(true);
            buttonArray[3].SetActive(false);
            buttonArray[4].SetActive(false);
            buttonArray[5].SetActive(false);
            buttonArray[6].SetActive(false);
            buttonArray[7].SetActive(false);
            buttonArray[8].SetActive(false);
            buttonArray[9].SetActive(false);
            buttonArray[10].SetActive(false);
        }
        else if (counter <= 4f) {
            buttonArray[3].SetActive(true);
            buttonArray[1].SetActive(true);
            buttonArray[2].SetActive(true);
            buttonArray[0].SetActive(true);
            buttonArray[4].SetActive(false);
            buttonArray[5].SetActive(false);
            buttonArray[6].SetActive(false);
            buttonArray[7].SetActive(false);
            buttonArray[8].SetActive(false);
            buttonArray[9].SetActive(false);
            buttonArray[10].SetActive(false);
        }
        else if (counter <= 5f) {
            buttonArray[4].SetActive(true);
            buttonArray[1].SetActive(true);
            buttonArray[2].SetActive(true);
            buttonArray[3].SetActive(true);
            buttonArray[0].SetActive(true);
            buttonArray[5].SetActive(false);
            buttonArray[6].SetActive(false);
            buttonArray[7].SetActive(false);
            buttonArray[8].SetActive(false);
            buttonArray[9].SetActive(false);
            buttonArray[10].SetActive(false);
        }
        else if (counter <= 6f) {
            buttonArray[3].SetActive(true);
            buttonArray[1].SetActive(true);
            buttonArray[2].SetActive(true);
            buttonArray[0].SetActive(true);
            buttonArray[4].SetActive(true);
            buttonArray[5].SetActive(true);
            buttonArray[6].SetActive(false);
            buttonArray[7].SetActive(false);
            buttonArray[8].SetActive(false);
            buttonArray[9].SetActive(false);
            buttonArray[10].SetActive(false);
        }
        else if (counter <= 7f) {
            buttonArray[4].SetActive(true);
            buttonArray[1].SetActive(true);
            buttonArray[2].SetActive(true);
            buttonArray[3].SetActive(true);
            buttonArray[0].SetActive(true);
            buttonArray[5].SetActive(true);
            buttonArray[6].SetActive(true);
            buttonArray[7].SetActive(false);
            buttonArray[8].SetActive(false);
            buttonArray[9].SetActive(false);
            buttonArray[10].SetActive(false);
        }
        else if (counter <= 8f) {
            buttonArray[3].SetActive(true);
            buttonArray[1].SetActive(true);
            buttonArray[2].SetActive(true);
            buttonArray[0].SetActive(true);
            buttonArray[4].SetActive(true);
            buttonArray[5].SetActive(true);
            buttonArray[6].SetActive(true);
            buttonArray[7].SetActive(true);
            buttonArray[8].SetActive(false);
            buttonArray[9].SetActive(false);
            buttonArray[10].SetActive(false);
        }
        else if (counter <= 9f) {
            buttonArray[4].SetActive(true);
            buttonArray[1].SetActive(true);
            buttonArray[2].SetActive(true);
            buttonArray[3].SetActive(true);
            buttonArray[0].SetActive(true);
            buttonArray[5].SetActive(true);
            buttonArray[6].SetActive(true);
            buttonArray[7].SetActive(true);
            buttonArray[8].SetActive(true);
            buttonArray[9].SetActive(false);
            buttonArray[10].SetActive(false);
        }
        else if (counter <= 10f) {
            buttonArray[3].SetActive(true);
            buttonArray[1].SetActive(true);
            buttonArray[2].SetActive(true);
            buttonArray[0].SetActive(true);
            buttonArray[4].SetActive(true);
            buttonArray[5].SetActive(true);
            buttonArray[6].SetActive(true);
            buttonArray[7].SetActive(true);
            buttonArray[8].SetActive(true);
            buttonArray[9].SetActive(true);
            buttonArray[10].SetActive(false);
        }
        else if (counter > 10f) {
            buttonArray[4].SetActive(true);
            buttonArray[1].SetActive(true);
            buttonArray[2].SetActive(true);
            buttonArray[3].SetActive(true);
            buttonArray[0].SetActive(true);
            buttonArray[5].SetActive(true);
            buttonArray[6].SetActive(true);
            buttonArray[7].SetActive(true);
            buttonArray[8].SetActive(true);
            buttonArray[9].SetActive(true);
            buttonArray[10].SetActive(true);
        }

        // In the riding loop the animation plays at speed's fraction of initial_speed, clamped to
        // 0 to 1, e.g. half speed plays at 0.5; other states play at normal rate.
        if (playerAnim.GetCurrentAnimatorStateInfo(0).IsName("RideLoop_Medium_01"))
        {
            playerAnim.speed = Mathf.Lerp(0f, 1f, Mathf.InverseLerp(0f, initial_speed, speed));
        }
        else 
        {
            playerAnim.speed = 1;
        }

        if (!speedBoost)
        {
            // Speed tracks counter linearly, counter 5.5 giving half of initial_speed, and counter
            // above 11 clamps to full speed.
            if (speed <= initial_speed)
            {
                speed = Mathf.Lerp(0f, initial_speed,
                            Mathf.InverseLerp(0f, 11f, counter));
            }

            else
            {
                // Above initial_speed, as after a boost ends, speed decays 0.1 per second while
                // counter stays at 11, so the linear mapping resumes at full speed once speed
                // falls back.
                speed -= Time.deltaTime * 0.100f;
                counter = 11f;
            }
        } else
        {
            // A boost fixes speed at initial_speed times one plus boostSpeed and keeps counter at
            // 11 so the bar stays full.
            speed = initial_speed + (initial_speed * boostSpeed) ;
            counter = 11f;
        }
        if (increaseCycleSpeed && !speedBoost)
        { 
        // Gain only applies while counter is at or below 11, so it can overshoot slightly, e.g.
        // 10.9 plus 0.6 on a 0.02 s frame reaches 11.5.
        if (counter <= 11f)
        {
                counter += 30f * Time.deltaTime;
        }
            increaseCycleSpeed = false;
        }
        else if (!speedBoost)
        {
            if (counter > 0f)
        {
                    // Without turns the bar empties from 11 in about 22 seconds.
                    counter -= Time.deltaTime * 0.5f;
        }
        }

    }

}
