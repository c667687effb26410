/*
 * Moves MovePanel vertically at 5 world units per second while a flag is set, and the four public
 * methods set and clear the two flags; with both flags set the two moves in a frame cancel out.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrowPanel : MonoBehaviour
{
    public GameObject MovePanel;
    private bool up;
    private bool down;

	void Start ()
    {

    }
	
	void Update ()
    {
        if (up)
        {
            MovePanel.transform.Translate(Vector2.up * -5f * Time.deltaTime);
        }
        if (down)
        {
            MovePanel.transform.Translate(Vector2.up * 5f * Time.deltaTime);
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
}
