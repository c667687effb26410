/*
 * A steam tool that only works inside a home-tagged trigger. Update syncs the volume and pulses
 * the steam sprite while ready, and FixedUpdate measures speed from position change. Moving faster
 * than 10 units per second inside home fades the two pitno sprites and fills the slider; at 1 it
 * pays 500, hides the sprites and slider, disables its own collider, snaps back to its start and
 * calls NextStage, with pitnoDown latching this to once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Parovik : MonoBehaviour
{
    public GameObject obj;
    private bool fadeIn;
    private float alfa;
    public byte spd;
    public bool par;

    public Slider slider;
    public float speed;
    Vector3 lastPos;

    public bool ready;
    public GameObject[] pitno;
    private Vector2 stPos;
    private bool pitnoDown;
    public GameObject fire;
    public GameObject bonus;

    void Start()
    {
        // The start position is saved so the tool can snap back after finishing.
        stPos = transform.localPosition;
    }
	
	
	void Update ()
    {
        if (ready)
        {
            this.gameObject.GetComponent<AudioSource>().volume = FindObjectOfType<GMenu>().Sound;
            // Alpha is read before this frame's change, so the fade direction flips one frame
            // after it reaches 0 or 1.
            alfa = obj.GetComponent<SpriteRenderer>().color.a;
            if (fadeIn)
            {
                // The steam sprite pulses between clear and opaque at spd alpha bytes per frame;
                // fadeIn flips at the ends.
                obj.GetComponent<SpriteRenderer>().color += new Color32(0, 0, 0, spd);
            }
            else
            {
                obj.GetComponent<SpriteRenderer>().color -= new Color32(0, 0, 0, spd);
            }
            if (alfa <= 0)
            {
                fadeIn = true;
            }
            if (alfa >= 1)
            { 
                fadeIn = false;
            }            
        }
    }
    void FixedUpdate()
    {
        // Speed is in world units per second; 10 means 0.2 world units in a 0.02 s step.
        speed = ((transform.position - lastPos).magnitude / Time.fixedDeltaTime);
        lastPos = transform.position;
        // Only a speed of exactly zero mutes; moving outside home leaves the mute state as it was.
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
            // At 0.005 per fast fixed step the slider needs 200 steps, 4 seconds at a 0.02-second
            // step.
            slider.value += 0.005f;
            pitno[0].GetComponent<SpriteRenderer>().color -= new Color32(0, 0, 0, 2);
            if (slider.value >= 0.5f)
            {
                // The second sprite fades at twice the rate but only from the halfway point; from
                // 255 it is clear after 64 steps.
                pitno[1].GetComponent<SpriteRenderer>().color -= new Color32(0, 0, 0, 4);               
            }
            if (slider.value >= 1 && !pitnoDown)
            {
                bonus.SetActive(true);
                FindObjectOfType<PanelCtrlLeft>().allScore += 500;
                pitno[0].GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 0);
                pitno[1].GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 0);
                slider.gameObject.SetActive(false);
                this.gameObject.GetComponent<CircleCollider2D>().enabled = false;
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
            // Entering home turns on progress and the steam, and leaving turns both off.
            ready = true;
            obj.SetActive(true);
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "home")
        {
            ready = false;
            obj.SetActive(false);
        }
    }
}
