// A plain stand-in for the car-physics asset's RCC_CarControllerV3, called members only.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool canControl = true;
	public bool sleepingRigid;
	public bool AIController;
	public bool engineRunning = true;
	public float steerInput;
	public float gasInput;

	public void KillOrStartEngine()
	{
		engineRunning = !engineRunning;
	}
}
