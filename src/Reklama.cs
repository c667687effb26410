using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Reklama : MonoBehaviour
{
  public Sprite[] sprite;//спрайты
  public int min;//мин количество после
  public int max;//мах количество после
  public int i;//инкремент
	// Use this for initialization
	void Start ()
  {
    // max is exclusive, so the start index is min to max-1.
    i = Random.Range(min, max);//выбор какую картинку
    gameObject.GetComponent<Image>().sprite = sprite[i];//индекс спрайта = к выбранному значению
    StartCoroutine("NextSprite");//запуск корутины по спрайтам
	}

  public IEnumerator NextSprite()
  {
    // Equal bounds return 5, so every sprite shows for 5 s.
    yield return new WaitForSeconds(Random.Range(5, 5));
    i++;
    // Indices run 0 to 9, so sprite needs at least 10 entries.
    if (i > 9)
    {
      i = 0;
    }
    gameObject.GetComponent<Image>().sprite = sprite[i];
    StartCoroutine("NextSprite");
  }
}
