using UnityEngine;

/// <summary>
/// This class holds no state, and its Start and Update are empty.
/// </summary>
public class clanInfo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
