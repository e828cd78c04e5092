using UnityEngine;

public class Jablko : MonoBehaviour {
	public static bool jabluszko = false;	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
	void OnTriggerEnter2D (Collider2D other){
		// Any collider sets it; nothing here resets it, so it latches.
		jabluszko = true;
	}
	void OnTriggerExit2D (Collider2D other) {
	}


}
