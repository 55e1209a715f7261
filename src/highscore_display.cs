/*
 * Shows the saved HighScore preference, or 0 when none is stored, each time it is enabled.
 */
using UnityEngine;

public class highscore_display : MonoBehaviour {
	
	GameManager myGameManager;
	ScoreManager myScoreManager;
	UILabel myuilabel;
	
	void OnEnable()
	{
		myuilabel = GetComponent<UILabel>();
		myuilabel.text = "" + PlayerPrefs.GetInt("HighScore", 0);
	}
}
