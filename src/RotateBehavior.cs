using UnityEngine;

public class RotateBehavior : MonoBehaviour 
{
	public Vector3 speed;
	private Transform m_transform;

	void Awake()
	{
		m_transform = transform;
	}

	// Update is called once per frame
	void Update () 
	{
		// speed is in degrees per second on each axis, independent of frame rate.
		m_transform.Rotate(speed * Time.deltaTime);
	}
}
