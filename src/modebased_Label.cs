using UnityEngine;

public class modebased_Label : MonoBehaviour {
	private GameManager myGameManager;
	private UILabel myuilabel;
	
	// Use this for initialization
	void Start () {
		myGameManager=GameObject.Find("GameManager").GetComponent<GameManager>();
		myuilabel=GetComponent<UILabel>();
		setLabel();
	}
	
	/// <summary>
	/// Modes other than 1 (timed) or 2 (moves) leave the text unchanged.
	/// </summary>
	public void setLabel(){
		print("SET!");
		if(myGameManager.gameMode==1){
			myuilabel.text="Time";
		}else if(myGameManager.gameMode==2){
			myuilabel.text="Moves";
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
