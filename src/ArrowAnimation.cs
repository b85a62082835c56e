/*
 * Bobs the first child of this object up and down between two heights around its starting local Y.
 * It spins the child by deltaRotate while rising and by the opposite rotation while falling.
 */
using UnityEngine;

public class ArrowAnimation : MonoBehaviour 
{
	private bool verticalDirection;
	public float speedVertical = 1f;

	public float distanceVertical = 10f;

	/// <summary>
	/// Both limits are computed once in Start as the start Y plus or minus distanceVertical; for
	/// example, a start of 2 and a distance of 10 give 12 and -8.
	/// </summary>
	private float targetUpPosition;
	private float targetDownPosition;

	private Transform m_transformTaget; 

	public Vector3 deltaRotate;

	void Awake()
	{
		m_transformTaget = transform.GetChild(0);
	}

	// Use this for initialization
	void Start () 
	{
		Vector3 pos = m_transformTaget.localPosition;
		targetUpPosition = pos.y+distanceVertical;
		targetDownPosition = pos.y-distanceVertical;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// verticalDirection starts false, so the first swing is downward. MoveTowards stops
		// exactly on the target, so the >= and <= checks flip the direction on arrival.
		if(verticalDirection)
		{
			Vector3 pos = m_transformTaget.localPosition;
			pos.y = Mathf.MoveTowards(pos.y, targetUpPosition, Time.deltaTime * speedVertical);
			m_transformTaget.localPosition = pos;

			if(pos.y >= targetUpPosition)
			{
				verticalDirection = false;
			}
			m_transformTaget.Rotate(deltaRotate * Time.deltaTime);
		}
		else
		{
			Vector3 pos = m_transformTaget.localPosition;
			pos.y = Mathf.MoveTowards(pos.y, targetDownPosition, Time.deltaTime * speedVertical);
			m_transformTaget.localPosition = pos;
			
			if(pos.y <= targetDownPosition)
			{
				verticalDirection = true;
			}
			
			m_transformTaget.Rotate(-deltaRotate * Time.deltaTime);
		}
	}
}
