/*
 * When enabled, reads four flags from a Controll5 object; for each set flag at index 0 to 3 it
 * shows ok[index] with a two-second effect, otherwise it enables the Scale component on
 * icon[index]. CloseBloknot resets the icons and hides the object, so the next enable runs St
 * again. icon and ok need at least four entries.
 */
using UnityEngine;

public class Bloknot : MonoBehaviour {
	public GameObject[] icon; //0 - dres, 1 - shos, 2 - instrum, 3 - acces
	public GameObject[] ok;
	public GameObject effect;
	bool dr;
	bool sh;
	bool inst;
	bool acc;
	// Use this for initialization
	void OnEnable () {
		St ();
	}

	
	// Update is called once per frame
	void Update () {
	
	}
	public void CloseBloknot(){
		FindObjectOfType<GMenu>().BClick ();
		// Sizes go back to one before Scale is turned off, so the icons reopen at normal size.
		for(int i = 0; i<icon.Length;i++) 
			icon[i].transform.localScale = Vector3.one;
	    for(int i = 0; i<icon.Length;i++) 
			icon[i].GetComponent<Scale>().enabled = false;
		
			gameObject.SetActive (false);
	}
	void St(){
		dr = FindObjectOfType<Controll5> ().dr;
		sh = FindObjectOfType<Controll5> ().sh;
		inst = FindObjectOfType<Controll5> ().inst;
		acc = FindObjectOfType<Controll5> ().acc;
		if(dr){
			ok[0].SetActive (true);
			GameObject ef = Instantiate (effect, ok[0].transform.position,ok[0].transform.rotation);
			Destroy (ef,2);
		}else{
			icon[0].GetComponent<Scale>().enabled = true;
		}
		if(sh){
			ok[1].SetActive (true);
			GameObject ef = Instantiate (effect, ok[1].transform.position,ok[1].transform.rotation);
			Destroy (ef,2);
		}else{
			icon[1].GetComponent<Scale>().enabled = true;
		}
		if(inst){
			ok[2].SetActive (true);
			GameObject ef = Instantiate (effect, ok[2].transform.position,ok[2].transform.rotation);
			Destroy (ef,2);
		}else{
			icon[2].GetComponent<Scale>().enabled = true;
		}
		if(acc){
			ok[3].SetActive (true);
			GameObject ef = Instantiate (effect, ok[3].transform.position,ok[3].transform.rotation);
			Destroy (ef,2);
		}else{
			icon[3].GetComponent<Scale>().enabled = true;
		}
	}
}
