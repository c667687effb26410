/*
 * Decoration panel for the foot stage. It slides in and scrolls while the up or down flags are on.
 * Cvet1 and Uzor set sprites on gips and uzor. Straz spawns a prefab chosen by the button's name,
 * and Update drags it until release, keeping it only if Straza reports ready and not block. Each
 * accepted choice plays a sound, counts up and starts FootControll's mountHappy, and the first one
 * reveals endButton.
 */
using UnityEngine;

public class Shop : MonoBehaviour
{
    public GameObject panel;
    bool up;
    bool down;
    public bool go;

    public GameObject gips;
    public GameObject uzor;
    public Sprite[] CvetSprite;

    int i;
    int number;
    public GameObject curr;
    float posZ;
    public GameObject[] strazs;
    public GameObject endButton;
    int count;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (go)
        {
            transform.Translate(Vector2.right * -5 * Time.deltaTime);
            if (transform.localPosition.x <= 330)
            {
                go = false;
            }
        }


        if (up)
        {
            panel.transform.Translate(Vector2.up * -5 * Time.deltaTime);
        }

        if (down)
        {
            panel.transform.Translate(Vector2.up * 5 * Time.deltaTime);
        }

        // The release check comes before the drag, so on release the object stays where the last
        // drag left it.
        if (Input.GetMouseButtonUp(0) && curr != null)
        {
            if (curr.GetComponent<Straza>().ready == true && curr.GetComponent<Straza>().block == false)
            {
                FindObjectOfType<GMenu>().i = 3;
                FindObjectOfType<GMenu>().SoundPlay();
                count++;
                FindObjectOfType<FootControll>().StartCoroutine("mountHappy");
                curr = null;

            }
            else
            {
                // A drop outside "home" or over "money" discards the spawned object.
                Destroy(curr);
            }
        }

        if (curr != null)
        {
            curr.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
            Input.mousePosition.y, posZ));
        }

        // count goes to 2 here, so endButton is activated only once. Later choices push count past
        // 2.
        if (count == 1)
        {
            endButton.SetActive(true);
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

    public void Cvet1(Sprite sprt)
    {
        FindObjectOfType<GMenu>().i = 3;
        FindObjectOfType<GMenu>().SoundPlay();
        count++;
        FindObjectOfType<FootControll>().StartCoroutine("mountHappy");
        gips.GetComponent<SpriteRenderer>().sprite = sprt;
    }

    public void Uzor(Sprite sprt)
    {
        FindObjectOfType<GMenu>().i = 3;
        FindObjectOfType<GMenu>().SoundPlay();
        count++;
        FindObjectOfType<FootControll>().StartCoroutine("mountHappy");
        uzor.GetComponent<SpriteRenderer>().sprite = sprt;
    }

    public void Straz(GameObject obj)
    {
        int.TryParse(obj.name, out number);
        // The name must parse to an index into strazs. Input.mousePosition has z 0, so the spawn z
        // is 0 and posZ becomes 10 for the drag.
        curr = Instantiate(strazs[number], Input.mousePosition, Quaternion.identity);
        posZ = curr.transform.position.z + 10;
    }
}
