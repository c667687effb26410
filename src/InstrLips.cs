/*
 * Each physics step derives speed from the distance moved since the last step; inside a "lip"
 * trigger, above 10 units per second and while curChast[0] and curChast[1] of Controll4 differ by
 * name, it adds 0.008 to Controll4's Slider and 2/255 to curChast[1]'s alpha.
 */
using UnityEngine;

public class InstrLips : MonoBehaviour {
	float speed;
	Vector3 lastPos;
	bool ready;
	Vector2 stPos;
	bool playS;
	// Use this for initialization
	void Start () {
	
	}
	void FixedUpdate(){
		// Moving 0.3 units in a 0.02 s step gives a speed of 15.
		speed =  (transform.position - lastPos).magnitude/Time.fixedDeltaTime;
		lastPos = transform.position;
		gameObject.GetComponent<AudioSource>().volume = FindObjectOfType<GMenu>().Sound;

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
		if (col.gameObject.tag == "lip") {
			gameObject.GetComponent<AudioSource>().Play();
			ready = true;
		}
	}
	void OnTriggerExit2D(Collider2D col){
		if (col.gameObject.tag == "lip") {
			ready = false;
		}
	}
}
