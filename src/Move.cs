using UnityEngine;
using System.Collections;

public class Move : MonoBehaviour {
	Vector2 pos;
	Vector2 EndPos;
	public float xx;
	public float yy;
	public bool left;
	public float speed;
	public float time;
	public bool move;
	// Use this for initialization
	void Awake () {
		// pos and EndPos are both local positions, so the swing follows the parent.
		pos = gameObject.transform.localPosition;
		if(!left)
			EndPos = new Vector2(gameObject.transform.localPosition.x+xx,gameObject.transform.localPosition.y+yy);
		else
			EndPos = new Vector2(gameObject.transform.localPosition.x-xx,gameObject.transform.localPosition.y+yy);
	}
	void Start () {
		StartCoroutine ("Up");
	}
	
	// Update is called once per frame
	void Update () {
		// Moves toward EndPos while move is true and back to the start otherwise, at speed units
		// per second.
		if (move)
			transform.localPosition = Vector2.MoveTowards (transform.localPosition, EndPos, speed * Time.deltaTime);
		else
			transform.localPosition = Vector2.MoveTowards (transform.localPosition, pos, speed * Time.deltaTime);
	}
	/// <summary>
	/// Start and OnEnable both start Up, so the first enable runs two overlapping Up/Down loops.
	/// </summary>
	void OnEnable(){
		StartCoroutine ("Up");
	}
	/// <summary>
	/// Up and Down call each other every time seconds, swinging the object back and forth forever.
	/// </summary>
	public IEnumerator Up (){
		move = true;
		yield return new WaitForSeconds(time);
		StartCoroutine ("Down");
	}
	public IEnumerator Down (){
		move = false;
		yield return new WaitForSeconds(time);
		StartCoroutine ("Up");
	}

}
