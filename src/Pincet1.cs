/*
 * Tweezers for Contrl's stage 2. Each touch of an "endmazol" object, a tag that Shpric1 sets,
 * plays a sound, spawns a one-second effect, destroys the object and flips the sprite. After six
 * such touches the stage ends.
 */
using UnityEngine;
using System.Collections;

public class Pincet1 : MonoBehaviour {
	public Sprite[] sprite;
	GameObject curMazol;
	public GameObject effect;
	int count;
	bool end;
	bool ChilOn;
	public GameObject[] circle;

	void Start () {
	
	}

	void Update () {
		// count rises only half a second after each touch, so completion waits for the sixth
		// sprite flip; end keeps it from repeating.
		if (count >= 6 && !end)
		{
			transform.position = new Vector2(-10, -8);
			FindObjectOfType<Contrl>().GetScore();
			FindObjectOfType<Contrl>().EndHelp();
			FindObjectOfType<Contrl>().objTable[2].SetActive(true);
			FindObjectOfType<Contrl>().NextStage();
			end = true;
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "endmazol")
		{
			FindObjectOfType<GMenu>().i = 3;
			FindObjectOfType<GMenu>().SoundPlay();
			col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			curMazol = col.gameObject;
			StartCoroutine("click");
			// StartCoroutine runs click up to its first yield at once, so the effect is placed
			// from curMazol before this Destroy takes effect at the end of the frame.
			Destroy(col.gameObject);
		}
	}

	IEnumerator click()
	{
		GetComponent<SpriteRenderer>().sprite = sprite[0];
		GameObject eff = Instantiate(effect, curMazol.transform.position, curMazol.transform.rotation);
		Destroy(eff, 1);
		yield return new WaitForSeconds(0.5f);
		GetComponent<SpriteRenderer>().sprite = sprite[1];
		count++;
	}

	
	/// <summary>
	/// Shows every circle object only on the first pickup; later pickups skip the loop.
	/// </summary>
	public void CircleOn()
	{
		if(!ChilOn){		
			for (int a = 0; a < circle.Length; a++)
			{
				circle[a].SetActive(true);
			}
			ChilOn = true;			
		}
	}
	
}
