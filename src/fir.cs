using UnityEngine;

public class fir : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Requires a GMenu in the scene. It is looked up every frame.
		gameObject.GetComponent<AudioSource>().volume = FindObjectOfType<GMenu>().Sound;

	}
}
