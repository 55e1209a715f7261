/*
 * Works as one of a set of sibling mode buttons whose pressed state follows the saved GameMode
 * preference. Clicking an unpressed button stores its gameMode and releases the other sibling
 * toggles; clicking a pressed one releases it only when allowRetoggle is set. Pressing or
 * releasing also anchors the display texture to the visible sprite.
 */
using UnityEngine;

public class my_togglebutton : MonoBehaviour {
	private UIImageButton myUIimg;
	public UISprite normal;
	public UISprite pressed;
	public GameObject displayTexture;
	public bool allowRetoggle;
	
	public int gameMode;
	public bool isMainScreen;
	
	
	void OnEnable(){
		myUIimg=GetComponent<UIImageButton>();
		// GameMode defaults to 1, so with nothing saved the mode-1 button starts pressed.
		if(PlayerPrefs.GetInt("GameMode",1)==gameMode){
			pressed.gameObject.SetActive(true);
			normal.gameObject.SetActive(false);
			gameObject.GetComponentInChildren<UIAnchor>().widgetContainer=pressed;
		}else{
			normal.gameObject.SetActive(true);
			pressed.gameObject.SetActive(false);
		}
	
	}	
	
	void OnClick(){
		if(normal.gameObject.activeSelf){
			makeActive();
		}else if(allowRetoggle){
			makeInactive();
		}
		if(isMainScreen){
			GameObject.Find("Modebased_message").SendMessage("showMessage");
		}
		
	}
	
	public void makeActive(){
		normal.gameObject.SetActive(false);
		pressed.gameObject.SetActive(true);
		displayTexture.GetComponent<UIAnchor>().widgetContainer=pressed;
		// The pressed button is the chosen mode; the other mode buttons beside it are released.
		PlayerPrefs.SetInt("GameMode",gameMode);
		foreach(Transform o in transform.parent){
			if(o!=transform && o.GetComponent<my_togglebutton>()){
				o.GetComponent<my_togglebutton>().makeInactive();
			}
		}
	}
	
	public void makeInactive(){
		normal.gameObject.SetActive(true);
		pressed.gameObject.SetActive(false);
		displayTexture.GetComponent<UIAnchor>().widgetContainer=normal;		
		
	}
	
}
