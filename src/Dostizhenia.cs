/*
 * Keeps the killed-people count in PlayerPrefs; inst is the most recently awoken instance.
 */
using UnityEngine;

/// <summary>
/// Saved achievement counters.
/// </summary>
public class Dostizhenia : MonoBehaviour
{
	public static Dostizhenia inst;

	public int KilledPeople
	{
		get { return PlayerPrefs.GetInt("KilledPeople"); }
		set { PlayerPrefs.SetInt("KilledPeople", value); }
	}

	void Awake()
	{
		inst = this;
	}
}
