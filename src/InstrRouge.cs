/*
 * Same tool logic for triggers tagged "rouge": speed comes from per-step movement, and progress
 * goes to Controll4's Slider and curChast[1] alpha only while inside the trigger, faster than 10
 * and with the curChast names differing; audio follows GMenu.Sound and is muted at speed 0.
 */
using UnityEngine;

public class InstrRouge : MonoBehaviour {
	float speed;
	Vector3 lastPos;
	bool ready;
	Vector2 stPos;
	bool playS;
	// Use this for initialization
	void Start () {
		
	}
	void FixedUpdate(){
		// lastPos starts at zero, so the first step measures the distance from the origin.
		speed =  (transform.position - lastPos).magnitude/Time.fixedDeltaTime;
		lastPos = transform.position;
		gameObject.GetComponent<AudioSource>().volume = FindObjectOfType<GMenu>().Sound;

		if (speed > 10 && ready && FindObjectOfType<Controll4>().curChast[0].name != FindObjectOfType<Controll4>().curChast[1].name) {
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
		if (col.gameObject.tag == "rouge") {
			gameObject.GetComponent<AudioSource>().Play();
			ready = true;
		}
	}
	void OnTriggerExit2D(Collider2D col){
		if (col.gameObject.tag == "rouge") {
			ready = false;
		}
	}
}
