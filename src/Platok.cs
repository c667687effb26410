/*
 * Rubbing minigame. Speed is measured each physics step from the change in position. Inside a
 * "home" trigger, speed above 10 units per second fills the slider, and sound plays while moving
 * there. At a full slider it shows the bonus, adds 500 points, swaps the ball sprite, shows the
 * effect, resets its position, advances the stage and deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Platok : MonoBehaviour
{
    public Slider slider;
    float speed;
    Vector3 lastPos;
    bool ready;
    Vector2 stPos;
    bool end;

    public GameObject fire;
    public GameObject bonus;
    public GameObject ball;
    public Sprite sprite;
    public GameObject effect;

    // Use this for initialization
    void Start()
    {
        stPos = transform.localPosition;
    }

    void FixedUpdate()
    {
        // For example, 0.3 units moved in a 0.02 s step gives 15 units per second, which is above
        // 10. At 0.005 per qualifying step, filling from 0 takes 200 steps, or 4 s at 50 steps per
        // second.
        speed = (transform.position - lastPos).magnitude / Time.fixedDeltaTime;
        lastPos = transform.position;

        GetComponent<AudioSource>().volume = FindObjectOfType<GMenu>().Sound;

        // Moving outside home leaves the mute state as it was. Only standing still mutes the
        // sound.
        if (speed > 0 && ready)
        {
            GetComponent<AudioSource>().mute = false;
        }
        else if (speed == 0)
        {
            GetComponent<AudioSource>().mute = true;
        }

        if (speed > 10 && ready)
        {
            slider.value += 0.005f;
            if (slider.value >= 1 && end == false)
            {
                bonus.SetActive(true);
                FindObjectOfType<BallControll>().allScore += 500;
                ball.GetComponent<SpriteRenderer>().sprite = sprite;
                effect.SetActive(true);
                Destroy(effect, 2);
                // stPos is the local position captured in Start.
                transform.localPosition = stPos;

                FindObjectOfType<BallControll>().NextStage();

                gameObject.SetActive(false);
                end = true;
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
