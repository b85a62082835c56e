// Stand-in for the Unity engine's AddComponentMenu: there is no editor.
using System;

namespace UnityEngine
{
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
