// Stand-in for the Unity engine's ContactPoint.
namespace UnityEngine
{
	public struct ContactPoint
	{
		public Collider otherCollider;
	}
}
