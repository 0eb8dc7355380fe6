/*
 * Runs a five-slot tournament carousel plus its unlock checks. Start snapshots each button's
 * position, scale and sibling index, and resetPos restores that snapshot on every enable. next and
 * prev step every button one slot with 0.3 s tweens, and each slot is identified only by its exact
 * x position. setTournamnent saves the mode and the tournament number to PlayerPrefs and opens the
 * round panel. Tournaments 2 to 4 first need bike 1 to 3 bought, otherwise the requirement panel
 * opens. gotoStore and UnlockTournament close this screen and open the store.
 */
#pragma warning disable 1591
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class tournamentHolder : MonoBehaviour
{
	public GameObject loading;

	public GameObject modeSelectPanel;

	public GameObject cycles;

	public GameObject storePanel;

	public GameObject RequirementPanel;

	/// <summary>
	/// tournamentPos, scale and siblingIndex are parallel to this array and must be at least as
	/// long.
	/// </summary>
	public Transform[] tournamentButtons;

	public Vector3[] tournamentPos;

	public Vector3[] scale;

	public int[] siblingIndex;

	public Image[] bicycles;

	public GameObject roundPanel;

	public GameObject[] tournamentLocker;

	public GameObject[] tournamentNormalText;

	private void Start()
	{
		// The layout is captured only once, so later edits to the buttons in the scene are not
		// picked up until the next load.
		for (int i = 0; i < tournamentButtons.Length; i++)
		{
			tournamentPos[i] = tournamentButtons[i].localPosition;
			scale[i] = tournamentButtons[i].localScale;
			siblingIndex[i] = tournamentButtons[i].GetSiblingIndex();
		}
	}

	private void Update()
	{
		// Escape closes the screen only while the round panel is hidden.
		if (Input.GetKeyUp(KeyCode.Escape) && !roundPanel.activeInHierarchy)
		{
			RequirementPanel.SetActive(false);
			gameObject.SetActive(false);
		}
	}

	public void next()
	{
		foreach (Transform t in tournamentButtons)
		{
			nextPanel(t);
		}
	}

	public void prev()
	{
		foreach (Transform t in tournamentButtons)
		{
			prevPanel(t);
		}
	}

	private void OnEnable()
	{
		// Unity calls OnEnable before Start on first activation, so that first reset uses whatever
		// values the three arrays already hold.
		resetPos();
		for (int i = 0; i < tournamentLocker.Length; i++)
		{
			// The key is built from i + 1, so index 0 reads "isBIKE1Purchased". A missing key
			// reads as 0 and leaves the tournament locked.
			if (PlayerPrefs.GetInt("isBIKE" + (i + 1) + "Purchased") == 1)
			{
				tournamentLocker[i].SetActive(false);
				tournamentNormalText[i].SetActive(true);
			}
			else
			{
				tournamentLocker[i].SetActive(true);
				tournamentNormalText[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Moves one button one slot forward: 0 to -150, -150 to -90, -90 to 90, 90 to 150, and 150
	/// back to 0. Exact float equality means a button still mid-tween matches no slot and is left
	/// where it is. Higher sibling indexes draw on top, so the centre slot gets 7.
	/// </summary>
	public void nextPanel(Transform t)
	{
		if (t.localPosition.x == 0f)
		{
			t.DOLocalMoveX(-150f, 0.3f);
			// DOFade takes alpha from 0 to 1, so 200/255 is about 0.78.
			t.GetComponent<Image>().DOFade(200f / 255f, 0.3f);
			t.DOScale(0.35f, 0.3f);
			t.SetSiblingIndex(4);
			return;
		}
		if (t.localPosition.x == -150f)
		{
			t.DOLocalMoveX(-90f, 0.3f);
			t.GetComponent<Image>().DOFade(150f / 255f, 0.3f);
			t.DOScale(0.3f, 0.3f);
			t.SetSiblingIndex(3);
			return;
		}
		if (t.localPosition.x == -90f)
		{
			// The jump from -90 to 90 passes the back of the ring, so fade and scale stay at their
			// small values.
			t.DOLocalMoveX(90f, 0.3f);
			t.SetSiblingIndex(2);
			return;
		}
		if (t.localPosition.x == 90f)
		{
			t.DOLocalMoveX(150f, 0.3f);
			t.GetComponent<Image>().DOFade(200f / 255f, 0.3f);
			t.DOScale(0.35f, 0.3f);
			t.SetSiblingIndex(5);
			return;
		}
		if (t.localPosition.x == 150f)
		{
			t.DOLocalMoveX(0f, 0.3f);
			t.GetComponent<Image>().DOFade(250f / 255f, 0.3f);
			t.SetSiblingIndex(7);
			t.DOScale(0.5f, 0.3f);
		}
	}

	/// <summary>
	/// Exact reverse of nextPanel: -150 to 0, -90 to -150, 90 to -90, 150 to 90, and 0 to 150.
	/// </summary>
	private void prevPanel(Transform t)
	{
		if (t.localPosition.x == -90f)
		{
			t.DOLocalMoveX(-150f, 0.3f);
			t.GetComponent<Image>().DOFade(200f / 255f, 0.3f);
			t.DOScale(0.35f, 0.3f);
			t.SetSiblingIndex(4);
			return;
		}
		if (t.localPosition.x == 90f)
		{
			t.DOLocalMoveX(-90f, 0.3f);
			t.SetSiblingIndex(3);
			return;
		}
		if (t.localPosition.x == 150f)
		{
			t.DOLocalMoveX(90f, 0.3f);
			t.GetComponent<Image>().DOFade(150f / 255f, 0.3f);
			t.DOScale(0.3f, 0.3f);
			t.SetSiblingIndex(2);
			return;
		}
		if (t.localPosition.x == 0f)
		{
			t.DOLocalMoveX(150f, 0.3f);
			t.GetComponent<Image>().DOFade(200f / 255f, 0.3f);
			t.DOScale(0.35f, 0.3f);
			t.SetSiblingIndex(5);
			return;
		}
		if (t.localPosition.x == -150f)
		{
			t.DOLocalMoveX(0f, 0.3f);
			t.GetComponent<Image>().DOFade(250f / 255f, 0.3f);
			t.DOScale(0.5f, 0.3f);
			t.SetSiblingIndex(7);
		}
	}

	/// <summary>
	/// The mode string is written for any number, but numbers outside 0 to 4 change nothing else.
	/// Tournaments 2, 3 and 4 check bikes 1, 2 and 3. When the bike is missing, that bike is stored
	/// as "selectedcycle" for the store and "tournament" is left unchanged.
	/// </summary>
	public void setTournamnent(int tournamentNUmber)
	{
		PlayerPrefs.SetString("mode", "Tournament");
		if (tournamentNUmber == 2)
		{
			if (PlayerPrefs.GetInt("isBIKE" + 1 + "Purchased") == 1)
			{
				PlayerPrefs.SetInt("tournament", tournamentNUmber);
				roundPanel.SetActive(true);
			}
			else
			{
				PlayerPrefs.SetInt("selectedcycle", 1);
				RequirementPanel.SetActive(true);
			}
		}
		else if (tournamentNUmber == 3)
		{
			if (PlayerPrefs.GetInt("isBIKE" + 2 + "Purchased") == 1)
			{
				PlayerPrefs.SetInt("tournament", tournamentNUmber);
				roundPanel.SetActive(true);
			}
			else
			{
				PlayerPrefs.SetInt("selectedcycle", 2);
				RequirementPanel.SetActive(true);
			}
		}
		else if (tournamentNUmber == 4)
		{
			if (PlayerPrefs.GetInt("isBIKE" + 3 + "Purchased") == 1)
			{
				PlayerPrefs.SetInt("tournament", tournamentNUmber);
				roundPanel.SetActive(true);
			}
			else
			{
				PlayerPrefs.SetInt("selectedcycle", 3);
				RequirementPanel.SetActive(true);
			}
		}
		else if (tournamentNUmber == 0)
		{
			PlayerPrefs.SetInt("tournament", tournamentNUmber);
			roundPanel.SetActive(true);
		}
		else if (tournamentNUmber == 1)
		{
			PlayerPrefs.SetInt("tournament", tournamentNUmber);
			roundPanel.SetActive(true);
		}
	}

	public void gotoStore()
	{
		modeSelectPanel.SetActive(false);
		cycles.SetActive(true);
		storePanel.SetActive(true);
		RequirementPanel.SetActive(false);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Same panel switch as gotoStore, but first stores the given cycle as "selectedcycle".
	/// </summary>
	public void UnlockTournament(int cycleNumber)
	{
		PlayerPrefs.SetInt("selectedcycle", cycleNumber);
		modeSelectPanel.SetActive(false);
		cycles.SetActive(true);
		storePanel.SetActive(true);
		RequirementPanel.SetActive(false);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Applies the snapshot from Start: position, scale, then draw order, button by button.
	/// </summary>
	public void resetPos()
	{
		for (int i = 0; i < tournamentButtons.Length; i++)
		{
			tournamentButtons[i].localPosition = tournamentPos[i];
			tournamentButtons[i].localScale = scale[i];
			tournamentButtons[i].SetSiblingIndex(siblingIndex[i]);
		}
	}
}
