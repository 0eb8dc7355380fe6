/*
 * At scene start, activates one track object chosen from the "mode" preference. QuickRace picks
 * one of the four track sets at random and activates its element 3. Tournament picks the set by
 * tournament index and, through EnableTrack, activates the element at the stored round index.
 * Tournament 4 instead picks the set from the round number.
 */
using UnityEngine;

public class TrackLoader : MonoBehaviour
{

    public GameObject[] t1Tracks;
    public GameObject[] t2Tracks;
    public GameObject[] t3Tracks;
    public GameObject[] t4Tracks;
    public static TrackLoader instance;
    public GameObject[] endPoints;
    void Start()
    {
        if (PlayerPrefs.GetString("mode").Equals("QuickRace"))
        {

            // The integer overload of Random.Range excludes its maximum, so this yields 0 to 3.
            // Each set must have at least four entries.
            switch (Random.Range(0, 4))
            {
                case 0:
                    t1Tracks[3].SetActive(true);
                    break;
                case 1:
                    t2Tracks[3].SetActive(true);
                    break;
                case 2:
                    t3Tracks[3].SetActive(true);
                    break;
                case 3:
                    t4Tracks[3].SetActive(true);
                    break;
                default:
                    break;
            }
        }
        if (PlayerPrefs.GetString("mode").Equals("Tournament"))
        {
            switch (PlayerPrefs.GetInt("tournament", 0))
            {
                case 0:
                    EnableTrack(t1Tracks);
                    break;
                case 1:
                    EnableTrack(t2Tracks);
                    break;
                case 2:
                    EnableTrack(t3Tracks);
                    break;
                case 3:
                    EnableTrack(t4Tracks);
                    break;
                case 4:
                    // For tournament 4, round r selects set r+1, and EnableTrack then indexes that
                    // set by r too, so round 2 activates t3Tracks[2]. Rounds outside 0 to 3
                    // activate nothing.
                    if (PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament", 0)) == 0)
                    {
                        EnableTrack(t1Tracks);
                    }
                    else
                    if (PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament", 0)) == 1)
                    {
                        EnableTrack(t2Tracks);
                    }
                    else
                    if (PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament", 0)) == 2)
                    {
                        EnableTrack(t3Tracks);
                    }
                    else
                    if (PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament", 0)) == 3)
                    {
                        EnableTrack(t4Tracks);
                    }
                    break;
                default:
                    break;
            }

        }
    }


    public void EnableTrack( GameObject[] tracks)
    {
        // The index is the stored round for the current tournament, which is 0 when the key is
        // missing. The array must have more entries than that round number.
        tracks[PlayerPrefs.GetInt("round" + PlayerPrefs.GetInt("tournament", 0))].SetActive(true);
    }
    public void DisableTrack(int trackIndex)
    {

    }
}
