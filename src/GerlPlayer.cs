/*
 * On enable, reads the saved outfit names under keys "d", "s", "i" and "a", which Controll5.Bay
 * writes. DressOn then sets dress slots 0 to 3 to the sprites with those names.
 */
using UnityEngine;

public class GerlPlayer : MonoBehaviour 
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



	void OnEnable () 
	{
		d = PlayerPrefs.GetString ("d");
		s = PlayerPrefs.GetString ("s");
		i = PlayerPrefs.GetString ("i");
		a = PlayerPrefs.GetString ("a");
		DressOn ();
	}
		

	void Update () 
	{
	
	}
	/// <summary>
	/// When several sprites share a name the last one wins, and a name with no match leaves that
	/// slot's sprite unchanged.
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
