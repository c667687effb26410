using UnityEngine;

/// <summary>
/// The main menu of scene 0: Music takes its links and its volume.
/// </summary>
public class Menu : MonoBehaviour
{
  public string Vk;//ссылки на соц сети
  public string Fb;
  public string rateURL;
  public float Sound = 1;//громкость
}
