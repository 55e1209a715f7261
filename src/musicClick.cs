using UnityEngine;

public class musicClick : MonoBehaviour {
private UISprite mySprite;



	// Use this for initialization
	void Start () {
		mySprite=GetComponentInChildren<UISprite>();
		
	}
	void clicked_Music(GameObject go){
        GA.API.Design.NewEvent("clicked:MuteMusic");       
		// A missing preference counts as on, so the first click mutes.
		if(PlayerPrefs.GetInt("MusicOn",1)==1){
			//Turn sound off
			iTween.Stop(gameObject, true);//Stops the color change sent to the button when it is toggled on
			PlayerPrefs.SetInt("MusicOn",0);

			mySprite.color=new Color32(120,120,120,255);
		}else if(PlayerPrefs.GetInt("MusicOn",1)==0){
			//Turn sound on
			PlayerPrefs.SetInt("MusicOn",1);
			// Restores the on colour through checkColor on this object and its children, because
			// muting only greyed the sprite.
			BroadcastMessage("checkColor");
		}		
	}
	
}
