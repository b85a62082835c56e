/*
 * Runs one quest instance: it counts down the time limit and reports the outcome to
 * GTAQuestSystem. On success it also pays gold and XP and shows an ending comic.
 */
using UnityEngine;

public class BaseQuest : MonoBehaviour 
{
	public string name = "test";
	public string descr = "test";
	public string ending_text = "test";
	public float time = 100.0f;
	public int enames = 0;
	public int gold = 0;
	public int xp = 0;
	public Sprite icon;
	public Transform endingComix;

	private float startTime;
	void Start () 
	{
		startTime = time;
	}
	
	void Update () 
	{
		// startTime keeps the initial limit, so a quest set up with a time of 0 or less never
		// times out.
		if(startTime > 0)
		{
			time -= Time.deltaTime;
			// When time runs out, the quest reports failure and removes itself.
			if(time < 0f)
			{
				GTAQuestSystem.inst.QuestCompletedInter(false);
				Destroy(this.gameObject);
				return;
			}
		}
	}

	public void Completed(bool result)
	{
		GTAQuestSystem.inst.QuestCompletedInter(result);
		Destroy(this.gameObject);
		// Destroy takes effect only at the end of the frame, so the rewards below still run.
		if(result)
		{
			AchievementsManager.AddGold(gold);

			if(xp > 0)
			{
				AchievementsManager.AddXP(xp);
			}

			if(endingComix)
			{
				// The comic is stretched to fill the user panel by zeroing its offsets.
				Transform comix = Instantiate(endingComix);
				comix.SetParent(GameMenu.Instance.userPanel.transform);
				comix.GetComponent<RectTransform>().localScale = Vector3.one;
				comix.GetComponent<RectTransform>().offsetMax = Vector2.zero;
				comix.GetComponent<RectTransform>().offsetMin = Vector2.zero;
			}
		}
	}

	void Work()
	{

	}
}
