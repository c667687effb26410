using UnityEngine;

public class Gips : MonoBehaviour {
	public GameObject gipsik;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		// Fires once: the cast object deactivates itself, so it cannot trigger again.
		if(col.gameObject.tag == "Finish")
		{
			FindObjectOfType<GMenu>().i = 5;
			FindObjectOfType<GMenu>().SoundPlay();
			gipsik.SetActive(true);
			// Shop raises the stage past 4, which ends tool input in FootControll.
			FindObjectOfType<FootControll>().Shop();
			this.gameObject.SetActive(false);
		}
	}
}
