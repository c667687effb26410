/*
 * Runs the foot treatment as a staged press, carry and drop loop: a press picks up the tool whose
 * tag matches the stage, the tool follows the pointer, and release puts it back. Tool scripts such
 * as Ice and the Gips trigger call back into GetScore, EndHelp, Drop, NextStage and Shop to move
 * on. Stages 0 to 2 have pickups. Rentgen and Gips each advance stage without one, and stage 4
 * carries obj[4] but uses table slot 3 and cursor 3. Shop takes stage to 5, which ends input, and
 * End shows the result after one second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class FootControll : MonoBehaviour {
	public Animator mount;
	public Animator eye;
	public GameObject helper;
	public Sprite[] helperSprite;
	public GameObject[] helperCursor;
	public GameObject[] obj;
	public GameObject[] objTable;
	GameObject curObj;
	Vector2 startPos;
	float posZ;
	public int stage;
	public bool moove;
	public GameObject tears;
	bool shopPanel;
	public GameObject[] panel;
	public Text Score;
	float score;
	float allScore;
	public GameObject rekl;
	/// <summary>
	/// Becomes true at the first cast pickup, so the "rec" object is hidden and the rewarded ad
	/// requested only once.
	/// </summary>
	bool rek;

	void Update () {
		Score.text = Mathf.RoundToInt(score).ToString();
		if(score < allScore)
		{
			score += 10;
			if (score > allScore)
			{
				score = allScore;
			}
		}
		// Stage 3 has no branch, so presses do nothing between Rentgen and Gips.
		if (Input.GetMouseButtonDown(0)&& stage < 5) {			
			Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);			
			RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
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
				obj[1].GetComponent<Shpric>().CircleOn();
				FindObjectOfType<GMenu>().BClick();
				helperCursor[1].SetActive(false);
				helper.GetComponent<Image>().sprite = helperSprite[1];
				curObj = obj[1];
				posZ = curObj.transform.position.z + 10;
			}
			else if (stage == 2 && hit.collider != null && hit.collider.tag == "pincet")
			{
				objTable[stage].SetActive(false);
				obj[2].GetComponent<Pincet>().CircleOn();
				FindObjectOfType<GMenu>().BClick();
				helperCursor[2].SetActive(false);
				helper.GetComponent<Image>().sprite = helperSprite[2];
				curObj = obj[2];
				posZ = curObj.transform.position.z + 10;
			}
			else if (stage == 4 && hit.collider != null && hit.collider.tag == "gips")
			{
				if (!rek)
				{
					GameObject.FindGameObjectWithTag("rec").SetActive(false);
					FindObjectOfType<GMenu>().ReklamaReward();
					rek = true;
				}
				objTable[3].SetActive(false);
				FindObjectOfType<GMenu>().BClick();
				helperCursor[3].SetActive(false);
				// Cursor 4 shows only while the cast is carried; a release at stage 4 hides it
				// again below.
				helperCursor[4].SetActive(true);
				curObj = obj[4];
				posZ = curObj.transform.position.z + 10;
			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			if (curObj != null)
			{
				if (!moove)
				{
					Drop();
					if(stage == 4)
					{
						helperCursor[4].SetActive(false);
					}
				}
			}
			
		}
		if(curObj != null)
		{
			if (!moove)
			{
				curObj.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, posZ));
			}
		}
	}
	public IEnumerator eyeBig()
	{
		mount.SetBool("big", true);
		eye.SetBool("big", true);
		yield return new WaitForSeconds(0.5f);
		mount.SetBool("big", false);
		eye.SetBool("big", false);
	}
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
	public void Drop()
	{
		// Once Shop raises stage to 5, Drop does nothing, so objTable and helperCursor are never
		// indexed at 5.
		if(stage < 5)
		{
			FindObjectOfType<GMenu>().i = 2;
			FindObjectOfType<GMenu>().SoundPlay();
			// The cast of stage 4 lies in table slot 3 and has cursor 3, as in Update.
			int slot = stage == 4 ? 3 : stage;
			objTable[slot].SetActive(true);
			curObj.transform.position = new Vector3(-10, -8, 0);
			helperCursor[slot].SetActive(true);
			curObj = null;			
		}
	}
	/// <summary>
	/// Hides the finished stage's cursor and shows the next; stage rises by exactly one.
	/// </summary>
	public void NextStage()
	{
		helperCursor[stage].SetActive(false);
		stage += 1;
		helperCursor[stage].SetActive(true);
	}
	/// <summary>
	/// Ends the tweezers stage without Drop: it restores table slot 2 itself and clears curObj, so
	/// the carried tool stops following the pointer. Then it moves stage to 3 and starts obj[3]'s
	/// Rentgen component through go.
	/// </summary>
	public void Rentgen()
	{
		tears.SetActive(false);
		helper.SetActive(false);
		helperCursor[2].SetActive(false);
		curObj = null;
		objTable[2].SetActive(true);
		stage += 1;
		obj[3].GetComponent<Rentgen>().go = true;
	}
	public void EndHelp()
	{
		helper.GetComponent<Image>().sprite = helperSprite[3];
	}
	/// <summary>
	/// Awards 500 and moves stage from 3 to 4, showing cursor 3, which the cast pickup then hides.
	/// </summary>
	public void Gips()
	{
		GetScore();
		helperCursor[3].SetActive(true);
		stage += 1;
	}
	/// <summary>
	/// Called by the Gips trigger; it raises stage from 4 to 5, ending pickups and drops, and
	/// starts the Shop component.
	/// </summary>
	public void Shop()
	{
		StartCoroutine("eyeNorm");
		helperCursor[4].SetActive(false);
		shopPanel = true;
		FindObjectOfType<Shop>().go = true;
		stage += 1;
		
	}

	public void GetScore()
	{
		panel[2].SetActive(true);
		allScore += 500;
	}

	public void End()
	{
		StartCoroutine("EndAll");
	}
	/// <summary>
	/// GetScore runs before the wait, so the allScore handed to EndMenu already holds the final
	/// 500. Panels change one second later.
	/// </summary>
	IEnumerator EndAll()
	{
		FindObjectOfType<FootControll>().GetScore();
		yield return new WaitForSeconds(1);
		panel[3].SetActive(true);
		FindObjectOfType<GMenu>().i = 6;
		FindObjectOfType<GMenu>().SoundPlay();
		panel[0].SetActive(true);
		panel[1].SetActive(false);
		FindObjectOfType<EndMenu>().score = allScore;
	}
}
