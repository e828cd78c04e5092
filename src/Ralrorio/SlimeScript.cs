using UnityEngine;

public class SlimeScript : MonoBehaviour {
	/// <summary>
	/// Static, so all SlimeScript objects share this one flag.
	/// </summary>
	public static bool spowolnienie = false;	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
	void OnTriggerEnter2D (Collider2D other){
		spowolnienie = true;
	}
	void OnTriggerExit2D (Collider2D other) {
		spowolnienie = false;
	}
}
