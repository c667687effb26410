/*
 * While UpOn or DownOn is in effect, Update moves MovePanel at 5 units per second down or up;
 * SergiOn sets sergi's sprite and raises count.
 */
using UnityEngine;

public class SergiPanel : MonoBehaviour {
	public GameObject MovePanel;
	public GameObject sergi;
	bool up;
	bool down;
	int count;
	public GameObject bonus;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (up) {
			MovePanel.transform.Translate(Vector2.up*-5f*Time.deltaTime);
		} if (down) {
			MovePanel.transform.Translate(Vector2.up*5f*Time.deltaTime);
		}
		// Only the first SergiOn brings count to 1; the bump to 2 makes the bonus and the 500
		// points happen once.
		if (count==1) {
			bonus.SetActive (true);
			count++;
			FindObjectOfType<Controll4>().allScore+=500;
		}
	}
	public void UpOn(){
		up = true;
	}
	public void UpOff(){
		up = false;
	}
	public void DownOn(){
		down = true;
	}
	public void DownOff(){
		down = false;
	}
	public void SergiOn (Sprite sprite){
		FindObjectOfType<GMenu>().BClick ();
		sergi.GetComponent<SpriteRenderer> ().sprite = sprite;
		count++;
	}
}
