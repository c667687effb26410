/*
 * Drives a staged sequence: stage rises through NextStage, which the tool scripts call when their
 * task is done and the Space key can also trigger. Each tool method acts only at its own stage
 * number (Spray 1, Igla 2, Utug 3, Colors 4) and makes its instrument follow the mouse until the
 * button is released. NextStage moves the highlight along the butt images and swaps the visible
 * panels. The shown score counts up toward allScore by 10 per frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelCtrlLeft : MonoBehaviour
{
    public GameObject[] UIpanel;
    public GameObject[] panel;
    public Image[] butt;

    public Text Score;
    private float score;
    public float allScore;

    /// <summary>
    /// Starts at 0 unless set in the Inspector; NextStage raises it before use, so the first call
    /// works with stage 1.
    /// </summary>
    public int stage;

    /// <summary>
    /// Assigned only in Labirint, so that method must have run before the first NextStage hides
    /// this panel.
    /// </summary>
    private GameObject currPanel;

    public GameObject lenta;
    public GameObject[] obj;
    public Sprite[] sprite;

    public GameObject Slider;

    private GameObject curInstrument;
    public GameObject[] instrument;
    private float posZ;
    
    public GameObject[] circle;

    public GameObject colorPanel;

    public GameObject EndPanel;

    public GameObject currBt;

    public GameObject rekl;
    private bool rek;

    void Start ()
    {
        FindObjectOfType<Ozvuchka>().PlaySound();
    }
      
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            NextStage();
        }

        Score.text = Mathf.RoundToInt(score).ToString();
        if (score < allScore)
        {
            score += 10;
            if (score > allScore)
            {
                score = allScore;
            }
        }

        if (curInstrument != null)
        {
            // posZ is a distance from the camera, so the instrument keeps roughly its own depth as
            // it follows the cursor.
            curInstrument.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, posZ));
            // Release ends the drag; the instrument is parked and the reference cleared, so a new
            // drag needs another tool-method call.
            if (Input.GetMouseButtonUp(0))
            {
                InstrOff();
            }
        } 
    }

    public void NextStage()
    {
        stage++;
        // Stage-specific setup happens first; for example, going to stage 2 hides the slider that
        // Spray used at stage 1.
        if (stage == 1)
        {
            lenta.GetComponent<SpriteRenderer>().sprite = sprite[0];
        }
        if (stage == 2)
        {
            Slider.SetActive(false);
        }
        if (stage != 0)
        {
            // Going to stage 3, butt[2] dims to alpha 150, butt[3] becomes opaque, and the pulsing
            // Scale moves from butt[2] to butt[3].
            butt[stage - 1].color = new Color32(255, 255, 255, 150);
        }
        butt[stage].color = new Color32(255, 255, 255, 255);
        butt[stage - 1].GetComponent<Scale>().enabled = false;
        butt[stage - 1].transform.localScale = Vector3.one;
        butt[stage].GetComponent<Scale>().enabled = true;
        // Returns to panel[0] and its UI after every stage change.
        currPanel.SetActive(false);
        panel[0].SetActive(true);
        UIpanel[0].SetActive(true);
    }

    public void Labirint()
    {
        panel[0].SetActive(false);
        UIpanel[0].SetActive(false);
        panel[1].SetActive(true);
        currPanel = panel[1];
    }

    /// <summary>
    /// Calls at any other stage are ignored, and the same gate applies to Igla, Utug and Colors.
    /// </summary>
    public void Spray()//парогенератор
    {
        if (stage == 1)
        {
            Slider.SetActive(true);
            curInstrument = instrument[0];
            posZ = curInstrument.transform.position.z + 10;            
        }
    }

    public void Igla()//Шов
    {
        if (stage == 2)
        {
            curInstrument = instrument[1];
            posZ = curInstrument.transform.position.z + 10;
            CircleOn();
        }
    }

    public void Utug()//Утюг
    {
        if (stage == 3)
        {
            Slider.SetActive(true);
            curInstrument = instrument[2];
            // Clears the Utug slider so the ironing starts from zero progress.
            curInstrument.GetComponent<Utug>().slider.value = 0;
            posZ = curInstrument.transform.position.z + 10; 
        }
    }

    public void Colors()
    {
        if (stage == 4)
        {
            // The rec object is hidden and ReklamaReward is called on the first use only.
            if (!rek)
            {
                GameObject.FindGameObjectWithTag("rec").SetActive(false);
                FindObjectOfType<GMenu>().ReklamaReward();
                rek = true;
            }            
            FindObjectOfType<GMenu>().i = 0;
            FindObjectOfType<GMenu>().SoundPlay();
            Slider.SetActive(false);
            colorPanel.GetComponent<ColorPanel>().go = true;
        }
    }

    /// <summary>
    /// Circles already retagged Untagged are skipped, so finished stitches keep the state their
    /// animation left.
    /// </summary>
    public void CircleOn()
    {
        for (int i = 0; i < circle.Length; i++)
        {
            if (circle[i].tag != "Untagged")
            {
                circle[i].SetActive(true);
            }
        }
    }

    public void CircleOff()
    {
        for (int i = 0; i < circle.Length; i++)
        {
            if (circle[i].tag != "Untagged")
            {
                circle[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Parks the instrument at (-10, -10, 0); when the needle is dropped, its target circles hide
    /// too.
    /// </summary>
    public void InstrOff()
    {
        curInstrument.transform.position = new Vector3(-10, -10, 0);
        if (curInstrument.name == "igla")
        {
            CircleOff();
        }
        curInstrument = null;
    }

    /// <summary>
    /// Shows the end panel after 3 seconds and gives EndMenu the target total.
    /// </summary>
    public IEnumerator End()
    {
        yield return new WaitForSeconds(3.0f);
        EndPanel.SetActive(true);
        FindObjectOfType<EndMenu>().score = allScore;
    }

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
}
