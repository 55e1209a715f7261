/*
 * On click, fills the score and mode placeholders of a fixed message template and opens the
 * Android share dialog with the result. Start caches the ScoreManager and the template, so a click
 * before Start has run would find neither.
 */
using UnityEngine;

public class share_other_pressed : MonoBehaviour {
	string sharetext_original;
	string sharetext_parameterized;
	string sharetext_parameterized2;
	string sharetext_score;

	ScoreManager myScoreManager;

	// Use this for initialization
	void Start () {
		myScoreManager = GameObject.Find ("GameManager").GetComponent<ScoreManager>();
		sharetext_original = "I just scored *score* points (*mode* mode) in Hues Game by Brightfield Studio! Try and beat my score here: http://hues.example/play";
		sharetext_parameterized = sharetext_original;
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnClick()
	{
		sharetext_score = myScoreManager.total_Score.ToString();
		// Each click starts again from the untouched template, so repeated clicks never reuse an
		// earlier score. For example, 1200 replaces *score* with "1200".
		sharetext_parameterized = sharetext_original.Replace("*score*",sharetext_score);

		// Saved GameMode 1, 2 and 3 become Timed, Moves and Limitless, with 1 as the default.
		switch(PlayerPrefs.GetInt("GameMode", 1))
		{
		case 1:
			sharetext_parameterized2 = sharetext_parameterized.Replace("*mode*", "Timed");
			break;
		case 2:
			sharetext_parameterized2 = sharetext_parameterized.Replace("*mode*", "Moves");
			break;
		case 3:
			sharetext_parameterized2 = sharetext_parameterized.Replace("*mode*", "Limitless");
			break;
		}
		
		AndroidSocialGate.StartShareIntent("Share your score!", sharetext_parameterized2, string.Empty);
	}
}
