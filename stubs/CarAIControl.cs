// A plain stand-in for the Standard Assets' CarAIControl, called members only.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public class CarAIControl : MonoBehaviour
	{
		public Transform m_Target;

		public void SetTarget(Transform target)
		{
			m_Target = target;
		}
	}
}
