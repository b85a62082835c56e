// Stand-in for the Unity engine's Animator: no animation is played.
namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public void SetTrigger(string name)
		{
		}
	}
}
