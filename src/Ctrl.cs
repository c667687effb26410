/*
 * On every scene start, flips two stored 0/1 flags so consecutive loads alternate: the voice clip
 * plays on every other start, and panel[0] and panel[1] show in turn.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Ctrl : MonoBehaviour
{
  public int stage;
  public GameObject[] panel;
  public int soundLvl;
  // Use this for initialization
  void Start ()
  {
    soundLvl = PlayerPrefs.GetInt("suLvl", 0);
    // Stored values other than 0 or 1 are left unchanged.
    if (soundLvl == 0)
    {
      FindObjectOfType<Ozvuchka>().PlaySound();
      PlayerPrefs.SetInt("suLvl", 1);
    }
   else if(soundLvl == 1)
    {
      PlayerPrefs.SetInt("suLvl", 0);
    }

    
    stage = PlayerPrefs.GetInt("stg");
    if (stage == 0)
    {
      panel[0].SetActive(true);
      PlayerPrefs.SetInt("stg", 1);
    }
   else if(stage == 1)
    {
      panel[1].SetActive(true);
      PlayerPrefs.SetInt("stg", 0);
    }
   
  }
}
