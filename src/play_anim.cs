/*
 * Holds the pedal animation clip at speed 0 from Start until Start_timer.padle_anim becomes true,
 * then plays it at normal speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class play_anim : MonoBehaviour
{
   Animation cycleAnim;//object for pedal animation

    void Start ()
    {
        cycleAnim = GetComponent<Animation>();
        cycleAnim["Bicycle_Racing_Animation-003"].speed = 0;
    }
	
	void Update()
    {
	    if(Start_timer.padle_anim == true)
        {
            GetComponent<Animation>().enabled = true;
            cycleAnim["Bicycle_Racing_Animation-003"].speed = 1;
        }
    }
}
