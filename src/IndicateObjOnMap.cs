/*
 * Claims the first free minimap mark in the scene for this object while enabled, and frees it
 * again when disabled.
 */
using UnityEngine;

public class IndicateObjOnMap : MonoBehaviour 
{
	private MiniMapMark mark;
	public MiniMapMark Mark
	{
		get
		{
			return mark;
		}
	}

	void OnEnable()
	{
		SetMarks();
	}

	void OnDisable()
	{
		if(mark)
		{
			mark.target = null;
		}
	}

    void SetMarks()
	{
		MiniMapMark[] marks = FindObjectsOfType<MiniMapMark>();
        
		foreach(MiniMapMark p in marks)
		{
			// A mark with no target counts as free; if no mark is free, mark stays null.
			if(p.target == null) 
			{
				p.target = this.transform;
				mark = p;
				return;
			}
		}

		return;
	}
}
