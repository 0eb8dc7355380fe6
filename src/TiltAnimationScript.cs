/*
 * Drives the Animator on this object's first child from trigger contacts, choosing what to play by
 * substrings of the other object's name. A name with "Left" or "Right" plus "on" starts a bend,
 * and one without "on" resets. A name with "Acrobe" plays one of four random states and resets 1.5
 * s later. DisableAnim is the common return to the ride loop, and gameover and boost are public
 * entry points.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class TiltAnimationScript : MonoBehaviour
{
	public Transform firstChild;

	public int rand;

	public Animator animator;

	private void Start()
	{
		// Child 0 and its Animator are cached once, so a trigger that fires before Start has run
		// sees a null firstChild and returns.
		firstChild = transform.GetChild(0);
		animator = firstChild.GetComponent<Animator>();
	}

	private void OnTriggerEnter(Collider other)
	{
		// The integer Range has an exclusive upper bound, so rand is 0 to 3, matching the four
		// branches below.
		rand = Random.Range(0, 4);
		if (firstChild == null)
		{
			return;
		}
		// The name checks are case-sensitive and not exclusive, so one name can match both a bend
		// branch and the Acrobe branch.
		if (other.GetComponent<Collider>().name.Contains("Left"))
		{
			if (other.GetComponent<Collider>().name.Contains("on"))
			{
				animator.SetBool("RideLoop_Medium_01", false);
				animator.SetBool("LeftBend_02", true);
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
				animator.SetBool("RideLoop_Medium_01", false);
				animator.SetBool("RightBend_02", true);
			}
			else
			{
				DisableAnim();
			}
		}
		if (!other.GetComponent<Collider>().name.Contains("Acrobe"))
		{
			return;
		}
		animator.SetBool("RideLoop_Medium_01", false);
		if (rand == 0)
		{
			animator.SetBool("Acrobat_02", true);
		}
		if (rand == 1)
		{
			animator.SetBool("Acrobat_03", true);
		}
		if (rand == 2)
		{
			animator.SetBool("Disappointment_01", true);
		}
		if (rand == 3)
		{
			// With rand 3 the ride loop is simply switched back on, so no trick plays.
			animator.SetBool("RideLoop_Medium_01", true);
		}
		// The reset is delayed by name, so DisableAnim must keep this exact method name.
		Invoke("DisableAnim", 1.5f);
	}

	private void DisableAnim()
	{
		animator.SetBool("Acrobat_02", false);
		animator.SetBool("Acrobat_03", false);
		animator.SetBool("Disappointment_01", false);
		animator.SetBool("LeftBend_02", false);
		animator.SetBool("RightBend_02", false);
		animator.SetBool("RideLoop_Medium_01", true);
	}

	public void gameover()
	{
		animator.SetBool("LeftBend_02", false);
		animator.SetBool("RightBend_02", false);
		animator.SetBool("RideLoop_Medium_01", false);
		animator.SetBool("gameover", true);
		// These lines assume an AIAnimator on this same object; they stop it and mark it as
		// finished.
		transform.GetComponent<AIAnimator>().gameover = true;
		transform.GetComponent<AIAnimator>().speed = 0f;
	}

	public void boost()
	{
		animator.SetBool("RideLoop_Medium_01", false);
		animator.SetBool("Acrobat_02", true);
		Invoke("DisableAnim", 1.5f);
	}
}
