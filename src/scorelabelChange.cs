/*
 * On enable, the label reads "Score(x2)" when the GameManager multiplier is exactly 2 and "Score"
 * otherwise. Later multiplier changes show only after the next enable.
 */
using UnityEngine;

public class scorelabelChange : MonoBehaviour {

	GameManager myGameManager;
	UILabel myLabel;

	void Start () {
	}
	
	void OnEnable()
	{
		myLabel = GetComponent<UILabel>();
		myGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		if(myGameManager.multiplier == 2)
		{
			myLabel.text = "Score(x2)";
		}
		else
		{
			myLabel.text = "Score";
		}
	}


	void Update () {
	
	}
}
