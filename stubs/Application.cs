// Stand-in for the Unity engine's Application: Quit only raises quitting, which records it.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static event Action quitting;

		public static void Quit()
		{
			if (quitting != null) quitting();
		}
	}
}
