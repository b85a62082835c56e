using UnityEngine;

/// <summary>
/// Turns the bones' rigidbodies loose when the character dies.
/// </summary>
public class RagdollEnabler : MonoBehaviour
{
	public void ActivateRagdoll()
	{
		foreach(Rigidbody body in GetComponentsInChildren<Rigidbody>())
		{
			body.isKinematic = false;
		}
	}
}
