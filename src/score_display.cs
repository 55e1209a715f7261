using UnityEngine;

public class score_display : MonoBehaviour {
	
	GameManager myGameManager;
	ScoreManager myScoreManager;
	UILabel myuilabel;
	
	
	// Use this for initialization
	void Start () {
		
		myScoreManager = GameObject.Find ("GameManager").GetComponent<ScoreManager>();
		myuilabel = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		// Read every frame, so the label follows total_Score without a change notification.
		myuilabel.text = "" + myScoreManager.total_Score;

	}
}
