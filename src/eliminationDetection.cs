/*
 * In QuickRace mode only, calls into LapSystem to eliminate whoever enters this trigger as the
 * TotalCyclesAtThisPoint-th entrant.
 */
using UnityEngine;

public class eliminationDetection : MonoBehaviour
{

    public LapSystem lapsystem;
    public int TotalCyclesAtThisPoint;
    public int cycleCOunter;
    bool playerPassed;
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetString("mode").Equals("QuickRace"))
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        cycleCOunter++;
        if (lapsystem == null)
        {
            lapsystem = FindObjectOfType<LapSystem>();
        }

        if (other.name.Contains("Player"))
        {
            playerPassed = true;

            if (cycleCOunter == TotalCyclesAtThisPoint)
            {
                lapsystem.eliminatePlayer();
            }
        }
        else
        {

            // An AI that lands on the target before the player has passed is spared, and the count
            // is stepped back. With a target of 3, each later AI lands on 3 again until the player
            // passes.
            if (cycleCOunter == TotalCyclesAtThisPoint && playerPassed)
            {

                lapsystem.eliminateAi(other.gameObject);
            }

            if (cycleCOunter == TotalCyclesAtThisPoint && !playerPassed)
            {

				cycleCOunter--;

            }


        }



    }
}
