/*
 * Tool used at ball stage 0. Each "mazol" it touches is destroyed with a sound, an effect and a
 * 0.2 s sprite flash. After three hits it releases the tool, shows the bonus, adds 500 points and
 * advances the stage 2.2 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Pincet3 : MonoBehaviour
{
    public GameObject fire;
    public GameObject bonus;
    public GameObject effect;

    int count;

    public Sprite[] sprite;
    bool end;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // end makes the finish run once, even though count stays at 3 afterward.
        if (count == 3 && end == false)
        {
            // The tool is dropped before End runs, so Update in BallControll stops dragging it.
            FindObjectOfType<BallControll>().InstrOff();
            StartCoroutine("End");
            end = true;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "mazol")
        {
            FindObjectOfType<GMenu>().i = 1;
            FindObjectOfType<GMenu>().SoundPlay();
            StartCoroutine("tap");
            GameObject ef = Instantiate(effect, col.gameObject.transform.position, col.gameObject.transform.rotation);
            Destroy(ef, 2);
            Destroy(col.gameObject);
            count++;
        }
    }

    IEnumerator tap()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = sprite[0];
        yield return new WaitForSeconds(0.2f);
        gameObject.GetComponent<SpriteRenderer>().sprite = sprite[1];
    }

    IEnumerator End()
    {
        bonus.SetActive(true);
        FindObjectOfType<BallControll>().allScore += 500;
        yield return new WaitForSeconds(2.2f);
        FindObjectOfType<BallControll>().NextStage();
    }
}
