using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows an icon and a message on the scene's notification panel.
/// </summary>
public class UINotification : MonoBehaviour
{
	public static UINotification instance;

	public GameObject panel;
	public Image icon;
	public Text text;

	void Awake()
	{
		instance = this;
	}

	public static void ShowNotification(Sprite sprite, string message, float seconds, bool isPersistent, Action onHide, UINotificationParameters parameters)
	{
		instance.icon.sprite = sprite;
		instance.text.text = message;
		instance.panel.SetActive(true);
		// A newer notification replaces the older one's wait.
		instance.StopAllCoroutines();
		if(!isPersistent)
		{
			instance.StartCoroutine(instance.Hide(seconds, onHide));
		}
	}

	IEnumerator Hide(float seconds, Action onHide)
	{
		yield return new WaitForSeconds(seconds);
		panel.SetActive(false);
		if(onHide != null)
		{
			onHide();
		}
	}
}
