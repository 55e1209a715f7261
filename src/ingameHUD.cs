/*
 * Drives an in-game hint label from the current game mode and the textMode field. OnEnable resets
 * the field and shows the swipe prompt. Each frame, Update shows the time or move warnings for the
 * mode first, then a once-per-round booster notice when textMode is 3 to 6, and otherwise moves
 * textMode to 1. Arrow keys or a swipe clear the label while textMode is not 0.
 */
using UnityEngine;

public class ingameHUD : MonoBehaviour {

	GameManager myGameManager;
	TimedMode timeScript;
	UILabel myLabel;
	/// <summary>
	/// In the shown code, values 3 to 6 select the four booster notices that Update prints.
	/// </summary>
	public int textMode; // indicates which message is displayed currently. 0 is not displayed 1 is the default.
	// Use this for initialization

	void OnEnable()
	{
		myGameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();
		timeScript = myGameManager.gameObject.GetComponent<TimedMode> ();
		myLabel = GetComponent<UILabel> ();

		textMode = 0;
		myLabel.text = "Swipe to play Hues!";
	}

	// Update is called once per frame
	void Update () {

		// With timeleft at or below 5 the countdown is shown, and at or below 10 the booster hint;
		// both take priority over notices. For example, textMode 3 at 30 seconds shows the single
		// level up notice. showMessage then sets it to 0, and the next frame sets it to 1 while
		// the text stays.
		if (myGameManager.gameMode == 1) {
			if (timeScript.timeleft <= 5)
			{
				myLabel.text = timeScript.timeleft + " Seconds remaining!";
			}
			else if(timeScript.timeleft <= 10)
			{
				myLabel.text = "Use a Time Booster to add 10 seconds!";
			}
			else if (textMode == 3)
			{
				myLabel.text = "Single Level up may only be used once per round!";
				showMessage ();
			}
			else if (textMode == 4)
			{
				myLabel.text = "Multiple Level up may only be used once per round!";
				showMessage ();
			}
			else if (textMode == 5)
			{
				myLabel.text = "Time Booster may only be used once per round!";
				showMessage ();
			}
			else if (textMode == 6)
			{
				myLabel.text = "Moves Booster may only be used once per round!";
				showMessage ();
			}
			else
			{
				textMode = 1;
			}
		} 
		
		else if (myGameManager.gameMode == 2) {
			// The low-moves warning also calls showMessage, so textMode keeps dropping to 0 while
			// it is shown, and swipes or arrow keys then leave it in place.
			if(myGameManager.movesRemaining <= 10)
			{
				myLabel.text = myGameManager.movesRemaining + " moves remaining!";
				showMessage ();
			}
			else if(myGameManager.movesRemaining <= 15)
			{
				myLabel.text = "Use a Move Booster to get 15 extra moves!";
			}
			else if (textMode == 3)
			{
				myLabel.text = "Single Level up may only be used once per round!";
				showMessage ();
			}
			else if (textMode == 4)
			{
				myLabel.text = "Multiple Level up may only be used once per round!";
				showMessage ();
			}
			else if (textMode == 5)
			{
				myLabel.text = "Time Booster may only be used once per round!";
				showMessage ();
			}
			else if (textMode == 6)
			{
				myLabel.text = "Moves Booster may only be used once per round!";
				showMessage ();
			}
			else if (textMode == 0)
			{
				textMode = 1;
			}
		} 
		
		else if (myGameManager.gameMode == 3) {
			// Exactly 14 or 15 children under foreground show the warning and force textMode to 0;
			// other counts fall through to the notices.
			if (myGameManager.foreground.transform.childCount == 14 || myGameManager.foreground.transform.childCount == 15) {
					
					myLabel.text = "The board's almost full!";
					textMode = 0;

			
			} else if(textMode == 3){
				myLabel.text = "Single Level up may only be used once per round!";
				showMessage ();
			}
			else if (textMode == 4)
			{
				myLabel.text = "Multiple Level up may only be used once per round!";
				showMessage ();
			}
			else if (textMode == 5)
			{
				myLabel.text = "Time Booster may only be used once per round!";
				showMessage ();
			}
			else if (textMode == 6)
			{
				myLabel.text = "Moves Booster may only be used once per round!";
				showMessage ();
			}
			else if (textMode == 0)
			{
				textMode = 1;
			}
		}
		// Keys only clear the label when textMode is not 0, which is the case once Update has
		// moved it to 1.
		if(Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow))
		{
		if (textMode != 0)
			{
				textMode = 0;
				myLabel.text = string.Empty;
			}
		}

		

	}
	
	/// <summary>
	/// showMessage only resets textMode to 0, so each notice branch runs for a single frame and the
	/// label keeps its text.
	/// </summary>
	void showMessage()
	{
		
		textMode = 0;
	}

	void OnSwipe (SwipeGesture gesture)
	{
		if (textMode != 0) {
			myLabel.text = string.Empty;
			textMode = 0;

				} 
	}

	

	
}
