/*
 * Drives the quest cycle through static state that UI and quest objects share. After questInterval
 * seconds with no quest, PreperQuest picks the next definition by the saved "CurQuest" index,
 * copies its fields into statics and raises OnQuestAvaibaile. AcceptQuest then spawns a live copy
 * and raises OnQuestStarted. The live BaseQuest calls QuestCompletedInter, which advances the
 * index on success, restarts the interval and raises OnQuestCompleted. inst is set only in Start,
 * so static calls depend on Start having run.
 */
using UnityEngine;
using System;

public class GTAQuestSystem : MonoBehaviour 
{
	public float questInterval = 12;

	public BaseQuest[] quests;
	public BaseQuest[] randomQuests;
	/// <summary>
	/// Holds the chosen prefab after PreperQuest and the spawned instance after AcceptInter.
	/// </summary>
	private BaseQuest curQuest;
	public static float curQuestTime = 0f;
	public static int curQuestEnemies = 0;
	public static string curQuestName = string.Empty;
	public static string curQuestDescr = string.Empty;

	public static string curQuestEndingText = string.Empty;
	public static int curGoldAd = 0;
	public static int curXPAd = 0;
	public static Sprite curQuestIcon;

	public static GTAQuestSystem inst;

 	private static float questTimeStamp;
	private static bool questIsReady = false;
	
	public static event Action OnQuestAvaibaile;
	public static event Action OnQuestStarted;
	public static event Action<bool> OnQuestCompleted;

	public static void AcceptQuest()
	{
		inst.AcceptInter();
	}

	public static void DeclineQuest()
	{

	}

	public BaseQuest GetCurrentQuest()
	{
		return curQuest;
	}

	void Start()
	{
		inst = this;
		questTimeStamp = Time.time;
		questIsReady = false;
	}

	void Update ()
	{
		// Unity treats a destroyed quest as false, so once the live instance ends, the interval
		// timer takes over again.
		if(curQuest)
		{
			// The live timer and enemy count are copied into statics each frame for readers such
			// as UI.
			curQuestTime = curQuest.time;
			curQuestEnemies = curQuest.enames;
		}
		else if(!questIsReady && Time.time > questTimeStamp + questInterval)
		{
			PreperQuest();
		}
	}

	void AcceptInter()
	{
		// Replaces the prefab reference with the spawned clone, so later reads of curQuest see the
		// live quest.
		curQuest = Instantiate(curQuest.transform, Vector3.zero, new Quaternion()).GetComponent<BaseQuest>();

		if(OnQuestStarted != null)
		{
			OnQuestStarted();
		}
	}

	public int GetProgerss()
	{
		return PlayerPrefs.GetInt("CurQuest");
	}

	public void QuestCompletedInter(bool result)
	{
		if(result)
		{
			// The saved index moves only on success, so a failed quest is offered again.
			PlayerPrefs.SetInt("CurQuest", PlayerPrefs.GetInt("CurQuest") + 1);
			AchievementsManager.AddProgress("Quest completed", 1);
			AchievementsManager.AddProgress("Beginner crime fighter", 1);
			AchievementsManager.AddProgress("Ambitious hero", 1);
			AchievementsManager.AddProgress("Chief superhero", 1);
			AchievementsManager.AddProgress("Mankind savior", 1);
		}

		// Restarts the wait; with questIsReady false, Update calls PreperQuest once the interval
		// passes and curQuest is gone.
		questTimeStamp = Time.time;
		questIsReady = false;

		if(OnQuestCompleted != null)
		{
			OnQuestCompleted(result);
		}
	}

	void PreperQuest()
   	{
   		// Resetting the stamp here means a selection that finds nothing retries only after another
   		// full interval.
   		questTimeStamp = Time.time;

   		int curQuestInd = PlayerPrefs.GetInt("CurQuest");

   		// Scripted quests run in order. Once the index passes the last one, for example index 5
   		// with five quests, a random quest is drawn each time.
   		if(curQuestInd > quests.Length - 1 && randomQuests != null && randomQuests.Length > 0)
   		{
   			curQuest = randomQuests[UnityEngine.Random.Range(0, randomQuests.Length)];
   			curQuestName = curQuest.name;
   			curQuestDescr = curQuest.descr;
			curQuestEndingText = curQuest.ending_text;
			curQuestTime = curQuest.time;
			curQuestEnemies = curQuest.enames;
			curQuestIcon = curQuest.icon;
			curGoldAd = curQuest.gold;
			curXPAd = curQuest.xp;
			questIsReady = true;

			if(OnQuestAvaibaile != null)
			{
				OnQuestAvaibaile();
			}
   		}
   		else
   		{
			// If there is no valid scripted entry, questIsReady stays false and nothing is
			// offered.
			if(quests == null || curQuestInd < 0 || (curQuestInd > quests.Length - 1) 
				|| quests[curQuestInd] == null)
				return;
			curQuest = quests[curQuestInd];
			curQuestName = quests[curQuestInd].name;
			curQuestDescr = quests[curQuestInd].descr;
			curQuestEndingText = quests[curQuestInd].ending_text;
			curQuestTime = quests[curQuestInd].time;
			curQuestEnemies = quests[curQuestInd].enames;
			curQuestIcon = quests[curQuestInd].icon;
			curGoldAd = quests[curQuestInd].gold;
			curXPAd = quests[curQuestInd].xp;
			questIsReady = true;

			if(OnQuestAvaibaile != null)
			{
				OnQuestAvaibaile();
			}
		} 
	}
}
