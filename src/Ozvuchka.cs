using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Voice lines played in order. Each PlaySound call moves on to the next clip.
/// </summary>
public class Ozvuchka : MonoBehaviour
{	//массив аудиоклипов
	public AudioClip[] clipRu;
	public AudioClip[] clipEng;
	public AudioSource source;
	public int count;
	public int ferst;
	public bool fst;//первый заход в игру
	void Start ()
	{
		count = 0;//чтоб говорил по клипам с 1 клипа
		// Without fst, ferst keeps its serialized value, so the voice may play on every start.
		if (fst) {
			ferst = PlayerPrefs.GetInt ("fs", 0);//если первый заход, получаем такое значение
		}
		source = gameObject.GetComponent<AudioSource> ();
		source.volume = FindObjectOfType<GMenu> ().Sound;
		if (ferst == 0) {//если у нас первый заход, то включаем речь и виброотдачу
			PlaySound ();
			// Stored after the first play, so later starts with fst set stay silent.
			PlayerPrefs.SetInt ("fs", 1);
		}
	}

	void LateUpdate ()
	{
		source.volume = FindObjectOfType<GMenu> ().Sound;
	}

	public void PlaySound ()//воспроизводим речь при подключении в одну из функций игрового процесса
	{ 
		//если язык ру, то выводим из 1 массива речь. Иначе из 2
		if (Application.systemLanguage == SystemLanguage.Russian) {
			source.PlayOneShot (clipRu [count]);
		} else {
			source.PlayOneShot (clipEng [count]);
		}
		// No wrap: the number of calls must stay below the lengths of clipRu and clipEng.
		count++;
	}
}
