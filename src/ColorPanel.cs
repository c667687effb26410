/*
 * Slides a choice panel into view and applies each picked pattern sprite, either to uzorBall when
 * ball is set or to uzor otherwise. UpOn/UpOff and DownOn/DownOff set flags that scroll the inner
 * panel every frame while they are on. EndButton credits 500 points to BallControll or
 * PanelCtrlLeft, depending on ball, and starts that component's End coroutine by name.
 */
using UnityEngine;

public class ColorPanel : MonoBehaviour
{
    public GameObject panel;
    bool up;
    bool down;
    public bool go;

    public GameObject uzor;
    public GameObject uzorBall;

    int count;
    public GameObject fire;
    public GameObject bonus;
    public GameObject endButt;
    public GameObject endButtBall;
    GameObject curBatt;

    public bool ball;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (go)
        {
            // Translate moves in world units, but the stop test reads the local x, so the slide
            // ends once the parent-space x reaches 345.
            transform.Translate(Vector2.right * -10 * Time.deltaTime);
            if (transform.localPosition.x <= 345)
            {
                go = false;
            }
        }


        // If both flags are on, the two moves cancel out.
        if (up)
        {
            panel.transform.Translate(Vector2.up * -5 * Time.deltaTime);
        }

        if (down)
        {
            panel.transform.Translate(Vector2.up * 5 * Time.deltaTime);
        }


        // count counts Uzor picks. On the first pick endButtBall is shown, and count jumps from 1
        // to 3 so this block never runs again.
        if (count == 1)
        {
            count++;
            endButtBall.SetActive(true);
            count++;
        }

    }

    public void UpOn()
    {
        up = true;
    }

    public void UpOff()
    {
        up = false;
    }

    public void DownOn()
    {
        down = true;
    }

    public void DownOff()
    {
        down = false;
    }

    public void Uzor(Sprite sprt)
    {
        if (ball == false)
        {
            uzor.GetComponent<SpriteRenderer>().sprite = sprt;
        }
        else
        {
            uzorBall.GetComponent<SpriteRenderer>().sprite = sprt;
        }
        FindObjectOfType<GMenu>().BClick();
        count++;
    }

    public void Clicks(GameObject obj)
    {
        // The previously selected button goes back to scale 1 and the new one grows to 1.3. On the
        // first call there is no previous button.
        if (curBatt != null)
        {
            curBatt.transform.localScale = new Vector2(1f, 1f);
        }
        curBatt = obj;
        curBatt.transform.localScale = new Vector2(1.3f, 1.3f);
    }

    public void EndButton()
    {
        bonus.SetActive(true);
        if (ball)
        {
            endButtBall.SetActive(true);
            FindObjectOfType<BallControll>().allScore += 500;
        }
        else
        {
            endButt.SetActive(true);
            FindObjectOfType<PanelCtrlLeft>().allScore += 500;
        }

        fire.SetActive(true);


        // The end button enabled earlier in this call is hidden again here. End is started on the
        // found component, so it runs on that object.
        if (ball)
        {
            endButtBall.SetActive(false);
            FindObjectOfType<BallControll>().StartCoroutine("End");
        }
        else if(ball == false)
        {
            endButt.SetActive(false);
            FindObjectOfType<PanelCtrlLeft>().StartCoroutine("End");
        }
    }
}
