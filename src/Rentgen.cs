/*
 * Drives the scan sequence. go slides this element left to x 300 and shows strelka. Click hides
 * the element and moves rentgen left, and on arrival Stop enables taps and shows snimok. Each
 * tapped "krug" collider is hidden and reveals hill at the index parsed from its name. After four
 * taps, End hides snimok and back slides rentgen right to 14, where FootControll.Gips is called
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Rentgen : MonoBehaviour
{
    public bool go;
    Vector2 pos;

    public GameObject strelka;
    public float xx;
    public GameObject rentgen;
    bool moove;

    public GameObject snimok;
    public GameObject[] izlom;
    public GameObject[] hill;
    public GameObject effect;
    int number;

    int count;
    bool tap;
    bool back;
    bool end;


    // Use this for initialization
    void Awake()
    {
        pos = transform.localPosition;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        xx = transform.localPosition.x;
        if (go)
        {
            transform.Translate(Vector2.right * -5 * Time.deltaTime);
            if (transform.localPosition.x <= 300)
            {
                go = false;
                strelka.SetActive(true);
            }
        }

        if (moove)
        {
            rentgen.transform.Translate(Vector2.right * -15 * Time.deltaTime);
            // Stop clears moove before its first yield, so it is started only once per arrival.
            if (rentgen.transform.localPosition.x <= 1.2f)
            {
                FindObjectOfType<FootControll>().StartCoroutine("eyeNorm");
                StartCoroutine("Stop");
            }
        }



        if (Input.GetMouseButtonDown(0) && tap && end == false)
        {
            Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast(mousePos, Vector2.zero);

            if (hit.collider != null && hit.collider.tag == "krug")
            {
                FindObjectOfType<GMenu>().i = 3;
                FindObjectOfType<GMenu>().SoundPlay();
                // The collider's name must parse to an index into hill. If parsing fails, number
                // becomes 0.
                int.TryParse(hit.collider.gameObject.name, out number);
                hit.collider.gameObject.SetActive(false);
                hill[number].SetActive(true);
                GameObject eff = Instantiate(effect, hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation);
                Destroy(eff, 2);
                count++;
            }
        }

        if (count >= 4 && end == false)
        {
            StartCoroutine("End");
        }

        if (back && end == false)
        {
            rentgen.transform.Translate(Vector2.right * 15 * Time.deltaTime);
            if (rentgen.transform.localPosition.x >= 14)
            {
                // Setting end stops both further taps and the return motion, so Gips is called
                // once.
                end = true;
                back = false;
                FindObjectOfType<FootControll>().Gips();
            }
        }
    }

    public void Click()
    {
        FindObjectOfType<GMenu>().i = 4;
        FindObjectOfType<GMenu>().SoundPlay();
        strelka.SetActive(false);
        // Only the Image is disabled. The component keeps running Update.
        gameObject.GetComponent<Image>().enabled = false;
        moove = true;
    }

    IEnumerator Stop()
    {
        moove = false;

        yield return new WaitForSeconds(0.5f);
        tap = true;
        snimok.SetActive(true);
    }

    IEnumerator End()
    {
        yield return new WaitForSeconds(0.8f);

        snimok.SetActive(false);
        back = true;
    }
}
