/*
 * Swaps the tutorial instruction sprite as the GameManager's tutorial advances: instruction-1 on
 * enable, instruction-2 during steps 1 to 3, and instruction-3 at reduced alpha once
 * tutorialGotOrange is set. The later check wins when both hold.
 */
using UnityEngine;

public class instructionTexture : MonoBehaviour {

	GameManager myGameManager;
	UISprite mySprite;

	void OnEnable () {
		mySprite = GetComponent<UISprite>();
		mySprite.spriteName = "instruction-1";
		mySprite.color = new Color32(255,255,255,255);
		myGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
		if(myGameManager.tutorialMode)
		{
			if(myGameManager.tutorialStepCount > 0 && myGameManager.tutorialStepCount <= 3)
			{
				mySprite.spriteName = "instruction-2";
				mySprite.MakePixelPerfect();
			}
			if(myGameManager.tutorialGotOrange)
			{
				mySprite.spriteName = "instruction-3";
				mySprite.MakePixelPerfect();
				mySprite.color = new Color32(255,255,255,200);
			}
		}

	}
	void OnSwipe()
	{
		
	}
}
