/*
 * Shows timedMode for game mode 1 and movesMode for mode 2 on this UITexture; any other mode
 * leaves the texture unchanged.
 */
using UnityEngine;

public class modebased_TextureSwap : MonoBehaviour {
	private GameManager myGameManager;
	public Texture timedMode;
	public Texture movesMode;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Rechecks the mode each time the object is enabled.
	/// </summary>
	void OnEnable(){
		myGameManager=GameObject.Find("GameManager").GetComponent<GameManager>();
		if(myGameManager.gameMode==1){
			gameObject.GetComponent<UITexture>().mainTexture=timedMode;
			
		}else if(myGameManager.gameMode==2){
			gameObject.GetComponent<UITexture>().mainTexture=movesMode;
		}
		
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
