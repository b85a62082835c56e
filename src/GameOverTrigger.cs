/*
 * Tells whatever enters or leaves this trigger, and its parents, that it entered or left water;
 * objects without those handlers ignore it.
 */
using UnityEngine;

public class GameOverTrigger : MonoBehaviour 
{

	void OnTriggerEnter(Collider other) 
	{
		other.SendMessageUpwards("OnEnterInWater", SendMessageOptions.DontRequireReceiver);
	}

	void OnTriggerExit(Collider other) 
	{
		other.SendMessageUpwards("OnExitFromWater", SendMessageOptions.DontRequireReceiver);
	}
}
