using UnityEngine;

public class Pohvala : MonoBehaviour
{
  public Sprite[] spriteRu;//массив с рус словом
  public Sprite[] spriteEng;//и знгишэ
  public GameObject[] image; //список и английская и русская картинка
  public GameObject luch;//вращение поздравления
  public AudioClip[] clipRu;//выбор голоса под спрайт
  public AudioClip[] clipEng;
  private int i;
  // Use this for initialization
  void Awake()
  {
    // Chosen in Awake so that Start plays the voice matching this picture. spriteEng, clipRu and
    // clipEng need at least spriteRu.Length entries.
    i = Random.Range(0, spriteRu.Length);//колво картинок, рандомная картинка какая будет
    if (Application.systemLanguage == SystemLanguage.Russian)
    {
      // image[0] is the Russian object and image[1] the English one.
      image[0].SetActive(true);//включаем картинку по языку системы
      image[0].GetComponent<SpriteRenderer>().sprite = spriteRu[i];
    }
    else
    {
      image[1].SetActive(true);//включаем картинку по языку системы
      image[1].GetComponent<SpriteRenderer>().sprite = spriteEng[i];
    }
  }

  // Update is called once per frame
  void Update()
  {
    // Turns at 30 degrees per second, independent of frame rate.
    luch.transform.Rotate(Vector3.forward * 30 * Time.deltaTime);
    gameObject.GetComponent<AudioSource>().volume = FindObjectOfType<GMenu>().Sound;
  }
  void Start()
  {
    if (Application.systemLanguage == SystemLanguage.Russian)
    {
      gameObject.GetComponent<AudioSource>().PlayOneShot(clipRu[i]);
    }
    else
    {
      gameObject.GetComponent<AudioSource>().PlayOneShot(clipEng[i]);
    }
  }
}
