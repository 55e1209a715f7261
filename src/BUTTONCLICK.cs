using UnityEngine;

public class BUTTONCLICK : MonoBehaviour {
	public GameObject gamePanel, gameendlessPanel, powerupPanel, clanPanel, claninfoPanel, clanArea;
	public TimedMode myTimeScript;

	void Awake () {
		myTimeScript = GetComponent<TimedMode>();
	}
}
