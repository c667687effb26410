/*
 * Syringe for Contrl's stage 1. Touching a "mazol" object locks Contrl's carrying through moove,
 * plays an animation and shrinks the object, then retags it "endmazol" for Pincet1 and drops the
 * syringe. After six targets the stage ends.
 */
using UnityEngine;
using System.Collections;
public class Shpric1 : MonoBehaviour {
	public Animator back;
	public GameObject jija;
	bool go;
	GameObject curMazol;
	int count;
	bool end;
	public GameObject[] circle;
	bool ChilOn;

	void Start () {
	
	}

	void Update () {
		if (go)
		{
			// Both changes run every frame for 0.5 s, so their size depends on frame rate: at 30
			// frames the target shrinks by 0.3 per axis.
			jija.GetComponent<SpriteRenderer>().color += new Color32(0, 0, 0, 25);
			curMazol.transform.localScale -= new Vector3(0.01f, 0.01f, 0);
		}
		// Six targets are needed; count rises only at the end of each anim, and end stops the
		// completion from repeating.
		if (count >= 6 && !end)
		{
			end = true;
			FindObjectOfType<Contrl>().EndHelp();
			FindObjectOfType<Contrl>().GetScore();
			FindObjectOfType<Contrl>().NextStage();
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "mazol")
		{
			col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			// With moove true, Contrl stops moving the syringe to the pointer and will not drop it
			// until anim clears it.
			FindObjectOfType<Contrl>().StartCoroutine("eyeBig");
			curMazol = col.gameObject;
			FindObjectOfType<Contrl>().moove = true;
			back.SetBool("go", true);
			StartCoroutine("anim");
		}
	}

	IEnumerator anim()
	{
		go = true;
		FindObjectOfType<GMenu>().i = 1;
		FindObjectOfType<GMenu>().SoundPlay();
		yield return new WaitForSeconds(0.5f);
		go = false;
		yield return new WaitForSeconds(1f);
		count++;
		// Retagging keeps this syringe from hitting the same object again and makes it a tweezers
		// target.
		curMazol.tag = "endmazol";
		curMazol = null;
		jija.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 0);
		back.SetBool("go", false);
		FindObjectOfType<Contrl>().moove = false;
		FindObjectOfType<Contrl>().objTable[1].SetActive(true);
		// moove is cleared first and stage is still 1, so Drop returns the syringe to slot 1.
		FindObjectOfType<Contrl>().Drop();
	}
	
	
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
