/*
 * Colors the music button's sprite from saved settings: gray if music is off, red if adaptive UI
 * is off, else a 0.75-second fade to a card set's material color.
 */
using UnityEngine;

public class musicbuttoncolorchange : MonoBehaviour {
	private GameManager myGameManager;
	private UISprite myWidget;
	public Color newColor;
	
	
	private int colorType;

	// Use this for initialization
	void Start () {
		
	}
	void OnEnable(){
			checkColor();
	}
	public void checkColor(){
		myWidget=gameObject.GetComponent<UISprite>();
		
		if(PlayerPrefs.GetInt("MusicOn",1)==1){
			if(PlayerPrefs.GetInt("AdaptiveUI",1)==1){
				colorType=PlayerPrefs.GetInt("highestColor",2);
				myGameManager=GameObject.Find("GameManager").GetComponent<GameManager>();
				// highestColor (default 2) picks the card set whose shared material color is the
				// fade target.
				newColor=myGameManager.cardSet[colorType].GetComponent<SpriteRenderer>().sharedMaterial.color;
				iTween.ValueTo(gameObject,iTween.Hash("from",myWidget.color,
											"to",newColor,
											"onupdatetarget",gameObject,
											"onupdate","fadecolor",
											"time",0.75f)
					);
			}else{
				//Change it back to red
			myWidget.color=new Color32(216,68,68,255);
			}
			
		}else{
			//Change it to gray
			myWidget.color=newColor=new Color32(120,120,120,255);
		}
		
	
	}
	/// <summary>
	/// iTween's onupdate calls this with each interpolated color.
	/// </summary>
	void fadecolor(Color temp){
		myWidget.color=temp;
		
	}
	
	
}
