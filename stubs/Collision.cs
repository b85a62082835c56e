// Stand-in for the Unity engine's Collision, as the host hands it to OnCollisionEnter.
namespace UnityEngine
{
	public class Collision
	{
		public ContactPoint[] contacts;
	}
}
