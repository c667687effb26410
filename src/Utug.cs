/*
 * An iron tool that works only inside a home-tagged trigger. FixedUpdate measures speed from
 * position change, syncs volume and mute, and fast movement over home raises the slider and the
 * pitno sprite's alpha. At slider 1 it pays 500, makes the sprite opaque, hides the slider,
 * returns to its start and calls NextStage once, guarded by pitnoDown; PanelCtrlLeft.Utug resets
 * the slider first.
 */
using UnityEngine;
using UnityEngine.UI;

public class Utug : MonoBehaviour
{
    public Slider slider;
    public float speed;
    Vector3 lastPos;

    public bool ready;
    public GameObject pitno;
    private Vector2 stPos;
    private bool pitnoDown;
    public GameObject fire;
    public GameObject bonus;

    void Start()
    {
        stPos = transform.localPosition;
    }
	
	
	void Update ()
    {
                                   
    }
    void FixedUpdate()
    {
        // Speed is in world units per second from the distance moved since the previous fixed
        // step.
        speed = ((transform.position - lastPos).magnitude / Time.fixedDeltaTime);
        lastPos = transform.position;
        
        this.gameObject.GetComponent<AudioSource>().volume = FindObjectOfType<GMenu>().Sound;

        if (speed > 0 && ready)
        {
            this.gameObject.GetComponent<AudioSource>().mute = false;
        }
        else if (speed == 0)
        {
            this.gameObject.GetComponent<AudioSource>().mute = true;
        }

        if (speed > 10 && ready)
        {
            slider.value += 0.005f;
            // Alpha grows by 2/255 per step, so from clear it is opaque after 128 steps while the
            // slider needs 200; the finish sets full opacity anyway.
            pitno.GetComponent<SpriteRenderer>().color += new Color32(0, 0, 0, 2);
            if (slider.value >= 1 && !pitnoDown)
            {
                bonus.SetActive(true);
                FindObjectOfType<PanelCtrlLeft>().allScore += 500;
                pitno.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                slider.gameObject.SetActive(false);
                // Returns to the saved start so the iron leaves the work area when done.
                transform.localPosition = stPos;
                pitnoDown = true;
                FindObjectOfType<PanelCtrlLeft>().NextStage();
            }
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "home")
        {
            ready = true;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "home")
        {
            ready = false;
        }
    }
}
