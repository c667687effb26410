/*
 * Plays one stitch: it hides crug, shows igla, switches the sprite at 0.5, 1.3 and 2.1 seconds,
 * hides igla, then adds one to Igla's count, where four completed stitches end the stage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shov : MonoBehaviour
{
    public Sprite[] sprite;
    public GameObject crug;
    public GameObject igla;

    void Start ()
    {

	}

    void Update()
    {

    }

    public IEnumerator ShovOn()
    {
        crug.SetActive(false);
        igla.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        this.gameObject.GetComponent<SpriteRenderer>().sprite = sprite[0];
        yield return new WaitForSeconds(0.8f);
        this.gameObject.GetComponent<SpriteRenderer>().sprite = sprite[1];
        yield return new WaitForSeconds(0.8f);
        this.gameObject.GetComponent<SpriteRenderer>().sprite = sprite[2];
        igla.SetActive(false);
        FindObjectOfType<Igla>().count++;
    }
}
