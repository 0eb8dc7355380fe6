/*
 * Start clears the Knockout flag and the shared Counter and caches the object tagged "Player". off
 * hides the three P_ objects.
 */
using UnityEngine;

public class Knockout_Cycle : MonoBehaviour
{
    public static int Counter;
    public bool Knockout;
    public GameObject Dalmatian;
    public GameObject dog1;
    public GameObject Chart;
    public GameObject Dobermann;
    public GameObject Dobermann1;
    public GameObject P_One;
    public GameObject P_two;
    public GameObject P_three;
    GameObject Dogplayer;
    // Start is called before the first frame update
    void Start()
    {
        Knockout = false;
        // Counter is static and shared by every instance, so each Start resets it to 0 for all of
        // them.
        Counter = 0;
        Dogplayer = GameObject.FindGameObjectWithTag("Player");
    }
    void off()
    {
        P_One.SetActive(false);
        P_two.SetActive(false);
        P_three.SetActive(false);
    }
}
