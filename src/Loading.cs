using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
	//function for loading the screen before gameplay
	IEnumerator Start()
	{
		// Waits 2 s so the loading screen is visible, then loads whichever scene
		// LevelSelection_Script last stored.
		yield return new WaitForSeconds(2.0f);
		SceneManager.LoadSceneAsync(LevelSelection_Script.loadedLevelName);
	}
}
