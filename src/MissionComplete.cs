/*
 * Pays a tournament bonus each time this object is enabled. If the saved completedround for the
 * current tournament index equals 5, indices 0 to 4 add 1000 to 5000 coins to TotalCoins, and
 * missionCompleteBonus holds the amount paid, or 0 otherwise.
 */
using UnityEngine;

public class MissionComplete : MonoBehaviour
{
    /// <summary>
    /// Stays zero unless one of the five branches below matches.
    /// </summary>
    public static int missionCompleteBonus;
    void OnEnable()
    {
        //Reset the missionCompleteBonus to Zero
        missionCompleteBonus = 0;
        //Calculate the activate time of bomb
        int calculateBonusRangeFromActiveTime = (int)BombDisposeTimer.activationTime;
        // completedround - 1 == 4 means completedround is 5. The bonus is (index + 1) * 1000, so
        // index 2 pays 3000; any other index or count pays nothing.
        if (PlayerPrefs.GetInt("completedround" + PlayerPrefs.GetInt("tournament")) - 1 == 4
            && PlayerPrefs.GetInt ("tournament") == 0)
        {
            missionCompleteBonus = 1000;
            // The bonus is added again on every enable that meets the condition.
            PlayerPrefs.SetInt ("TotalCoins", (PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus));
        }
        else if (PlayerPrefs.GetInt("completedround" + PlayerPrefs.GetInt("tournament")) - 1 == 4
            && PlayerPrefs.GetInt("tournament") == 1)
        {
            missionCompleteBonus = 2000;
            PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus));
        }
        else if (PlayerPrefs.GetInt("completedround" + PlayerPrefs.GetInt("tournament")) - 1 == 4
            && PlayerPrefs.GetInt("tournament") == 2)
        {
            missionCompleteBonus = 3000;
            PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus));
        }
        else if (PlayerPrefs.GetInt("completedround" + PlayerPrefs.GetInt("tournament")) - 1 == 4
            && PlayerPrefs.GetInt("tournament") == 3)
        {
            missionCompleteBonus = 4000;
            PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus));
        }
        else if (PlayerPrefs.GetInt("completedround" + PlayerPrefs.GetInt("tournament")) - 1 == 4
           && PlayerPrefs.GetInt("tournament") == 4)
        {
            missionCompleteBonus = 5000;
            PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus));
        }
    }
}
