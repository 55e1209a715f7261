using UnityEngine;

public class GameManager : MonoBehaviour {
	/// <summary>
	/// The 15 card prefabs, in the order of clanScript's nameArray.
	/// </summary>
	public GameObject[] cardSet;
	/// <summary>
	/// The 4 by 4 board; empty cells are null.
	/// </summary>
	public GameObject[,] currentOnscreenCards = new GameObject[4,4];
	public GameObject foreground, whereToShowNext;
	public BUTTONCLICK guiScript;
	public int gameMode, movesRemaining = 75, multiplier = 1, currentHighestColor, hues_Earned;
	public bool gamePaused, powerupInProgress, tutorialMode, tutorialPowerup, tutorialGotOrange;
	public int tutorialStepCount;

	void Awake () {
		guiScript = GetComponent<BUTTONCLICK>();
		gameMode = PlayerPrefs.GetInt("GameMode", 1);
	}

	// The round starts with the scene; in timed mode its timer starts with it.
	void Start () {
		if (gameMode == 1) {
			StartCoroutine(guiScript.myTimeScript.startTimer());
		}
	}

	/// <summary>
	/// The cardSet prefab whose material follows the card's; the last colour returns itself.
	/// </summary>
	public GameObject getNextColor (GameObject card) {
		Material current = card.GetComponent<SpriteRenderer>().sharedMaterial;
		for (int k = 0; k < cardSet.Length - 1; k++) {
			if (cardSet[k].GetComponent<SpriteRenderer>().sharedMaterial == current) {
				return cardSet[k + 1];
			}
		}
		return cardSet[cardSet.Length - 1];
	}

	/// <summary>
	/// Spins the card whole turns about its vertical axis, so it ends as it started.
	/// </summary>
	public void rotateCard (GameObject card, int turns) {
		iTween.RotateBy(card, new Vector3(0, turns, 0), 0.5f);
	}

	/// <summary>
	/// One pulse for each board card that is not animating already, so the cards throb while a
	/// power-up waits for its tap.
	/// </summary>
	public void highlightAllCards () {
		foreach (GameObject card in currentOnscreenCards) {
			if (card != null && iTween.Count(card) == 0) {
				iTween.PunchScale(card, new Vector3(0.15f, 0.15f, 0), 0.5f);
			}
		}
	}
}
