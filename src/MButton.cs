using System;
using UnityEngine;

/// <summary>
/// A clickable button; the engine sends OnMouseUpAsButton on a click.
/// </summary>
public class MButton : MonoBehaviour
{
	public Action<MButton> onClick;

	void OnMouseUpAsButton()
	{
		if(onClick != null)
		{
			onClick(this);
		}
	}
}
