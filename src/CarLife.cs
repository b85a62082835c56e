using UnityEngine;

/// <summary>
/// A car's health.
/// </summary>
public class CarLife : MonoBehaviour
{
	public float Lifes = 1000f;

	public void SetDamage(float damage)
	{
		Lifes -= damage;
		SendMessage("OnDamge", SendMessageOptions.DontRequireReceiver);
	}
}
