// Stand-in for the Unity engine's Collider. Physics is not simulated: the host sends the trigger and collision messages.
namespace UnityEngine
{
	public class Collider : Behaviour
	{
	}
}
