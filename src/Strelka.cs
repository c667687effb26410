/*
 * Moves an object back and forth between its world start position and an offset point, reversing
 * every time seconds as Up and Down coroutines flip move.
 */
using UnityEngine;
using System.Collections;

public class Strelka : MonoBehaviour {
    Vector2 pos;
    Vector2 EndPos;
    public float xx;
    public float yy;
    public bool left;
    public float speed;
    public float time;
    public bool move;
    void Awake()
    {
      
        pos = transform.position;
    
        if (!left)
        {
           
            // Offset mirrors on x when left: from (1, 2) with xx 3 and yy 0.5, EndPos is (4, 2.5),
            // or (-2, 2.5) if left.
            EndPos = new Vector2(gameObject.transform.position.x + xx, gameObject.transform.position.y + yy);
        }
        else
            EndPos = new Vector2(gameObject.transform.position.x - xx, gameObject.transform.position.y + yy);
    }
        // Use this for initialization
        void Start () {
        StartCoroutine("Up");
    }
	
	// Update is called once per frame
	void Update () {
	if(move)
        {
            // Assigning a Vector2 sets z to 0; MoveTowards stops at the target, and if speed times
            // time is shorter than the distance it turns back early.
            transform.position = Vector2.MoveTowards(transform.position, EndPos, speed * Time.deltaTime);
        }
        else
            transform.position = Vector2.MoveTowards(transform.position, pos, speed * Time.deltaTime);

    }

    void OnEnable()
    {
        StartCoroutine("Up");
    }
    public IEnumerator Up()
    {
        move = true;
        yield return new WaitForSeconds(time);
        StartCoroutine("Down");
    }

    public IEnumerator Down()
    {
        move = false;
        yield return new WaitForSeconds(time);
        StartCoroutine("Up");
    }
}
