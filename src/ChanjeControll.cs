/*
 * Picks localized sprites on Awake, then drives a two-stage choice: Left1 or Rigt1 take gerl[0] or
 * gerl[1], save 1 or 2 as "g1Score" and run NextStage; Left2 or Rigt2 take gerl[2] or gerl[3],
 * save 3 or 4 as "g2Score" and run Final. Each coroutine shows a heart, places an effect above the
 * chosen object for one second and then swaps panels.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class ChanjeControll : MonoBehaviour {
	public Image[] imag;
	// 0 - EScreen, 1 - LLogo, 2 - FLogo, 3 - Jest, 4 - Simbols
	public Sprite[] LogoSprite;


	public Sprite[] buttonSprite;

	public GameObject[] gerl; // Выбор героя первого уровня
	public GameObject cur1;
	public GameObject cur2; // выбор героя 2-го уровня

	public GameObject[] heart;
	public GameObject effect;

	public GameObject[] panel;

	// Use this for initialization
	void Awake () {
		// A Russian system language takes index 0 of LogoSprite and buttonSprite, any other
		// language takes index 1; imag[1] to imag[4] all share one button sprite.
		if (Application.systemLanguage == SystemLanguage.Russian) {
			imag [0].sprite = LogoSprite [0];
			imag [1].sprite = buttonSprite [0];
			imag [2].sprite = buttonSprite [0];
			imag [3].sprite = buttonSprite [0];
			imag [4].sprite = buttonSprite [0];
		} else {
			imag [0].sprite = LogoSprite [1];
			imag [1].sprite = buttonSprite [1];
			imag [2].sprite = buttonSprite [1];
			imag [3].sprite = buttonSprite [1];
			imag [4].sprite = buttonSprite [1];
		}
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void Left1(){

		FindObjectOfType<GMenu> ().i = 0;
		FindObjectOfType<GMenu> ().SoundPlay ();
		cur1 = gerl [0];
		PlayerPrefs.SetInt ("g1Score", 1);
		StartCoroutine ("NextStage");
	}
	public void Rigt1(){
		
		FindObjectOfType<GMenu> ().i = 0;
		FindObjectOfType<GMenu> ().SoundPlay ();
		cur1 = gerl [1];
		PlayerPrefs.SetInt ("g1Score", 2);
		StartCoroutine ("NextStage");
	}

	public void Left2(){
		
		FindObjectOfType<GMenu> ().i = 0;
		FindObjectOfType<GMenu> ().SoundPlay ();
		cur2 = gerl [2];
		PlayerPrefs.SetInt ("g2Score", 3);
		
		StartCoroutine ("Final");
	}
	public void Rigt2(){
		
		FindObjectOfType<GMenu> ().i = 0;
		FindObjectOfType<GMenu> ().SoundPlay ();
		cur2 = gerl [3];
		PlayerPrefs.SetInt ("g2Score", 4);
		
		StartCoroutine ("Final");

	}
	IEnumerator NextStage(){
		heart [0].SetActive (true);
		// The effect sits one unit above the chosen object with z set to 0, so an object at (2,
		// -1, 5) gives (2, 0, 0).
		GameObject ef = Instantiate (effect, new Vector3 (cur1.transform.position.x, cur1.transform.position.y + 1, 0), cur1.transform.rotation);
		yield return new WaitForSeconds (1f);
		Destroy (ef);
		panel [0].SetActive (false);
		panel [1].SetActive (true);
	}
	IEnumerator Final(){
		heart [1].SetActive (true);
		GameObject ef = Instantiate (effect, new Vector3 (cur2.transform.position.x, cur2.transform.position.y + 1, 0), cur2.transform.rotation);
		yield return new WaitForSeconds (1f);
		Destroy (ef);
		// panel[3] is not touched anywhere in this class.
		panel [4].SetActive (true);
		panel [2].SetActive (false);
	}
}
