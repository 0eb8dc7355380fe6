using UnityEngine;
using UnityEngine.SceneManagement;
public class PanelFadeOut : MonoBehaviour
{
    //public object
    public GameObject fade;

    //fade in first when changing panel
	void Start ()
    {
        // Turns on the fade object when the panel first starts.
        fade.SetActive(true);
	}
}
