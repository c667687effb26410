/*
 * On each enable, shows one random sprite from each of four arrays on dres[0] to dres[3] and keeps
 * the chosen sprites' names in the four public Fin strings.
 */
using UnityEngine;
using UnityEngine.UI;

public class GerlStart : MonoBehaviour {
	public Image[] dres;
	public Sprite[] dressSprite; //платье первого уровень
	public Sprite[] shoseSprite; //туфли первый уровень
	public Sprite[] instrumentSprite;
	public Sprite[] accesSprite;
	public string FinDress;
	public string FinShose;
	public string FinInst;
	public string FinAcces;

	int d;
	int s;
	int i;
	int a;
	// Use this for initialization
	void OnEnable () {
		RandomOn ();
	}
	
	void RandomOn(){

		// The int overload excludes the upper bound, so the index runs from 0 to Length - 1; an
		// empty array fails on indexing.
		d = Random.Range (0, dressSprite.Length);
		dres [0].sprite = dressSprite [d];
	
		s = Random.Range (0, shoseSprite.Length);
		dres [1].sprite = shoseSprite [s]; 
		i = Random.Range (0, instrumentSprite.Length);
		dres [2].sprite = instrumentSprite [i]; 
		a = Random.Range (0, accesSprite.Length);
		dres [3].sprite = accesSprite [a]; 	
		FinDress = dressSprite [d].name;
		FinShose = shoseSprite [s].name;
		FinInst = instrumentSprite [i].name;
		FinAcces = accesSprite [a].name;

	}

}
