/*
 * Activates the cycle at the selected BIKEIndex and sets its PlayerAnimator boostSpeed from
 * speedBoost, which needs an entry per bike.
 */
using UnityEngine;

public class PlayerCycleActive : MonoBehaviour {

    public GameObject[] PlayerCycle;

    public float[] speedBoost = { 0.30f, 0.32f, 0.34f, 0.36f };

    private void Awake()
    {
        PlayerCycle[PlayerSelection_Script.BIKEIndex].SetActive(true);
        PlayerCycle[PlayerSelection_Script.BIKEIndex].GetComponent<PlayerAnimator>().boostSpeed = speedBoost[PlayerSelection_Script.BIKEIndex];
    }
}
