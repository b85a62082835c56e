using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the experience just gained as "+N" for showTime seconds.
/// </summary>
public class ShowAddedExp : MonoBehaviour
{
	public static ShowAddedExp inst;

	public Text text;
	public float showTime = 3f;

	void Awake()
	{
		inst = this;
	}

	public void ShowAddedExpText(int count)
	{
		// MainPlayer calls again with 0 after a level-up sync; nothing gained, nothing shown.
		if(count <= 0)
		{
			return;
		}
		text.text = "+" + count;
		text.gameObject.SetActive(true);
		StopAllCoroutines();
		StartCoroutine(Hide());
	}

	IEnumerator Hide()
	{
		yield return new WaitForSeconds(showTime);
		text.gameObject.SetActive(false);
	}
}
