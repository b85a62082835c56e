// A plain stand-in for the Standard Assets' CarUserControl (the player driving), called members only.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public class CarUserControl : MonoBehaviour
	{
	}
}
