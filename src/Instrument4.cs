/*
 * Tool for triggers tagged "brow": speed from per-step movement gates progress, adding 0.008 to
 * Controll4's Slider and 2/255 to curChast[1] alpha while inside, faster than 10, and the curChast
 * names differ; audio volume follows GMenu.Sound.
 */
using UnityEngine;

public class Instrument4 : MonoBehaviour {
	float speed;
	Vector3 lastPos;
	bool ready;
	Vector2 stPos;
	bool playS;
	// Use this for initialization
	void Start () {
	
	}
	void FixedUpdate(){
		speed =  (transform.position - lastPos).magnitude/Time.fixedDeltaTime;
		lastPos = transform.position;
		gameObject.GetComponent<AudioSource>().volume = FindObjectOfType<GMenu>().Sound;

		// Unmutes while moving inside the trigger; a speed of 0 mutes whatever ready is.
		if (speed > 0 && ready) {
			gameObject.GetComponent<AudioSource>().mute = false;



		}else  if (speed == 0){
			gameObject.GetComponent<AudioSource>().mute = true;
		}
		if (speed > 10 && ready && FindObjectOfType<Controll4>().curChast[0].name != FindObjectOfType<Controll4>().curChast[1].name ) {
			FindObjectOfType<Controll4> ().Slider.value+=0.008f;
			FindObjectOfType<Controll4>().curChast[1].color += new Color32(0,0,0,2);
		}
		if (speed > 0 && !playS) {
			gameObject.GetComponent<AudioSource>().mute = false;
			playS = true;
		}
		if (speed == 0) {
			gameObject.GetComponent<AudioSource>().mute = true;
			playS = false;
		}

		
	}
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "brow") {
			// Play restarts the clip on each entry.
			gameObject.GetComponent<AudioSource>().Play();
			ready = true;
				}
	}
	void OnTriggerExit2D(Collider2D col){
		if (col.gameObject.tag == "brow") {
			ready = false;
		}
	}
}
