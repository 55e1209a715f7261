using System.Collections;
using UnityEngine;

public class TimedMode : MonoBehaviour {
	public int timeleft = 60;
	public bool timePaused, timerOn;

	/// <summary>
	/// Takes a second off timeleft for each second that is not paused, down to 0. timerOn is true
	/// while it runs.
	/// </summary>
	public IEnumerator startTimer () {
		timerOn = true;
		float second = 0;
		while (timeleft > 0) {
			yield return null;
			if (!timePaused) {
				second += Time.deltaTime;
			}
			if (second >= 1) {
				second -= 1;
				timeleft--;
			}
		}
		timerOn = false;
	}
}
