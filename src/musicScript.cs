/*
 * Plays a random clip from musicClips on this object's AudioSource at start, then picks another
 * random one each time playback stops.
 */
using UnityEngine;

public class musicScript : MonoBehaviour {
	
	public AudioClip[] musicClips;
	
	public AudioSource musicPlaying;

	// Use this for initialization
	void Start () {
		GetComponent<AudioSource>().clip = musicClips [Random.Range (0, musicClips.Length)];
		GetComponent<AudioSource>().Play ();
	}
	
	// Update is called once per frame
	void Update () {
		if (!GetComponent<AudioSource>().isPlaying) {
			// The new pick can repeat the clip that just ended.
			GetComponent<AudioSource>().clip = musicClips [Random.Range (0, musicClips.Length)];
			GetComponent<AudioSource>().Play ();
		}
	}

}
