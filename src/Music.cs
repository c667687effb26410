using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Persistent music player. It keeps playing across scene loads and sets its volume every frame
/// from the menu found in the current scene.
/// </summary>
public class Music : MonoBehaviour
{
  public string VK;//ссылки на соц сети
  public string FB;
  public string RateUs;

  public AudioClip[] clip;//массив с аудио

  void Start()
  {
    // Scene 0 brings a new copy each time it loads again; the one kept from before plays on.
    if (FindObjectsOfType<Music>().Length > 1)
    {
      Destroy(gameObject);
      return;
    }
    // A Menu must exist in the scene where this starts. Each link is looked up again rather than
    // cached.
    VK = FindObjectOfType<Menu>().Vk;
    FB = FindObjectOfType<Menu>().Fb;
    RateUs = FindObjectOfType<Menu>().rateURL;
    // Kept alive across scene loads so the music does not restart when the level changes.
    DontDestroyOnLoad(gameObject);
  }

  void Update()
  {
    // Scene 0 holds Menu. Every other scene must contain a GMenu, or this lookup fails each frame.
    if (Application.loadedLevel == 0)//если 1 сцена
    {
      gameObject.GetComponent<AudioSource>().volume = FindObjectOfType<Menu>().Sound;//берем звук с первой сцены
    }
    else
    {
      gameObject.GetComponent<AudioSource>().volume = FindObjectOfType<GMenu>().Sound;//иначе берем звук с главного меню остальных сцен
    }
  }
  public void LevelCount()//в зависимости от уровня песня
  {
    // Clips are indexed by scene build index, so clip needs one entry per scene up to the highest
    // level.
    gameObject.GetComponent<AudioSource>().clip = clip[Application.loadedLevel];//индекс массива = к уровню
    gameObject.GetComponent<AudioSource>().Play();//играем
  }
}
