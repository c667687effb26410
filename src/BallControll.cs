/*
 * Runs a staged treatment sequence on a ball. The stage number picks which entry of butt is
 * highlighted, and it decides which tool method (Pincet, Plast, Nasos, Platok, Colors) will act,
 * since each one checks for its own stage from 0 to 4. A tool picked this way follows the mouse in
 * Update until the button is released, and then InstrOff parks it. Helper components such as
 * Pincet3, Plastir, Nasos and Platok add 500 to allScore and call NextStage to advance. ColorPanel
 * starts End, which shows the end panel and passes the total to EndMenu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BallControll : MonoBehaviour
{
    public GameObject[] UIpanel;
    public Image[] butt;
    public Text Score;
    /// <summary>
    /// The displayed counter. It trails allScore, which is the real total that the other components
    /// add to.
    /// </summary>
    float score;
    public float allScore;

    public int stage;
    GameObject currPanel;

    public GameObject ball;
    public GameObject[] obj;
    public Sprite[] sprite;

    public Slider Slider;

    GameObject curInstrument;
    public GameObject[] instrument;
    float posZ;
    public GameObject[] circle;
    public GameObject[] circlePl;

    /// <summary>
    /// Цветная панель
    /// </summary>
    public GameObject colorPanel;
    bool rek;

    /// <summary>
    /// Панель конца игры
    /// </summary>
    public GameObject EndPanel;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Space skips a stage, up to the last button.
        if (Input.GetKeyDown(KeyCode.Space) && stage < butt.Length - 1)
        {
            NextStage();
        }


        // The text shows last frame's value, and then score moves 10 per frame toward allScore,
        // clamped so it never overshoots. For example, a +500 bonus counts up over 50 frames.
        Score.text = Mathf.RoundToInt(score).ToString();
        if (score < allScore)
        {
            score += 10;
            if (score > allScore)
            {
                score = allScore;
            }
        }

        // ScreenToWorldPoint treats the z value as distance from the camera, so the held tool
        // tracks the pointer at depth posZ.
        if (curInstrument != null)
        {
            curInstrument.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
                Input.mousePosition.y, posZ));

            if (Input.GetMouseButtonUp(0))
            {
                InstrOff();
            }
        }
    }

    public void NextStage()
    {
        stage++;

        if (stage != 0)
        {
            // The previous button is dimmed to alpha 150 and the current one gets full alpha. The
            // Scale component then moves to the current button, and the previous button is reset
            // to scale one so it does not keep whatever scale Scale left on it.
            butt[stage - 1].color = new Color32(255, 255, 255, 150);
        }
        butt[stage].color = new Color32(255, 255, 255, 255);

        butt[stage - 1].GetComponent<Scale>().enabled = false;
        butt[stage - 1].transform.localScale = Vector3.one;
        butt[stage].GetComponent<Scale>().enabled = true;
    }

    public void Pincet()
    {
        if (stage == 0)
        {
            curInstrument = instrument[0];
            CircleOn();
            // The drag depth is the tool's own z plus 10. Update uses this value as the camera
            // distance while the tool is held.
            posZ = curInstrument.transform.position.z + 10;
        }
    }

    public void Plast()
    {
        if (stage == 1)
        {
            curInstrument = instrument[1];
            CirclePlOn();
            posZ = curInstrument.transform.position.z + 10;
        }
    }

    public void Nasos()
    {
        if (stage == 2)
        {
            // curInstrument is not set here, so Update does not drag anything. The Nasos component
            // handles its own input and fills Slider.
            instrument[2].SetActive(true);
            Slider.gameObject.SetActive(true);
            instrument[2].SetActive(true);
        }
    }

    public void Platok()
    {
        if (stage == 3)
        {
            // Platok refills the same Slider that the pump stage filled, so the slider is reset to
            // 0 first.
            Slider.value = 0;
            curInstrument = instrument[3];
            posZ = curInstrument.transform.position.z + 10;
        }
    }

    public void Colors()
    {
        if (stage == 4)
        {
            // rek makes the lookup of the "rec"-tagged object and the ReklamaReward call happen
            // only on the first press at stage 4.
            if (!rek)
            {
                GameObject.FindGameObjectWithTag("rec").SetActive(false);
                FindObjectOfType<GMenu>().ReklamaReward();
                rek = true;
            }

            FindObjectOfType<GMenu>().i = 0;
            FindObjectOfType<GMenu>().SoundPlay();
            Slider.gameObject.SetActive(false);
            // go makes ColorPanel slide in. ball makes ColorPanel apply patterns to uzorBall and
            // credit this component when it ends.
            colorPanel.GetComponent<ColorPanel>().go = true;
            colorPanel.GetComponent<ColorPanel>().ball = true;
        }
    }



    public void CircleOn()
    {
        for (int i = 0; i < circle.Length; i++)
        {
            circle[i].SetActive(true);
        }
    }

    public void CirclePlOn()
    {
        for (int i = 0; i < circlePl.Length; i++)
        {
            // Entries tagged Untagged are skipped. Plastir gives that tag to the first child of
            // each "gips" it covers.
            if (circlePl[i].tag != "Untagged")
            {
                circlePl[i].SetActive(true);
            }
        }
    }

    public void InstrOff()
    {
        // This dereferences curInstrument, so a tool must be held. Pincet3 and Plastir also call
        // it to drop the tool after a hit.
        curInstrument.transform.position = new Vector3(-10, -10, 0);
        curInstrument = null;
    }

    /// <summary>
    /// ColorPanel.EndButton starts this by name. After 3 seconds it shows EndPanel and hands
    /// allScore to EndMenu.
    /// </summary>
    public IEnumerator End()
    {
        yield return new WaitForSeconds(3);
        EndPanel.SetActive(true);
        FindObjectOfType<EndMenu>().score = allScore;
    }
}
