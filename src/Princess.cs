using UnityEngine;

public class Princess : MonoBehaviour
{
  public GameObject eye;//указатель на глаза
  public float timer;
  // Use this for initialization
  void Start()
  {

  }

  // Update is called once per frame
  void Update()
  {
    // The eye is shown once timer drops below 0 and hidden at -0.3, so each blink lasts about 0.3
    // s.
    timer -= Time.deltaTime;
    if (timer < 0)
    {
      eye.SetActive(true);
    }
    if (timer <= -0.3f )
    {
      eye.SetActive(false);
      // With int arguments the max is exclusive, so the next wait is always 2 seconds.
      timer = Random.RandomRange(2, 3);
    }
   }
}
