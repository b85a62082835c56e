/*
 * Holds GameStatus, whose one value OnDeath GameMenu.OnEnd takes.
 */
using UnityEngine;

public class Audio_Manager : MonoBehaviour
{
	public enum GameStatus
	{
		OnDeath
	}
}
