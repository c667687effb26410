/*
 * On enable, takes ChanjeControll's cur1, or cur2 when gerl2 is set, and reads the final outfit
 * names from its GerlStart. DressOn then fills dress slots 0 to 3 with the sprites that carry
 * those names.
 */
using UnityEngine;

public class GerEnemy : MonoBehaviour 
{
	public SpriteRenderer[] dress;

	public Sprite[] dressMass;
	public Sprite[] shoseMass;
	public Sprite[] instrMass;
	public Sprite[] accesMass;

	string d;
	string s;
	string i;
	string a;

	GameObject cur;
	public bool gerl2;
	void OnEnable () 
	{
		if (gerl2 == false) 
		{
			cur = FindObjectOfType<ChanjeControll> ().cur1;
		}
		else 
		{
			cur = FindObjectOfType<ChanjeControll> ().cur2;
		}
		d = cur.GetComponent<GerlStart> ().FinDress;
		s = cur.GetComponent<GerlStart> ().FinShose;
		i = cur.GetComponent<GerlStart> ().FinInst;
		a = cur.GetComponent <GerlStart> ().FinAcces;
		DressOn ();
	}
	void Start () 
	{
	
	}
	

	void Update () 
	{
	
	}
	/// <summary>
	/// Linear search by sprite name in each array: if several sprites match, the last one wins, and
	/// with no match the slot keeps its current sprite.
	/// </summary>
	void DressOn()
	{
		for (int q = 0; q < dressMass.Length; q++) 
		{
			if (dressMass [q].name == d) 
			{
				dress [0].sprite = dressMass [q];
			}
		}
		for (int w = 0; w < shoseMass.Length; w++) 
		{
			if (shoseMass [w].name == s) 
			{
				dress [1].sprite = shoseMass [w];
			}
		}
		for (int e = 0; e < instrMass.Length; e++) 
		{
			if (instrMass [e].name == i) 
			{
				dress [2].sprite = instrMass [e];
			}
		}
		for (int r = 0; r < accesMass.Length; r++) 
		{
			if (accesMass [r].name == a) 
			{
				dress [3].sprite = accesMass [r];
			}
		}
	}
}
