// Stand-in for the Unity engine's UnityEvent: listeners added at run time, called by Invoke.
namespace UnityEngine.Events
{
	public class UnityEvent
	{
		private UnityAction calls;

		public void AddListener(UnityAction call)
		{
			calls += call;
		}

		public void Invoke()
		{
			if (calls != null) calls();
		}
	}
}
