/*
 * On enable, shows the panel and reads the player's score and two rival scores from PlayerPrefs.
 * Position then ranks the player, places the three girls, picks the logo, assigns medals and plays
 * a sound. Logo indices 0 to 2 are used for a Russian system language and 3 to 5 otherwise.
 * Ozvuchka.count is set to 1, 2 or 3 before PlaySound to match the player's place.
 */
using UnityEngine;

public class Final : MonoBehaviour 
{
	public GameObject[] gerl;
	public int plscore;
	int g1score;
	int g2score;
	public SpriteRenderer logo;
	public Sprite[] logoFinal;
	public Sprite[] medal;
	public SpriteRenderer[] gerlMedal;
	public GameObject fire;
	public GameObject panel;
	void OnEnable () 
	{
		panel.SetActive (true);

		plscore=PlayerPrefs.GetInt("plscore");
		g1score=PlayerPrefs.GetInt("g1Score");
		g2score=PlayerPrefs.GetInt("g2Score");

		Position();
		fire.SetActive (true);
	}
	public void Position()
	{
		// Ties go to the player; only g2score is compared for first place. Example: with g1score 2
		// and g2score 4, a plscore of 3 gives second place and a plscore of 1 gives third.
		if (plscore >= g2score) 
		{
			gerl [0].transform.localPosition = new Vector2 (-0.45f, 0.85f);
			gerl [1].transform.localPosition = new Vector2 (-3.85f, 0);
			gerl [2].transform.localPosition = new Vector2 (3.25f, 0.35f);
			if (Application.systemLanguage==SystemLanguage.Russian) 
			{
				logo.sprite = logoFinal [0];
			}else{
				logo.sprite = logoFinal [3];
			}
			gerlMedal [0].sprite = medal [0];
			gerlMedal [1].sprite = medal [2];
			gerlMedal [2].sprite = medal [1];

			FindObjectOfType<Ozvuchka> ().count = 1;
			FindObjectOfType<Ozvuchka> ().PlaySound ();
		}
		else if (plscore >= g1score && plscore < g2score) 
		{
			gerl [0].transform.localPosition = new Vector2 (3.25f, 0.35f);
			gerl [1].transform.localPosition = new Vector2 (-3.85f, 0);
			gerl [2].transform.localPosition = new Vector2 (-0.45f, 0.85f);
			if (Application.systemLanguage==SystemLanguage.Russian) 
			{
				logo.sprite = logoFinal [1];
			}else{
				logo.sprite = logoFinal [4];
			}
			gerlMedal [0].sprite = medal [1];
			gerlMedal [1].sprite = medal [2];
			gerlMedal [2].sprite = medal [0];

			FindObjectOfType<Ozvuchka> ().count = 2;
			FindObjectOfType<Ozvuchka> ().PlaySound ();
		}
		else 
		{
			gerl [0].transform.localPosition = new Vector2 (-3.85f, 0);
			gerl [1].transform.localPosition = new Vector2 (3.25f, 0.35f);
			gerl [2].transform.localPosition = new Vector2 (-0.45f, 0.85f);
			if (Application.systemLanguage==SystemLanguage.Russian) 
			{
				logo.sprite = logoFinal [2];
			}else{
				logo.sprite = logoFinal [5];
			}
			gerlMedal [0].sprite = medal [2];
			gerlMedal [1].sprite = medal [1];
			gerlMedal [2].sprite = medal [0];
			FindObjectOfType<Ozvuchka> ().count = 3;
			FindObjectOfType<Ozvuchka> ().PlaySound ();
		}
	}
}
