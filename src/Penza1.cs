/*
 * Rubbing tool for Contrl's stage 3 against the "leg" trigger. Fast movement there fills a slider
 * and fades pitno, and a full slider awards score, drops the tool and moves Contrl on to stage 4.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Penza1 : MonoBehaviour
{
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
	/// <summary>
	/// Only the start position is stored; Contrl zeroes the slider each time this tool is picked
	/// up.
	/// </summary>
	void Start()
	{
		stPos = transform.localPosition;
	}

	void Update()
	{
		GetComponent<AudioSource>().volume = FindObjectOfType<GMenu>().Sound;
	}
	
	void FixedUpdate()
	{
		// Speed is distance per physics step divided by the step length, so the same hand speed
		// gives the same value at any fixed timestep.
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
		if (speed > 10f && ready)
		{
			// About 100 fast steps fill the slider, and pitno loses 2 of 255 alpha per step.
			slider.value += 0.01f;
			pitno.GetComponent<SpriteRenderer>().color -= new Color32(0, 0, 0, 2);
			if (slider.value >= 1 && !pitnoDown)
			{
				// pitno is made fully transparent rather than deactivated, so it stays active in
				// the scene.
				pitno.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 0);
				FindObjectOfType<Contrl>().GetScore();
				FindObjectOfType<Contrl>().objTable[0].SetActive(true);
				FindObjectOfType<Contrl>().EndHelp();
				// Drop runs at stage 3, so it restores table slot 3 and cursor 3 before NextStage
				// moves Contrl to stage 4.
				FindObjectOfType<Contrl>().Drop();
				FindObjectOfType<Contrl>().NextStage();
				slider.gameObject.SetActive(false);
				// Disabling the collider stops further "leg" trigger events after completion.
				GetComponent<CircleCollider2D>().enabled = false;
				transform.localPosition = stPos;
				pitnoDown = true;
			}
		}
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
		if (col.gameObject.tag == "leg")
		{
			slider.gameObject.SetActive(true);
			GetComponent<AudioSource>().Play();
			ready = true;
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.tag == "leg")
		{
			ready = false;
		}
	}
}
