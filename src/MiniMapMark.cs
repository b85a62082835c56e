using UnityEngine;

/// <summary>
/// A minimap mark that follows its target while it has one.
/// </summary>
public class MiniMapMark : MonoBehaviour
{
	public Transform target;

	void Update()
	{
		if(target)
		{
			transform.position = target.position;
		}
	}
}
