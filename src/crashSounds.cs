/*
 * Plays a random crash clip at this object's position whenever its trigger touches a collider
 * whose tag is not checkpoint, track, closeTrigger or MainCamera, and draws the name as a label.
 */
using UnityEngine;

public class crashSounds : MonoBehaviour {
	public AudioClip[] sounds;
	public Collider collider;
	public Collision coll;
	public string name;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		if(col.tag!="checkpoint"&&col.tag!="track"&&col.tag!="closeTrigger"&&col.tag!="MainCamera")
		AudioSource.PlayClipAtPoint(sounds[Random.Range(0,sounds.Length)],transform.position);
	}

	void OnGUI(){
		GUI.Label(new Rect(235,155,200,200),name);
	}
}
