/*
 * Tracks finished stitches. A "krug" collider entering this trigger plays sound 4, is retagged so
 * it cannot trigger twice, starts its parent's Shov animation and ends the drag through
 * PanelCtrlLeft.InstrOff. Each Shov adds one to count, and at 4 the End coroutine hides the show
 * objects, pays 500 and moves to the next stage after 2.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Igla : MonoBehaviour
{
    public int count;
    private bool end;
    public GameObject bonus;
    public GameObject fire;

    public GameObject[] show;

    void Start()
    {
        
    }
	
	
    void Update()
    {
        // The end flag lets End start only once even though count stays at 4.
        if (count == 4 && !end)
        {
            end = true;
            StartCoroutine("End");
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "krug")
        {
            FindObjectOfType<GMenu>().i = 4;
            FindObjectOfType<GMenu>().SoundPlay();
            col.gameObject.tag = "Untagged";
            col.transform.parent.gameObject.GetComponent<Shov>().StartCoroutine("ShovOn");
            FindObjectOfType<PanelCtrlLeft>().InstrOff();
        }
    }

    IEnumerator End()
    {
        for (int i = 0; i < show.Length; i++)
        {
            show[i].SetActive(false);
        }
        bonus.SetActive(true);
        FindObjectOfType<PanelCtrlLeft>().allScore += 500;
        yield return new WaitForSeconds(2.2f);
        FindObjectOfType<PanelCtrlLeft>().NextStage();
    }
}
