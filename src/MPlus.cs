/*
 * Localized label that floats upward at speed while shrinking, then hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class MPlus : MonoBehaviour
{
  public float speed;//скорость полета
  public GameObject sp;// задник где стоит альфа
  public Sprite[] sprite;//спрайты языками
  void Awake()
  {
    //смена языка
    if (Application.systemLanguage == SystemLanguage.Russian)
    {
     
      sp.GetComponent<Image>().sprite = sprite[0];
    }
    else
    {
      sp.GetComponent<Image>().sprite = sprite[1];
    }
  }
  void Update()
  {
    transform.Translate(Vector3.up * speed * Time.deltaTime);
    // Shrinks 0.01 per frame, not per second: from scale 1 it reaches 0.3 after 70 frames.
    gameObject.transform.localScale -= new Vector3(0.01f, 0.01f, 0);//в течение полета уменьшается
    if(transform.localScale.x <= 0.3f)
    {
      // The extra drop leaves the scale negative, so GControll1.MoneyPlus resets localScale to one
      // before showing it again.
      gameObject.transform.localScale -= Vector3.one;
      gameObject.SetActive(false);
    }
  }
}
