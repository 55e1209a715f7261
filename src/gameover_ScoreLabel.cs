using UnityEngine;

public class gameover_ScoreLabel : MonoBehaviour {
	private GameManager myGameManager;
	private ScoreManager myScoreManager;
	private UILabel myuilabel;
	
	// Use this for initialization
	void Start () {
		myGameManager=GameObject.Find("GameManager").GetComponent<GameManager>();
		myScoreManager=GameObject.Find("GameManager").GetComponent<ScoreManager>();
		myuilabel=GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		// Rewritten every frame, so the label follows total_Score without ScoreManager having to
		// notify it.
		myuilabel.text="SCORE:"+myScoreManager.total_Score;
		
	}
}
