/*
 * Shows a rating panel on some enables, with button handlers that open the store page or hide it.
 */
using UnityEngine;

public class RateUs_Script : MonoBehaviour
{
    public static int counterRate;
    public GameObject gos_RateUs;

    private void OnEnable()
    {
        // The static count is shared by every instance and checked before incrementing, so counts
        // 3, 6 and 9 (the 4th, 7th and 10th enables) show the panel.
        if (counterRate % 3 == 0 && counterRate != 0)
        {
            gos_RateUs.SetActive(true);
        }
        else
        {
            gos_RateUs.SetActive(false);
        }
        counterRate++;
    }
    public void RateMe()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        gos_RateUs.SetActive(false);
    }
    public void Later()
    {
        gos_RateUs.SetActive(false);
    }
    public void rate()
    {
        gos_RateUs.SetActive(true);
    }
}
