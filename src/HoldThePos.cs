/*
 * Completes the parent quest once the player stays inside this trigger for time seconds. A sibling
 * TextMesh shows the remaining whole seconds and is kept facing the camera.
 */
using UnityEngine;

public class HoldThePos : MonoBehaviour 
{
	public float time;
	private float maxTime;
	private TextMesh tm;
	// Use this for initialization
	void Start () 
	{
		maxTime = time;
		tm = transform.parent.GetComponentInChildren<TextMesh>();
		if (tm) 
		{
			tm.text = string.Empty;
		}
	}

	private bool stay;
	void Update () 
	{
		if(stay)
		{
			time -= Time.deltaTime;
			if(time < 0)
			{
				GetComponentInParent<BaseQuest>().Completed(true);
			}

			if (tm) 
			{
				// The cast truncates, so 3.7 seconds left shows as 3.
				tm.text = string.Empty + (int)(time);
				tm.transform.LookAt(Camera.main.transform);
				// LookAt aims the text's forward axis at the camera, so a half turn is added to
				// make it read from the camera's side.
				tm.transform.Rotate(transform.up,180f);
			}
		}
	}

	void OnTriggerEnter(Collider c)
	{
		if(c.GetComponent<MainPlayer>())
		{
			stay = true;
		}
	}

	void OnTriggerExit(Collider c)
	{
		if(c.GetComponent<MainPlayer>())
		{
			// Leaving resets the countdown to its full starting value.
			time = maxTime;
			stay = false;
			if (tm) 
			{
				tm.text = string.Empty;
			}
		}
	}
}
