/*
 * A numbered-dot tracing game. Awake collects 79 dots, and while the mouse is held, each dot under
 * the cursor is accepted only if its name is the number after the last accepted one. A wrong dot
 * or a release resets the run, and reaching 79 starts End, which pays 500 and calls
 * PanelCtrlLeft.NextStage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Labirint : MonoBehaviour
{
    public List <GameObject> pos;
    public List <GameObject> eff;
    public GameObject effect;
    public GameObject boom;

    public int old;
    public int cur;
    private bool go;
    public GameObject curr;
    public int count;
    private bool end;
    public GameObject EndBonus;
    public GameObject fire;
    public GameObject cursor;
    public GameObject dirki;


    void Awake()
    {
        for (int i = 0; i < 79; i++)
        {
            // FindGameObjectWithTag returns a single active match; retagging it to krug drops it
            // from the next search, so each pass picks a different dot and also makes it hittable.
            pos.Add(GameObject.FindGameObjectWithTag("ice"));
            pos[i].tag = "krug";
        }
    }
	
	void Start ()
    {

    }
	
	
	void Update ()
    {
        if (Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Casts from the camera through the cursor, so the hit is the dot under the pointer.
            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
            if (hit.collider != null && hit.collider.gameObject.tag == "krug")
            {
                curr = hit.collider.gameObject;
                Proverka();
            }
            else if (hit.collider != null && hit.collider.gameObject.tag == "Untagged")
            { }
        }
        if (count == 79 && !end)
        {
            StartCoroutine("End");
            end = true;
        }
        // After the end flag is set, the release check is skipped and End does its own Drop.
        if (Input.GetMouseButtonUp(0) && !end)
        {
            Drop();
        }
        // The cursor hint hides once the first dot is accepted and comes back on each Drop.
        if (count == 1)
        {
            cursor.SetActive(false);
        }
    }

    /// <summary>
    /// Destroys the trail effects and re-enables every dot's collider so all dots can be hit again
    /// in a new run.
    /// </summary>
    private void Drop()
    {
        for (int i = 0; i < eff.Count; i++)
        {
            Destroy(eff[i]);
        }
        eff.Clear();
        for (int i = 0; i < pos.Count; i++)
        {
            pos[i].GetComponent<CircleCollider2D>().enabled = true;
        }
        // 0 means the next dot must be named "1", since a dot is accepted when its number minus
        // one equals old.
        old = 0;
        count = 0;
        cursor.SetActive(true);
    }

    private void Proverka()
    {
        // A name that is not a number leaves cur at 0, and 0 - 1 never equals old, so such a dot
        // counts as wrong.
        int.TryParse(curr.name, out cur);
        if (cur - 1 == old)
        {
            // Disabling the accepted dot matters: with old set to 4, hovering over dot "4" again
            // would give 3, which is not old, and would reset the run.
            curr.GetComponent<CircleCollider2D>().enabled = false;
            GameObject g = Instantiate(effect, curr.transform.position, curr.transform.rotation);
            eff.Add(g);
            old = cur;
            count++;
        }
        else if (cur - 1 != old)
        {
            // The burst effect plays only when more than one dot had been linked, so touching a
            // wrong dot at the start resets quietly.
            if (count > 1)
            {
                GameObject ef = Instantiate(boom, curr.transform.position, curr.transform.rotation);
                Destroy(ef, 2.0f);
            }
            Drop();
        }
    }

    /// <summary>
    /// Drop runs only after the 3-second wait, so the trail stays visible during the finish
    /// effects.
    /// </summary>
    public IEnumerator End()
    {
        fire.SetActive(true);
        EndBonus.SetActive(true);
        FindObjectOfType<PanelCtrlLeft>().allScore += 500;
        yield return new WaitForSeconds(3.0f);
        dirki.SetActive(true);
        Drop();
        FindObjectOfType<PanelCtrlLeft>().NextStage();
    }
}
