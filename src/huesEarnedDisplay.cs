using UnityEngine;

public class huesEarnedDisplay : MonoBehaviour {
	GameManager myGameManager;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable()
	{
		myGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	// Update is called once per frame
	void Update () {
		// Read every frame. OnEnable must have found the GameManager first.
		GetComponent<UILabel>().text = "" + myGameManager.hues_Earned;
	}
}
