using UnityEngine;
using ChartboostSDK;

/// <summary>
/// The menu of every scene after the main menu: it holds the volume and plays the level's sounds.
/// </summary>
public class GMenu : MonoBehaviour
{
  public int i;//какой звук играть
  public float Sound;//громкость
  public AudioClip[] clip;//звуки уровня
  public AudioClip click;//звук кнопки

  void Awake()
  {
    // EndMenu and Controll5 save the volume as "sV" before each scene load.
    Sound = PlayerPrefs.GetFloat("sV", 1);
  }

  void Start()
  {
    // The music came over from the menu scene and plays this level's track.
    FindObjectOfType<Music>().LevelCount();
  }

  public void SoundPlay()
  {
    gameObject.GetComponent<AudioSource>().volume = Sound;
    gameObject.GetComponent<AudioSource>().PlayOneShot(clip[i]);
  }

  public void BClick()
  {
    gameObject.GetComponent<AudioSource>().volume = Sound;
    gameObject.GetComponent<AudioSource>().PlayOneShot(click);
  }

  public void ReklamaReward()
  {
    Chartboost.showRewardedVideo(CBLocation.Default);
  }
}
