// Stand-in for the Unity engine's Rigidbody: its values only, nothing moves it.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool isKinematic;
	}
}
