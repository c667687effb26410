/*
 * Pump-handle minigame. Pressing on a "home"-tagged collider starts a drag that moves the handle
 * only vertically, clamped between local y 1.5 and 3. Reaching the top while up is true, or the
 * bottom while it is false, adds 0.1 to the slider, flips up and swaps the strelka arrows. When
 * the slider reaches at least 1, the ball sprite changes, plast objects are hidden, BallControll
 * advances and gets 500 points, and this object deactivates.
 */
using UnityEngine;
using UnityEngine.UI;

public class Nasos : MonoBehaviour
{
    public GameObject ruchka;
    public GameObject[] strelka;
    public bool up;
    bool go;
    float posZ;
    float posX;

    int count;
    public Slider slider;
    bool end;

    public GameObject fire;
    public GameObject bonus;
    public GameObject ball;
    public Sprite[] sprite;
    float i;

    public GameObject[] plast;

    // Use this for initialization
    void Start()
    {
        up = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A raycast with a zero direction returns whatever collider lies under the clicked
            // point.
            Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast(mousePos, Vector2.zero);

            if (hit.collider != null && hit.collider.gameObject.tag == "home")
            {
                go = true;
                posZ = ruchka.transform.position.z + 10;

                if (up)
                {
                    strelka[1].SetActive(true);
                }
                else
                {
                    strelka[2].SetActive(true);
                }


                // strelka[0] is the idle arrow. It is hidden while dragging, and release restores
                // it and hides the other two.
                strelka[0].SetActive(false);
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            strelka[0].SetActive(true);
            strelka[1].SetActive(false);
            strelka[2].SetActive(false);
            go = false;
        }

        if (go)
        {

            // The mouse y is converted to world space and written as the local position. The next
            // line forces x to 0.025, so only y follows the pointer.
            ruchka.transform.localPosition = Camera.main.ScreenToWorldPoint(new Vector3(ruchka.transform.localPosition.x,
                Input.mousePosition.y, posZ));

            ruchka.transform.localPosition = new Vector3(0.025f, ruchka.transform.localPosition.y, ruchka.transform.localPosition.z);



            // A stroke counts only when the handle reaches the end opposite the last one reached.
            // Starting from 0, ten alternating strokes at 0.1 each bring the slider to 1.
            if (ruchka.transform.localPosition.y > 3f)
            {
                if (up)
                {
                    FindObjectOfType<GMenu>().i = 3;
                    FindObjectOfType<GMenu>().SoundPlay();
                    slider.value += 0.1f;
                    strelka[1].SetActive(false);
                    strelka[2].SetActive(true);
                    up = false;
                }
                ruchka.transform.localPosition = new Vector3(0.025f, 3f, ruchka.transform.localPosition.z);
            }
            if (ruchka.transform.localPosition.y <= 1.5f)
            {
                if (up == false)
                {
                    FindObjectOfType<GMenu>().i = 3;
                    FindObjectOfType<GMenu>().SoundPlay();
                    slider.value += 0.1f;
                    strelka[2].SetActive(false);
                    strelka[1].SetActive(true);
                    up = true;
                }

                ruchka.transform.localPosition = new Vector3(0.025f, 1.5f, ruchka.transform.localPosition.z);
            }


        }

        if (slider.value == 0.6f)
        {
            ball.GetComponent<SpriteRenderer>().sprite = sprite[0];
        }

        // end, together with deactivating the object, ensures the finish runs once.
        if (slider.value >= 1 && end == false)
        {
            ball.GetComponent<SpriteRenderer>().sprite = sprite[1];
            for (int i = 0; i < plast.Length; i++)
            {
                plast[i].SetActive(false);
            }
            end = true;
            FindObjectOfType<BallControll>().NextStage();
            fire.SetActive(true);
            bonus.SetActive(true);
            FindObjectOfType<BallControll>().allScore += 500;
            gameObject.SetActive(false);
        }
    }
}
