/*
 * Ice-rub tool for FootControll's stage 0. While the tool is inside a "krug" trigger and moving
 * fast, a slider fills and the pitno sprite fades; a full slider finishes the stage. Speed is
 * measured each physics step from the change in position, and it also drives the rubbing sound.
 */
using UnityEngine;
using UnityEngine.UI;
public class Ice : MonoBehaviour {
	public Slider slider;
	public float speed;
	Vector3 lastPos;
	public bool ready;
	public GameObject pitno;
	Vector2 stPos;
	bool pitnoDown;
	bool sound;
	bool s;
	bool playS;

	void Start () {
		stPos = transform.localPosition;
		slider.value = 0;
	}

	void Update () {
		GetComponent<AudioSource>().volume = FindObjectOfType<GMenu>().Sound;
	}
	
	void FixedUpdate()
	{
		// Example: moving 0.2 units in a 0.02 s step gives speed 10, which is not yet above the
		// threshold.
		speed = (transform.position - lastPos).magnitude / Time.fixedDeltaTime;
		lastPos = transform.position;
		if (speed > 0 && ready)
		{
			GetComponent<AudioSource>().mute = false;
		}
		else if (speed == 0)
		{
			GetComponent<AudioSource>().mute = true;
			s = false;
		}
		// Each fast step adds 0.01, so about 100 fast steps fill the slider, while pitno loses 2
		// of 255 alpha per step.
		if (speed > 10f && ready)
		{
			slider.value += 0.01f;
			pitno.GetComponent<SpriteRenderer>().color -= new Color32(0, 0, 0, 2);
			// pitnoDown makes the completion block run only once.
			if (slider.value >= 1 && !pitnoDown)
			{
				pitno.SetActive(false);
				FindObjectOfType<FootControll>().GetScore();
				FindObjectOfType<FootControll>().objTable[0].SetActive(true);
				FindObjectOfType<FootControll>().EndHelp();
				// Drop runs before NextStage, so it still uses stage 0's slot and cursor;
				// NextStage then swaps cursor 0 for cursor 1.
				FindObjectOfType<FootControll>().Drop();
				FindObjectOfType<FootControll>().NextStage();
				slider.gameObject.SetActive(false);
				// With the collider off, no more trigger events arrive, and the tool goes back to
				// its start position.
				GetComponent<CircleCollider2D>().enabled = false;
				transform.localPosition = stPos;
				pitnoDown = true;
			}
		}
		// Play is called once per burst of movement and is re-armed only after a physics step with
		// zero speed.
		if (speed > 0 && !playS)
		{
			GetComponent<AudioSource>().Play();
			playS = true;
		}
		if (speed == 0)
		{
			playS = false;
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "krug")
		{
			slider.gameObject.SetActive(true);
			ready = true;
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.tag == "krug")
		{
			ready = false;
		}
	}
}
