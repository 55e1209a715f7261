/*
 * Holds the round's score as one integer on the GameManager object.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {
	public int total_Score;
}
