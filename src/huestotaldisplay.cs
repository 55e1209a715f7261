using UnityEngine;

public class huestotaldisplay : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Read from saved TotalHues every frame. Shows 0 when nothing is saved.
		GetComponent<UILabel>().text = "" + PlayerPrefs.GetInt("TotalHues", 0);
	}
}
