using UnityEngine;

public class SatanusPapa : MonoBehaviour {	public static bool kurwaripinpis = false;	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Any collider raises the flag; leaving the trigger clears it.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other){
		kurwaripinpis = true;
	}
	void OnTriggerExit2D (Collider2D other) {
		kurwaripinpis = false;
	}
}
