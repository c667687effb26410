/*
 * Runs a five-stage sequence in which a press picks up the tool for the current stage, the tool
 * follows the pointer, and releasing the button puts it back on its table. Tool scripts such as
 * Ice1, Shpric1, Pincet1, Penza1 and Spray1 call back into GetScore, EndHelp, Drop, NextStage and
 * End as their work completes. stage is the shared index into objTable, helperCursor and
 * helperSprite, and moove lets a tool freeze carrying and dropping while it animates. The
 * displayed score counts up toward allScore by 10 per frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Contrl : MonoBehaviour {
	public Animator mount;
	public Animator eye;
	public GameObject helper;
    public Sprite[] helperSprite;
    public GameObject[] helperCursor;
	public GameObject[] obj;
	public GameObject[] objTable;
	/// <summary>
	/// The tool being carried; null means nothing is held, and both the drop and follow steps check
	/// this.
	/// </summary>
	GameObject curObj;
	Vector2 startPos;
	/// <summary>
	/// Used as the screen-space z (distance from the camera) for ScreenToWorldPoint while the tool
	/// follows the pointer; it is set to the tool's z plus 10 at pickup.
	/// </summary>
	float posZ;
	/// <summary>
	/// Values 0 to 4 choose which tag a press may pick up; from 5 on, presses are ignored.
	/// </summary>
	public int stage;
	/// <summary>
	/// Set and cleared by Shpric1 around its animation; while true, the carried tool neither
	/// follows the pointer nor drops on release.
	/// </summary>
	public bool moove;
	public GameObject tears;
	bool shopPanel;
	public GameObject[] panel;
	public Text Score;
	float score;
	/// <summary>
	/// Target total raised by GetScore; score is the shown value that catches up with it.
	/// </summary>
	float allScore;
    int rek;
    void Start()
    {
    }
	void Update () {
		Score.text = Mathf.RoundToInt(score).ToString();
		// Example: one GetScore makes allScore 500, and score reaches it after 50 frames of +10.
		// The clamp stops an overshoot when the steps do not land exactly.
		if(score < allScore)
		{
			score += 10;
			if (score > allScore)
			{
				score = allScore;
			}
		}
        if (Input.GetMouseButtonDown(0) && stage < 5)
        {
            Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);			
			// A ray with zero direction only returns the collider under the point, so it works as
			// a point hit test.
			RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
			// Each branch needs both the matching stage and the matching tag, so tapping a later
			// tool early does nothing.
			if(stage == 0 && hit.collider != null && hit.collider.tag == "ice")
			{				
				objTable[stage].SetActive(false);
				FindObjectOfType<GMenu>().BClick();
				helperCursor[0].SetActive(false);
				helper.GetComponent<Image>().sprite = helperSprite[0];
				curObj = obj[0];
				posZ = curObj.transform.position.z + 10;
			}
			else if(stage == 1 && hit.collider != null && hit.collider.tag == "shpric")
			{
				objTable[stage].SetActive(false);
				obj[1].GetComponent<Shpric1>().CircleOn();
				FindObjectOfType<GMenu>().BClick();
				helperCursor[1].SetActive(false);
				helper.GetComponent<Image>().sprite = helperSprite[1];
				curObj = obj[1];
				posZ = curObj.transform.position.z + 10;
			}
			else if (stage == 2 && hit.collider != null && hit.collider.tag == "pincet")
			{
				objTable[stage].SetActive(false);
				obj[2].GetComponent<Pincet1>().CircleOn();
				FindObjectOfType<GMenu>().BClick();
				helperCursor[2].SetActive(false);
				helper.GetComponent<Image>().sprite = helperSprite[2];
				curObj = obj[2];
				posZ = curObj.transform.position.z + 10;
			}
			else if (stage == 3 && hit.collider != null && hit.collider.tag == "penza")
			{
				// Starting eyeNorm here hides the tears as soon as the fourth tool is taken.
				StartCoroutine("eyeNorm");
				objTable[3].SetActive(false);
				FindObjectOfType<GMenu>().BClick();
				helperCursor[3].SetActive(false);
				helper.GetComponent<Image>().sprite = helperSprite[3];
				curObj = obj[3];
				// Penza1 never zeroes its own slider, so progress is reset here on every pickup.
				curObj.GetComponent<Penza1>().slider.value = 0;
				posZ = curObj.transform.position.z + 10;
			}
			else if (stage == 4 && hit.collider != null && hit.collider.tag == "spray")
			{
				// rek counts rewarded ads shown; only the first spray pickup plays one.
				if(rek <= 0)
				{
					GameObject.FindGameObjectWithTag("rec").SetActive(false);
					FindObjectOfType<GMenu>().ReklamaReward();
					rek += 1;
				}
				
				objTable[4].SetActive(false);
				FindObjectOfType<GMenu>().BClick();
				helperCursor[4].SetActive(false);
				helper.GetComponent<Image>().sprite = helperSprite[4];
				curObj = obj[4];
				curObj.GetComponent<Spray1>().slider.value = 0;
				posZ = curObj.transform.position.z + 10;
			}
		}

		// A release while carrying returns the tool unless a tool animation has set moove.
		if (Input.GetMouseButtonUp(0))
		{
			if (curObj != null)
			{
				if (!moove)
				{
					Drop();
				}
			}
			
		}
		// Runs after the press check, so a tool picked up this frame already follows the pointer
		// in the same frame.
		if(curObj != null)
		{
			if (!moove)
			{
				curObj.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, posZ));
			}
		}
	}
	/// <summary>
	/// Sets big on both animators for half a second, then clears it; Shpric1 starts it on each hit.
	/// </summary>
	public IEnumerator eyeBig()
	{
		mount.SetBool("big", true);
		eye.SetBool("big", true);
		yield return new WaitForSeconds(0.5f);
		mount.SetBool("big", false);
		eye.SetBool("big", false);
	}
	/// <summary>
	/// Sets norm and never clears it, so the one-second wait does not undo anything.
	/// </summary>
	public IEnumerator eyeNorm()
	{
		mount.SetBool("norm", true);
		eye.SetBool("norm", true);
		tears.SetActive(false);
		yield return new WaitForSeconds(1f);
	}
	public IEnumerator mountHappy()
	{
		mount.SetBool("happy", true);
		yield return new WaitForSeconds(0.5f);
		mount.SetBool("happy", false);
	}
	/// <summary>
	/// Re-shows the current stage's table object and cursor, parks the tool off-screen at (-10, -8)
	/// and clears curObj. curObj must be non-null because its transform is read.
	/// </summary>
	public void Drop()
	{
		FindObjectOfType<GMenu>().i = 2;
		FindObjectOfType<GMenu>().SoundPlay();
		objTable[stage].SetActive(true);
		curObj.transform.position = new Vector3(-10, -8, 0);
		helperCursor[stage].SetActive(true);
		curObj = null;
	}
	/// <summary>
	/// Hides the finished stage's cursor and shows the next one; calling it at stage 4 needs
	/// helperCursor to have a sixth entry.
	/// </summary>
	public void NextStage()
	{
		helperCursor[stage].SetActive(false);
		stage += 1;
		helperCursor[stage].SetActive(true);
	}
	public void EndHelp()
	{
		helper.GetComponent<Image>().sprite = helperSprite[5];
	}
	public void GetScore()
	{
		panel[2].SetActive(true);
		allScore += 500;
	}
	/// <summary>
	/// Hands allScore to EndMenu rather than the still-counting score, so the final value is exact.
	/// </summary>
	public void End()
	{
		panel[3].SetActive(true);
		panel[0].SetActive(true);
		panel[1].SetActive(false);
		FindObjectOfType<EndMenu>().score = allScore;
	}
}
