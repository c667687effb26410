/*
 * Each category method (Brow, Shadow, Lips, Rouge) points curChast at that category's two
 * renderers, shows its panel and picks its instrument. The Change methods put a preview sprite
 * into curChast[1], and ChangeBrNamber picks the index that is applied later. Clicking an
 * instr-tagged collider starts a drag that shows the Slider while the preview differs from the
 * applied sprite; once the slider reaches 1, the indexed sprite goes into curChast[0], a one-time
 * 500 bonus is added and the drag, slider and highlighted button are reset. The shown score climbs
 * toward allScore by 10 per frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Controll4 : MonoBehaviour
{
    public GameObject[] instrument;
    public GameObject curInstr;
    /// <summary>
    /// Assigned nowhere in the code shown here.
    /// </summary>
    private GameObject curObj;

    /// <summary>
    /// Whichever panel is showing; each category method hides it before showing its own, so only
    /// one category panel is visible at a time.
    /// </summary>
    private GameObject curPanel;
    public GameObject[] panel;

    public SpriteRenderer[] brow;
    public SpriteRenderer[] shadow;
    public SpriteRenderer[] lip;
    public SpriteRenderer[] rouge;

    public Sprite[] browSprite;
    public Sprite[] lipSprite;
    public Sprite[] shadowSprite;
    public Sprite[] rougeSprite;
    public Sprite[] sergiSprite;

    public Text Score;
    public float allScore;
    private float score;

    public Slider Slider;

    /// <summary>
    /// Distance from the camera passed to ScreenToWorldPoint while dragging; it is set from the
    /// current instrument's z plus 10.
    /// </summary>
    private float posZ;

    /// <summary>
    /// Index into the active category's sprite array, used only when the slider completes; it must
    /// be in range for whichever array is active then.
    /// </summary>
    private int number;

    /// <summary>
    /// Slot 0 is the renderer that keeps the applied look, slot 1 the preview overlay; the category
    /// methods replace both references.
    /// </summary>
    public SpriteRenderer[] curChast;

    /// <summary>
    /// Exactly one of these four is true after a category method runs; they choose which sprite
    /// array and bonus counter the completion step uses.
    /// </summary>
    private bool brw;
    private bool shad;
    private bool li;
    private bool roug;

    public GameObject endButton;
    public GameObject EndPanel;
    public GameObject fire;
    public GameObject stageBonus;
    private GameObject curBatt;

    public bool go;

    /// <summary>
    /// Each counter goes from 0 to 1 the first time its category completes, so the 500 bonus is
    /// paid once per category.
    /// </summary>
    public int c1;
    public int c2;
    public int c3;
    public int c4;

    public GameObject currBt;

    public GameObject rekl;
    private bool rek;

    void Start()
    {
        // FindGameObjectWithTag only returns an active object, so the Finish-tagged panel must be
        // active at start for the first category switch to hide it.
        curPanel = GameObject.FindGameObjectWithTag("Finish");        
    }

    void Update()
    {
        // The text shows the value from before this frame's step; for example, with score 1000 and
        // allScore 1500 the count reaches the total after 50 frames.
        Score.text = Mathf.RoundToInt(score).ToString();
        if (score < allScore)
        {
            score += 10;
            if (score > allScore)
            {
                score = allScore;
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A zero-length cast returns the collider under the cursor point.
            RaycastHit2D hit = Physics2D.Raycast(point, Vector2.zero);
            if (hit.collider != null && hit.collider.tag == "instr")
            {
                go = true;
                // The clicked collider stays disabled during the drag and is re-enabled by
                // InstrOff on release or by the next category method.
                hit.collider.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            }
        }
        // Runs once per fill, because the block sets the slider back to 0 at its end.
        if (Slider.value >= 1)
        {
            if (brw)
            {
                if (c1 == 0)
                {
                    stageBonus.SetActive(true);
                    FindObjectOfType<Controll4>().allScore += 500;
                    c1++;
                }
                // Parks the instrument off screen at (-10, -10) so it stops covering the face
                // while the result shows.
                curInstr.transform.position = new Vector2(-10, -10);
                go = false;
                panel[0].SetActive(false);
                // The applied sprite comes from number, not from the preview in curChast[1], so
                // both must be set to the same choice.
                curChast[0].sprite = browSprite[number];
            }
            else if (shad)
            {
                if (c2 == 0)
                {
                    stageBonus.SetActive(true);
                    FindObjectOfType<Controll4>().allScore += 500;
                    c2++;
                    panel[1].SetActive(false);
                }
                curInstr.transform.position = new Vector2(-10, -10);
                go = false;
                curChast[0].sprite = shadowSprite[number];
            }
            else if (li)
            {
                if (c3 == 0)
                {
                    stageBonus.SetActive(true);
                    FindObjectOfType<Controll4>().allScore += 500;
                    c3++;
                    panel[2].SetActive(false);
                }
                curInstr.transform.position = new Vector2(-10, -10);
                go = false;
                curChast[0].sprite = lipSprite[number];
            }
            else if (roug)
            {
                if (c4 == 0)
                {
                    stageBonus.SetActive(true);
                    FindObjectOfType<Controll4>().allScore += 500;
                    c4++;
                    panel[3].SetActive(false);

                }
                curInstr.transform.position = new Vector2(-10, -10);
                go = false;
                curChast[0].sprite = rougeSprite[number];
            }
            // The applied renderer is made fully opaque and the preview fully transparent, so only
            // the new result shows.
            curChast[0].color = new Color32(255, 255, 255, 255);
            curChast[1].color = new Color32(255, 255, 255, 0);
            Slider.value = 0;
            Slider.gameObject.SetActive(false);
            CurBtDrop();
        }
        if (curInstr != null && go)
        {
            // When the preview matches what is already applied there is nothing to do, so the
            // slider stays hidden.
            if (curChast[0].sprite.name != curChast[1].sprite.name)
            {
                Slider.gameObject.SetActive(true);
            }
            endButton.SetActive(false);
            // The instrument follows the cursor at the posZ depth; for example, with the camera at
            // z = -10 and posZ 9.9, it stays at z = -0.1.
            curInstr.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, posZ));           
            // Releasing the mouse before the slider fills drops the progress: the slider resets to
            // 0 and the preview hides again.
            if (Input.GetMouseButtonUp(0))
            {
                Slider.value = 0;
                curChast[1].color = new Color32(255, 255, 255, 0);
                go = false;
                InstrOff();
            }
        }
        else
        {
            Slider.gameObject.SetActive(false);
            // The end button is offered only when no drag is running and the shown score has
            // reached 500.
            if (score >= 500)
            {
                endButton.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Each Change method does the same three steps with a different park height for the
    /// instrument; the new preview starts transparent, so nothing shows until a drag begins.
    /// </summary>
    public void ChangeBrow(Sprite spBro)
    {
        curChast[1].color = new Color32(255, 255, 255, 0);
        curChast[1].sprite = spBro;
        curInstr.transform.position = new Vector3(-10, -0.5f, -0.1f);
    }

    public void ChangeShadow(Sprite spSd)
    {
        curChast[1].color = new Color32(255, 255, 255, 0);
        curChast[1].sprite = spSd;
        curInstr.transform.position = new Vector3(-10, -2f, -0.1f);
    }

    public void ChangeLip(Sprite spLip)
    {
        curChast[1].color = new Color32(255, 255, 255, 0);
        curChast[1].sprite = spLip;
        curInstr.transform.position = new Vector3(-10, -3.5f, -0.1f);
    }

    public void ChangeRouge(Sprite spRg)
    {
        curChast[1].color = new Color32(255, 255, 255, 0);
        curChast[1].sprite = spRg;
        curInstr.transform.position = new Vector3(-10, -3.2f, -0.1f);
    }

    public void ChangeBrNamber(int i)
    {
        number = i;
    }

    /// <summary>
    /// The previous instrument is parked before curInstr is reassigned, since afterwards it could
    /// no longer be reached.
    /// </summary>
    public void Brow()//брови
    {
        FindObjectOfType<GMenu>().i = 0;
        FindObjectOfType<GMenu>().SoundPlay();
        curInstr.transform.position = new Vector2(-10, -10);
        curInstr.GetComponent<BoxCollider2D>().enabled = true;
        curChast[0] = brow[0];
        curChast[1] = brow[1];
        // The preview resets to the first sprite only when entering from another category;
        // clicking the same category again keeps the current preview.
        if (!brw)
        {
            curChast[1].sprite = browSprite[0];
        }
        brw = true;
        shad = false;
        li = false;
        roug = false;
        curPanel.SetActive(false);
        panel[0].SetActive(true);
        curPanel = panel[0];
        curInstr = instrument[0];
        // posZ is read after the swap, so it follows the new instrument's z.
        posZ = curInstr.transform.position.z + 10;
    }

    public void Shadow()//Тени
    {
        // The rec object is hidden and ReklamaReward is called on the first use only; rek guards
        // the lookup, which would find nothing once the object is inactive.
        if (!rek)
        {
            GameObject.FindGameObjectWithTag("rec").SetActive(false);
            FindObjectOfType<GMenu>().ReklamaReward();
            rek = true;
        }
        FindObjectOfType<GMenu>().i = 0;
        FindObjectOfType<GMenu>().SoundPlay();
        curInstr.transform.position = new Vector2(-10, -10);
        curInstr.GetComponent<BoxCollider2D>().enabled = true;
        curChast[0] = shadow[0];
        curChast[1] = shadow[1];
        if (!shad)
        {
            curChast[1].sprite = shadowSprite[0];
        }
        brw = false;
        shad = true;
        li = false;
        roug = false;       
        curPanel.SetActive(false);
        panel[1].SetActive(true);
        curPanel = panel[1];
        curInstr = instrument[1];
        posZ = curInstr.transform.position.z + 10;        
    }

    public void Lips()//Губы
    {
        FindObjectOfType<GMenu>().i = 0;
        FindObjectOfType<GMenu>().SoundPlay();
        curInstr.transform.position = new Vector2(-10, -10);
        curInstr.GetComponent<BoxCollider2D>().enabled = true;
        curChast[0] = lip[0];
        curChast[1] = lip[1];
        if (!li)
        {
            curChast[1].sprite = lipSprite[0];
        }
        brw = false;
        shad = false;
        li = true;
        roug = false;
        curPanel.SetActive(false);
        panel[2].SetActive(true);
        curPanel = panel[2];
        curInstr = instrument[2];
        posZ = curInstr.transform.position.z + 10;        
    }

    public void Rouge()//Румяна
    {
        FindObjectOfType<GMenu>().i = 0;
        FindObjectOfType<GMenu>().SoundPlay();
        curInstr.transform.position = new Vector2(-10, -10);
        curInstr.GetComponent<BoxCollider2D>().enabled = true;
        curChast[0] = rouge[0];
        curChast[1] = rouge[1];
        if (!roug)
        {
            curChast[1].sprite = rougeSprite[0];
        }
        brw = false;
        shad = false;
        li = false;
        roug = true;
        curPanel.SetActive(false);
        panel[3].SetActive(true);
        curPanel = panel[3];
        curInstr = instrument[3];
        posZ = curInstr.transform.position.z + 10;
    }

    /// <summary>
    /// Only swaps panels; the category flags, curChast and curInstr keep their previous values.
    /// </summary>
    public void Sergi()
    {
        FindObjectOfType<GMenu>().i = 0;
        FindObjectOfType<GMenu>().SoundPlay();
        curPanel.SetActive(false);
        panel[4].SetActive(true);
        curPanel = panel[4];
    }

    /// <summary>
    /// Re-enabling the collider lets the parked instrument be clicked again to start a new drag.
    /// </summary>
    public void InstrOff()
    {
        curInstr.GetComponent<BoxCollider2D>().enabled = true;
    }
    public void EndLevel()
    {
        StartCoroutine("End");
    }

    /// <summary>
    /// The fire object shows at once and the end panel 3 seconds later; EndMenu receives allScore,
    /// the target total, not the counted-up display value.
    /// </summary>
    public IEnumerator End()
    {
        fire.SetActive(true);
        yield return new WaitForSeconds(3.0f);
        EndPanel.SetActive(true);
        FindObjectOfType<EndMenu>().score = allScore;
    }
    /// <summary>
    /// Only one object is enlarged at a time: the previous one returns to scale 1 before the new
    /// one grows to 1.3.
    /// </summary>
    public void Clicks(GameObject obj)
    {
        if (curBatt != null)
        {
            curBatt.transform.localScale = new Vector2(1, 1);
        }
        curBatt = obj;
        curBatt.transform.localScale = new Vector2(1.3f, 1.3f);
    }

    /// <summary>
    /// Moves the Scale component's effect to the new button and restores the old one to unit scale.
    /// </summary>
    public void CurBatton(GameObject curBt)
    {
        if (currBt != null)
        {
            currBt.GetComponent<Scale>().enabled = false;
            currBt.transform.localScale = Vector3.one;
        }
        curBt.GetComponent<Scale>().enabled = true;
        currBt = curBt;
    }
    /// <summary>
    /// Called after each completion, so currBt must have been set through CurBatton by then.
    /// </summary>
    private void CurBtDrop()
    {
        currBt.GetComponent<Scale>().enabled = false;
        currBt.transform.localScale = Vector3.one;
        currBt = null;
    }
}
