/*
 * Handles the two level-up power-up buttons. Each click marks a power-up in progress on
 * GameManager, picks single or multiple on EvolutionPowerups, pauses TimedMode's timer and swaps
 * the game panels for the power-up panel. Awake must run first, because startLevelUp uses
 * myTimeScript.
 */
using UnityEngine;

public class BUTTONCLICK : MonoBehaviour {
	public GameObject gamePanel, gameendlessPanel, powerupPanel, clanPanel, claninfoPanel, clanArea;
	public TimedMode myTimeScript;

	void Awake () {
		myTimeScript = GetComponent<TimedMode>();
	}

	void clicked_SingleLevelUp (GameObject go) {
		startLevelUp(true);
	}

	void clicked_MultipleLevelUp (GameObject go) {
		startLevelUp(false);
	}

	/// <summary>
	/// Waits for the card tap that EvolutionPowerups.OnTap takes; OnTap undoes all of this.
	/// </summary>
	void startLevelUp (bool single) {
		GameManager myGameManager = GetComponent<GameManager>();
		EvolutionPowerups powerups = GetComponent<EvolutionPowerups>();
		// A second click while a power-up is pending changes nothing.
		if (myGameManager.powerupInProgress) {
			return;
		}
		myGameManager.powerupInProgress = true;
		powerups.usingSingleEvolutionPowerUp = single;
		powerups.usingMultipleEvolutionPowerUp = !single;
		myTimeScript.timePaused = true;
		gamePanel.SetActive(false);
		gameendlessPanel.SetActive(false);
		myGameManager.whereToShowNext.SetActive(false);
		powerupPanel.SetActive(true);
		powerups.backgroundChange(true);
	}
}
