/*
 * Tool for covering "gips" objects. Each one touched has its child marker untagged and hidden, its
 * sprite shown and its collider disabled, and the tool is released after each hit. After three
 * hits it shows the bonus, adds 500 points and advances the stage 2.2 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Plastir : MonoBehaviour
{
    public GameObject fire;
    public GameObject bonus;
    public GameObject effect;

    int count;
    bool end;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (count == 3 && end == false)
        {
            StartCoroutine("End");
            end = true;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "gips")
        {
            FindObjectOfType<GMenu>().i = 2;
            FindObjectOfType<GMenu>().SoundPlay();
            // The Untagged tag makes BallControll.CirclePlOn skip this marker when the tool is
            // picked again.
            col.gameObject.transform.GetChild(0).tag = "Untagged";
            col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            GameObject ef = Instantiate(effect, col.gameObject.transform.position, col.gameObject.transform.rotation);
            Destroy(ef, 2);

            // Releasing after every hit means Plast must be pressed again for each object.
            FindObjectOfType<BallControll>().InstrOff();
            col.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            // With the collider disabled, the same object cannot raise count a second time.
            col.gameObject.GetComponent<CircleCollider2D>().enabled = false;

            count++;
        }
    }

    IEnumerator End()
    {
        bonus.SetActive(true);
        FindObjectOfType<BallControll>().allScore += 500;
        yield return new WaitForSeconds(2.2f);
        FindObjectOfType<BallControll>().NextStage();
    }
}
