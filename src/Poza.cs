/*
 * Stores a pose number and forces its z rotation to zero after each frame's updates.
 */
using UnityEngine;

public class Poza : MonoBehaviour
{
  public int number;
  // Use this for initialization
  void Start ()
  {
	}

  void LateUpdate()
  {
    gameObject.transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, 0);
  }
}
