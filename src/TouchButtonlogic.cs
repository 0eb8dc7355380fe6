/*
 * Turns pressing and holding a speed button into a stepped, shared speed value. UI events call
 * SpeedButtonDown and SpeedButtonUp to set SpeedBool. Update then moves timeGame up or down at
 * twice the smoothed frame time and maps it to a speed step.
 */
using UnityEngine;

public class TouchButtonlogic : MonoBehaviour {
    public float timeGame;
    /// <summary>
    /// Static, so one value is shared by every instance, and Start resets it to 0.
    /// </summary>
    public static float speed =0;
    public bool SpeedBool;
    // Use this for initialization
    void Start ()
    {
        speed = 0;	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (!SpeedBool)
        {
            // The decrement runs while timeGame is at least 0, so it can stop just below zero, for
            // example at -0.01. Its last pass was at 0.5 or below, so speed stays 0.
            if (timeGame >= 0)
            {
                timeGame -= (Time.smoothDeltaTime) * 2;
                if (timeGame <= 0.5f)
                {
                    speed = 0;
                }
                // Each frame ends with 0 at 0.5 or below, 4 up to 0.7, 6 up to 1, 8 up to 2 and
                // 12 up to 3. Above 3, speed keeps its last value. Holding from 0 reaches 3 after
                // 1.5 s.
                else if (timeGame <= 0.7f)
                {
                    speed = 4;
                }
                else
                if (timeGame <= 1f)
                {
                    speed = 6;
                }
                else
                if (timeGame <= 2f)
                {
                    speed = 8;
                }else if (timeGame <= 3)
                {
                    speed = 12;
                }
            }
        }
        else if (SpeedBool)
        {
            // While held, timeGame rises until it passes 5. Between 3 and 5 no branch matches, so
            // speed keeps the 12 it was given below 3.
            if (timeGame <= 5f)
            {
                timeGame += (Time.smoothDeltaTime) * 2;
                if (timeGame <= 0.5f)
                {
                    speed = 0;
                }
                else if (timeGame <= 0.7f)
                {
                    speed = 4;
                }
                else
               if (timeGame <= 1f)
                {
                    speed = 6;
                }
                else
                if (timeGame <= 2f)
                {
                    speed = 8;
                }
                else if (timeGame <= 3)
                {
                    speed = 12;
                }
            }
        }
    }
    public void SpeedButtonUp()
    {
        SpeedBool = false;
    }
    public void SpeedButtonDown()
    {
        SpeedBool = true;
    }
}
