/*
 * Component with empty Start and Update; attaching it adds no behaviour.
 */
using UnityEngine;

public class NoADV : MonoBehaviour
{
	void Start ()
	{
	}

	void Update ()
	{
	}
}
