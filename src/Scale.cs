/*
 * Pulses an object's x and y scale: Up and Down coroutines restart each other every time seconds,
 * flipping move, while Update grows or shrinks the scale by ScaleValue per second.
 */
using UnityEngine;
using System.Collections;

public class Scale : MonoBehaviour {
    bool move;
    public float ScaleValue;
    public float time;

    // Use this for initialization
    void OnEnable()
    {

        // Disabling the object stops its coroutines, so each enable starts one fresh chain; with
        // ScaleValue 0.2 and time 1, scale swings by 0.2.
        if (!up)
        {

            StartCoroutine("Down");

        }
        else
        {

            StartCoroutine("Up");

        }
    }

    public bool up;

    // Update is called once per frame
    void Update()
    {

        if (move)
        {

            transform.localScale += new Vector3(ScaleValue * Time.deltaTime, ScaleValue * Time.deltaTime, 0);

        }
        else
        {
            transform.localScale -= new Vector3(ScaleValue * Time.deltaTime, ScaleValue * Time.deltaTime, 0);
        }
    }

    public IEnumerator Up()
    {
        move = true;
        yield return new WaitForSeconds(time);
        StartCoroutine("Down");
    }

    public IEnumerator Down()
    {
        move = false;
        yield return new WaitForSeconds(time);
        StartCoroutine("Up");
    }
}
