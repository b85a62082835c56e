// Stand-in for the Unity engine's Input: a key is down for the one frame after Host.Press.
namespace UnityEngine
{
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Host.keys.Contains(key);
		}
	}
}
