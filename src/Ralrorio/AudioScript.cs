using UnityEngine;

public class AudioScript : MonoBehaviour {
	public AudioClip otherClip;
	void Start () 
	{
		// Playback starts only when Player123.smiercpr equals 0 at Start.
		if (Player123.smiercpr == 0) {
			AudioSource audio = GetComponent<AudioSource>();
			audio.Play();
		}
	}
	void Awake() {   // it makes the gameobject be a persistant object as it won't destroy after you change level :)
		DontDestroyOnLoad(transform.gameObject);
	}
}
