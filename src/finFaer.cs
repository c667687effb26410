/*
 * Each time the object is enabled, turns on three effects one second apart. Every frame it sets
 * their AudioSource volumes to GMenu.Sound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class finFaer : MonoBehaviour 
{
	public GameObject[] effect;
	void OnEnable () 
	{
		StartCoroutine ("fire");
	}
	/// <summary>
	/// Each effect must carry an AudioSource, and a GMenu must exist in the scene.
	/// </summary>
	void Update()
	{
		effect [0].GetComponent<AudioSource> ().volume = FindObjectOfType<GMenu> ().Sound;
		effect [1].GetComponent<AudioSource> ().volume = FindObjectOfType<GMenu> ().Sound;
		effect [2].GetComponent<AudioSource> ().volume = FindObjectOfType<GMenu> ().Sound;
	}
	IEnumerator fire()
	{
		effect [0].SetActive (true);
		yield return new WaitForSeconds (1);
		effect [1].SetActive (true);
		yield return new WaitForSeconds (1);
		effect [2].SetActive (true);
		yield return new WaitForSeconds (1);
	}

}
