/*
 * Toggles the SoundOn preference when clicked_Sound runs, after logging an analytics design event.
 * Muting stops this object's iTweens and greys the child sprite. Unmuting broadcasts checkColor
 * down this hierarchy so a listening script restores the tint.
 */
using UnityEngine;

public class soundClick : MonoBehaviour {
	UISprite mySprite;

	// Use this for initialization
	void Start ()
	{
		mySprite = GetComponentInChildren<UISprite>();
	}

	void clicked_Sound(GameObject go)
	{
		GA.API.Design.NewEvent ("clicked:MuteSound");

		if (PlayerPrefs.GetInt("SoundOn",1) == 1)
		{
			iTween.Stop(gameObject, true);
			PlayerPrefs.SetInt("SoundOn", 0);
			mySprite.color = new Color32(120,120,120,255);
			
		}
		
		else if (PlayerPrefs.GetInt("SoundOn",1) == 0)
		{
			PlayerPrefs.SetInt("SoundOn", 1);

			BroadcastMessage("checkColor");
			
		}
	}
}
