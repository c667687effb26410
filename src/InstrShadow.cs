/*
 * Tool for triggers tagged "shadow" that, instead of comparing curChast names, keeps adding 0.008
 * to Controll4's Slider and 2/255 to curChast[1] alpha each step while inside, faster than 10
 * units per second, and the Slider is below 1.
 */
using UnityEngine;

public class InstrShadow : MonoBehaviour {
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
		if (speed > 10 && ready && FindObjectOfType<Controll4>().Slider.value < 1) {
			FindObjectOfType<Controll4> ().Slider.value+=0.008f;
			FindObjectOfType<Controll4>().curChast[1].color += new Color32(0,0,0,2);

		} 
		// playS makes the unmute happen once per spell of movement, until speed drops to 0.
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
		if (col.gameObject.tag == "shadow") {
			gameObject.GetComponent<AudioSource>().Play();
			ready = true;
		}
	}
	void OnTriggerExit2D(Collider2D col){
		if (col.gameObject.tag == "shadow") {
			ready = false;
		}
	}
}
