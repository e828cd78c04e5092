/*
 * Counts down ten seconds using frame time and shows the remaining time, then a time's-up message.
 */
using UnityEngine;

public class CountDown : MonoBehaviour {
	private float   timeRemaining     = 10f;
	void Start () { 
	}
	
	void Update () {
		timeRemaining -= Time.deltaTime;
	}
	
	void OnGUI () {
		if (timeRemaining > 0) {
			GUI.Label(new Rect(100, 100, 200, 100), "Time Remaining: " + timeRemaining);
		} else {
			GUI.Label(new Rect(100, 100, 100, 100), "Time's, up!");
		} 
	}
}
