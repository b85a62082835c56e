using UnityEngine;

/// <summary>
/// An NPC's behaviour: once fighting a target, it moves toward it.
/// </summary>
public class AIChar : MonoBehaviour
{
	public float SpeedCharacter = 1f;
	public bool isFigthing;
	public Transform attakedTarget;

	public void FigthingOn()
	{
		isFigthing = true;
	}

	public void SetAttakedTarged(Transform target)
	{
		attakedTarget = target;
		FigthingOn();
	}

	void Update()
	{
		if(isFigthing && attakedTarget)
		{
			transform.position = Vector3.MoveTowards(transform.position, attakedTarget.position, SpeedCharacter * Time.deltaTime);
		}
	}
}
