/*
 * Alternates between two sets of panels on each load, using the PlayerPrefs key "stg2" as a 0/1
 * toggle.
 */
using UnityEngine;

public class Change3 : MonoBehaviour
{
    public int stage;
    public GameObject[] panel;

    void Awake()
    {
        // A missing key reads as 0, so the first run shows panels 0, 2 and 4. Any other stored
        // value shows nothing and is left unchanged.
        stage = PlayerPrefs.GetInt("stg2");
        if (stage == 0)
        {
            panel[0].SetActive(true);
            panel[2].SetActive(true);
            panel[4].SetActive(true);
            PlayerPrefs.SetInt("stg2", 1);
        }
        else if (stage == 1)
        {
            panel[1].SetActive(true);
            panel[3].SetActive(true);
            panel[5].SetActive(true);
            PlayerPrefs.SetInt("stg2", 0);
        }
    }
}
