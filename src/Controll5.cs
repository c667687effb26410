/*
 * Runs a dress-up screen in which clicking a collider tagged "button" selects a category from its
 * numeric name (0 dress, 1 shoes, 2 instrument, 3 accessory). The "Right" and "Left" objects cycle
 * through ten sprites of that category on the mannequin, and a click on a "home"-tagged collider
 * puts the shown sprite on the girl and saves its name in PlayerPrefs. Indices 1, 3, 5 and 7 show
 * a paid marker until their name is stored in Name, which happens the first time one is applied.
 * Once all four categories have been applied, Update swaps panel 1 for panel 2 a single time. Sudi
 * then turns the worn items into a saved score.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Controll5 : MonoBehaviour 
{
	public int number;

	public SpriteRenderer gerlDress;
	public SpriteRenderer manekenDress;
	public SpriteRenderer gerlShose;
	public SpriteRenderer manekenShose;
	public SpriteRenderer gerlInstrument;
	public SpriteRenderer manekenInstrument;
	public SpriteRenderer gerlAcces;
	public SpriteRenderer manekenAcces;

	public Sprite[] dressSprite;
	public Sprite[] shoseSprite;
	public Sprite[] instrumentSprite;
	public Sprite[] instrumentManekenSprite;
	public Sprite[] accesSprite;

	public int count;

	public GameObject buttonChanje;
	public SpriteRenderer curSprite;

	public SpriteRenderer startManekenDress;
	public GameObject buttonSvet;

	/// <summary>
	/// True while the Stars coroutine runs; category buttons are ignored during that second, but
	/// Right, Left and home clicks still go through.
	/// </summary>
	bool go;

	public GameObject[] star;
	public GameObject[] maneken;
	public bool dr;
	public bool sh;
	public bool inst;
	public bool acc;
	public GameObject[] panel;
	/// <summary>
	/// Keeps the panel 1 to panel 2 swap from repeating on later frames.
	/// </summary>
	bool end;
	public GameObject[] paid;

	public List<string> Name;
	/// <summary>
	/// Shared match counter, reset and reused by both ProverkaDress and ProverkaPaidIcon.
	/// </summary>
	int cnt;
	public Sprite curSp;
	public Sprite[] allPaid;
	/// <summary>
	/// Accumulated by Sudi and saved under "plscore", which Final reads.
	/// </summary>
	public int finPlScore;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// A raycast with zero direction only hits colliders lying under the clicked point.
			Vector2 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero);

			if (hit.collider != null && hit.collider.gameObject.tag == "button" && go==false)
			{
				// Resetting count matches Chanje, which shows sprite index 0 of the new category.
				count = 0;
				// If the name is not an integer, TryParse sets number to 0, so the dress category
				// is chosen.
				int.TryParse (hit.collider.name,out number);
				curSprite.sprite = null;
				buttonSvet.transform.localPosition = hit.collider.transform.localPosition;
				Chanje ();
			}

			if (hit.collider != null && hit.collider.gameObject.name =="Right")
			{
				FindObjectOfType<GMenu> ().BClick ();
				Right ();
			}
			if (hit.collider != null && hit.collider.gameObject.name =="Left")
			{
				FindObjectOfType<GMenu> ().BClick ();
				Left ();
			}
			if (hit.collider != null && hit.collider.gameObject.tag == "home")
			{
				Bay ();
			}
		}
		// All four categories must have been applied through Bay; end makes this fire once.
		if (dr == true && sh == true && inst == true && acc == true && end ==false) 
		{
			panel [1].SetActive (false);
			panel [2].SetActive (true);
			end = true;
		}
	}

	/// <summary>
	/// Shows the mannequin for the selected category at sprite index 0 and hides the paid marker,
	/// since index 0 is free. The instrument category (2) hides every renderer in maneken except
	/// maneken[4]; the other categories show all of them except maneken[4]. The starting dress is
	/// hidden for category 0, where the new dress covers it. curSp is not updated here; it changes
	/// only in Right and Left.
	/// </summary>
	void Chanje()
	{
		paid [0].SetActive (false);
		buttonChanje.SetActive (true);
		curSprite.sprite = null;
		FindObjectOfType<GMenu> ().BClick ();
		if (number == 0) 
		{
			for (int i = 0; i < maneken.Length; i++) 
			{
				maneken [i].GetComponent<SpriteRenderer> ().enabled = true;
			}
			maneken [4].GetComponent<SpriteRenderer> ().enabled = false;
			startManekenDress.gameObject.SetActive (false);
			manekenDress.sprite = dressSprite [0];
			curSprite = manekenDress;
		}
		if (number == 1) 
		{
			for (int i = 0; i < maneken.Length; i++) 
			{
				maneken [i].GetComponent<SpriteRenderer> ().enabled = true;
			}
			maneken [4].GetComponent<SpriteRenderer> ().enabled = false;
			startManekenDress.gameObject.SetActive (true);
			manekenShose.sprite = shoseSprite [0];
			curSprite = manekenShose;
		}
		if (number == 2) 
		{
			startManekenDress.gameObject.SetActive (false);
			for (int i = 0; i < maneken.Length; i++) 
			{
				maneken [i].GetComponent<SpriteRenderer> ().enabled = false;
			}
			maneken [4].GetComponent<SpriteRenderer> ().enabled = true;
			manekenInstrument.sprite = instrumentManekenSprite [0];
			curSprite = manekenInstrument;
		}
		if (number == 3) 
		{
			for (int i = 0; i < maneken.Length; i++) 
			{
				maneken [i].GetComponent<SpriteRenderer> ().enabled = true;
			}
			maneken [4].GetComponent<SpriteRenderer> ().enabled = false;
			startManekenDress.gameObject.SetActive (true);
			manekenAcces.sprite = accesSprite [0];
			curSprite = manekenAcces;
		}
	}
	/// <summary>
	/// Steps count forward with wraparound: from 9, count becomes 10 and resets to 0. Every sprite
	/// array needs at least ten entries.
	/// </summary>
	void Right()
	{
		count++;
		if (count>=10) 
		{
			count = 0;
		}
		if (number == 0) 
		{
			startManekenDress.gameObject.SetActive (false);
			manekenDress.sprite = dressSprite [count];
			curSp = dressSprite [count];
		}
		if (number == 1) 
		{
			manekenShose.sprite = shoseSprite [count];
			curSp = shoseSprite [count];
		}
		// For instruments the mannequin gets instrumentManekenSprite, but curSp takes
		// instrumentSprite at the same index, so the paid lookup uses the girl-side sprite name.
		if (number == 2) 
		{
			manekenInstrument.sprite = instrumentManekenSprite [count];
			curSp = instrumentSprite [count];
		}
		if (number == 3) 
		{
			manekenAcces.sprite = accesSprite [count];
			curSp = accesSprite [count];
		}

		// Odd indices 1, 3, 5 and 7 count as paid items; index 9 does not.
		if (count == 1 || count == 3 || count == 5 || count == 7) 
		{
			paid [0].SetActive (true);
			ProverkaPaidIcon ();
		}
		else 
		{
			paid [0].SetActive (false);
		}
	}
	/// <summary>
	/// Steps count backward with wraparound: from 0, count becomes -1 and then 9.
	/// </summary>
	void Left()
	{
		count--;
		if (count <= -1) 
		{
			count = 9;
		}
		if (number == 0) 
		{
			startManekenDress.gameObject.SetActive (false);
			manekenDress.sprite = dressSprite [count];
			curSp = dressSprite [count];
		}
		if (number == 1) 
		{
			manekenShose.sprite = shoseSprite [count];
			curSp = shoseSprite [count];
		}
		if (number == 2) 
		{
			manekenInstrument.sprite = instrumentManekenSprite [count];
			curSp = instrumentSprite [count];
		}
		if (number == 3) 
		{
			manekenAcces.sprite = accesSprite [count];
			curSp = accesSprite [count];
		}

		if (count == 1 || count == 3 || count == 5 || count == 7) 
		{
			paid [0].SetActive (true);
			ProverkaPaidIcon ();
		}
		else 
		{
			paid [0].SetActive (false);
		}
	}
	/// <summary>
	/// Applies the current sprite of the selected category to the girl, marks that category done
	/// and saves the sprite name under "d", "s", "i" or "a", the keys GerlPlayer reads back. It
	/// also sends the name as an analytics key-value pair.
	/// </summary>
	void Bay()
	{
		FindObjectOfType<GMenu> ().i = 0;
		FindObjectOfType<GMenu> ().SoundPlay ();
		if (number == 0)
		{
			dr = true;
			gerlDress.sprite=dressSprite [count];
			PlayerPrefs.SetString ("d", dressSprite [count].name);
			LANRIDORFlurry.Instance.pSetEventKeyVal("Dress",dressSprite [count].name );
		}
		if (number == 1) 
		{
			sh = true;
			gerlShose.sprite=shoseSprite[count];
			PlayerPrefs.SetString ("s", shoseSprite [count].name);
			LANRIDORFlurry.Instance.pSetEventKeyVal ("Shoes", shoseSprite [count].name);

		}
		if (number == 2) 
		{
			inst = true;
			gerlInstrument.sprite = instrumentSprite[count];
			PlayerPrefs.SetString ("i", instrumentSprite [count].name);
			LANRIDORFlurry.Instance.pSetEventKeyVal("Instruments",instrumentSprite[count].name );
		}
		if (number == 3)
		{
			acc = true;
			gerlAcces.sprite = accesSprite[count];
			PlayerPrefs.SetString ("a", accesSprite [count].name);
			LANRIDORFlurry.Instance.pSetEventKeyVal("Accessrires",accesSprite [count].name );
		}
		// Started by name, so the one-second block on category buttons begins here.
		StartCoroutine ("Stars");
		// For a paid index, ProverkaDress uses curSp as set by the last Right or Left step.
		if ((count == 1 || count == 3 || count == 5 || count == 7) )
		{
			ProverkaDress ();
		}
	}
	/// <summary>
	/// Shows the star for the current category for one second and holds go true for that time.
	/// </summary>
	IEnumerator Stars()
	{
		go = true;
		star [number].SetActive (true);
		yield return new WaitForSeconds (1);
		go = false;
		star [number].SetActive (false);
	}
	public void Bloknot()
	{
		FindObjectOfType<GMenu> ().BClick ();
		panel [0].SetActive (true);
	}
	/// <summary>
	/// Each allPaid entry adds at most one point if its name equals any of the four worn sprite
	/// names. For example, if the worn dress and shoes both appear in allPaid, finPlScore rises by
	/// 2. Every gerl renderer must hold a sprite, because .name is read from each. The score is
	/// written on every loop pass, so the last write holds the final value.
	/// </summary>
	public void Sudi()
	{
		for (int i = 0; i < allPaid.Length; i++) 
		{
			if (allPaid [i].name == gerlDress.sprite.name ||  allPaid [i].name == gerlAcces.sprite.name || allPaid [i].name == gerlShose.sprite.name || allPaid [i].name == gerlInstrument.sprite.name)
			{
				finPlScore++;
			}
			PlayerPrefs.SetInt ("plscore", finPlScore);
		}
		panel[2].SetActive (false);
		panel[3].SetActive (false);
		panel[4].SetActive (true);


	}
	/// <summary>
	/// On the first apply of a paid sprite whose name is not yet in Name, this hides the marker,
	/// calls GMenu.ReklamaReward and records the name, so later applies of it skip that call.
	/// </summary>
	void ProverkaDress()
	{
		cnt = 0;
		for (int i = 0; i < Name.Count; i++) 
		{
			if (Name[i] == curSp.name) 
			{
				cnt++;
			}
		}
		if (cnt > 0) 
		{
		}
		else
		{
			paid [1].SetActive (false);
			FindObjectOfType<GMenu> ().ReklamaReward ();
			Name.Add (curSp.name);
		}
	}
	/// <summary>
	/// Shows the paid marker only when curSp's name has not yet been recorded in Name.
	/// </summary>
	void ProverkaPaidIcon()
	{
		cnt = 0;
		for (int i = 0; i < Name.Count; i++) 
		{
			if (Name[i] == curSp.name) 
			{
				cnt++;
			}
		}
		if (cnt > 0) 
		{
			paid [1].SetActive (false);
		}
		else
		{
			paid [1].SetActive (true);
		}
	}
	/// <summary>
	/// Saves stage 4 and the current sound volume before reloading the "lvl" scene.
	/// </summary>
	public void Replay()
	{
		LANRIDORFlurry.Instance.pSetEventStr ("Replay");
		FindObjectOfType<GMenu> ().BClick ();
		PlayerPrefs.SetInt ("stage", 4);
		PlayerPrefs.SetFloat ("sV", FindObjectOfType<GMenu> ().Sound);
		Application.LoadLevel ("lvl");
	}
}
