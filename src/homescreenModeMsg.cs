/*
 * On showMessage, replays the label's position tween and sets its text from the saved GameMode: 60
 * seconds, 75 moves or no limit.
 */
using UnityEngine;

public class homescreenModeMsg : MonoBehaviour {
	UILabel myLabel;
	TweenPosition myTween;
	void Start () {
		myLabel = GetComponent<UILabel>();
		myTween = GetComponent<TweenPosition>();
	}
	
	void showMessage()
	{
		// The UIAnchor is switched off first so it no longer sets the position the tween animates.
		GetComponent<UIAnchor>().enabled = false;
		if(iTween.Count(gameObject) > 0)
		{
			iTween.Stop(gameObject, "", false);
		}
		myTween.Reset();
		myTween.Play(true);
		if(PlayerPrefs.GetInt("GameMode", 1) == 1)
		{
			myLabel.text = "60 seconds";
		}
		
		else if(PlayerPrefs.GetInt("GameMode", 1) == 2)
		{
			myLabel.text = "75 moves";
		}
		else if(PlayerPrefs.GetInt("GameMode", 1) == 3)
		{
			myLabel.text = "no limit";
		}
	}
}
