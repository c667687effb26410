/*
 * Ice-rub tool for Contrl's stage 0, working as in Ice: fast movement inside a "krug" trigger
 * fills a slider and fades pitno, and a full slider awards score and advances Contrl. It also
 * starts its sound on entering the trigger.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Ice1 : MonoBehaviour {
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
		// Speed in units per second from one physics step; for example, 0.3 units in 0.02 s gives
		// 15, which counts as rubbing.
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
		// Slider steps of 0.01 mean about 100 fast physics steps inside the trigger are needed to
		// reach 1.
		if (speed > 10f && ready)
		{
			slider.value += 0.01f;
			pitno.GetComponent<SpriteRenderer>().color -= new Color32(0, 0, 0, 2);
			// pitnoDown keeps the completion from repeating while the slider stays full.
			if (slider.value >= 1 && !pitnoDown)
			{
				pitno.SetActive(false);
				FindObjectOfType<Contrl>().GetScore();
				FindObjectOfType<Contrl>().objTable[0].SetActive(true);
				FindObjectOfType<Contrl>().EndHelp();
				// Drop must come before NextStage so it re-shows slot 0 and cursor 0 rather than
				// the next stage's.
				FindObjectOfType<Contrl>().Drop();
				FindObjectOfType<Contrl>().NextStage();
				slider.gameObject.SetActive(false);
				GetComponent<CircleCollider2D>().enabled = false;
				transform.localPosition = stPos;
				pitnoDown = true;
			}
		}
		// Play restarts only after speed has dropped to exactly zero at least once.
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
			// Plays immediately on contact as well as on the first movement.
			GetComponent<AudioSource>().Play();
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
