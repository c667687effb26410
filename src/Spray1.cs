/*
 * Spray for Contrl's final stage. Moving over the "leg" trigger shows the spray effect and sound
 * and fills a slider. When the slider is full, it awards score, drops the tool, hides cursor 4 and
 * ends the game two seconds later. NextStage is not called, so Contrl stays at stage 4.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;

public class Spray1 : MonoBehaviour
{
	public Slider slider;
	public float speed;
	Vector3 lastPos;
	public bool ready;
	Vector2 stPos;
	bool pitnoDown;
	bool sound;
	bool s;
	public GameObject spray;
	bool playS;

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
		speed = (transform.position - lastPos).magnitude / Time.fixedDeltaTime;
		lastPos = transform.position;
		// Moving outside the trigger matches neither branch, so the spray keeps its last state
		// until speed is exactly zero.
		if (speed > 0 && ready)
		{
			spray.SetActive(true);
			GetComponent<AudioSource>().mute = false;
		}
		else if (speed == 0)
		{
			spray.SetActive(false);
			GetComponent<AudioSource>().mute = true;
			s = false;
		}
		if (speed > 10f && ready)
		{
			// Each fast step inside the trigger adds 0.01, so about 100 such steps complete the
			// stage.
			slider.value += 0.01f;
			if (slider.value >= 1 && !pitnoDown)
			{
				FindObjectOfType<Contrl>().GetScore();
				FindObjectOfType<Contrl>().objTable[0].SetActive(true);
				FindObjectOfType<Contrl>().EndHelp();
				FindObjectOfType<Contrl>().Drop();
				// Cursor 4 has to be hidden here because no NextStage call follows.
				FindObjectOfType<Contrl>().helperCursor[4].SetActive(false);
				StartCoroutine("end");
				slider.gameObject.SetActive(false);
				GetComponent<CircleCollider2D>().enabled = false;
				// The start position is read from Start, so the tool returns to where it began in
				// its parent.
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

	/// <summary>
	/// After two seconds it calls Contrl.End, which hands over allScore, already including this
	/// stage's 500.
	/// </summary>
	IEnumerator end()
	{
		yield return new WaitForSeconds(2);
		FindObjectOfType<Contrl>().End();
	}
}
