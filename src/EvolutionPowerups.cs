/*
 * Applies the single and multiple evolution power-ups when a card is tapped. While either public
 * flag is set, Update highlights all cards every frame. A tap on a card clears the flag, restores
 * the game panels and the default background, and moves the tapped card, or every onscreen card
 * sharing its material, to the next color's material from GameManager. Nothing in this class sets
 * the flags true, and Start needs an object named "GameManager" to exist.
 */
using UnityEngine;

public class EvolutionPowerups : MonoBehaviour {
	GameObject selectedCard;
	int i, j;
	public bool usingSingleEvolutionPowerUp, usingMultipleEvolutionPowerUp;
	GameManager myGameManager;
	GameObject powerup_single, powerup_multiple;
	bool allowFade;


	private void Start () {
		myGameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();
		usingSingleEvolutionPowerUp = usingMultipleEvolutionPowerUp = false;

		powerup_single = GameObject.Find ("Powerup_Single");
		powerup_multiple = GameObject.Find ("Powerup_Multiple");
		allowFade = true;
	}

	//Tapped once onscreen. Any other taps onscreen while
	//this power up is initiated, will be ignored.
	private void OnTap (TapGesture gesture) {
		if (!myGameManager.gamePaused) {
			// The single power-up also requires the tapped object to be on layer 8; the multiple
			// branch below checks only the tag.
			if (usingSingleEvolutionPowerUp && gesture.Selection.layer == 8 && gesture.Selection.tag == "Cards") {

				backgroundChange (false);

				// Mode 3 shows the endless panel unless the tutorial is running; any other stored
				// mode, or 1 when the key is missing, shows the standard game panel.
				if ( PlayerPrefs.GetInt ("GameMode", 1) == 3){
					if(!myGameManager.tutorialMode) {
						myGameManager.guiScript.gameendlessPanel.SetActive (true);
					}
					else {
						myGameManager.guiScript.gamePanel.SetActive (true);
					}
				}
				else {
					myGameManager.guiScript.gamePanel.SetActive (true);
				}
				
				myGameManager.whereToShowNext.SetActive (true);
				myGameManager.guiScript.powerupPanel.SetActive (false);
				usingSingleEvolutionPowerUp = false;

				GameObject tappedCard = gesture.Selection;

				myGameManager.rotateCard (tappedCard, 1);
				// Assigning sharedMaterial reuses the next color's material asset, so cards of one
				// color share a reference; the multiple power-up depends on this to match cards
				// with ==.
				tappedCard.GetComponent<SpriteRenderer>().sharedMaterial = myGameManager.getNextColor(tappedCard).GetComponent<SpriteRenderer>().sharedMaterial;

				myGameManager.powerupInProgress = false;

				if (myGameManager.tutorialMode) {
					myGameManager.tutorialPowerup = true;
				}
				allowFade = false;

				// In game mode 1 the timer resumes, and its coroutine is started only if it is not
				// already running.
				if (myGameManager.gameMode == 1) {
					myGameManager.guiScript.myTimeScript.timePaused = false;
					if (!myGameManager.guiScript.myTimeScript.timerOn) {
						StartCoroutine (myGameManager.guiScript.myTimeScript.startTimer());
					}
				}

			}

			if (usingMultipleEvolutionPowerUp && gesture.Selection.tag == "Cards") {
				usingMultipleEvolutionPowerUp = false;
				backgroundChange (false);

			
				if ( PlayerPrefs.GetInt ("GameMode", 1) == 3){
					if(!myGameManager.tutorialMode) {						
						myGameManager.guiScript.gameendlessPanel.SetActive (true);	
					}
					else {
						myGameManager.guiScript.gamePanel.SetActive (true);
					}
				}
				else {
					myGameManager.guiScript.gamePanel.SetActive (true);
				}
				myGameManager.whereToShowNext.SetActive (true);
				myGameManager.guiScript.powerupPanel.SetActive (false);							

				GameObject tappedCard = gesture.Selection;
				// Both materials are read before the loop because the loop overwrites the tapped
				// card's material; reading newMaterial afterwards would return the color after the
				// next one.
				Material oldMaterial = tappedCard.GetComponent<SpriteRenderer> ().sharedMaterial;
				Material newMaterial = myGameManager.getNextColor (tappedCard).GetComponent<SpriteRenderer> ().sharedMaterial;

				// Walks the 4x4 grid and skips empty slots. For example, if three cards share
				// oldMaterial, all three rotate and get newMaterial.
				for (int i=0; i<4; i++) {
					for (int j=0; j<4; j++) {
						if (myGameManager.currentOnscreenCards[i, j] != null 
						    && myGameManager.currentOnscreenCards[i,j].GetComponent<SpriteRenderer>().sharedMaterial == oldMaterial){
							myGameManager.rotateCard (myGameManager.currentOnscreenCards[i,j], 1);
							myGameManager.currentOnscreenCards[i,j].GetComponent<SpriteRenderer>().sharedMaterial = newMaterial;
						}
					}
				}

				myGameManager.powerupInProgress = false;

				if (myGameManager.tutorialMode) {
					myGameManager.tutorialPowerup = true;
				}

				if (myGameManager.gameMode == 1) {
					myGameManager.guiScript.myTimeScript.timePaused = false;
					if (!myGameManager.guiScript.myTimeScript.timerOn) {
						print ("This is being called");
						StartCoroutine (myGameManager.guiScript.myTimeScript.startTimer());
					}
				}
			}
		}
	}


	private void Update () {
		if (usingMultipleEvolutionPowerUp || usingSingleEvolutionPowerUp) {
			if (!myGameManager.gamePaused) {
				// Re-applied every frame while a power-up waits for its tap, but not while the
				// game is paused.
				myGameManager.highlightAllCards ();
			}
		}
	}


	public void backgroundChange(bool shouldChange) {
		Color defaultColor = new Color32 (244, 244, 244, 255);
		Color fadedColor = new Color32 (200, 200, 200, 255);	
		
		if (shouldChange) {
			
			// Tweens from the camera's current color, so a fade cut off midway continues without a
			// jump; fadecolor is called by name through "onupdate", so renaming that method breaks
			// the fade.
			iTween.ValueTo(
				gameObject,
				iTween.Hash (
					"from",	Camera.main.backgroundColor,
					"to", fadedColor,
					"onupdatetarget", gameObject,
					"onupdate", "fadecolor",
					"time", 0.75f
					)
				);

		} else {
			iTween.ValueTo(
				gameObject,
				iTween.Hash (
					"from", Camera.main.backgroundColor,
					"to", defaultColor,
					"onupdatetarget", gameObject,
					"onupdate", "fadecolor",
					"time", 0.75f
					)
				);
		}    
	}
	
	/// <summary>
	/// Receives each interpolated color from the iTween ValueTo calls and writes it to the main
	/// camera.
	/// </summary>
	private void fadecolor (Color temp) {
		Camera.main.backgroundColor = temp;
	}

}
