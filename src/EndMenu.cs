/*
 * Result screen for a finished level: sets three localized images, counts the shown score up to
 * score, then on Map either replays once or banks the total, records progress and returns to the
 * "lvl" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndMenu : MonoBehaviour
{
  public GameObject[] obj;//панели
    public Sprite[] sprite;//спрайты
  public float score;
  public float curScore;
  public Text text;
  public float allScore;
  public int stage;
  public int count;
  public bool duble;
  void Awake()
  {
    if (Application.systemLanguage == SystemLanguage.Russian)
    {
      obj[0].GetComponent<Image>().sprite = sprite[0];
      obj[1].GetComponent<Image>().sprite = sprite[2];
      obj[2].GetComponent<Image>().sprite = sprite[4];
    }
    else
    {
      obj[0].GetComponent<Image>().sprite = sprite[1];
      obj[1].GetComponent<Image>().sprite = sprite[3];
      obj[2].GetComponent<Image>().sprite = sprite[5];
        }
    allScore = PlayerPrefs.GetFloat("score");
    // Unless duble is set, count keeps its inspector value instead of the stored "ct" toggle.
    if(duble)
    {
      count = PlayerPrefs.GetInt("ct");
    }
  }
    private void Start()
    {
        stage = PlayerPrefs.GetInt("stage");
    }
    void Update()
  {
    text.text = Mathf.RoundToInt(curScore).ToString();
    if (curScore != score)
    {
      // Counts 25 per frame: a score of 110 shows 25, 50, 75, 100, then 125 is clamped to 110 and
      // the sound stops.
      curScore += 25;
      if (curScore >= score)
      {
        gameObject.GetComponent<AudioSource>().Stop();
        curScore = score;
        FindObjectOfType<MoneyContrll>().End();
      }
    }
  }
  public void Map()
  {
    if(count == 0)
    {
      Replay();
      PlayerPrefs.SetInt("ct", 1);
    }
    else
    {
            PlayerPrefs.SetFloat("score", allScore + score);

            // Progress is stored as scene index minus one; e.g. in scene 5 with stage 3, 4 is
            // saved, and the analytics name below becomes "Play Level 3".
            if (stage < Application.loadedLevel)
      {
        PlayerPrefs.SetInt("stage", Application.loadedLevel - 1);
      }
      PlayerPrefs.SetInt("ct", 0);
      PlayerPrefs.SetFloat("sV", FindObjectOfType<GMenu>().Sound);
      LANRIDORFlurry.Instance.pEndTimedEvent("Play Level " + (Application.loadedLevel - 2).ToString());
      Application.LoadLevel("lvl");
    }
  }
  public void Replay()
  {
    PlayerPrefs.SetFloat("score", allScore + score);
    PlayerPrefs.SetFloat("sV", FindObjectOfType<GMenu>().Sound);
    Application.LoadLevel(Application.loadedLevel);
  }
  public void GetMoney()
  {
    // Reward only on a local-network connection; raising score makes Update resume counting toward
    // the new total.
    if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
    {
      LANRIDORFlurry.Instance.pSetEventStr("Get MOney Game");
      score += 500;
      FindObjectOfType<GMenu>().ReklamaReward();
    }
  }
}
