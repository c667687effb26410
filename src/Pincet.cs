/*
 * Tool that removes "endmazol" objects on contact. Each hit plays a sound, destroys the target,
 * spawns an effect and flips the sprite for 0.5 s. After five hits it moves off screen and calls
 * FootControll's GetScore, EndHelp and Rentgen once. CircleOn reveals circle markers the first
 * time only.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Pincet : MonoBehaviour
{
    public Sprite[] sprite;

    private GameObject curMazol;
    public GameObject effect;
    int count;
    bool end;

    bool ChilOn;
    public GameObject[] circle;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // count grows only at the end of click's 0.5 s wait, so the fifth removal finishes here
        // half a second later.
        if (count >= 5 && end == false)
        {
            transform.position = new Vector2(-10, -8);
            FindObjectOfType<FootControll>().GetScore();
            FindObjectOfType<FootControll>().EndHelp();
            FindObjectOfType<FootControll>().Rentgen();
            end = true;
        }
    }



    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "endmazol")
        {
            FindObjectOfType<GMenu>().i = 3;
            FindObjectOfType<GMenu>().SoundPlay();
            col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            curMazol = col.gameObject;
            // StartCoroutine runs click up to its first yield right away, so the effect spawns at
            // curMazol's position before the deferred Destroy takes effect.
            StartCoroutine("click");
            Destroy(col.gameObject);
        }
    }



    IEnumerator click()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = sprite[0];
        GameObject eff = Instantiate(effect, curMazol.transform.position, curMazol.transform.rotation);
        Destroy(eff, 1);

        yield return new WaitForSeconds(0.5f);

        gameObject.GetComponent<SpriteRenderer>().sprite = sprite[1];
        count++;
    }

    public void CircleOn()
    {
        if (ChilOn == false)
        {
            for (int i = 0; i < circle.Length; i++)
            {
                circle[i].SetActive(true);
            }
            ChilOn = true;
        }
    }

    void Tap()
    {

    }
}
