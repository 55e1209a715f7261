/*
 * Shows a floating "+N" text over its parent while hiding the parent's sprite children, then
 * restores them. activatePopup sets the text, size and color, drops the text and tweens it upward.
 * deactivatePopup hides the text, returns it to initialPos and shows the sprites again, so it
 * relies on an earlier activatePopup having saved that position.
 */
using UnityEngine;

public class huesearnedtextpopup : MonoBehaviour {
	int colorType;
	Vector3 initialPos;
	GameManager myGameManager;
	
	// Use this for initialization
	void Start () {
		myGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void activatePopup(int HuesEarned)	
	{

		GetComponent<TextMesh>().text = "+" + HuesEarned;

		// Font size shrinks as the number grows: 5 gives 100, 42 gives 87, 250 gives 75, 1500
		// gives 60. Exactly 10 gives 100 because the test is > 10.
		if(HuesEarned >= 1000)
		{
			GetComponent<TextMesh>().fontSize = 60;
		}
		else if(HuesEarned >= 100)
		{
			GetComponent<TextMesh>().fontSize = 75;
		}
		else if(HuesEarned > 10)
		{
			GetComponent<TextMesh>().fontSize = 87;
		}
		else
		{
			GetComponent<TextMesh>().fontSize = 100;
		}
		GetComponent<TextMesh>().color = new Color32(235, 235, 235, 255);

		float tweenTargetTime = 1f;

		// It drops 0.75 and MoveAdd then raises it 0.425, so the text ends 0.325 below where it
		// started; deactivatePopup puts it back.
		initialPos = transform.localPosition;
		transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y - 0.75f,transform.localPosition.z);
		iTween.MoveAdd(gameObject, iTween.Hash("y", 0.425f,
		                                       "time", tweenTargetTime));
		
		GetComponent<MeshRenderer>().enabled = true;
		
		// Iterates all of the parent's children, this text object included; only children with a
		// SpriteRenderer are hidden.
		foreach(Transform o in transform.parent)
		{
			if(o.GetComponent<SpriteRenderer>())
			{
				o.GetComponent<SpriteRenderer>().enabled = false;
			}
		}
	}
	
	void deactivatePopup()
	{
		GetComponent<MeshRenderer>().enabled = false;
		transform.localPosition = initialPos;
		foreach(Transform o in transform.parent)
		{
			if(o.GetComponent<SpriteRenderer>())
			{
				o.GetComponent<SpriteRenderer>().enabled = true;
			}
		}
	}
}
