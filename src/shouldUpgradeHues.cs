/*
 * On enable, sets the label to "All unlocked!" when the saved highestColor equals 14; otherwise
 * the text is left as it was.
 */
using UnityEngine;

public class shouldUpgradeHues : MonoBehaviour {
	
	void OnEnable()
	{
		shouldUpgradeCheck ();
	}
	
	void shouldUpgradeCheck()
	{
		if(PlayerPrefs.GetInt ("highestColor", 2) == 14)
		{
			GetComponent<UILabel>().text = "All unlocked!";
		}
		else
		{

		}
	}
}
