/*
 * Tool for "mazol" objects. On contact it hides the child, starts FootControll's eyeBig, sets its
 * moove flag and the animator's go bool, and then runs anim. For 0.5 s, each frame fades in jija
 * and shrinks the mazol. After another second it retags the mazol "endmazol" (the tag Pincet
 * removes), resets everything, shows objTable[1] and calls Drop. After five such hits it calls
 * EndHelp, GetScore and NextStage once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shpric : MonoBehaviour
{
    public Animator back;
    public GameObject jija;

    bool go;
    GameObject curMazol;
    int count;
    bool end;

    public GameObject[] circle;
    bool ChilOn;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (go)
        {
            // The change is per frame, not per second: about 0.1 alpha and 0.01 scale each frame.
            // At 60 frames in 0.5 s, the scale drops by 0.3.
            jija.GetComponent<SpriteRenderer>().color += new Color32(0, 0, 0, 25);
            curMazol.transform.localScale -= new Vector3(0.01f, 0.01f, 0);
        }

        if (count >= 5 && end == false)
        {
            end = true;
            FindObjectOfType<FootControll>().EndHelp();
            FindObjectOfType<FootControll>().GetScore();
            FindObjectOfType<FootControll>().NextStage();
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "mazol")
        {
            col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            FindObjectOfType<FootControll>().StartCoroutine("eyeBig");
            curMazol = col.gameObject;
            FindObjectOfType<FootControll>().moove = true;
            back.SetBool("go", true);
            StartCoroutine("anim");
        }
    }

    IEnumerator anim()
    {
        go = true;
        FindObjectOfType<GMenu>().i = 1;
        FindObjectOfType<GMenu>().SoundPlay();
        yield return new WaitForSeconds(0.5f);
        go = false;
        yield return new WaitForSeconds(1);
        count++;
        // The new tag keeps this tool from matching the object again and lets Pincet accept it.
        curMazol.tag = "endmazol";
        curMazol = null;
        jija.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 0);
        back.SetBool("go", false);
        FindObjectOfType<FootControll>().moove = false;

        FindObjectOfType<FootControll>().objTable[1].SetActive(true);
        FindObjectOfType<FootControll>().Drop();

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
}
