using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the open windows' canvases in order, the last set to front above the others.
/// </summary>
public static class UIManager
{
	private static List<Canvas> canvases = new List<Canvas>();

	public static void SetToFront(Canvas canvas)
	{
		canvases.Remove(canvas);
		canvases.RemoveAll(c => c == null);
		int highest = 0;
		foreach(Canvas c in canvases)
		{
			if(c.sortingOrder > highest)
			{
				highest = c.sortingOrder;
			}
		}
		canvas.sortingOrder = highest + 1;
		canvases.Add(canvas);
	}

	public static void Remove(Canvas canvas)
	{
		canvases.Remove(canvas);
	}
}
