/*
 * Moves a computer-controlled rider along a spline. Each physics step it nudges speed toward a
 * per-rider limit and toward the player's progress, then advances a progress value. It places and
 * turns the rider on the spline from that value. A self-timed boost holds speed 20% above the
 * limit for three seconds. In tournament mode a minimap slider mirrors progress, and eliminated
 * reorders the name images in the standings.
 */
using DG.Tweening;
using SplineUtilities;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AIAnimator : MonoBehaviour {
	public Slider[] y_posForMinimap;
	public int indexForYposMinMap;
	public Image playerImage;
	public WrapMode wrapMode = WrapMode.Once;
	public Spline spline;

	public float maxValueForMinimap;
	public Slider minimap;

	public float speed;
	public float offSet;
	public float rotationOffset;
	public float passedTime;
	private float limit;
	private float speedBoost;
	private bool speedBoostBool;
	public bool gameover;
	public bool isTournament;
	public bool rightside;

	public PlayerAnimator player;

	public Animator anim;
	private int laps;
	private int round;
	public ParticleSystem boostparticle;
	private bool canPlay;

	private string[] playername = new string[] { "David", "John", "Allen", "Mark" };


	void Awake () {

		// Only indices 0 to 3 have a name in playername; higher indices keep the object's existing
		// name.
		if (indexForYposMinMap < 4)
			gameObject.name = playername[indexForYposMinMap];
		if (PlayerPrefs.GetString ("mode") != "Tournament") {
			playerImage.gameObject.SetActive (true);
			playerImage.transform.GetComponentInChildren<Text> ().text = gameObject.name;
		}
	}
	void Start () {
		boostparticle.Stop ();
		// Stores the configured speed plus 0.0048 as the cap, then starts almost at rest; for
		// example, a configured 0.01 gives a limit of 0.0148.
		speed += 0.0048f;
		limit = speed;
		speed = 0.00001f;
		player = FindObjectOfType<PlayerAnimator> ();
		laps = 0;
		anim = transform.GetComponentInChildren<Animator> ();

		if (PlayerPrefs.GetString ("mode") == "Tournament") {
			isTournament = true;
			round = PlayerPrefs.GetInt ("round" + PlayerPrefs.GetInt ("tournament")) + 1;
			if(round % 2 == 0){
			}
			// Turns the component off, so FixedUpdate does not run in tournaments until something
			// enables it again.
			enabled = false;
			if (indexForYposMinMap < 4)
				minimap = y_posForMinimap [indexForYposMinMap];
			minimap.gameObject.SetActive (true);
			minimap.maxValue = maxValueForMinimap;
			minimap.value = 0;
		} else {

		}
	}
	/// <summary>
	/// Walks siblings 1 to 4 of this rider's image. Once its own image is passed, each later
	/// sibling that is not black moves up 25 units. This image then takes the last shifted slot and
	/// turns black.
	/// </summary>
	public void eliminated(){
		Vector3 lastSlot = new Vector3 (0, 0, 0);
		bool foundSelf = false;
		bool shifted = false;
		for (int i = 1; i < 5; i++) {
			if (foundSelf == true) {
				if (playerImage.transform.parent.GetChild (i).GetComponent<Image> ().color != Color.black) {
					shifted = true;
					Debug.Log ("in if elimination");
					lastSlot = playerImage.transform.parent.GetChild (i).localPosition;
					playerImage.transform.parent.GetChild (i).DOLocalMoveY (playerImage.transform.parent.GetChild (i).localPosition.y +25, 0.2f);
				}
			}
			if(playerImage.transform.name == playerImage.transform.parent.GetChild(i).name)
			{
				Debug.Log ("image is matched");
				foundSelf = true;
			}
		}
		if (shifted) {
			playerImage.transform.DOLocalMove (lastSlot, 0.2f);
		}
		playerImage.color = Color.black;
	}
	void FixedUpdate () {
		if (gameover)
			return;
		// Animation playback follows speed as a fraction of limit; half the limit plays at 0.5.
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("RideLoop_Medium_01"))
			anim.speed = Mathf.Lerp (0, 1, Mathf.InverseLerp (0, limit, speed));
		
		if (!speedBoostBool) {
			if (player != null) {
				// Catch-up: a rider behind the player speeds up by a random amount, and a rider
				// ahead slows by exactly 0.00001, since both bounds of that range are equal.
				if (player.passedTime > passedTime)
					speed += Random.Range (0.00002f, 0.00004f);
				else if (player.passedTime < passedTime)
					speed -= Random.Range (0.00001f, 0.00001f);
			}

			// Acceleration grows in steps across each third of the limit; above the limit speed
			// drops by 0.000035 per step.
			if (speed < limit && speed < limit / 3)
				speed += Random.Range (0.00002f, 0.00003f);
			else if (speed < limit && speed < 2 * (limit / 3))
				speed += Random.Range (0.00003f, 0.00004f);
			else if (speed < limit && speed < 3 * (limit / 3))
				speed += Random.Range (0.00004f, 0.00005f);
			else if (speed > limit)
				speed -= 0.000035f;
			else if (speed < limit)
				speed += 0.000015f;
			
			if (speedBoost < 1) {
				// The charge gains 0.05 per second, so a boost is scheduled about every 20
				// seconds. It stays at or above 1 until the timer resets it, which stops repeat
				// triggers.
				speedBoost += Time.deltaTime * 0.05f;
				if (speedBoost >= 1) {
					speedBoostfun ();
					transform.GetComponent<TiltAnimationScript> ().boost ();
				}
			}
		} else {
			speed = limit + limit * 0.2f;
		}
		
		// passedTime is spline progress; WrapValue keeps it in the 0 to 1 range according to
		// wrapMode.
		passedTime += Time.deltaTime * speed * 0.8f;

		if(isTournament)
			minimap.value = passedTime;

		
		float val;

		if(isTournament){
		if (rightside) {
					val = SplineUtils.WrapValue (passedTime + offSet, 0, 1, wrapMode);
					transform.rotation = spline.GetOrientationOnSpline (SplineUtils.WrapValue (passedTime + rotationOffset, 0, 1, wrapMode));
					// Shifts the rider sideways by half the spline's custom value at that point.
					transform.position = spline.GetPositionOnSpline (val) - transform.right * spline.GetCustomValueOnSpline (val) * 0.5f;
					
			} else {
					// Right-side riders run the spline in reverse: position uses 1 minus progress,
					// and orientation uses negated progress.
					val = 1-SplineUtils.WrapValue (passedTime + offSet, 0, 1, wrapMode);
					transform.rotation = spline.GetOrientationOnSpline (SplineUtils.WrapValue (-passedTime + - rotationOffset , 0, 1, wrapMode));
					transform.position = spline.GetPositionOnSpline (val) - transform.right * spline.GetCustomValueOnSpline (val) * 0.5f;

			} 
		}else{
			val = SplineUtils.WrapValue (passedTime + offSet, 0, 1, wrapMode);
			transform.rotation = spline.GetOrientationOnSpline (SplineUtils.WrapValue (passedTime + rotationOffset, 0, 1, wrapMode));
			transform.position = spline.GetPositionOnSpline (val) - transform.right * spline.GetCustomValueOnSpline (val) * 0.5f;

		}
	}
	public void speedBoostfun(){
		if (player == null)
			player = FindObjectOfType<PlayerAnimator> ();
		StartCoroutine (speedBoostTimer ());
	}
	void OnTriggerEnter(Collider col){
	}
	IEnumerator speedBoostTimer(){
		// Uses the integer overload, so the wait is 3 to 7 whole seconds.
		yield return new WaitForSeconds (Random.Range (3, 8));
		speedBoost = 0;
		speedBoostBool = true;
		boostparticle.Play ();
		yield return new WaitForSeconds (3);
		boostparticle.Stop ();
		speedBoostBool = false;
	}
}
