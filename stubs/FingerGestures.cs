// Stand-in for the FingerGestures plug-in: the gestures the scripts receive, each with the object
// touched. The host sends OnTap and OnSwipe.
using UnityEngine;

public class TapGesture {
	public GameObject Selection;
}

public class SwipeGesture {
	public GameObject Selection;
}
