/*
 * Keeps the input field in step with the PlayerAlias preference: it is shown on enable, defaulting
 * to "Player", and saved on submit.
 */
using UnityEngine;

public class yourAliasName : MonoBehaviour {
	UIInput myInput;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable()
	{
		myInput = gameObject.GetComponent<UIInput>();
		myInput.text = PlayerPrefs.GetString("PlayerAlias","Player");
	}

	void OnSubmit()
	{
		myInput = gameObject.GetComponent<UIInput>();
		PlayerPrefs.SetString("PlayerAlias", myInput.text);
	}
}
