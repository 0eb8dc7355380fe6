using UnityEngine;

/// <summary>
/// Purchase confirmation popup. PlayerSelection_Script sets BIKECost before it opens the popup; the
/// bike bought is the one on show, PlayerSelection_Script.BIKEIndex.
/// </summary>
public class buyPopUP : MonoBehaviour
{
    public static int BIKECost;
    public GameObject dogSelection; //bike selection panel
    public GameObject selectionbikes;

    ///<summary>
    ///Method for buttons onclick.
    /// </summary>
    /// <param name="btnName">Name of button</param>
    public void BtnController(string btnName)
    {
        switch (btnName)
        {
            case "Yes":
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - BIKECost);
                PlayerPrefs.SetInt("isBIKE" + PlayerSelection_Script.BIKEIndex + "Purchased", 1);
                goto case "No";
            case "No":
                gameObject.SetActive(false);
                dogSelection.SetActive(true);
                selectionbikes.SetActive(true);
                break;
        }
    }
}
