/*
 * Records whether this object overlaps a "home" trigger (ready) or a "money" trigger (block). Shop
 * reads both when it is dropped.
 */
using UnityEngine;

public class Straza : MonoBehaviour
{
    public bool ready;
    public bool block;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "home")
        {
            ready = true;
        }

        if (col.gameObject.tag == "money")
        {
            block = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "home")
        {
            // Leaving the trigger clears the matching flag, so the values reflect only the current
            // overlap.
            ready = false;
        }

        if (col.gameObject.tag == "money")
        {
            block = false;
        }
    }




}
