/*
 * Tints the sound button's sprite from the SoundOn and AdaptiveUI preferences, both on enable and
 * when checkColor is called. With sound on and AdaptiveUI on, it fades over 0.75 seconds to the
 * material color of cardSet[highestColor]; iTween drives the fade by calling fadecolor each step.
 * With AdaptiveUI off the sprite is set to a fixed red, and when muted to grey.
 */
using UnityEngine;

public class soundbuttonchangecolor : MonoBehaviour {
	
	GameManager myGameManager;
	UISprite myWidget;
	public Color newColor;
	int colorType;
	// Use this for initialization
	void Start () {
		

	}
	
	void OnEnable()
	{
		checkColor();
	}
	
	public void checkColor()
	{
		myWidget = gameObject.GetComponent<UISprite>();
		if (PlayerPrefs.GetInt("SoundOn",1) == 1)
		{
			if(PlayerPrefs.GetInt("AdaptiveUI", 1) == 1)
			{
				colorType = PlayerPrefs.GetInt("highestColor", 2);
				myGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
				// With the default highestColor of 2, the target color is the material color of
				// cardSet[2].
				newColor = myGameManager.cardSet[colorType].GetComponent<SpriteRenderer>().sharedMaterial.color;
				iTween.ValueTo(gameObject, iTween.Hash("from", myWidget.color,
				                                       "to",   newColor,
			                                           "onupdatetarget",gameObject,
				                                       "onupdate", "fadecolor", 
				                                       "time", 0.75f));
			}
			else
			{
				
				myWidget.color = new Color32(216,68,68,255);
			}
		}
		else
		{
			myWidget.color = newColor = new Color32(120,120,120,255);
		}
	}
	
	/// <summary>
	/// iTween calls this by the name given as "onupdate", so renaming it would stop the fade.
	/// </summary>
	void fadecolor(Color temp)
	{
		myWidget.color = temp;
	}
}
