/*
 * Keeps gold, XP and named achievement counts as PlayerPrefs integers, reading them afresh on each
 * access; the level is XP / 1000, so 2500 XP is level 2.
 */
using System;
using UnityEngine;

/// <summary>
/// Gold, experience and achievement progress, kept in PlayerPrefs; a level every 1000 XP.
/// </summary>
public static class AchievementsManager
{
	public static event Action<int> OnLevelUp;

	public static int CurrentXP
	{
		get { return PlayerPrefs.GetInt("XP"); }
	}

	public static int CurrentLvl
	{
		get { return CurrentXP / 1000; }
	}

	public static void AddGold(int count)
	{
		PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + count);
	}

	public static void AddXP(int count)
	{
		int oldLvl = CurrentLvl;
		PlayerPrefs.SetInt("XP", CurrentXP + count);
		// 900 + 250 XP moves level 0 to 1 and raises OnLevelUp(1) once.
		if(CurrentLvl > oldLvl && OnLevelUp != null)
		{
			OnLevelUp(CurrentLvl);
		}
	}

	public static void AddProgress(string name, int count)
	{
		string key = "Achievement " + name;
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + count);
	}
}
