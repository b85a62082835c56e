using System;
using UnityEngine;

/// <summary>
/// The in-game menu: the user panel, and the end panel that pauses the game until replay.
/// </summary>
public class GameMenu : MonoBehaviour
{
	public static GameMenu Instance;

	public GameObject userPanel;
	public GameObject endPanel;

	public event Action OnReplaySuccess;

	void Awake()
	{
		Instance = this;
	}

	public void OnEnd(bool win, int gold, int xp, Audio_Manager.GameStatus status)
	{
		endPanel.SetActive(true);
		Time.timeScale = 0;
	}

	public void Replay()
	{
		endPanel.SetActive(false);
		Time.timeScale = 1;
		if(OnReplaySuccess != null)
		{
			OnReplaySuccess();
		}
	}
}
