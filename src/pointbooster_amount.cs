using UnityEngine;

public class pointbooster_amount : MonoBehaviour {
	UILabel myLabel;

	// Use this for initialization
	void Start () {
		myLabel = GetComponent<UILabel> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Read from PlayerPrefs every frame, so a changed booster count shows without any refresh
		// call.
		myLabel.text = "" + PlayerPrefs.GetInt ("scoreBooster", 0);
	}
}
