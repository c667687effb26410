/*
 * Same back-and-forth motion as Strelka, but in local space around the position read in Awake; the
 * Up/Down chain starts only in Start, not on re-enable.
 */
using UnityEngine;
using System.Collections;

public class TransCanvans : MonoBehaviour
{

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
    pos = transform.localPosition;
    if (!left)
    {
      // E.g. pos (0, 10), xx 50 and yy 0 give EndPos (50, 10), or (-50, 10) when left.
      EndPos = new Vector2(pos.x + xx, pos.y + yy);
    }
    else
    EndPos = new Vector2(pos.x - xx, pos.y + yy);
  }
  // Use this for initialization
  void Start()
  {
    StartCoroutine("Up");
  }

  // Update is called once per frame
  void Update()
  {
    if (move)
    {
      // Writing a Vector2 to localPosition resets local z to 0.
      transform.localPosition = Vector2.MoveTowards(transform.localPosition, EndPos, speed * Time.deltaTime);
    }
    else
      transform.localPosition = Vector2.MoveTowards(transform.localPosition, pos, speed * Time.deltaTime);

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
